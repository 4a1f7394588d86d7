namespace Oblazo
{
    partial class fFullScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Mono's drop-down button leaves its drop-down (and the header box in it) to the finalizer.
                toolStripDropDownButton1.DropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fFullScreen));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxFormat = new System.Windows.Forms.GroupBox();
            this.checkBoxSingleSpace = new System.Windows.Forms.CheckBox();
            this.checkBoxReverse_ToUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxReverseItalics = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderlineTo_ = new System.Windows.Forms.CheckBox();
            this.checkBoxItalicsToUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxLineBetween = new System.Windows.Forms.CheckBox();
            this.checkBoxRemoveTabs = new System.Windows.Forms.CheckBox();
            this.bOnlineFormat = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupLineSpace = new System.Windows.Forms.GroupBox();
            this.bChange = new System.Windows.Forms.Button();
            this.radioDouble = new System.Windows.Forms.RadioButton();
            this.radioonehalf = new System.Windows.Forms.RadioButton();
            this.radioSingle = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.showPageNumbersBottomRight = new System.Windows.Forms.ToolStripMenuItem();
            this.showPageNumbersTopLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBoxHeader = new System.Windows.Forms.ToolStripTextBox();
            this.showPageNumbersOnFirstPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPageNumbersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSaveRTF = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAsRTFTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonViewBackColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForeColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCycleColors = new System.Windows.Forms.ToolStripButton();
            this.richText = new RichTextBoxLinks.RichTextBoxEx();
            this.bToggleHide = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpPanel1 = new helpPanel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxFormat.SuspendLayout();
            this.groupLineSpace.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxFormat);
            this.splitContainer1.Panel1.Controls.Add(this.buttonCancel);
            this.splitContainer1.Panel1.Controls.Add(this.groupLineSpace);
            this.splitContainer1.Panel1.Controls.Add(this.helpPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1MinSize = 15;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.richText);
            this.splitContainer1.Panel2.Controls.Add(this.bToggleHide);
            this.splitContainer1.Panel2.Tag = "notips";
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(1049, 713);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupBoxFormat
            // 
            this.groupBoxFormat.Controls.Add(this.checkBoxSingleSpace);
            this.groupBoxFormat.Controls.Add(this.checkBoxReverse_ToUnderline);
            this.groupBoxFormat.Controls.Add(this.checkBoxReverseItalics);
            this.groupBoxFormat.Controls.Add(this.checkBoxUnderlineTo_);
            this.groupBoxFormat.Controls.Add(this.checkBoxItalicsToUnderline);
            this.groupBoxFormat.Controls.Add(this.checkBoxLineBetween);
            this.groupBoxFormat.Controls.Add(this.checkBoxRemoveTabs);
            this.groupBoxFormat.Controls.Add(this.bOnlineFormat);
            this.groupBoxFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFormat.Location = new System.Drawing.Point(0, 214);
            this.groupBoxFormat.Name = "groupBoxFormat";
            this.groupBoxFormat.Size = new System.Drawing.Size(250, 167);
            this.groupBoxFormat.TabIndex = 6;
            this.groupBoxFormat.TabStop = false;
            this.groupBoxFormat.Text = "Quick Format";
            // 
            // checkBoxSingleSpace
            // 
            this.checkBoxSingleSpace.AutoSize = true;
            this.checkBoxSingleSpace.Location = new System.Drawing.Point(6, 120);
            this.checkBoxSingleSpace.Name = "checkBoxSingleSpace";
            this.checkBoxSingleSpace.Size = new System.Drawing.Size(152, 17);
            this.checkBoxSingleSpace.TabIndex = 8;
            this.checkBoxSingleSpace.Text = "Single Space After Periods";
            this.checkBoxSingleSpace.UseVisualStyleBackColor = true;
            // 
            // checkBoxReverse_ToUnderline
            // 
            this.checkBoxReverse_ToUnderline.AutoSize = true;
            this.checkBoxReverse_ToUnderline.Location = new System.Drawing.Point(146, 97);
            this.checkBoxReverse_ToUnderline.Name = "checkBoxReverse_ToUnderline";
            this.checkBoxReverse_ToUnderline.Size = new System.Drawing.Size(67, 17);
            this.checkBoxReverse_ToUnderline.TabIndex = 7;
            this.checkBoxReverse_ToUnderline.Text = "(reverse)";
            this.checkBoxReverse_ToUnderline.UseVisualStyleBackColor = true;
            this.checkBoxReverse_ToUnderline.CheckedChanged += new System.EventHandler(this.checkBoxReverse_ToUnderline_CheckedChanged);
            // 
            // checkBoxReverseItalics
            // 
            this.checkBoxReverseItalics.AutoSize = true;
            this.checkBoxReverseItalics.Location = new System.Drawing.Point(146, 74);
            this.checkBoxReverseItalics.Name = "checkBoxReverseItalics";
            this.checkBoxReverseItalics.Size = new System.Drawing.Size(67, 17);
            this.checkBoxReverseItalics.TabIndex = 6;
            this.checkBoxReverseItalics.Text = "(reverse)";
            this.checkBoxReverseItalics.UseVisualStyleBackColor = true;
            this.checkBoxReverseItalics.CheckedChanged += new System.EventHandler(this.checkBoxReverseItalics_CheckedChanged);
            // 
            // checkBoxUnderlineTo_
            // 
            this.checkBoxUnderlineTo_.AutoSize = true;
            this.checkBoxUnderlineTo_.Location = new System.Drawing.Point(6, 97);
            this.checkBoxUnderlineTo_.Name = "checkBoxUnderlineTo_";
            this.checkBoxUnderlineTo_.Size = new System.Drawing.Size(145, 17);
            this.checkBoxUnderlineTo_.TabIndex = 5;
            this.checkBoxUnderlineTo_.Text = "Underline To Underscore";
            this.checkBoxUnderlineTo_.UseVisualStyleBackColor = true;
            this.checkBoxUnderlineTo_.CheckedChanged += new System.EventHandler(this.checkBoxUnderlineTo__CheckedChanged);
            // 
            // checkBoxItalicsToUnderline
            // 
            this.checkBoxItalicsToUnderline.AutoSize = true;
            this.checkBoxItalicsToUnderline.Location = new System.Drawing.Point(6, 74);
            this.checkBoxItalicsToUnderline.Name = "checkBoxItalicsToUnderline";
            this.checkBoxItalicsToUnderline.Size = new System.Drawing.Size(117, 17);
            this.checkBoxItalicsToUnderline.TabIndex = 4;
            this.checkBoxItalicsToUnderline.Text = "Italics To Underline";
            this.checkBoxItalicsToUnderline.UseVisualStyleBackColor = true;
            this.checkBoxItalicsToUnderline.CheckedChanged += new System.EventHandler(this.checkBoxItalicsToUnderline_CheckedChanged);
            // 
            // checkBoxLineBetween
            // 
            this.checkBoxLineBetween.AutoSize = true;
            this.checkBoxLineBetween.Location = new System.Drawing.Point(6, 51);
            this.checkBoxLineBetween.Name = "checkBoxLineBetween";
            this.checkBoxLineBetween.Size = new System.Drawing.Size(207, 17);
            this.checkBoxLineBetween.TabIndex = 3;
            this.checkBoxLineBetween.Text = "Insert single line between parapgraphs";
            this.checkBoxLineBetween.UseVisualStyleBackColor = true;
            // 
            // checkBoxRemoveTabs
            // 
            this.checkBoxRemoveTabs.AutoSize = true;
            this.checkBoxRemoveTabs.Location = new System.Drawing.Point(6, 28);
            this.checkBoxRemoveTabs.Name = "checkBoxRemoveTabs";
            this.checkBoxRemoveTabs.Size = new System.Drawing.Size(93, 17);
            this.checkBoxRemoveTabs.TabIndex = 0;
            this.checkBoxRemoveTabs.Text = "Remove Tabs";
            this.checkBoxRemoveTabs.UseVisualStyleBackColor = true;
            // 
            // bOnlineFormat
            // 
            this.bOnlineFormat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bOnlineFormat.Location = new System.Drawing.Point(3, 141);
            this.bOnlineFormat.Name = "bOnlineFormat";
            this.bOnlineFormat.Size = new System.Drawing.Size(244, 23);
            this.bOnlineFormat.TabIndex = 2;
            this.bOnlineFormat.Text = "Apply Format";
            this.bOnlineFormat.UseVisualStyleBackColor = true;
            this.bOnlineFormat.Click += new System.EventHandler(this.bOnlineFormat_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonCancel.Location = new System.Drawing.Point(0, 616);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(250, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel Edits";
            this.toolTip1.SetToolTip(this.buttonCancel, "Closes form, losing all changes");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupLineSpace
            // 
            this.groupLineSpace.Controls.Add(this.bChange);
            this.groupLineSpace.Controls.Add(this.radioDouble);
            this.groupLineSpace.Controls.Add(this.radioonehalf);
            this.groupLineSpace.Controls.Add(this.radioSingle);
            this.groupLineSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLineSpace.Location = new System.Drawing.Point(0, 92);
            this.groupLineSpace.Name = "groupLineSpace";
            this.groupLineSpace.Size = new System.Drawing.Size(250, 122);
            this.groupLineSpace.TabIndex = 3;
            this.groupLineSpace.TabStop = false;
            this.groupLineSpace.Text = "Line Spacing";
            // 
            // bChange
            // 
            this.bChange.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bChange.Location = new System.Drawing.Point(3, 96);
            this.bChange.Name = "bChange";
            this.bChange.Size = new System.Drawing.Size(244, 23);
            this.bChange.TabIndex = 3;
            this.bChange.Text = "Apply Line Spacing";
            this.bChange.UseVisualStyleBackColor = true;
            this.bChange.Click += new System.EventHandler(this.bChange_Click);
            // 
            // radioDouble
            // 
            this.radioDouble.AutoSize = true;
            this.radioDouble.Location = new System.Drawing.Point(20, 65);
            this.radioDouble.Name = "radioDouble";
            this.radioDouble.Size = new System.Drawing.Size(59, 17);
            this.radioDouble.TabIndex = 2;
            this.radioDouble.TabStop = true;
            this.radioDouble.Text = "Double";
            this.radioDouble.UseVisualStyleBackColor = true;
            // 
            // radioonehalf
            // 
            this.radioonehalf.AutoSize = true;
            this.radioonehalf.Location = new System.Drawing.Point(20, 42);
            this.radioonehalf.Name = "radioonehalf";
            this.radioonehalf.Size = new System.Drawing.Size(40, 17);
            this.radioonehalf.TabIndex = 1;
            this.radioonehalf.TabStop = true;
            this.radioonehalf.Text = "1.5";
            this.radioonehalf.UseVisualStyleBackColor = true;
            // 
            // radioSingle
            // 
            this.radioSingle.AutoSize = true;
            this.radioSingle.Location = new System.Drawing.Point(20, 19);
            this.radioSingle.Name = "radioSingle";
            this.radioSingle.Size = new System.Drawing.Size(54, 17);
            this.radioSingle.TabIndex = 0;
            this.radioSingle.TabStop = true;
            this.radioSingle.Text = "Single";
            this.radioSingle.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPrint,
            this.toolStripDropDownButton1,
            this.toolStripSeparator1,
            this.toolStripButtonSaveRTF,
            this.toolStripButtonSaveAsRTFTemplate,
            this.toolStripSeparator2,
            this.toolStripButtonViewBackColor,
            this.toolStripButtonForeColor,
            this.toolStripButtonCycleColors});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(250, 92);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.Image = global::Oblazo.Properties.Resources.printer;
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(52, 20);
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showPageNumbersBottomRight,
            this.showPageNumbersTopLeftToolStripMenuItem,
            this.toolStripSeparator3,
            this.toolStripTextBoxHeader,
            this.showPageNumbersOnFirstPageToolStripMenuItem,
            this.showPageNumbersToolStripMenuItem1});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(78, 19);
            this.toolStripDropDownButton1.Text = "Print Setup";
            this.toolStripDropDownButton1.DropDownClosed += new System.EventHandler(this.toolStripDropDownButton1_DropDownClosed);
            // 
            // showPageNumbersBottomRight
            // 
            this.showPageNumbersBottomRight.Checked = true;
            this.showPageNumbersBottomRight.CheckOnClick = true;
            this.showPageNumbersBottomRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showPageNumbersBottomRight.Image = global::Oblazo.Properties.Resources.shape_move_backwards;
            this.showPageNumbersBottomRight.Name = "showPageNumbersBottomRight";
            this.showPageNumbersBottomRight.Size = new System.Drawing.Size(320, 22);
            this.showPageNumbersBottomRight.Text = "Show Page Numbers (Bottom Right)";
            this.showPageNumbersBottomRight.CheckedChanged += new System.EventHandler(this.showPageNumbersBottomRight_CheckedChanged);
            this.showPageNumbersBottomRight.Click += new System.EventHandler(this.showPageNumbersBottomRight_Click);
            // 
            // showPageNumbersTopLeftToolStripMenuItem
            // 
            this.showPageNumbersTopLeftToolStripMenuItem.CheckOnClick = true;
            this.showPageNumbersTopLeftToolStripMenuItem.Image = global::Oblazo.Properties.Resources.shape_move_forwards;
            this.showPageNumbersTopLeftToolStripMenuItem.Name = "showPageNumbersTopLeftToolStripMenuItem";
            this.showPageNumbersTopLeftToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.showPageNumbersTopLeftToolStripMenuItem.Text = "Show Page Numbers (Top Left)";
            this.showPageNumbersTopLeftToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showPageNumbersTopLeftToolStripMenuItem_CheckedChanged);
            this.showPageNumbersTopLeftToolStripMenuItem.Click += new System.EventHandler(this.showPageNumbersTopLeftToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(317, 6);
            // 
            // toolStripTextBoxHeader
            // 
            this.toolStripTextBoxHeader.BackColor = System.Drawing.Color.FloralWhite;
            this.toolStripTextBoxHeader.Name = "toolStripTextBoxHeader";
            this.toolStripTextBoxHeader.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBoxHeader.ToolTipText = "This text will appear on the header. Leave blank for no header";
            // 
            // showPageNumbersOnFirstPageToolStripMenuItem
            // 
            this.showPageNumbersOnFirstPageToolStripMenuItem.CheckOnClick = true;
            this.showPageNumbersOnFirstPageToolStripMenuItem.Name = "showPageNumbersOnFirstPageToolStripMenuItem";
            this.showPageNumbersOnFirstPageToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.showPageNumbersOnFirstPageToolStripMenuItem.Text = "Allow Page Numbers and Header on First Page";
            this.showPageNumbersOnFirstPageToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showPageNumbersOnFirstPageToolStripMenuItem_CheckedChanged);
            this.showPageNumbersOnFirstPageToolStripMenuItem.Click += new System.EventHandler(this.showPageNumbersOnFirstPageToolStripMenuItem_Click);
            // 
            // showPageNumbersToolStripMenuItem1
            // 
            this.showPageNumbersToolStripMenuItem1.Checked = false;
            this.showPageNumbersToolStripMenuItem1.CheckOnClick = true;
            this.showPageNumbersToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.showPageNumbersToolStripMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.showPageNumbersToolStripMenuItem1.Name = "showPageNumbersToolStripMenuItem1";
            this.showPageNumbersToolStripMenuItem1.Size = new System.Drawing.Size(320, 22);
            this.showPageNumbersToolStripMenuItem1.Text = "Show Page Numbers";
            this.showPageNumbersToolStripMenuItem1.CheckedChanged += new System.EventHandler(this.showPageNumbersToolStripMenuItem1_CheckedChanged);
            this.showPageNumbersToolStripMenuItem1.Click += new System.EventHandler(this.showPageNumbersToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButtonSaveRTF
            // 
            this.toolStripButtonSaveRTF.Image = global::Oblazo.Properties.Resources.script_add;
            this.toolStripButtonSaveRTF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveRTF.Name = "toolStripButtonSaveRTF";
            this.toolStripButtonSaveRTF.Size = new System.Drawing.Size(113, 20);
            this.toolStripButtonSaveRTF.Text = "Save as RichText";
            this.toolStripButtonSaveRTF.ToolTipText = "Saves as a file that can be sent via e-mail submissions or loaded into a Word Processor";
            this.toolStripButtonSaveRTF.Click += new System.EventHandler(this.toolStripButtonSaveRTF_Click);
            // 
            // toolStripButtonSaveAsRTFTemplate
            // 
            this.toolStripButtonSaveAsRTFTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSaveAsRTFTemplate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveAsRTFTemplate.Image")));
            this.toolStripButtonSaveAsRTFTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveAsRTFTemplate.Name = "toolStripButtonSaveAsRTFTemplate";
            this.toolStripButtonSaveAsRTFTemplate.Size = new System.Drawing.Size(104, 19);
            this.toolStripButtonSaveAsRTFTemplate.Text = "Save As Template";
            this.toolStripButtonSaveAsRTFTemplate.ToolTipText = "Templates are simply RTF files that can be inserted into any note (example: You might create a character template and use it for all characters you create)";
            this.toolStripButtonSaveAsRTFTemplate.Click += new System.EventHandler(this.toolStripButtonSaveAsRTFTemplate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButtonViewBackColor
            // 
            this.toolStripButtonViewBackColor.Image = global::Oblazo.Properties.Resources.color_swatch;
            this.toolStripButtonViewBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonViewBackColor.Name = "toolStripButtonViewBackColor";
            this.toolStripButtonViewBackColor.Size = new System.Drawing.Size(159, 20);
            this.toolStripButtonViewBackColor.Text = "View - Background Color";
            this.toolStripButtonViewBackColor.ToolTipText = "Adjusts the background color to your preference";
            this.toolStripButtonViewBackColor.Click += new System.EventHandler(this.toolStripButtonViewBackColor_Click);
            // 
            // toolStripButtonForeColor
            // 
            this.toolStripButtonForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonForeColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonForeColor.Image")));
            this.toolStripButtonForeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonForeColor.Name = "toolStripButtonForeColor";
            this.toolStripButtonForeColor.Size = new System.Drawing.Size(139, 19);
            this.toolStripButtonForeColor.Text = "View - Foreground color";
            this.toolStripButtonForeColor.ToolTipText = "Changes text color (this will remove existing color formatting). Resets back to black when fullscreen closed.";
            this.toolStripButtonForeColor.Click += new System.EventHandler(this.toolStripButtonForeColor_Click);
            // 
            // toolStripButtonCycleColors
            // 
            this.toolStripButtonCycleColors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCycleColors.Image = global::Oblazo.Properties.Resources.color_wheel;
            this.toolStripButtonCycleColors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCycleColors.Name = "toolStripButtonCycleColors";
            this.toolStripButtonCycleColors.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonCycleColors.Tag = "1";
            this.toolStripButtonCycleColors.Text = "toolStripButton1";
            this.toolStripButtonCycleColors.ToolTipText = "Cycle Color Schemes (existing color formats will be discarded)";
            this.toolStripButtonCycleColors.Click += new System.EventHandler(this.toolStripButtonCycleColors_Click);
            // 
            // richText
            // 
            this.richText.AcceptsTab = true;
            this.richText.AllowDrop = true;
            this.richText.BulletStyle = RichTextBoxLinks.RichTextBoxEx.AdvRichTextBulletStyle.NoNumber;
            this.richText.BulletType = RichTextBoxLinks.RichTextBoxEx.AdvRichTextBulletType.Number;
            this.richText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richText.EnableAutoDragDrop = true;
            this.richText.HideSelection = false;
            this.richText.Icons = null;
            this.richText.Location = new System.Drawing.Point(0, 13);
            this.richText.Name = "richText";
            this.richText.PageNumbersForFirstPage = false;
            this.richText.pagepos = RichTextBoxLinks.RichTextBoxEx.PageNumPrintPosition.TopLeft;
            this.richText.Size = new System.Drawing.Size(791, 700);
            this.richText.TabIndex = 0;
            this.richText.Tag = "fullscreen";
            this.richText.Text = " ";
            // 
            // bToggleHide
            // 
            this.bToggleHide.Dock = System.Windows.Forms.DockStyle.Top;
            this.bToggleHide.Location = new System.Drawing.Point(0, 0);
            this.bToggleHide.Name = "bToggleHide";
            this.bToggleHide.Size = new System.Drawing.Size(791, 13);
            this.bToggleHide.TabIndex = 1;
            this.bToggleHide.UseVisualStyleBackColor = true;
            this.bToggleHide.Click += new System.EventHandler(this.bToggleHide_Click);
            // 
            // helpPanel1
            // 
            this.helpPanel1.backColorHelpBox = System.Drawing.SystemColors.Info;
            this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpPanel1.font = new System.Drawing.Font("Georgia", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpPanel1.foreColorHelpBox = System.Drawing.SystemColors.WindowText;
            this.helpPanel1.HelpMessage = "Toggle this sidebar by pressing the toggle bar at the top of the screen";
            this.helpPanel1.Location = new System.Drawing.Point(0, 639);
            this.helpPanel1.Name = "helpPanel1";
            this.helpPanel1.Size = new System.Drawing.Size(250, 74);
            this.helpPanel1.TabIndex = 1;
            // 
            // fFullScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 713);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "fFullScreen";
            this.Text = "Fullscreen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fFullScreen_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fFullScreen_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fFullScreen_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fFullScreen_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxFormat.ResumeLayout(false);
            this.groupBoxFormat.PerformLayout();
            this.groupLineSpace.ResumeLayout(false);
            this.groupLineSpace.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        public RichTextBoxLinks.RichTextBoxEx richText;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button bToggleHide;
        private helpPanel helpPanel1;
        private System.Windows.Forms.Button bOnlineFormat;
        private System.Windows.Forms.GroupBox groupLineSpace;
        private System.Windows.Forms.Button bChange;
        private System.Windows.Forms.RadioButton radioDouble;
        private System.Windows.Forms.RadioButton radioonehalf;
        private System.Windows.Forms.RadioButton radioSingle;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem showPageNumbersBottomRight;
        private System.Windows.Forms.ToolStripMenuItem showPageNumbersTopLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem showPageNumbersOnFirstPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showPageNumbersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.GroupBox groupBoxFormat;
        private System.Windows.Forms.CheckBox checkBoxLineBetween;
        private System.Windows.Forms.CheckBox checkBoxRemoveTabs;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxUnderlineTo_;
        private System.Windows.Forms.CheckBox checkBoxItalicsToUnderline;
        private System.Windows.Forms.CheckBox checkBoxReverse_ToUnderline;
        private System.Windows.Forms.CheckBox checkBoxReverseItalics;
        private System.Windows.Forms.CheckBox checkBoxSingleSpace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveRTF;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveAsRTFTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonViewBackColor;
        private System.Windows.Forms.ToolStripButton toolStripButtonForeColor;
        private System.Windows.Forms.ToolStripButton toolStripButtonCycleColors;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxHeader;
    }
}
