/*
 * Holds the missing file's name and title, and on the dialog button lets the user pick a file,
 * leaving the chosen path in sFoundFileName.
 */
using System.IO;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>Asks where a linked file went when it is no longer at its old place.</summary>
    public class fLinkSearchPopup : Form
    {
        public Label label1 = new Label();
        public string sSourceFileName;
        public string sSourceTitle;
        public string sFoundFileName;

        public fLinkSearchPopup()
        {
            Text = "Find Linked File";
            label1.Text = "The link \"{0}\" points to {1}, which is missing (page {2}). Press OK to look for the file.";
            label1.Dock = DockStyle.Fill;
            Controls.Add(label1);
            DialogButtons.Add(this).Click += delegate
            {
                OpenFileDialog find = new OpenFileDialog();
                // Only the old file name, without its folder, is offered; a cancelled pick sets
                // DialogResult to Cancel and leaves sFoundFileName as it was.
                find.FileName = Path.GetFileName(sSourceFileName);
                if (find.ShowDialog() == DialogResult.OK)
                    sFoundFileName = find.FileName;
                else
                    DialogResult = DialogResult.Cancel;
            };
        }
    }
}
