/*
 * A WinForms control that lists the link-table records belonging to one source, with a read-only
 * preview pane beside the list. Assigning Source refills the list from linkTable. AddItem writes a
 * new record to the table, saves it and shows it. The right-click menu removes items, toggles the
 * preview, or passes the selected file names to the host through events. Each list item's Tag
 * holds its LinkTableRecord, and every handler casts it back. linkTable must be assigned before
 * AddItem or Remove is used, since neither checks it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Oblazo;

namespace GroupEm
{
    /// <summary>
    /// The storyboard list. Each item is a link-table record whose sSource is this storyboard
    /// (Source), sText its caption, sFileName what it points to and nBookmarkKey its kind:
    /// 0 a note GUID, 1 a file, 2 a page GUID. Setting Source reads its items back from the table.
    /// </summary>
    public class groupEms : UserControl
    {
        /// <summary>
        /// Every event returns a string, but only the result of GetNoteForGroupEmPreview is used,
        /// as the preview's content.
        /// </summary>
        public delegate string CustomEventHandler(object sender);
        public delegate string CustomEventHandler2(object o1, object o2);

        public event CustomEventHandler ClickItem;
        public event CustomEventHandler AddItemFromMenu;
        public event CustomEventHandler PrintSelected;
        public event CustomEventHandler ExportSelected;
        public event CustomEventHandler NeedSave;
        public event CustomEventHandler GetNoteForGroupEmPreview;
        public event CustomEventHandler2 DragNote;

        public LinkTable linkTable;
        public ListView listView;
        SplitContainer split;
        RichTextBox preview;
        string source;

        public groupEms()
        {
            split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            // The preview pane starts hidden; IsPreview, ShowPreview and the Toggle Preview menu
            // item all read or flip this one flag.
            split.Panel2Collapsed = true;
            listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.AllowDrop = true;
            // Keeps the selected items highlighted after focus moves elsewhere, such as onto the
            // context menu.
            listView.HideSelection = false;
            listView.Parent = split.Panel1;
            listView.ItemActivate += new EventHandler(listView_ItemActivate);
            listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
            listView.DragEnter += new DragEventHandler(listView_DragEnter);
            listView.DragDrop += new DragEventHandler(listView_DragDrop);
            preview = new RichTextBox();
            preview.Dock = DockStyle.Fill;
            preview.ReadOnly = true;
            preview.Parent = split.Panel2;
            split.Parent = this;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Add...", null, delegate { Raise(AddItemFromMenu, this); });
            menu.Items.Add("Remove", null, delegate { RemoveSelected(); });
            // Print and Export pass the string array of selected file names as the sender
            // argument, not the control.
            menu.Items.Add("Print Selected", null, delegate { Raise(PrintSelected, SelectedTargets()); });
            menu.Items.Add("Export Selected", null, delegate { Raise(ExportSelected, SelectedTargets()); });
            menu.Items.Add("Toggle Preview", null, delegate { split.Panel2Collapsed = !split.Panel2Collapsed; });
            listView.ContextMenuStrip = menu;
        }

        /// <summary>
        /// Returns "" when nothing is subscribed, so callers can use the result without a null
        /// check.
        /// </summary>
        string Raise(CustomEventHandler handler, object sender)
        {
            return handler != null ? handler(sender) : "";
        }

        public string Source
        {
            get { return source; }
            set
            {
                // The value is stored even when linkTable is null, which leaves the list empty.
                source = value;
                listView.Items.Clear();
                if (linkTable != null)
                {
                    foreach (LinkTableRecord record in linkTable.SetArray())
                    {
                        // Records marked DELETED stay in the table but are never shown.
                        if (record.sSource == source && record.linkType != LinkType.DELETED)
                        {
                            ShowItem(record);
                        }
                    }
                }
            }
        }

        public View ViewStyle
        {
            get { return listView.View; }
            set { listView.View = value; }
        }

        public bool IsPreview
        {
            get { return !split.Panel2Collapsed; }
        }

        public void ShowPreview()
        {
            split.Panel2Collapsed = false;
        }

        public int SplitterPosition
        {
            get { return split.SplitterDistance; }
            set { split.SplitterDistance = value; }
        }

        public void AddItem(string sCaption, string sPath, int nType)
        {
            LinkTableRecord record = new LinkTableRecord();
            record.sText = sCaption;
            record.sFileName = sPath;
            record.nBookmarkKey = nType;
            // Tagging the record with the current source lets the Source setter find it again
            // later.
            record.sSource = source;
            linkTable.AddLinkTableRecord(record);
            linkTable.Save();
            ShowItem(record);
            // NeedSave fires after the table has already been saved, so the host hears of the
            // change last.
            Raise(NeedSave, this);
        }

        void ShowItem(LinkTableRecord record)
        {
            ListViewItem item = listView.Items.Add(record.sText);
            item.Tag = record;
        }

        void RemoveSelected()
        {
            foreach (ListViewItem item in listView.SelectedItems)
            {
                // Deletes the record by its sKey, then removes its row from the list.
                linkTable.DeleteLinkTableRecord(((LinkTableRecord)item.Tag).sKey);
                item.Remove();
            }
            Raise(NeedSave, this);
        }

        string[] SelectedTargets()
        {
            ArrayList targets = new ArrayList();
            foreach (ListViewItem item in listView.SelectedItems)
            {
                targets.Add(((LinkTableRecord)item.Tag).sFileName);
            }
            // Names come back in selection order; with nothing selected the array is empty.
            return (string[])targets.ToArray(typeof(string));
        }

        void listView_ItemActivate(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count > 0)
            {
                // Only the first selected item's record is passed to ClickItem.
                Raise(ClickItem, listView.SelectedItems[0].Tag);
            }
        }

        void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview is fetched only while its pane is open, so opening the pane shows
            // nothing new until the selection changes.
            if (IsPreview && listView.SelectedItems.Count > 0)
            {
                string sRtf = Raise(GetNoteForGroupEmPreview, ((LinkTableRecord)listView.SelectedItems[0].Tag).sFileName);
                // Text that is not valid RTF makes the Rtf setter throw ArgumentException, so it
                // is shown as plain text instead.
                try { preview.Rtf = sRtf; }
                catch (ArgumentException) { preview.Text = sRtf; }
            }
        }

        void listView_DragEnter(object sender, DragEventArgs e)
        {
            // Only drags that carry a DrawingTest.Appearance get the Copy effect; any other drag
            // keeps no effect and cannot be dropped.
            if (e.Data.GetDataPresent(typeof(DrawingTest.Appearance)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        void listView_DragDrop(object sender, DragEventArgs e)
        {
            if (DragNote != null)
            {
                // The control adds nothing itself: the dropped Appearance and this control go to
                // the host, which decides what to do with them.
                DragNote(e.Data.GetData(typeof(DrawingTest.Appearance)), this);
            }
        }
    }
}
