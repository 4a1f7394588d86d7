namespace Oblazo
{
    partial class fAdvancedLinking
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fAdvancedLinking));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioWeb = new System.Windows.Forms.RadioButton();
            this.radioFile = new System.Windows.Forms.RadioButton();
            this.radioPagePopup = new System.Windows.Forms.RadioButton();
            this.radioPage = new System.Windows.Forms.RadioButton();
            this.comboPages = new System.Windows.Forms.ComboBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelPickPage = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.FilterText = new System.Windows.Forms.TextBox();
            this.checkShowAll = new System.Windows.Forms.CheckBox();
            this.comboBookmark = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelFile = new System.Windows.Forms.Panel();
            this.textFile = new System.Windows.Forms.TextBox();
            this.buttonPickFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelWeb = new System.Windows.Forms.Panel();
            this.textWeb = new System.Windows.Forms.TextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.helpPanel1 = new helpPanel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelPickPage.SuspendLayout();
            this.panelFile.SuspendLayout();
            this.panelWeb.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Button/Link Caption";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(179, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(196, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(179, 35);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(196, 20);
            this.textBox2.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(151, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Mouse Over Text (Image Only)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioWeb);
            this.groupBox1.Controls.Add(this.radioFile);
            this.groupBox1.Controls.Add(this.radioPagePopup);
            this.groupBox1.Controls.Add(this.radioPage);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(387, 106);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Type of Link";
            // 
            // radioWeb
            // 
            this.radioWeb.AutoSize = true;
            this.radioWeb.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.radioWeb.Location = new System.Drawing.Point(151, 45);
            this.radioWeb.Name = "radioWeb";
            this.radioWeb.Size = new System.Drawing.Size(48, 17);
            this.radioWeb.TabIndex = 3;
            this.radioWeb.Text = "Web";
            this.radioWeb.UseVisualStyleBackColor = true;
            this.radioWeb.CheckedChanged += new System.EventHandler(this.radioWeb_CheckedChanged);
            // 
            // radioFile
            // 
            this.radioFile.AutoSize = true;
            this.radioFile.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.radioFile.Location = new System.Drawing.Point(151, 22);
            this.radioFile.Name = "radioFile";
            this.radioFile.Size = new System.Drawing.Size(41, 17);
            this.radioFile.TabIndex = 2;
            this.radioFile.Text = "File";
            this.radioFile.UseVisualStyleBackColor = true;
            this.radioFile.CheckedChanged += new System.EventHandler(this.radioFile_CheckedChanged);
            // 
            // radioPagePopup
            // 
            this.radioPagePopup.AutoSize = true;
            this.radioPagePopup.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.radioPagePopup.Location = new System.Drawing.Point(9, 45);
            this.radioPagePopup.Name = "radioPagePopup";
            this.radioPagePopup.Size = new System.Drawing.Size(89, 17);
            this.radioPagePopup.TabIndex = 1;
            this.radioPagePopup.Text = "Page (popup)";
            this.radioPagePopup.UseVisualStyleBackColor = true;
            this.radioPagePopup.CheckedChanged += new System.EventHandler(this.radioPage_CheckedChanged);
            // 
            // radioPage
            // 
            this.radioPage.AutoSize = true;
            this.radioPage.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.radioPage.Location = new System.Drawing.Point(9, 22);
            this.radioPage.Name = "radioPage";
            this.radioPage.Size = new System.Drawing.Size(50, 17);
            this.radioPage.TabIndex = 0;
            this.radioPage.Text = "Page";
            this.radioPage.UseVisualStyleBackColor = true;
            this.radioPage.CheckedChanged += new System.EventHandler(this.radioPage_CheckedChanged);
            // 
            // comboPages
            // 
            this.comboPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPages.FormattingEnabled = true;
            this.comboPages.Location = new System.Drawing.Point(9, 25);
            this.comboPages.Name = "comboPages";
            this.comboPages.Size = new System.Drawing.Size(183, 21);
            this.comboPages.TabIndex = 0;
            this.comboPages.SelectedIndexChanged += new System.EventHandler(this.comboPages_SelectedIndexChanged);
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(231, 2);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(309, 2);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.colorButton);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(387, 86);
            this.panel1.TabIndex = 8;
            // 
            // colorButton
            // 
            this.colorButton.Location = new System.Drawing.Point(179, 61);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(196, 19);
            this.colorButton.TabIndex = 5;
            this.colorButton.Text = "...";
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Location = new System.Drawing.Point(3, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Color (Image Only)";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bOK);
            this.panel2.Controls.Add(this.bCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 421);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(387, 28);
            this.panel2.TabIndex = 9;
            // 
            // panelPickPage
            // 
            this.panelPickPage.Controls.Add(this.label6);
            this.panelPickPage.Controls.Add(this.FilterText);
            this.panelPickPage.Controls.Add(this.checkShowAll);
            this.panelPickPage.Controls.Add(this.comboBookmark);
            this.panelPickPage.Controls.Add(this.label5);
            this.panelPickPage.Controls.Add(this.label3);
            this.panelPickPage.Controls.Add(this.comboPages);
            this.panelPickPage.Location = new System.Drawing.Point(44, 184);
            this.panelPickPage.Name = "panelPickPage";
            this.panelPickPage.Size = new System.Drawing.Size(317, 130);
            this.panelPickPage.TabIndex = 10;
            this.panelPickPage.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label6.Location = new System.Drawing.Point(132, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Filter Pages";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // FilterText
            // 
            this.FilterText.Enabled = false;
            this.FilterText.Location = new System.Drawing.Point(198, 48);
            this.FilterText.Name = "FilterText";
            this.FilterText.Size = new System.Drawing.Size(100, 20);
            this.FilterText.TabIndex = 6;
            this.FilterText.TextChanged += new System.EventHandler(this.FilterText_TextChanged);
            this.FilterText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FilterText_KeyUp);
            // 
            // checkShowAll
            // 
            this.checkShowAll.AutoSize = true;
            this.checkShowAll.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.checkShowAll.Location = new System.Drawing.Point(198, 25);
            this.checkShowAll.Name = "checkShowAll";
            this.checkShowAll.Size = new System.Drawing.Size(100, 17);
            this.checkShowAll.TabIndex = 5;
            this.checkShowAll.Text = "Show All Pages";
            this.checkShowAll.UseVisualStyleBackColor = true;
            this.checkShowAll.CheckedChanged += new System.EventHandler(this.checkShowAll_CheckedChanged);
            // 
            // comboBookmark
            // 
            this.comboBookmark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBookmark.FormattingEnabled = true;
            this.comboBookmark.Location = new System.Drawing.Point(9, 100);
            this.comboBookmark.Name = "comboBookmark";
            this.comboBookmark.Size = new System.Drawing.Size(183, 21);
            this.comboBookmark.TabIndex = 4;
            this.comboBookmark.SelectedIndexChanged += new System.EventHandler(this.comboBookmark_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label5.Location = new System.Drawing.Point(9, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Select Bookmark (Optional)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label3.Location = new System.Drawing.Point(9, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Pick a Page";
            // 
            // panelFile
            // 
            this.panelFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFile.Controls.Add(this.textFile);
            this.panelFile.Controls.Add(this.buttonPickFile);
            this.panelFile.Location = new System.Drawing.Point(24, 329);
            this.panelFile.Name = "panelFile";
            this.panelFile.Size = new System.Drawing.Size(300, 79);
            this.panelFile.TabIndex = 12;
            this.panelFile.Visible = false;
            // 
            // textFile
            // 
            this.textFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.textFile.Location = new System.Drawing.Point(0, 0);
            this.textFile.Name = "textFile";
            this.textFile.Size = new System.Drawing.Size(298, 20);
            this.textFile.TabIndex = 0;
            this.textFile.TextChanged += new System.EventHandler(this.textFile_TextChanged);
            // 
            // buttonPickFile
            // 
            this.buttonPickFile.Location = new System.Drawing.Point(21, 38);
            this.buttonPickFile.Name = "buttonPickFile";
            this.buttonPickFile.Size = new System.Drawing.Size(99, 23);
            this.buttonPickFile.TabIndex = 12;
            this.buttonPickFile.Text = "Browse for file...";
            this.buttonPickFile.UseVisualStyleBackColor = true;
            this.buttonPickFile.Click += new System.EventHandler(this.buttonPickFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panelWeb
            // 
            this.panelWeb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWeb.Controls.Add(this.textWeb);
            this.panelWeb.Location = new System.Drawing.Point(13, 381);
            this.panelWeb.Name = "panelWeb";
            this.panelWeb.Size = new System.Drawing.Size(293, 31);
            this.panelWeb.TabIndex = 13;
            this.panelWeb.Visible = false;
            // 
            // textWeb
            // 
            this.textWeb.Dock = System.Windows.Forms.DockStyle.Top;
            this.textWeb.Location = new System.Drawing.Point(0, 0);
            this.textWeb.Name = "textWeb";
            this.textWeb.Size = new System.Drawing.Size(291, 20);
            this.textWeb.TabIndex = 0;
            this.textWeb.TextChanged += new System.EventHandler(this.textWeb_TextChanged);
            // 
            // helpPanel1
            // 
            this.helpPanel1.backColorHelpBox = System.Drawing.SystemColors.Info;
            this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpPanel1.font = new System.Drawing.Font("Georgia", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpPanel1.foreColorHelpBox = System.Drawing.SystemColors.WindowText;
            this.helpPanel1.HelpMessage = "Configure links to specific pages, files, or URLs. On image pages add hotspot button links.";
            this.helpPanel1.Location = new System.Drawing.Point(0, 374);
            this.helpPanel1.Name = "helpPanel1";
            this.helpPanel1.Size = new System.Drawing.Size(387, 47);
            this.helpPanel1.TabIndex = 14;
            // 
            // fAdvancedLinking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 449);
            this.Controls.Add(this.helpPanel1);
            this.Controls.Add(this.panelWeb);
            this.Controls.Add(this.panelFile);
            this.Controls.Add(this.panelPickPage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fAdvancedLinking";
            this.Text = "Link Setup";
            this.Load += new System.EventHandler(this.fAdvancedLinking_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fAdvancedLinking_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panelPickPage.ResumeLayout(false);
            this.panelPickPage.PerformLayout();
            this.panelFile.ResumeLayout(false);
            this.panelFile.PerformLayout();
            this.panelWeb.ResumeLayout(false);
            this.panelWeb.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioFile;
        private System.Windows.Forms.RadioButton radioPagePopup;
        private System.Windows.Forms.RadioButton radioPage;
        private System.Windows.Forms.RadioButton radioWeb;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        public System.Windows.Forms.ComboBox comboPages;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelPickPage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelFile;
        private System.Windows.Forms.TextBox textFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonPickFile;
        private System.Windows.Forms.Panel panelWeb;
        private System.Windows.Forms.TextBox textWeb;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Button colorButton;
        private System.Windows.Forms.ColorDialog colorDialog1;
        public System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.CheckBox checkShowAll;
        private System.Windows.Forms.ComboBox comboBookmark;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBox1;
        private helpPanel helpPanel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox FilterText;
    }
}
