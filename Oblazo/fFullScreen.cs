/*
 * Lets the user edit a copy of one rich text box's content in a maximized window, then writes the
 * copy back unless the window closes with DialogResult.No. Callers may call SetMode first, then
 * Setup, which copies the Rtf in, sets the line-spacing radio, shows the form modally and copies
 * the text back on return. On Load, the form falls back to Editing mode if SetMode was never
 * called, pushes the saved print settings into the Print Setup menu, and builds the header text.
 * The sidebar's quick-format passes rewrite the box in a fixed order, and the view colors share a
 * ColorChanged flag that closing checks to restore white on black.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RichTextBoxLinks;



namespace Oblazo
{
    public partial class fFullScreen : Form
    {       
        /// <summary>
        /// Invalid marks a form whose mode was never set; Load turns it into Editing.
        /// </summary>
        public enum FullScreenMode { Invalid, Editing, Exporting};
       

        /// <summary>
        /// The box given to Setup; it stays null until Setup gets a non-empty array, so
        /// RefreshParentText does nothing before then.
        /// </summary>
        RichTextBoxEx myTextParent;
        /// <summary>
        /// Quoted into the header text at Load; left empty, the header has no quoted part.
        /// </summary>
        public string page = "";

        FullScreenMode iMode;
        public fFullScreen()
        {
            InitializeComponent();

            // Starting as Invalid lets Load tell whether a caller chose a mode before showing the
            // form.
            iMode = FullScreenMode.Invalid;
        }



        /// <summary>
        /// Only rich[0] is used, and it must be a RichTextBoxEx or the casts throw. With an empty
        /// array nothing is copied and the form is never shown. The call blocks until the dialog
        /// closes.
        /// </summary>
        public void Setup(TextBoxBase[] rich)
        {
            if (rich.Length > 0)
            {
                // Mono's RichTextBox gives all its text its own font when its handle is made, so
                // the handle is made before the text is set.
                IntPtr handle = richText.Handle;
                richText.Rtf = ((RichTextBox)rich[0]).Rtf;
                myTextParent = (RichTextBoxEx)rich[0];

                // Spacing types outside the three cases leave every radio unchecked, and
                // bChange_Click then falls back to single spacing.
                RichTextBoxEx.LineSpaceTypes  type = richText.GetLineSpaceType();

                
                switch (type)
                {
                    case RichTextBoxEx.LineSpaceTypes.SingleLine:
                        radioSingle.Checked = true;
                    break;
                    case RichTextBoxEx.LineSpaceTypes.OnePointFiveLine:
                        radioonehalf.Checked = true;
                        break;
                    case RichTextBoxEx.LineSpaceTypes.DoubleLine:
                        radioDouble.Checked= true;
                        break;
                
                }

                // Only the Cancel Edits button returns No, so closing by F11 or the window's close
                // box still copies the edited Rtf back over the original.
                DialogResult res = this.ShowDialog();
                if (res !=DialogResult.No)
                    ((RichTextBoxEx)rich[0]).Rtf = richText.Rtf;
            }
            }



        /// <summary>
        /// Editing hides the sidebar and Exporting shows it with a taller help panel; any other
        /// value changes nothing, not even iMode.
        /// </summary>
        public void SetMode(FullScreenMode mode)
        {
            switch (mode)
            {
                case FullScreenMode.Editing:
                    splitContainer1.Panel1Collapsed = true;
                    iMode = FullScreenMode.Editing;
                    break;
                case FullScreenMode.Exporting:
                    splitContainer1.Panel1Collapsed = false;
                    helpPanel1.HelpMessage = " ** YOU ARE IN READ-ONLY MODE ** If the exported notes are NOT in the order you wanted, doublecheck that their names in the storyboard are in alphabetical order, even across groups.";
                   helpPanel1.Height = helpPanel1.Height * 2;
                    iMode = FullScreenMode.Exporting;
                    break;

            }
        }

        /// <summary>
        /// Pushes the edited text into the original box without closing the form.
        /// </summary>
        public void RefreshParentText()
        {
            if (myTextParent != null)
            {
                myTextParent.Rtf = richText.Rtf;             
               
            }
        }



        /// <summary>
        /// Both branches call ToggleFormatBar, so the format bar flips together with the sidebar.
        /// Focus returns to the text only when the sidebar reopens.
        /// </summary>
        private void bToggleHide_Click(object sender, EventArgs e)
        {
            if (!splitContainer1.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed= true;
                richText.ToggleFormatBar();
            }
            else
            {
                splitContainer1.Panel1Collapsed=false;
                richText.ToggleFormatBar();
                richText.Focus();
            }
        }

        private void bSaveRichText_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A template save starts in the template folder, and a plain save uses the dialog's
        /// default folder. If the dialog is cancelled, nothing is written.
        /// </summary>
        private void SaveAsRtf(bool bTemplate)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            if (bTemplate)
            {
                dlg.InitialDirectory = Program.AppMainForm.paths.TemplatePath;
            }
            dlg.Title = "Save As Rich Text";
            dlg.Filter = "Rich Text (*.rtf)|*.rtf";
            dlg.OverwritePrompt = true;

            DialogResult res = dlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                richText.SaveFile(dlg.FileName, RichTextBoxStreamType.RichText);
            }
        }

        private void bOnlineFormat_Click(object sender, EventArgs e)
        {
            FormatForOnline(richText);
        }
        /// <summary>
        /// The passes run in this order: blank lines, tabs, italics to underline, underline to
        /// underscore, period spacing, underline to italics, underscore to underline. The checkbox
        /// handlers below keep each forward/reverse pair from both being checked. With italics and
        /// underline conversion both on, any characters the first pass leaves underlined are then
        /// wrapped in underscores by the second.
        /// </summary>
        private void FormatForOnline(RichTextBoxEx box)
        {
         
            box.BeginUpdate();
            this.Cursor = Cursors.WaitCursor;
            if (checkBoxLineBetween.Checked)
            {
                Format_BlankLineBetweenParagraphs(box);
                
            }
            if (checkBoxRemoveTabs.Checked)
            {
                Format_RemoveTabs(box);
            }

            if (checkBoxItalicsToUnderline.Checked)
            {
                Format_ItalicsToUnderline(box);

            }
            if (checkBoxUnderlineTo_.Checked)
            {
                Format_UnderlineToUnderscore(box);
            }

            if (checkBoxSingleSpace.Checked)
            {
                Format_SingleSpacePeriods(box);
            }

            if (checkBoxReverseItalics.Checked)
            {
                Format_UnderlineToItalics(box);
            }


            if (checkBoxReverse_ToUnderline.Checked)
            {
                Format_UnderscoreToUnderline(box);
            }

            this.Cursor = Cursors.Default;
            box.EndUpdate();
            // Under Mono no control has the focus once a pass's progress window has closed, nor after a
            // click into the text, so the text is given it for the keys, with the caret at its end (a
            // pass leaves its last character selected, and typing replaced it).
            box.Select(box.TextLength, 0);
            box.Focus();
        }

        /// <summary>
        /// String.Replace makes one non-overlapping pass, so three spaces after a period become
        /// two, not one. It works on the Rtf string, so control text is matched as well.
        /// </summary>
        private void Format_SingleSpacePeriods(RichTextBoxEx box)
        {

            box.Rtf = box.Rtf.Replace(".  ", ". ");
        }

        /// <summary>
        /// Each character is selected in turn, and box.Text.Length is read again on every loop
        /// because the formatting calls work on the live box.
        /// </summary>
        private void Format_ItalicsToUnderline(RichTextBox box)
        {
            RichBoxLinks.progressForm pf = new RichBoxLinks.progressForm(box.Text.Length, "Applying Format Change");
           pf.Show();
            for (int i = 0; i < box.Text.Length; i++)
            {
               
                box.SelectionStart = i;
                box.SelectionLength = 1;
                if (box.SelectionFont.Italic)
                {
                    CoreUtilities.General.FormatRichText(box, FontStyle.Italic);
                    CoreUtilities.General.FormatRichText(box, FontStyle.Underline);
                }
            }
            pf.Dispose();
        }

        /// <summary>
        /// Mirrors Format_ItalicsToUnderline, testing Underline instead of Italic and advancing the
        /// progress bar once per character.
        /// </summary>
        private void Format_UnderlineToItalics(RichTextBox box)
        {
            RichBoxLinks.progressForm pf = new RichBoxLinks.progressForm(box.Text.Length, "Applying Format Change");
            pf.Show();
            for (int i = 0; i < box.Text.Length; i++)
            {
                pf.progressBar.Increment(1);
                box.SelectionStart = i;
                box.SelectionLength = 1;
                if (box.SelectionFont.Underline)
                {
                    CoreUtilities.General.FormatRichText(box, FontStyle.Underline);
                    CoreUtilities.General.FormatRichText(box, FontStyle.Italic);
                }
            }
            pf.Dispose();
        }

        /// <summary>
        /// Each underscore flips bUnderline, and the flag is checked after the flip. For "a _b_ c",
        /// the opening underscore and "b" are underlined but the closing one is not.
        /// </summary>
        private void Format_UnderscoreToUnderline(RichTextBoxEx box)
        {
            bool bUnderline = false;
            RichBoxLinks.progressForm pf = new RichBoxLinks.progressForm(box.Text.Length, "Applying Format Change");
            pf.Show();
            for (int i = 0; i < box.Text.Length; i++)
            {
                pf.progressBar.Increment(1);
                box.SelectionStart = i;
                box.SelectionLength = 1;
                if (box.Text[i].ToString() == "_")
                {
                    if (!bUnderline)
                    {
                        bUnderline = true;
                    }
                    else
                    {
                        bUnderline = false;
                    }
                }
                if (bUnderline)
                {
                    CoreUtilities.General.FormatRichText(box, FontStyle.Underline);
                }
            }

            // Every underscore in the Rtf string is removed, including an unmatched one, whose run
            // then stays underlined to the end of the text.
            box.Rtf = box.Rtf.Replace("_", "");
            pf.Dispose();
        }

        private void Format_UnderlineToUnderscore(RichTextBox box)
        {
           
            RichBoxLinks.progressForm pf = new RichBoxLinks.progressForm(box.Text.Length, "Applying Format Change");
            pf.Show();

            // -1 in either index means no underlined run is open.
            int iStartUnderline = -1;
            int iEndUnderline = -1;
            for (int i = 0; i < box.Text.Length; i++)
            {
                pf.progressBar.Increment(1);
                box.SelectionStart = i;
                box.SelectionLength = 1;
                // A line break closes a run: Mono gives it the font of the character before it.
                if (box.SelectionFont.Underline && box.SelectedText != "\n")
                {
                    // Only the first underlined character of a run records the start, so a run
                    // spans from there up to the first character that ends it.
                    if (iStartUnderline == -1)
                    {
                        iStartUnderline = box.SelectionStart;
                    }
                }
                else
                {
                    if (iStartUnderline > -1)
                    {
                        // The run ends just before the current character, so iEndUnderline is
                        // exclusive.
                        iEndUnderline = box.SelectionStart;

                        box.SelectionStart = iStartUnderline;
                        box.SelectionLength = iEndUnderline - iStartUnderline;

                        CoreUtilities.General.FormatRichText(box, FontStyle.Underline);


                        // The replacement adds two characters and shifts everything after it by
                        // two. For underlined "ab" in "xaby", index 1 starts the run, "y" at 3
                        // ends it, and the text becomes "x_ab_y".
                        box.SelectedText = "_" + box.SelectedText + "_";
                        iStartUnderline = -1;

                        // Starting from iEndUnderline + 1, the loop's next index lands on the
                        // closing underscore, then on the character that ended the run, which now
                        // sits two places later.
                        box.SelectionStart = iEndUnderline + 1;
                    }
                }

            }

           pf.Dispose();

        }
        /// <summary>
        /// Each "\par" but the closing one (not "\pard") gets a second "\par", in one pass over the Rtf: Mono
        /// rewrites the Rtf on each change, so a mark-by-mark loop never ended. "A\par B\par}" becomes "A\par\par B\par}".
        /// </summary>
        private void Format_BlankLineBetweenParagraphs(RichTextBoxEx box)
        {
            box.Rtf = System.Text.RegularExpressions.Regex.Replace(box.Rtf, @"\\par(?![a-z])(?!\s*}[\s\0]*$)", "\\par\\par");
        }
        private void Format_RemoveTabs(RichTextBoxEx box)
        {
          
            // Mono writes a tab as itself rather than as \tab.
            string newText = box.Rtf.Replace("\\tab", "").Replace("\t", "");
            box.Rtf = newText;

        }

        private void fFullScreen_Load(object sender, EventArgs e)
        {
            if (iMode == FullScreenMode.Invalid)
            {
                SetMode(FullScreenMode.Editing);
            }

            // Menu items are only ever set to checked here, never cleared, so the designer
            // defaults stay in place. Each change raises that item's CheckedChanged handler, which
            // saves the setting back.
            UserInfo myInfo= UserInfo.LoadUserInfo();

            if (myInfo.PageNumOnFirstPage)
            {
                showPageNumbersOnFirstPageToolStripMenuItem.Checked = true;
            }
            if (myInfo.PagePrintPageNums)
            {
                showPageNumbersToolStripMenuItem1.Checked = true;
            }

            if (myInfo.PageNumPrintPosition == RichTextBoxEx.PageNumPrintPosition.BottomRight)
            {
                showPageNumbersBottomRight.Checked= true;
            }
            if (myInfo.PageNumPrintPosition == RichTextBoxEx.PageNumPrintPosition.TopLeft)
            {
                showPageNumbersTopLeftToolStripMenuItem.Checked= true;
            }

            // Reads the user info a second time, just for the date format.
            richText._DateFormat = UserInfo.LoadUserInfo().DateFormat;

            // A page "P" and user "U" give the header "'P', U". With no page the header is ", U",
            // and with neither it is blank.
            string username = myInfo.UserName;
            string text="";
            if (page != "")
            {
                text = string.Format("'{0}'", page);
            }
            if (username != "")
            {
                text = text + ", "+username;
            }
         
            toolStripTextBoxHeader.Text = text;
        }

        private void bChange_Click(object sender, EventArgs e)
        {
             // Single spacing is the fallback when neither of the other radios is checked.
             RichTextBoxEx.LineSpaceTypes type = RichTextBoxEx.LineSpaceTypes.SingleLine;

             if (radioonehalf.Checked)
             {
                 type = RichTextBoxEx.LineSpaceTypes.OnePointFiveLine;
             }
             else if (radioDouble.Checked)
             {
                 type = RichTextBoxEx.LineSpaceTypes.DoubleLine;

             }

             // With no selection the one-argument overload is used; any selection uses the
             // overload with false.
             if (richText.SelectionLength == 0)
             {
                 richText.LineSpace(type);
             }
             else
             {
                 richText.LineSpace(type, false);
             }
           
        }

        /// <summary>
        /// Any fore-color or cycled scheme change is undone by resetting to scheme 1. A background
        /// picked with the View - Background Color button alone does not set the flag and is not
        /// reset.
        /// </summary>
        private void fFullScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ColorChanged)
            {
                ChangeStyle(1);
            }
            richText.CleanupFindBar();
        }

        private void showPageNumbersBottomRight_Click(object sender, EventArgs e)
        {
            
        }

        private void showPageNumbersTopLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void showPageNumbersOnFirstPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void showPageNumbersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The text takes the keys back: Mono leaves them with the header box, in the drop-down's own window,
        /// and a click into the text does not move them while the form holds no focus.
        /// </summary>
        private void toolStripDropDownButton1_DropDownClosed(object sender, EventArgs e)
        {
            richText.Focus();
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            // Sends the current Rtf and whatever is in the header box, which may be blank.
            Program.AppMainForm.PrintPage(false, richText.Rtf, toolStripTextBoxHeader.Text);
        }

        /// <summary>
        /// Checking this item unchecks Top Left, whose handler then does nothing because it is
        /// unchecked. Unchecking this item leaves both items unchecked and changes neither the box
        /// nor the saved position.
        /// </summary>
        private void showPageNumbersBottomRight_CheckedChanged(object sender, EventArgs e)
        {
            if (showPageNumbersBottomRight.Checked)
            {
                richText.pagepos = RichTextBoxEx.PageNumPrintPosition.BottomRight;
                showPageNumbersTopLeftToolStripMenuItem.Checked= false;
                UserInfo myInfo = UserInfo.LoadUserInfo();
                myInfo.PageNumPrintPosition = RichTextBoxEx.PageNumPrintPosition.BottomRight;
                UserInfo.SaveUserInfo(myInfo);
            }
        }

        /// <summary>
        /// Mirror of the Bottom Right handler, with the two positions swapped.
        /// </summary>
        private void showPageNumbersTopLeftToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (showPageNumbersTopLeftToolStripMenuItem.Checked)
            {
                richText.pagepos = RichTextBoxEx.PageNumPrintPosition.TopLeft;
                showPageNumbersBottomRight.Checked= false;
                UserInfo myInfo = UserInfo.LoadUserInfo();
                myInfo.PageNumPrintPosition = RichTextBoxEx.PageNumPrintPosition.TopLeft;
                UserInfo.SaveUserInfo(myInfo);
            }
        }

        /// <summary>
        /// Both checking and unchecking are copied to the box and saved.
        /// </summary>
        private void showPageNumbersOnFirstPageToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            richText.PageNumbersForFirstPage = showPageNumbersOnFirstPageToolStripMenuItem.Checked;
            UserInfo myInfo = UserInfo.LoadUserInfo();
            myInfo.PageNumOnFirstPage = richText.PageNumbersForFirstPage;
            UserInfo.SaveUserInfo(myInfo);
        }

        /// <summary>
        /// Only the saved setting changes; nothing on richText is set here.
        /// </summary>
        private void showPageNumbersToolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
        {
            UserInfo myInfo = UserInfo.LoadUserInfo();
            myInfo.PagePrintPageNums = showPageNumbersToolStripMenuItem1.Checked;
            UserInfo.SaveUserInfo(myInfo);
        }

        /// <summary>
        /// Checking one box of a forward/reverse pair clears its partner. That raises the partner's
        /// handler, which returns at once because the partner is now unchecked, so the two never
        /// loop.
        /// </summary>
        private void checkBoxItalicsToUnderline_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                if (checkBoxReverseItalics.Checked)
                {
                    checkBoxReverseItalics.Checked = false;
                }
            }
        }

        private void checkBoxUnderlineTo__CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                if (checkBoxReverse_ToUnderline.Checked)
                {
                    checkBoxReverse_ToUnderline.Checked = false;
                }
            }
        }

        private void checkBoxReverseItalics_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                if (checkBoxItalicsToUnderline.Checked)
                {
                    checkBoxItalicsToUnderline.Checked = false;
                }
            }
        }

        private void checkBoxReverse_ToUnderline_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                if (checkBoxUnderlineTo_.Checked)
                {
                    checkBoxUnderlineTo_.Checked = false;
                }
            }
        }

        private void toolStripButtonSaveRTF_Click(object sender, EventArgs e)
        {
            SaveAsRtf(false);
        }

        private void toolStripButtonSaveAsRTFTemplate_Click(object sender, EventArgs e)
        {
            SaveAsRtf(true);
        }

        /// <summary>
        /// Does not set ColorChanged, so a background picked here survives closing unless a scheme
        /// cycle or fore-color change also set the flag.
        /// </summary>
        private void toolStripButtonViewBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = richText.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                richText.BackColor = dlg.Color;
            }

        }

        private void toolStripButtonForeColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = richText.ForeColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                richText.ForeColor = dlg.Color;
                ColorChanged = true;
            }
        }

        /// <summary>
        /// Schemes 1 to 4 set a background and foreground pair; any other number leaves the colors
        /// unchanged.
        /// </summary>
        private void ChangeStyle(int nMode)
        {
            switch (nMode)
            {
                case 1:
                    richText.BackColor =Color.White;
                    richText.ForeColor = Color.Black;
                    break;
                case 2:
                    richText.BackColor=Color.LightYellow;
                    richText.ForeColor=Color.DarkBlue;
                    break;

                case 3:
                    richText.BackColor=Color.Black;
                    richText.ForeColor=Color.Yellow;
                    break;
                case 4:
                    richText.BackColor = Color.Navy;
                    richText.ForeColor = Color.WhiteSmoke;
                    break;
            }
           
        }
        /// <summary>
        /// Set by a fore-color pick or a scheme cycle, and read at closing to restore scheme 1.
        /// </summary>
        private bool ColorChanged;
        private void toolStripButtonCycleColors_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the current scheme as a string, starting at "1", so the first
            // click shows scheme 2, and a click on scheme 4 wraps back to 1.
            int nMode = int.Parse(toolStripButtonCycleColors.Tag.ToString());
            nMode++;
            ColorChanged = true;
            if (nMode > 4)
            {
                nMode = 1;
            }
            ChangeStyle(nMode);

            toolStripButtonCycleColors.Tag = nMode.ToString();
        }

        private void fFullScreen_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void fFullScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                // Closing this way leaves the result other than No, so Setup copies the edits
                // back.
                this.Close();
            }
        }
        /// <summary>
        /// Holds the color saved by FormatNeutral. FormatRestore before any FormatNeutral sets
        /// black, and two FormatNeutral calls in a row store black over the saved color.
        /// </summary>
        Color textColor = Color.Black;
        public void FormatNeutral()
        {
            textColor = this.richText.ForeColor;
            this.richText.ForeColor = Color.Black;
        }

        public void FormatRestore()
        {
            this.richText.ForeColor = textColor;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            
        }
    }
}
