// Stand-in for the CustomControls open-file dialog library (an OpenFileDialog with an add-on
// panel, such as a thumbnail view, beside it), which cannot be had here. Only what the page
// property editors call: the forms show their plain OpenDialog; the add-on panel's place and
// view mode are kept but nothing is drawn for them.
using System;
using System.Windows.Forms;
using CustomControls.OS;

namespace CustomControls.OS
{
    public enum AddonWindowLocation { Right }

    public enum FolderViewMode { Thumbnails }
}

namespace CustomControls.Controls
{
    public class FormOpenFileDialog : IDisposable
    {
        public readonly OpenFileDialog OpenDialog = new OpenFileDialog();
        public AddonWindowLocation StartLocation;
        public FolderViewMode DefaultViewMode;

        public DialogResult ShowDialog() { return OpenDialog.ShowDialog(); }

        public void Dispose() { OpenDialog.Dispose(); }
    }

    public class FormOpenFileProperty : FormOpenFileDialog { }
}
