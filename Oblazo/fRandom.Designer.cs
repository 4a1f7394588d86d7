namespace Oblazo
{
   partial class fRandom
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
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.buttonMale = new System.Windows.Forms.ToolStripButton();
         this.buttonFemale = new System.Windows.Forms.ToolStripButton();
         this.buttonLast = new System.Windows.Forms.ToolStripButton();
         this.buttonAnyword = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
         this.toolStripTextBox2 = new System.Windows.Forms.ToolStripTextBox();
         this.buttonNumber = new System.Windows.Forms.ToolStripButton();
         this.copyrich = new System.Windows.Forms.ToolStripButton();
         this.textOutput = new System.Windows.Forms.TextBox();
         this.toolStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // toolStrip1
         // 
         this.toolStrip1.AllowMerge = false;
         this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
         this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonMale,
            this.buttonFemale,
            this.buttonLast,
            this.buttonAnyword,
            this.toolStripSeparator1,
            this.toolStripTextBox1,
            this.toolStripTextBox2,
            this.buttonNumber,
            this.copyrich});
         this.toolStrip1.Location = new System.Drawing.Point(0, 0);
         this.toolStrip1.Name = "toolStrip1";
         this.toolStrip1.Size = new System.Drawing.Size(53, 226);
         this.toolStrip1.TabIndex = 0;
         this.toolStrip1.Text = "toolStrip1";
         // 
         // buttonMale
         // 
         this.buttonMale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.buttonMale.Image = English.male;
         this.buttonMale.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.buttonMale.Name = "buttonMale";
         this.buttonMale.Size = new System.Drawing.Size(50, 20);
         this.buttonMale.Text = "toolStripButton1";
         this.buttonMale.ToolTipText = "Male Name";
         this.buttonMale.Click += new System.EventHandler(this.buttonMale_Click);
         // 
         // buttonFemale
         // 
         this.buttonFemale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.buttonFemale.Image = English.female;
         this.buttonFemale.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.buttonFemale.Name = "buttonFemale";
         this.buttonFemale.Size = new System.Drawing.Size(50, 20);
         this.buttonFemale.Text = "toolStripButton1";
         this.buttonFemale.ToolTipText = "Female Name";
         this.buttonFemale.Click += new System.EventHandler(this.buttonFemale_Click);
         // 
         // buttonLast
         // 
         this.buttonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.buttonLast.Image = English.vcard;
         this.buttonLast.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.buttonLast.Name = "buttonLast";
         this.buttonLast.Size = new System.Drawing.Size(50, 20);
         this.buttonLast.Text = "toolStripButton1";
         this.buttonLast.ToolTipText = "Last Name";
         this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
         // 
         // buttonAnyword
         // 
         this.buttonAnyword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.buttonAnyword.Image = English.email_edit;
         this.buttonAnyword.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.buttonAnyword.Name = "buttonAnyword";
         this.buttonAnyword.Size = new System.Drawing.Size(50, 20);
         this.buttonAnyword.Text = "toolStripButton1";
         this.buttonAnyword.ToolTipText = "Any word";
         this.buttonAnyword.Click += new System.EventHandler(this.buttonAnyword_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         this.toolStripSeparator1.Size = new System.Drawing.Size(50, 6);
         // 
         // toolStripTextBox1
         // 
         this.toolStripTextBox1.AutoSize = false;
         this.toolStripTextBox1.Name = "toolStripTextBox1";
         this.toolStripTextBox1.Size = new System.Drawing.Size(50, 25);
         this.toolStripTextBox1.Text = "1";
         this.toolStripTextBox1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // toolStripTextBox2
         // 
         this.toolStripTextBox2.AutoSize = false;
         this.toolStripTextBox2.Name = "toolStripTextBox2";
         this.toolStripTextBox2.Size = new System.Drawing.Size(50, 25);
         this.toolStripTextBox2.Text = "100";
         this.toolStripTextBox2.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // buttonNumber
         // 
         this.buttonNumber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.buttonNumber.Image = English.chart_curve;
         this.buttonNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.buttonNumber.Name = "buttonNumber";
         this.buttonNumber.Size = new System.Drawing.Size(50, 20);
         this.buttonNumber.Text = "toolStripButton1";
         this.buttonNumber.ToolTipText = "Rolls a random number within the range defined by the previous two edit boxes";
         this.buttonNumber.Click += new System.EventHandler(this.buttonNumber_Click);
         // 
         // copyrich
         // 
         this.copyrich.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.copyrich.Image = English.application_form_add;
         this.copyrich.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.copyrich.Name = "copyrich";
         this.copyrich.Size = new System.Drawing.Size(50, 20);
         this.copyrich.Text = "Copy Clipboard";
         this.copyrich.ToolTipText = "Copy contents to clipboard";
         this.copyrich.Click += new System.EventHandler(this.copyrich_Click);
         // 
         // textOutput
         // 
         this.textOutput.Dock = System.Windows.Forms.DockStyle.Fill;
         this.textOutput.Location = new System.Drawing.Point(53, 0);
         this.textOutput.Multiline = true;
         this.textOutput.Name = "textOutput";
         this.textOutput.Size = new System.Drawing.Size(536, 226);
         this.textOutput.TabIndex = 1;
         // 
         // fRandom
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(589, 226);
         this.Controls.Add(this.textOutput);
         this.Controls.Add(this.toolStrip1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Name = "fRandom";
         this.Text = "Random Stuff";
         this.Activated += new System.EventHandler(this.fRandom_Activated);
         this.Load += new System.EventHandler(this.fRandom_Load);
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.TextBox textOutput;
      private System.Windows.Forms.ToolStripButton buttonFemale;
      private System.Windows.Forms.ToolStripButton buttonMale;
      private System.Windows.Forms.ToolStripButton buttonLast;
      private System.Windows.Forms.ToolStripButton buttonAnyword;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
      private System.Windows.Forms.ToolStripTextBox toolStripTextBox2;
      private System.Windows.Forms.ToolStripButton buttonNumber;
      private System.Windows.Forms.ToolStripButton copyrich;
   }
}
