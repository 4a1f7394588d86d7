/*
 * Handles menu, context-menu and toolbar events of the main MDI form that act on a rich text
 * editor: bullets, word lookup, paste-to-match, the find bar and font changes. It also has a
 * button that opens a market page's web address, and disposal of designer components. Several
 * handlers fetch the editor through getRichText or getRichTextEx and act only when it is a
 * RichTextBoxEx. The find-bar handler instead uses the control that opened the context menu.
 */
using System;
using System.Windows.Forms;

namespace Oblazo
{
    partial class MdiMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void randomLastNameToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs only when the editor's runtime type is exactly RichTextBoxEx, since GetType()
        /// equality rejects subclasses, then turns on numbered bullets.
        /// </summary>
        private void numberBulletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // vraiment impossible jump si ce n'est pas un classpageeditor
            if (!(getRichText().GetType() == typeof(RichTextBoxLinks.RichTextBoxEx))) return;

            ( ((RichTextBoxLinks.RichTextBoxEx)getRichText()) ).Bullet(true);
        }

        private void normalBulletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the numbered bullet, the plain bullet goes through the shared action
            // dispatcher instead of calling the editor directly.
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.insertNormalBullet);
        }

        private void lookupWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // vraiment impossible jump si ce n'est pas un classpageeditor
            RichTextBox rtb = getRichText();
            // Checking null first means a missing editor returns quietly instead of failing in
            // GetType().
            if (rtb == null || !(rtb.GetType() == typeof(RichTextBoxLinks.RichTextBoxEx))) return;

            string word = rtb.SelectedText;

            // look up word AT THE CURSOR
            if (word == "")
            {
                // we might be here because of a right click... the left click might not have applied before the menu shows up.
                int ipos;
                // Slots 0 to 3 hold the offset, counted from the caret, of the first space, '!',
                // '?' and '.' after it, or -1 when absent.
                int[] iarr = new int[4];

                for (int ix = 0; ix < 4; ix++)
                {
                    ipos = -1;
                    switch (ix)
                    {
                        case 0:
                            ipos = rtb.Text.Substring(rtb.SelectionStart, rtb.Text.Length - rtb.SelectionStart).IndexOf(" ");
                            break;

                        case 1:
                            ipos = rtb.Text.Substring(rtb.SelectionStart, rtb.Text.Length - rtb.SelectionStart).IndexOf("!");
                            break;

                        case 2:
                            ipos = rtb.Text.Substring(rtb.SelectionStart, rtb.Text.Length - rtb.SelectionStart).IndexOf("?");
                            break;

                        case 3:
                            ipos = rtb.Text.Substring(rtb.SelectionStart, rtb.Text.Length - rtb.SelectionStart).IndexOf(".");
                            break;
                    }
                    iarr[ix] = ipos;
                }

                // Takes the nearest delimiter found. For "the cat sat." with the caret at 5, the
                // offsets are 2 (space) and 6 ('.'), so minarr becomes 2 + 5 = 7.
                int minarr = System.Int32.MaxValue;
                for (int ix = 0; ix < 4; ix++)
                {
                    if (iarr[ix] != -1 && iarr[ix] < minarr)
                        minarr = iarr[ix];
                }
                minarr += rtb.SelectionStart;

                // In the same example, the last space before the caret is at 3. Substring(3, 4)
                // gives " cat", and its leading space is trimmed below. A word with no space
                // before it leaves word empty.
                int minpos = rtb.Text.Substring(0, rtb.SelectionStart).LastIndexOf(" ");

                if (minarr > -1 && minpos > -1)
                {
                    word = rtb.Text.Substring(minpos, minarr - minpos);
                }
            }

            // clear the selection
            rtb.SelectionLength = 0;


            word = word.Trim();
            // Only a single word is looked up; an empty result or one still holding a space ends
            // the handler.
            if (word == "" || word == " " || word.IndexOf(" ") != -1)
            {
                // nothing or too many words...
                return;
            }

            (rtb as RichTextBoxLinks.RichTextBoxEx).LookupWord(word);
        }

        private void pasteToMatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBoxLinks.RichTextBoxEx rtbEx = getRichText() as RichTextBoxLinks.RichTextBoxEx;
            // The as-cast yields null for other editor types, so nothing is pasted then.
            if (rtbEx != null) rtbEx.PasteToMatch();
        }

        /// <summary>
        /// Precondition: the clicked item must belong to a ContextMenuStrip whose SourceControl,
        /// the control it opened over, is a RichTextBoxEx. The hard casts do not return null
        /// otherwise.
        /// </summary>
        private RichTextBoxLinks.RichTextBoxEx GetRichTextOpeningContextMenu(object sender)
        {
            return
            (RichTextBoxLinks.RichTextBoxEx)
            (((ContextMenuStrip)(sender as ToolStripMenuItem).Owner).SourceControl);
        }

        private void showEditbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBoxLinks.RichTextBoxEx rtb = GetRichTextOpeningContextMenu(sender); // assume ony richtext
            if (rtb != null) { rtb.ShowFindWindow(true); }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void buttonJump_Click(object sender, EventArgs e)
        {
            // Reads PageType through classPageNote. Only market pages go on, then their Web field
            // must pass IsUrl before it is opened.
            if (((classPageNote)Page).PageType != _Header.pagetype.market)
            {
                CoreUtilities.NewMessage.Show("This button should only be available on market pages!");
                return;
            }

            if (!CoreUtilities.General.IsUrl(((classPageMarket)Page).Web))
            {
                CoreUtilities.NewMessage.Show("Enter a valid web address in the URL field.");
                return;
            }

            CoreUtilities.General.OpenDocument(((classPageMarket)Page).Web,"",true);
        }

        private void toolStripButtonFont_Click(object sender, EventArgs e)
        {
            getRichTextEx(false).ChangeFont();
            PageSaved = false; // Mono raises no TextChanged for a change of formatting alone
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not from the finalizer
            // path, before letting the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
