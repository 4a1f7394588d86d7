/*
 * Lists the archived versions of one file and loads the selected one into a rich text box. Setup
 * must run first, because it creates the SimpleBackupClass that RefreshForFile asks for the
 * versions.
 */
using System.Linq;
using System.Windows.Forms;
using interfaceTester;

namespace SimpleBackup
{
    /// <summary>Lists the archived versions of one file, newest first, and shows the one chosen.</summary>
    public class controlBackupFrame : UserControl
    {
        public SimpleBackupClass simpleBackup;
        public string PathToProjects;
        ListBox listVersions = new ListBox { Dock = DockStyle.Left, Width = 180, DisplayMember = "sItem" };
        RichTextBox textVersion = new RichTextBox { Dock = DockStyle.Fill };
        Label labelCaption = new Label { Dock = DockStyle.Top };

        public controlBackupFrame()
        {
            // Clearing the list in RefreshForFile drops the selection and can raise this event
            // with nothing selected, so the null check is needed.
            listVersions.SelectedIndexChanged += (s, e) =>
            {
                if (listVersions.SelectedItem != null)
                    textVersion.LoadFile(((simpleListStorage)listVersions.SelectedItem).sTag);
            };
            // Docking is laid out from the last-added control back: the caption takes the top
            // strip, the list takes the left side below it, and the text box fills the rest.
            Controls.Add(textVersion);
            Controls.Add(listVersions);
            Controls.Add(labelCaption);
        }

        /// <summary>bReadOnly keeps the shown version from being edited.</summary>
        public void Setup(string sPath, string sProject, string sCaption, bool bReadOnly)
        {
            PathToProjects = sPath;
            simpleBackup = new SimpleBackupClass(sPath, sProject);
            labelCaption.Text = sCaption;
            textVersion.ReadOnly = bReadOnly;
        }

        public void RefreshForFile(string sFile)
        {
            listVersions.Items.Clear();
            listVersions.Items.AddRange(simpleBackup.GetListOfVersionsForFile(sFile).Cast<simpleListStorage>().OrderByDescending(v => v.sItem).ToArray());
        }
    }
}
