/*
 * Hosts a backup frame that fills a maximized tool window; callers construct the form, then call
 * Setup to configure the frame and refresh it for one file.
 */
using System;
using System.Windows.Forms;

namespace RichBoxLinks
{
    public partial class fVersions : Form
    {
        public fVersions()
        {
            InitializeComponent();
        }

        public void Setup(string sPath, string sProject, string sFile, string sCaption)
        {
            // The caption is passed third here, and sFile is held back for the refresh on the next
            // line.
            controlBackupFrame1.Setup(sPath, sProject, sCaption, true);
            controlBackupFrame1.RefreshForFile(sFile);
        }

        private void fVersions_Load(object sender, EventArgs e)
        {

        }
    }
}
