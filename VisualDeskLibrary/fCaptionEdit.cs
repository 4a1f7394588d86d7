/*
 * Dialog that edits a note's caption in one text box, filled in from the given Appearance.
 * Clicking OK writes the new caption straight into that same Appearance object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualDeskLibrary
{
    /// <summary>
    /// A note's Properties dialog: OK with a non-empty caption renames the note.
    /// </summary>
    public class fCaptionEdit : Form
    {
        public TextBox textBox1;
        DrawingTest.Appearance appearance;

        public fCaptionEdit(string sFileLocation, DrawingTest.Appearance a)
        {
            appearance = a;
            Text = "Note Properties";
            ClientSize = new Size(300, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            textBox1 = new TextBox();
            textBox1.Text = a.Caption;
            textBox1.SetBounds(10, 10, 280, 20);
            Button bOK = new Button();
            bOK.Text = "OK";
            bOK.DialogResult = DialogResult.OK;
            bOK.SetBounds(130, 40, 75, 23);
            bOK.Click += new EventHandler(bOK_Click);
            Button bCancel = new Button();
            bCancel.Text = "Cancel";
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.SetBounds(215, 40, 75, 23);
            Controls.AddRange(new Control[] { textBox1, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
        }

        /// <summary>
        /// Runs before the form closes with OK. Empty text leaves the caption unchanged, but the
        /// dialog still returns OK. Text of only spaces is not empty, so it is written.
        /// </summary>
        void bOK_Click(object sender, EventArgs e)
        {
            if (textBox1.Text != "")
            {
                appearance.Caption = textBox1.Text;
            }
        }
    }
}
