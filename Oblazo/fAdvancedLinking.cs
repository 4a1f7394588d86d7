/*
 * Collects a link's caption, mouse-over text, color and target (page, popup page, file or web
 * address) and leaves the results in public fields for the caller to read after the dialog closes.
 * A caller may first call Edit_Fill to preload an existing record, or SetVisualDesk to cut the
 * form down to page picking. Each radio button shows its own target panel. Text and selection
 * changes call OkToEnableOK, which decides whether OK is enabled. FormClosing runs on every close,
 * OK or Cancel, and copies control values into linkType, sFileName, sButtonLabel and sMouseOver,
 * plus sremoteFile and dev for a Page link.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;


namespace Oblazo
{
    public partial class fAdvancedLinking : Form
    {
        /// <summary>
        /// Set only on closing with Page checked and a page row selected, from that row's FILENAME
        /// column; dev comes from the same row's DEVICETYPE.
        /// </summary>
        public string sremoteFile;
        public _Header.devicetype dev;
        /// <summary>
        /// Written by Edit_Fill and on closing; if no radio is checked at close it keeps its
        /// earlier value.
        /// </summary>
        public LinkType linkType;
        public string sButtonLabel;
        public string sMouseOver;
        /// <summary>
        /// Holds the page's display name for Page and PagePopup, the typed path for File, and the
        /// typed address for Web.
        /// </summary>
        public string sFileName;
        public Color color;
        /// <summary>
        /// -1 means no bookmark. RefreshBookmarkList resets it to -1 each time a new page is
        /// selected.
        /// </summary>
        public int BookmarkKey = -1;

        /// <summary>
        /// thisFormsView is a fresh view over the whole page index, used while Show All is checked.
        /// mainFormView keeps the DataSource the page combo had before, so unchecking can restore
        /// it.
        /// </summary>
        private DataView thisFormsView;
        private DataView mainFormView;
        /// <summary>
        /// A single view over the bookmarks table, bound to comboBookmark and refiltered for each
        /// selected page.
        /// </summary>
        private DataView formsBookmarks;

        public fAdvancedLinking()
        {
            InitializeComponent();
            colorButton.BackColor = Color.LightGreen;
            color = Color.LightGreen;
            // Binds the bookmark combo once here; later page changes refilter this same view
            // instead of rebinding.
            formsBookmarks = new DataView(Program.AppMainForm.data.Bookmarks);
            comboBookmark.DataSource = formsBookmarks;
            comboBookmark.DisplayMember = Data.BookmarkFields.LABEL;
        }

        /// <summary>
        /// Both page radios share this handler, and it also fires for the radio being unchecked, so
        /// visibility follows whichever sender raised the event.
        /// </summary>
        private void radioPage_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rPage = sender as RadioButton;
            panelPickPage.Visible = rPage.Checked;
            panelPickPage.Dock = DockStyle.Fill;
        }

        public void Edit_Fill(LinkTableRecord record, classPageImage.structHotspots Hotspot)
        {
            textBox1.Text = record.sText;
            BookmarkKey = record.nBookmarkKey;
            // Hotspot color and mouse-over text are applied only when the hotspot has a link key.
            // sColor is parsed as an HTML color such as "#00FF00".
            if (Hotspot.nLinkTableKey > -1)
            {
                color = System.Drawing.ColorTranslator.FromHtml(Hotspot.sColor);
                colorButton.BackColor = color;
                textBox2.Text = Hotspot.sMouseOver;
            }

            linkType = record.linkType;
            if (linkType == LinkType.File)
            {
                // Checking a radio raises its CheckedChanged handler, which shows the matching
                // target panel.
                radioFile.Checked = true;
                textFile.Text = record.sFileName;
            }
            else if (linkType == LinkType.Web)
            {
                radioWeb.Checked = true;
                textWeb.Text = record.sFileName;
            }
            else if (linkType == LinkType.Page)
            {
                radioPage.Checked = true;
            }
            else if (linkType == LinkType.PagePopup)
            {
                radioPagePopup.Checked = true;
            }

            if (linkType == LinkType.Page || linkType == LinkType.PagePopup)
            {

                // For page links, record.sFileName holds a GUID and is turned into a page name. If
                // that name matches an item, the selection changes and
                // comboPages_SelectedIndexChanged clears BookmarkKey to -1, so the key is assigned
                // again right after.
                comboPages.Text = Data.GetPageNameByGUID(record.sFileName, true);

                BookmarkKey = record.nBookmarkKey;

                // Finds the bookmark row whose KEY matches and shows its label; if none matches,
                // the combo stays blank.
                foreach (DataRowView x in comboBookmark.Items)
                {
                    if ((int)x.Row[Data.BookmarkFields.KEY] == BookmarkKey)
                    {
                        comboBookmark.Text = x.Row[Data.BookmarkFields.LABEL].ToString();
                        break;
                    }
                }
            }
        }

        private void fAdvancedLinking_FormClosing(object sender, FormClosingEventArgs e)
        {
            // For Page, sFileName gets the combo's display text, not a GUID; the selected row
            // supplies the remote file name and device type.
            if (radioPage.Checked)
            {
                linkType = LinkType.Page;
                
                sFileName = comboPages.Text;
                if (comboPages.SelectedItem != null)
                {
                    DataRowView drv = (DataRowView)comboPages.SelectedItem;
                    sremoteFile = drv[Oblazo.Data.PageIndexFields.FILENAME].ToString();
                    dev = (_Header.devicetype)drv[Oblazo.Data.PageIndexFields.DEVICETYPE];
                }
            }
            else if (radioPagePopup.Checked)
            {
                linkType = LinkType.PagePopup;
                if (radioPagePopup.Checked)
                {
                    sFileName = comboPages.Text;  
                }
            }
            else if (radioFile.Checked)
            {
                linkType = LinkType.File;
                sFileName = textFile.Text;
            }
            else if (radioWeb.Checked)
            {
                linkType=LinkType.Web;
                sFileName = textWeb.Text;
            }
        

            // Caption and mouse-over text are copied whatever the link type.
            sButtonLabel = textBox1.Text;
            sMouseOver = textBox2.Text;

        }

        private void fAdvancedLinking_Load(object sender, EventArgs e)
        {

        }

        private void pagePopupNew_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioFile_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rFile = sender as RadioButton;
            panelFile.Visible = rFile.Checked;
            panelFile.Dock = DockStyle.Fill;
        }

        private void radioWeb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rWeb = sender as RadioButton;
            panelWeb.Visible = rWeb.Checked;
            panelWeb.Dock = DockStyle.Fill;
        }

        private void buttonPickFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// A page must be selected first. The bookmark dialog is tied to that page's GUID, with its
        /// toolbar and category picker disabled, and the new key is kept only if the dialog returns
        /// OK.
        /// </summary>
        private void buttonBookmark_Click(object sender, EventArgs e)
        {
            fBookmarkPanel newBookmarkDialog = new fBookmarkPanel();
            if (comboPages.SelectedItem != null)
            {
                string guid = ((DataRowView)comboPages.SelectedItem).Row[Data.PageIndexFields.GUID].ToString();
                newBookmarkDialog.formGUID = guid;
                newBookmarkDialog.toolStrip1.Enabled = false;
                newBookmarkDialog.comboCategory.Enabled = false;
                if (newBookmarkDialog.ShowDialog() == DialogResult.OK)
                {
                    BookmarkKey = newBookmarkDialog.Key;
                }
            }
            else
            {
                CoreUtilities.NewMessage.Show(CoreUtilities.Localization.GetString("SelectAPage"));
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            OkToEnableOK();
        }

        /// <summary>
        /// Example: caption "Home" with the page panel hidden and empty web and file boxes leaves
        /// OK disabled. comboPages counts as not visible while its parent panel is hidden, so a
        /// page name only counts when the page panel is showing.
        /// </summary>
        public void OkToEnableOK()
        {
            // minimum criteria for enabling OK button
            if (textBox1.Text != "")
            {
                if ((comboPages.Visible == true && comboPages.Text != "") || (textWeb.Text != "" || textFile.Text != ""))
                {
                    bOK.Enabled = true;
                    return;
                }
            }

            bOK.Enabled = false;
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            if( colorDialog1.ShowDialog()== DialogResult.OK )
            {                
                colorButton.BackColor = colorDialog1.Color;
                color = colorDialog1.Color;
            }
        }

        private void comboPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabling OK is checked before the bookmark refresh, so a failure while reading the
            // row still leaves the OK state current.
            OkToEnableOK();
            if (comboPages.SelectedItem != null)
            {
                try
                {
                    DataRowView drv = (DataRowView)comboPages.SelectedItem;
                    string guid = drv[Data.PageIndexFields.GUID].ToString();
                    RefreshBookmarkList(guid);

                }
                catch (Exception)
                {
                    // A row without a GUID column or a stale item lands here; the error is logged
                    // and the bookmark list is left as it was.
                    Program.AppMainForm.log.ToLog("Selected Index changed in Advanced Linking. Error. Row not present.");
                }
            }
        }

        private void textFile_TextChanged(object sender, EventArgs e)
        {
            OkToEnableOK();
        }

        private void textWeb_TextChanged(object sender, EventArgs e)
        {
            OkToEnableOK();
        }

        private void RefreshBookmarkList(string sGUID)
        {
            // The view passed in is the one bound to comboBookmark, so refiltering it changes the
            // bookmark choices without rebinding.
            fBookmarkPanel.RefreshFilter(sGUID, formsBookmarks, "Current Page");
            comboBookmark.Refresh();
            // The old bookmark text does not belong to the new page; BookmarkKey is cleared too.
            comboBookmark.Text = "";
            BookmarkKey = -1;
        }

        private void RefreshListOfPages()
        {
            this.Cursor = Cursors.WaitCursor;
            // The filter text is placed inside single quotes in a RowFilter expression, so a quote
            // would end the literal early; removing it keeps the expression valid.
            FilterText.Text = FilterText.Text.Replace("'", "");

            if (checkShowAll.Checked)
            {
                thisFormsView = new DataView(Program.AppMainForm.data.pageIndex);
                mainFormView = (DataView)comboPages.DataSource;
                comboPages.DataSource = thisFormsView;

                // Example: "Ch*" gives Name Like 'Ch*', which lists names that start with "Ch". An
                // empty box or "*" sets no filter, so the fresh view shows every page.
                if (FilterText.Text != "" && FilterText.Text != "*")
                {
                    thisFormsView.RowFilter = string.Format("Name Like '{0}'", FilterText.Text);
                }
                comboPages.DisplayMember = Data.PageIndexFields.NAME;
            }
            else
            {
                // Without a saved view, unchecking leaves the full list bound. With one, an empty
                // or "*" filter keeps whatever RowFilter that view already had.
                if (mainFormView != null)
                {
                    comboPages.DataSource = mainFormView;

                    if (FilterText.Text != "" && FilterText.Text != "*")
                    {
                        mainFormView.RowFilter = string.Format("Name Like '{0}'", FilterText.Text);
                    }
                    comboPages.DisplayMember = Data.PageIndexFields.NAME;
                }
            }
            this.Cursor = Cursors.Default;
        }

        private void checkShowAll_CheckedChanged(object sender, EventArgs e)
        {
            // The filter box is enabled on the first toggle in either direction and stays enabled
            // afterwards.
            FilterText.Enabled = true;
            RefreshListOfPages();
        }

        private void comboBookmark_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (comboPages.SelectedItem != null)
            {
                string guid = ((DataRowView)comboPages.SelectedItem).Row[Data.PageIndexFields.GUID].ToString();
                if (guid != null && comboBookmark.SelectedItem != null)
                {
                    // This local shadows the field, which is why the assignment below uses
                    // this.BookmarkKey. A key is stored only while a page is selected.
                    int BookmarkKey = (int)((DataRowView)comboBookmark.SelectedItem).Row[Data.BookmarkFields.KEY];

                    this.BookmarkKey = BookmarkKey;
                }
            }
                       
        }

        // set radios that allow user to remote control desk
        public void SetVisualDesk()
        {
            // The fixed caption satisfies the caption check in OkToEnableOK even though panel1,
            // which holds it, is hidden. Checking radioPage shows the page panel through its
            // handler; that panel is then docked Top instead of Fill, and the bookmark controls
            // are hidden.
            textBox1.Text = "Is Link";
            panel1.Visible = false;
            radioPage.Checked = true;
            groupBox1.Visible = false;
            panelPickPage.Dock = DockStyle.Top;
            label5.Visible = false;
            comboBookmark.Visible = false;
        }

        private void bOK_Click(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void FilterText_TextChanged(object sender, EventArgs e)
        {

        }

        private void FilterText_KeyUp(object sender, KeyEventArgs e)
        {
            // The page list is rebuilt only when Enter is released, not on every keystroke.
            if (e.KeyData == Keys.Return)
                RefreshListOfPages();
        }
    }
}
