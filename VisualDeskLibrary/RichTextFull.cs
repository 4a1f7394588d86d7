/*
 * A rich text editor with a formatting toolbar that is hidden until the editor gets focus. Toolbar
 * buttons and Ctrl key shortcuts both go through Format, which toggles one font style on the
 * selection. On focus changes the control casts its fourth ancestor to VirtualDesktop. On entry it
 * registers itself as that desktop's active editor, and on leaving it moves that reference into a
 * bookmark. The desktop's IsKeeper flag turns off both the toolbar and the shortcuts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Oblazo;
using RichTextBoxLinks;

namespace VisualDeskLibrary {
	public class RichTextFull : System.Windows.Forms.UserControl {
		private Panel panel1;
		public RichTextBoxLinks.RichTextBoxEx richText;
		public System.Windows.Forms.ContextMenu contextRichEdit;
		private MenuItem menuItem9;
		private MenuItem menuItem10;
		private MenuItem menuItem11;
		private ToolStrip toolStrip1;
		private ToolStripButton btnBold;
		private ToolStripButton btnItalic;
		private ToolStripButton btnUnderline;
		private ToolStripButton btnStrikeout;
		private ToolStripButton buttonHighlight;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set true by any handled key event with Shift held and false by any without it.
		/// </summary>
		public bool bShiftKeyPressed; 

		public RichTextFull() {
			InitializeComponent();
			// Turns off the box's built-in key shortcuts, which leaves Ctrl+B, U, J and R to
			// RichTextFull_KeyDown.
			this.richText.ShortcutsEnabled = false;

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )	{
				if (components != null)  {
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		private void InitializeComponent() {
            this.contextRichEdit = new System.Windows.Forms.ContextMenu();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnStrikeout = new System.Windows.Forms.ToolStripButton();
            this.buttonHighlight = new System.Windows.Forms.ToolStripButton();
            this.richText = new RichTextBoxLinks.RichTextBoxEx();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextRichEdit
            // 
            this.contextRichEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem9,
            this.menuItem10,
            this.menuItem11});
            this.contextRichEdit.Popup += new System.EventHandler(this.contextRichEdit_Popup);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 0;
            this.menuItem9.Text = "Cut";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 1;
            this.menuItem10.Text = "Copy";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 2;
            this.menuItem11.Text = "Paste";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(320, 24);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.btnStrikeout,
            this.buttonHighlight});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ShowItemToolTips = false;
            this.toolStrip1.Size = new System.Drawing.Size(320, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnBold
            // 
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBold.Image = global::Oblazo.Properties.Resources.text_bold;
            this.btnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(23, 22);
            this.btnBold.Text = "toolStripButton1";
            this.btnBold.Click += new System.EventHandler(this.bBold_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnItalic.Image = global::Oblazo.Properties.Resources.text_italic;
            this.btnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(23, 22);
            this.btnItalic.Text = "toolStripButton2";
            this.btnItalic.Click += new System.EventHandler(this.bBold_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUnderline.Image = global::Oblazo.Properties.Resources.text_underline;
            this.btnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(23, 22);
            this.btnUnderline.Text = "toolStripButton3";
            this.btnUnderline.Click += new System.EventHandler(this.bBold_Click);
            // 
            // btnStrikeout
            // 
            this.btnStrikeout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStrikeout.Image = global::Oblazo.Properties.Resources.text_strikethrough;
            this.btnStrikeout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStrikeout.Name = "btnStrikeout";
            this.btnStrikeout.Size = new System.Drawing.Size(23, 22);
            this.btnStrikeout.Text = "toolStripButton4";
            this.btnStrikeout.Click += new System.EventHandler(this.bBold_Click);
            // 
            // buttonHighlight
            // 
            this.buttonHighlight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonHighlight.Image = global::Oblazo.Properties.Resources.text_signature;
            this.buttonHighlight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonHighlight.Name = "buttonHighlight";
            this.buttonHighlight.Size = new System.Drawing.Size(23, 22);
            this.buttonHighlight.Text = "toolStripButton1";
            this.buttonHighlight.Click += new System.EventHandler(this.buttonHighlight_Click);
            // 
            // richText
            // 
            this.richText.AcceptsTab = true;
            this.richText.AllowDrop = true;
            this.richText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richText.EnableAutoDragDrop = true;
            this.richText.Location = new System.Drawing.Point(0, 24);
            this.richText.Name = "richText";
            this.richText.Size = new System.Drawing.Size(320, 208);
            this.richText.TabIndex = 2;
            this.richText.Text = "";
            this.richText.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richText_LinkClicked);
            this.richText.Enter += new System.EventHandler(this.richText_Enter);
            this.richText.Leave += new System.EventHandler(this.richText_Leave);
            this.richText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextFull_KeyDown);
            // 
            // RichTextFull
            // 
            this.Controls.Add(this.richText);
            this.Controls.Add(this.panel1);
            this.Name = "RichTextFull";
            this.Size = new System.Drawing.Size(320, 232);
            this.Leave += new System.EventHandler(this.richText_Leave);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextFull_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each call toggles one style: a style already on the text is removed, otherwise it is
		/// added. For example, Bold|Italic with Italic requested becomes Bold.
		/// </summary>
		private void Format(string sType) {
			// sType is name of button clicked
			if(this.richText.SelectedText!=null) {
				// Any name not matched below falls back to bold.
				FontStyle fs = FontStyle.Bold;
				if(sType=="btnBold") {
					fs = FontStyle.Bold;
				}
				else if(sType=="btnItalic") {
					fs = FontStyle.Italic;
				}
				else if(sType=="btnStrikeout") {
					fs = FontStyle.Strikeout;
				}
				else if(sType=="btnUnderline") {
					fs = FontStyle.Underline;
				}
				// change the font
				Font curFont = richText.SelectionFont;
				FontStyle fsCombined;
				// A null SelectionFont means the selection mixes fonts, so the else branch toggles
				// each character on its own.
				if(curFont!=null) {
					fsCombined = richText.SelectionFont.Style;

					if ((curFont.Style & fs) != 0) {
						fsCombined &= ~fs;
					} else {
						fsCombined |= fs;
					}
					richText.SelectionFont = new Font(curFont.FontFamily,curFont.Size, fsCombined);
				}
				else {
					int selStart = richText.SelectionStart;
					int selLength = richText.SelectionLength;
					// A selection starting at 5 with length 3 toggles characters 5, 6 and 7 one at
					// a time, each keeping its own family and size, and the original selection is
					// then restored.
					for(int c=selStart;c<selStart+selLength;c++) {
						richText.SelectionStart = c;
						richText.SelectionLength = 1;
						curFont = richText.SelectionFont;
						fsCombined = richText.SelectionFont.Style;
						if ((curFont.Style & fs) != 0) {
							fsCombined &= ~fs;
						} else {
							fsCombined |= fs;
						}
						richText.SelectionFont = new Font(curFont.FontFamily,curFont.Size, fsCombined);
					}
					richText.SelectionStart = selStart;
					richText.SelectionLength = selLength;
				}
			}
			// Focus goes back to the editor after a toolbar click or shortcut.
			richText.Focus();
		}



		private void bBold_Click(object sender, System.EventArgs e) {
			// All four style buttons share this handler, and the button's Name picks the style.
			Format((sender as ToolStripButton).Name);
		}

		private void richText_Enter(object sender, System.EventArgs e) {
			try {
				// Each parent level is null-checked before the fourth ancestor is cast to
				// VirtualDesktop.
				if (this.Parent!=null &&
							this.Parent.Parent!=null &&
							this.Parent.Parent.Parent!=null &&
							this.Parent.Parent.Parent.Parent!=null) {
						if (((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).IsKeeper==false) {				
							panel1.Visible = true;
						}
						((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).ActiveRichText = this.richText;
					}
			}
			catch (Exception ex) {
				CoreUtilities.NewMessage.Show(ex.ToString());
			}
		}

		private void richText_Leave(object sender, System.EventArgs e) {
			try {
				// Unlike Enter, this does no parent checks, and any failure is silently swallowed.
				if (((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).IsKeeper==false) {
					panel1.Visible = false;
				}
				// The active editor is copied to BookmarkRichText before it is cleared, so the
				// last-used editor stays reachable.
				if (((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).ActiveRichText!=null) {
					((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).BookmarkRichText = ((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).ActiveRichText;
				}
				((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).ActiveRichText = null;
			} catch (Exception) {
			}
		}

		private void contextRichEdit_Popup(object sender, System.EventArgs e) {
            
		}

		private void menuItem9_Click(object sender, System.EventArgs e) {
			this.richText.Cut();
		}

		private void menuItem10_Click(object sender, System.EventArgs e) {
			this.richText.Copy();
		}

		private void menuItem11_Click(object sender, System.EventArgs e) {
			this.richText.Paste();
		}

		private void RichTextFull_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// The editor's KeyUp is also wired to this handler. Shortcuts apply only when the
			// desktop is not a keeper.
			if (((DrawingTest.VirtualDesktop)this.Parent.Parent.Parent.Parent).IsKeeper==false) {
				if (e.Control) {
					switch (e.KeyCode) {
						case Keys.B : {
							Format("btnBold");
							break;
						}
						case Keys.U : {
							Format("btnUnderline");
							break;
						}
						case Keys.J : {
							Format("btnItalic");
							break;
						}
						case Keys.R : {
							Format("btnStrikeout");
							break;
						}
					}
				}
			}
			// This runs on every key event, even when shortcuts are suppressed.
			if (e.Shift) {
				this.bShiftKeyPressed = true;
			} else {
				this.bShiftKeyPressed = false;
			}
		}

		private void buttonHighlight_Click(object sender, System.EventArgs e) {
			richText.SelectionBackColor = Color.Yellow;
			// Collapses the selection after it is painted yellow.
			richText.SelectionLength = 0;
		}

		private void richText_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e) {
		}
	}
}
