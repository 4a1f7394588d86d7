using System.Drawing;
using System.Windows.Forms;

namespace VisualDeskLibrary
{
    /// <summary>
    /// Picks a note from the desk's index: OK returns the selected note, "Link to Page" (shown
    /// only when bExternalLink is made visible) returns Yes for a link to another page.
    /// </summary>
    public class fLinkPicker : Form
    {
        public ListBox listnotes;
        public Button bExternalLink;

        public fLinkPicker()
        {
            Text = "Pick a Note";
            ClientSize = new Size(300, 300);
            listnotes = new ListBox();
            listnotes.SetBounds(10, 10, 280, 245);
            Button bOK = new Button();
            bOK.Text = "OK";
            bOK.DialogResult = DialogResult.OK;
            bOK.SetBounds(10, 265, 75, 23);
            bExternalLink = new Button();
            bExternalLink.Text = "Link to Page";
            bExternalLink.DialogResult = DialogResult.Yes;
            bExternalLink.Visible = false;
            bExternalLink.SetBounds(95, 265, 110, 23);
            Button bCancel = new Button();
            bCancel.Text = "Cancel";
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.SetBounds(215, 265, 75, 23);
            Controls.AddRange(new Control[] { listnotes, bOK, bExternalLink, bCancel });
            CancelButton = bCancel;
        }
    }
}
