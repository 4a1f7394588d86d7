/*
 * Provides a toolbar control whose buttons and drop-down menu items format the text of a
 * RichTextBoxEx handed in at construction. InitializeComponent builds the strip and attaches a
 * Click handler to each command item. Each handler makes one call: to
 * CoreUtilities.General.FormatRichText for the font-style buttons, to a property such as
 * SelectionAlignment or SelectionBackColor, or to a method on the stored box. Zoom is static and
 * steps a box's ZoomFactor through five fixed levels. The box is held in the public field
 * myRichText, so each handler acts on whatever box that field refers to at click time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;

namespace RichBoxLinks
{
    public class controlRichTextFormatBar : System.Windows.Forms.UserControl
    {
        #region "Designer Stuff"
        private System.Windows.Forms.ToolStrip toolStrip;
        /// <summary>
        /// Public, unlike the other items, so code outside the class can reach the zoom button.
        /// </summary>
        public System.Windows.Forms.ToolStripButton toolStripButtonChangeZoom;
        private System.Windows.Forms.ToolStripButton toolStripButtonBold;
        private System.Windows.Forms.ToolStripButton toolStripButtonItalics;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
        private System.Windows.Forms.ToolStripButton toolStripButtonStrikeThru;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonBullets;
        private System.Windows.Forms.ToolStripMenuItem bulletNormalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bulletNumbToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonFont;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Drop-down whose menu holds the background colour item, then the section title, example,
        /// link and highlight items, then the black line item.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton buttonBackColor;
        private System.Windows.Forms.ToolStripMenuItem backgroundColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem sectionTitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackSectionTitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exampleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highlightToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem blackLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowEditbar;
        private System.Windows.Forms.ToolStripButton buttonLeft;
        private System.Windows.Forms.ToolStripButton buttonCenter;
        private System.Windows.Forms.ToolStripButton buttonRight;
        private System.Windows.Forms.ToolStripButton buttonSubscript;
        private System.Windows.Forms.ToolStripButton buttonSuperscript;
        private System.Windows.Forms.ToolStripButton buttonDate;
        /// <summary>
        /// Drop-down holding the Square and Small Square insertion items.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton buttonLine;
        private System.Windows.Forms.ToolStripMenuItem squareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackSquareToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; the toolStrip sits in Controls, so
            // the base call disposes it along with its items.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every item, sets its image, size, tooltip and Tag, adds the items to the strip
        /// in display order, and wires each Click to its handler. Layout is suspended until all
        /// items exist, so the strip is measured once at the end. The alignment, script, date and
        /// object buttons load their images through the resource manager, while the others use
        /// Properties.Resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(controlRichTextFormatBar));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonChangeZoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonItalics = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStrikeThru = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonBullets = new System.Windows.Forms.ToolStripDropDownButton();
            this.bulletNormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bulletNumbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonFont = new System.Windows.Forms.ToolStripButton();
            this.buttonBackColor = new System.Windows.Forms.ToolStripDropDownButton();
            this.backgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.sectionTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blackSectionTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.blackLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowEditbar = new System.Windows.Forms.ToolStripButton();
            this.buttonLeft = new System.Windows.Forms.ToolStripButton();
            this.buttonCenter = new System.Windows.Forms.ToolStripButton();
            this.buttonRight = new System.Windows.Forms.ToolStripButton();
            this.buttonSubscript = new System.Windows.Forms.ToolStripButton();
            this.buttonSuperscript = new System.Windows.Forms.ToolStripButton();
            this.buttonDate = new System.Windows.Forms.ToolStripButton();
            this.buttonLine = new System.Windows.Forms.ToolStripDropDownButton();
            this.squareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blackSquareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.AllowMerge = false;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonChangeZoom,
            this.toolStripButtonBold,
            this.toolStripButtonItalics,
            this.toolStripButtonUnderline,
            this.toolStripButtonStrikeThru,
            this.toolStripDropDownButtonBullets,
            this.toolStripButtonFont,
            this.buttonBackColor,
            this.toolStripSeparator1,
            this.buttonSuperscript,
            this.buttonSubscript,
            this.toolStripSeparator5,
            this.buttonLeft,
            this.buttonCenter,
            this.buttonRight,
            this.toolStripSeparator3,
            this.buttonDate,
            this.buttonLine,
            this.toolStripSeparator4,
            this.toolStripButtonShowEditbar});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(805, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // toolStripButtonChangeZoom
            // 
            this.toolStripButtonChangeZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonChangeZoom.Image = global::RichBoxLinks.Properties.Resources.magnifier;
            this.toolStripButtonChangeZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonChangeZoom.Name = "toolStripButtonChangeZoom";
            this.toolStripButtonChangeZoom.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonChangeZoom.Text = "toolStripButton1";
            this.toolStripButtonChangeZoom.ToolTipText = "Toggle Different Zoom Levels";
            this.toolStripButtonChangeZoom.Click += new System.EventHandler(this.toolStripButtonChangeZoom_Click);
            // 
            // toolStripButtonBold
            // 
            this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBold.Image = global::RichBoxLinks.Properties.Resources.text_bold;
            this.toolStripButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBold.Name = "toolStripButtonBold";
            this.toolStripButtonBold.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBold.Text = "Bold";
            this.toolStripButtonBold.ToolTipText = "Bold";
            this.toolStripButtonBold.Click += new System.EventHandler(this.toolStripButtonBold_Click);
            // 
            // toolStripButtonItalics
            // 
            this.toolStripButtonItalics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonItalics.Image = global::RichBoxLinks.Properties.Resources.text_italic;
            this.toolStripButtonItalics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonItalics.Name = "toolStripButtonItalics";
            this.toolStripButtonItalics.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonItalics.Text = "Italics";
            this.toolStripButtonItalics.Click += new System.EventHandler(this.toolStripButtonItalics_Click);
            // 
            // toolStripButtonUnderline
            // 
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = global::RichBoxLinks.Properties.Resources.text_underline;
            this.toolStripButtonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            this.toolStripButtonUnderline.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUnderline.Text = "Underline";
            this.toolStripButtonUnderline.Click += new System.EventHandler(this.toolStripButtonUnderline_Click);
            // 
            // toolStripButtonStrikeThru
            // 
            this.toolStripButtonStrikeThru.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStrikeThru.Image = global::RichBoxLinks.Properties.Resources.text_strikethrough;
            this.toolStripButtonStrikeThru.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStrikeThru.Name = "toolStripButtonStrikeThru";
            this.toolStripButtonStrikeThru.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStrikeThru.Text = "StrikeThru";
            this.toolStripButtonStrikeThru.Click += new System.EventHandler(this.toolStripButtonStrikeThru_Click);
            // 
            // toolStripDropDownButtonBullets
            // 
            this.toolStripDropDownButtonBullets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonBullets.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bulletNormalToolStripMenuItem,
            this.bulletNumbToolStripMenuItem});
            this.toolStripDropDownButtonBullets.Image = global::RichBoxLinks.Properties.Resources.text_list_bullets;
            this.toolStripDropDownButtonBullets.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonBullets.Name = "toolStripDropDownButtonBullets";
            this.toolStripDropDownButtonBullets.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButtonBullets.Text = "ered";
            // 
            // bulletNormalToolStripMenuItem
            // 
            this.bulletNormalToolStripMenuItem.Name = "bulletNormalToolStripMenuItem";
            this.bulletNormalToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.bulletNormalToolStripMenuItem.Text = "Bullet Normal";
            this.bulletNormalToolStripMenuItem.Click += new System.EventHandler(this.bulletNormalToolStripMenuItem_Click);
            // 
            // bulletNumbToolStripMenuItem
            // 
            this.bulletNumbToolStripMenuItem.Name = "bulletNumbToolStripMenuItem";
            this.bulletNumbToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.bulletNumbToolStripMenuItem.Text = "Bullet Numbered";
            this.bulletNumbToolStripMenuItem.Click += new System.EventHandler(this.bulletNumbToolStripMenuItem_Click);
            // 
            // toolStripButtonFont
            // 
            this.toolStripButtonFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFont.Image = global::RichBoxLinks.Properties.Resources.text_uppercase;
            this.toolStripButtonFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFont.Name = "toolStripButtonFont";
            this.toolStripButtonFont.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFont.Text = "Change Font";
            this.toolStripButtonFont.Click += new System.EventHandler(this.toolStripButtonFont_Click);
            // 
            // buttonBackColor
            // 
            this.buttonBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonBackColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backgroundColorToolStripMenuItem,
            this.toolStripSeparator13,
            this.sectionTitleToolStripMenuItem,
            this.blackSectionTitleToolStripMenuItem,
            this.exampleToolStripMenuItem,
            this.linkToolStripMenuItem,
            this.highlightToolStripMenuItem,
            this.toolStripSeparator2,
            this.blackLineToolStripMenuItem});
            this.buttonBackColor.Image = global::RichBoxLinks.Properties.Resources.color_swatch;
            this.buttonBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.Size = new System.Drawing.Size(29, 22);
            this.buttonBackColor.Tag = "format";
            this.buttonBackColor.Text = "Highlighting";
            this.buttonBackColor.ToolTipText = "Changes the background color of the selected text";
            // 
            // backgroundColorToolStripMenuItem
            // 
            this.backgroundColorToolStripMenuItem.Name = "backgroundColorToolStripMenuItem";
            this.backgroundColorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.backgroundColorToolStripMenuItem.Text = "Background Color";
            this.backgroundColorToolStripMenuItem.Click += new System.EventHandler(this.backgroundColorToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(167, 6);
            // 
            // sectionTitleToolStripMenuItem
            // 
            this.sectionTitleToolStripMenuItem.Name = "sectionTitleToolStripMenuItem";
            this.sectionTitleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sectionTitleToolStripMenuItem.Text = "Section Title";
            this.sectionTitleToolStripMenuItem.Click += new System.EventHandler(this.sectionTitleToolStripMenuItem_Click);
            // 
            // blackSectionTitleToolStripMenuItem
            // 
            this.blackSectionTitleToolStripMenuItem.Name = "blackSectionTitleToolStripMenuItem";
            this.blackSectionTitleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.blackSectionTitleToolStripMenuItem.Text = "Black Section Title";
            this.blackSectionTitleToolStripMenuItem.Click += new System.EventHandler(this.blackSectionTitleToolStripMenuItem_Click);
            // 
            // exampleToolStripMenuItem
            // 
            this.exampleToolStripMenuItem.Name = "exampleToolStripMenuItem";
            this.exampleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.exampleToolStripMenuItem.Text = "Example";
            this.exampleToolStripMenuItem.Click += new System.EventHandler(this.exampleToolStripMenuItem_Click);
            // 
            // linkToolStripMenuItem
            // 
            this.linkToolStripMenuItem.Name = "linkToolStripMenuItem";
            this.linkToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.linkToolStripMenuItem.Text = "Link";
            this.linkToolStripMenuItem.Click += new System.EventHandler(this.linkToolStripMenuItem_Click);
            // 
            // highlightToolStripMenuItem
            // 
            this.highlightToolStripMenuItem.Name = "highlightToolStripMenuItem";
            this.highlightToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.highlightToolStripMenuItem.Text = "Highlight";
            this.highlightToolStripMenuItem.Click += new System.EventHandler(this.highlightToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // blackLineToolStripMenuItem
            // 
            this.blackLineToolStripMenuItem.Name = "blackLineToolStripMenuItem";
            this.blackLineToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.blackLineToolStripMenuItem.Text = "Black Line";
            this.blackLineToolStripMenuItem.Click += new System.EventHandler(this.blackLineToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonShowEditbar
            // 
            this.toolStripButtonShowEditbar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowEditbar.Image = global::RichBoxLinks.Properties.Resources.text_signature;
            this.toolStripButtonShowEditbar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowEditbar.Name = "toolStripButtonShowEditbar";
            this.toolStripButtonShowEditbar.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShowEditbar.Text = "Show Editbar";
            this.toolStripButtonShowEditbar.Click += new System.EventHandler(this.toolStripButtonShowEditbar_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Image")));
            this.buttonLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(23, 22);
            this.buttonLeft.Tag = "format";
            this.buttonLeft.Text = "toolStripButton1";
            this.buttonLeft.ToolTipText = "Left justify text";
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonCenter
            // 
            this.buttonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonCenter.Image = ((System.Drawing.Image)(resources.GetObject("buttonCenter.Image")));
            this.buttonCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCenter.Name = "buttonCenter";
            this.buttonCenter.Size = new System.Drawing.Size(23, 22);
            this.buttonCenter.Tag = "format";
            this.buttonCenter.Text = "toolStripButton1";
            this.buttonCenter.ToolTipText = "Center text";
            this.buttonCenter.Click += new System.EventHandler(this.buttonCenter_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonRight.Image")));
            this.buttonRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(23, 22);
            this.buttonRight.Tag = "format";
            this.buttonRight.Text = "toolStripButton1";
            this.buttonRight.ToolTipText = "Right justify text";
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonSubscript
            // 
            this.buttonSubscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSubscript.Image = ((System.Drawing.Image)(resources.GetObject("buttonSubscript.Image")));
            this.buttonSubscript.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSubscript.Name = "buttonSubscript";
            this.buttonSubscript.Size = new System.Drawing.Size(23, 22);
            this.buttonSubscript.Tag = "format";
            this.buttonSubscript.Text = "toolStripButton1";
            this.buttonSubscript.ToolTipText = "Lowers the selected text";
            this.buttonSubscript.Click += new System.EventHandler(this.buttonSubscript_Click);
            // 
            // buttonSuperscript
            // 
            this.buttonSuperscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSuperscript.Image = ((System.Drawing.Image)(resources.GetObject("buttonSuperscript.Image")));
            this.buttonSuperscript.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSuperscript.Name = "buttonSuperscript";
            this.buttonSuperscript.Size = new System.Drawing.Size(23, 22);
            this.buttonSuperscript.Tag = "format";
            this.buttonSuperscript.Text = "toolStripButton1";
            this.buttonSuperscript.ToolTipText = "Raises the selected text";
            this.buttonSuperscript.Click += new System.EventHandler(this.buttonSuperscript_Click);
            // 
            // buttonDate
            // 
            this.buttonDate.Image = ((System.Drawing.Image)(resources.GetObject("buttonDate.Image")));
            this.buttonDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDate.Name = "buttonDate";
            this.buttonDate.Size = new System.Drawing.Size(51, 22);
            this.buttonDate.Tag = "format";
            this.buttonDate.Text = "Date";
            this.buttonDate.ToolTipText = "Insert today\'s date";
            this.buttonDate.Click += new System.EventHandler(this.buttonDate_Click);
            // 
            // buttonLine
            // 
            this.buttonLine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.squareToolStripMenuItem,
            this.blackSquareToolStripMenuItem});
            this.buttonLine.Image = ((System.Drawing.Image)(resources.GetObject("buttonLine.Image")));
            this.buttonLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLine.Name = "buttonLine";
            this.buttonLine.Size = new System.Drawing.Size(71, 22);
            this.buttonLine.Tag = "format";
            this.buttonLine.Text = "Object";
            this.buttonLine.ToolTipText = "Insert an object at cursor";
            // 
            // squareToolStripMenuItem
            // 
            this.squareToolStripMenuItem.Name = "squareToolStripMenuItem";
            this.squareToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.squareToolStripMenuItem.Text = "Square";
            this.squareToolStripMenuItem.Click += new System.EventHandler(this.squareToolStripMenuItem_Click);
            // 
            // blackSquareToolStripMenuItem
            // 
            this.blackSquareToolStripMenuItem.Name = "blackSquareToolStripMenuItem";
            this.blackSquareToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.blackSquareToolStripMenuItem.Text = "Small Square";
            this.blackSquareToolStripMenuItem.Click += new System.EventHandler(this.blackSquareToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // controlRichTextFormatBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Name = "controlRichTextFormatBar";
            this.Size = new System.Drawing.Size(805, 24);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        /// <summary>
        /// Container for designer components; the InitializeComponent shown here adds nothing to
        /// it, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // A reference to the richTextBoxEx that controls the document's display.
        public RichTextBoxLinks.RichTextBoxEx myRichText = null;
        /// <summary>
        /// The handlers read myRichText only when clicked, so storing it after InitializeComponent
        /// wires them is enough.
        /// </summary>
        public controlRichTextFormatBar(RichTextBoxLinks.RichTextBoxEx _Rich)
        {
            InitializeComponent();
            myRichText = _Rich;
        }


        /// <summary>
        ///     Changes the zoom level for the rich text box. 
        /// </summary>
        public static void Zoom(RichTextBox richText)
        {
            //cycles the zoom factor through 100%, 125%, 150%, 175%, 200%
            float zoomFactor = richText.ZoomFactor;
            // Every test compares the value saved before any change, so exactly one branch fires
            // per call. For example, 1.5 becomes 1.75 and the later test for 1.75 still sees 1.5.
            // A zoom outside the five levels, such as 1.1, is left unchanged.
            if (zoomFactor == 1)
            {
                richText.ZoomFactor = (float)1.25;
            }
            if (zoomFactor == (float)1.25)
            {
                richText.ZoomFactor = (float)1.5;
            }
            if (zoomFactor == (float)1.5)
            {
                richText.ZoomFactor = (float)1.75;
            }
            if (zoomFactor == (float)1.75)
            {
                richText.ZoomFactor = 2;
            }
            if (zoomFactor == 2)
            {
               // 2 wraps back to 1, closing the cycle.
               richText.ZoomFactor = 1;
            }
        }

        private void showPageNumbersBottomRight_Click(
         object sender,
         System.EventArgs e)
        {
        }
        private void bulletNumbToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes true for the numbered-list menu item; the plain bullet item below passes
            // false.
            myRichText.Bullet(true);
        }

        private void toolStripButtonBold_Click(object sender, EventArgs e)
        {
            // Bold, italic, underline and strikeout all go through FormatRichText, differing only
            // in the FontStyle passed.
            CoreUtilities.General.FormatRichText(myRichText, FontStyle.Bold);
        }

        private void toolStripButtonChangeZoom_Click(object sender, EventArgs e)
        {
            Zoom(myRichText);
        }

        private void toolStripButtonItalics_Click(object sender, EventArgs e)
        {
            CoreUtilities.General.FormatRichText(myRichText, FontStyle.Italic);
        }

        private void toolStripButtonUnderline_Click(object sender, EventArgs e)
        {
            CoreUtilities.General.FormatRichText(myRichText, FontStyle.Underline);
        }

        private void toolStripButtonStrikeThru_Click(object sender, EventArgs e)
        {
            CoreUtilities.General.FormatRichText(myRichText, FontStyle.Strikeout);
        }

        private void bulletNormalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.Bullet(false);
        }

        private void toolStripButtonFont_Click(object sender, EventArgs e)
        {
            myRichText.ChangeFont();
        }

        private void sectionTitleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.DrawBlueLine();
        }

        private void backgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On Cancel nothing changes; on OK the chosen colour is applied to the current
            // selection only.
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (myRichText != null)
                {
                    myRichText.SelectionBackColor = dlg.Color;
                }
            }
            // Runs whether or not the dialog was confirmed, releasing the dialog each time.
            dlg.Dispose();
        }

        private void toolStripButtonShowEditbar_Click(object sender, EventArgs e)
        {
            // The edit bar button opens the box's find window by passing true.
            myRichText.ShowFindWindow(true);
        }

        private void comboSize_Click_1(object sender, EventArgs e)
        {
        }

        private void blackSectionTitleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.DrawBlackHeading();
        }

        private void exampleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.DrawExampleLine();
        }

        private void linkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.DrawLinkLine();
        }

        private void blackLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.DrawBlackLine();
        }

        private void highlightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.HighlightToggle();
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            // Alignment applies to the paragraphs covered by the current selection, as with the
            // centre and right buttons.
            myRichText.SelectionAlignment = HorizontalAlignment.Left;
        }

        private void buttonCenter_Click(object sender, EventArgs e)
        {
            myRichText.SelectionAlignment = HorizontalAlignment.Center;
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            myRichText.SelectionAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wired to the strip's ItemClicked event but empty; each item's own Click handler does the
        /// work.
        /// </summary>
        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void buttonSuperscript_Click(object sender, EventArgs e)
        {
            myRichText.SuperScript();
        }

        private void buttonSubscript_Click(object sender, EventArgs e)
        {
            myRichText.SubScript();
        }

        private void buttonDate_Click(object sender, EventArgs e)
        {
            // Inserts the date through the box, passing null as the argument.
            myRichText.Date(null);
        }

        private void squareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.InsertBigSquare();
        }

        private void blackSquareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRichText.InsertSmallSquare();
        }
    }
}
