using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CoreUtilities;

namespace VisualDeskLibrary
{
    /// <summary>
    /// The MiniIndex: one entry per note on the desk, showing its caption and holding its GUID
    /// (sTag). The desk opens a note on double-click.
    /// </summary>
    public class NotePanelListOfNotes : DrawingTest.NotePanel
    {
        public ListBox listBox1;
        ArrayList items = new ArrayList();

        public NotePanelListOfNotes()
        {
            listBox1 = new ListBox();
            listBox1.Dock = DockStyle.Fill;
            listBox1.Parent = panel1;
            listBox1.BringToFront();
            captionLabel.Text = "MiniIndex";
            Size = new Size(200, 250);
        }

        public void AddNoteToList(string sCaption, string sGUID, string sShape)
        {
            General.Listitem li = new General.Listitem();
            li.FancyCaption = sCaption;
            li.sTag = sGUID;
            items.Add(li);
            Rebind();
        }

        public void Remove(string sGUID)
        {
            for (int n = items.Count - 1; n >= 0; n--)
            {
                if (((General.Listitem)items[n]).sTag == sGUID)
                {
                    items.RemoveAt(n);
                }
            }
            Rebind();
        }

        public void Clear()
        {
            items.Clear();
            Rebind();
        }

        // A bound ArrayList does not tell the list box it changed, so it is bound again.
        void Rebind()
        {
            listBox1.DataSource = null;
            listBox1.DataSource = items;
            listBox1.DisplayMember = "FancyCaption";
            listBox1.ValueMember = "sTag";
        }
    }
}
