/*
 * A panel that lists bookmark rows from the main form's bookmark table through a DataView, with a
 * drop-down above the list that limits it to one page's bookmarks or shows all of them.
 * UpdateBookmarkPanel has to run before any filtering, because the drop-down's handler does
 * nothing while thisFormsView is still null. fBookmarkPanel puts the panel in an OK/Cancel dialog,
 * applies the filter when the dialog loads, and returns the key of the selected row.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>The bookmarks of the current page (or of all pages), by the category picked above the list.</summary>
    public class Bookmarkpanel : UserControl
    {
        public ComboBox comboCategory = new ComboBox();
        public DataView thisFormsView;
        public string formGUID;
        internal ListBox listBookmarks = new ListBox();

        public Bookmarkpanel()
        {
            comboCategory.Dock = DockStyle.Top;
            comboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            comboCategory.Items.AddRange(new object[] { Data.COMBO_RESULT_CURRENT_PAGE, Data.COMBO_RESULT_ALL_PAGE });
            // SelectedIndex is set before the handler is attached, so it does not fire during
            // construction. Index 0 is the current-page entry added just above.
            comboCategory.SelectedIndex = 0;
            comboCategory.SelectedIndexChanged += delegate
            {
                if (thisFormsView != null)
                    RefreshFilter(formGUID, thisFormsView, comboCategory.Text);
            };
            listBookmarks.Dock = DockStyle.Fill;
            // The Fill list is added before the Top combo. The combo is therefore docked first,
            // and the list takes the space left below it.
            Controls.Add(listBookmarks);
            Controls.Add(comboCategory);
        }

        public Color backListColor { get { return listBookmarks.BackColor; } set { listBookmarks.BackColor = value; } }
        public Color foreListColor { get { return listBookmarks.ForeColor; } set { listBookmarks.ForeColor = value; } }

        /// <summary>Binds the list to the bookmark table the first time.</summary>
        public void UpdateBookmarkPanel()
        {
            // The view is created only once, so later calls keep the same view and whatever filter
            // is already on it.
            if (thisFormsView == null)
            {
                thisFormsView = new DataView(Program.AppMainForm.data.Bookmarks);
                listBookmarks.DisplayMember = Data.BookmarkFields.LABEL;
                listBookmarks.DataSource = thisFormsView;
            }
        }

        /// <summary>Shows the bookmarks of page sGUID, or all of them unless the category is the current page.</summary>
        public static void RefreshFilter(string sGUID, DataView view, string sCategory)
        {
            // Single quotes in the GUID are doubled so they stay inside the filter's string
            // literal. For example, ab'c becomes 'ab''c'. Any other category clears the filter,
            // which shows every row.
            view.RowFilter = sCategory == Data.COMBO_RESULT_CURRENT_PAGE
                ? Data.BookmarkFields.GUID + " = '" + ("" + sGUID).Replace("'", "''") + "'" : "";
        }
    }

    /// <summary>Picks a bookmark of a page; Key is the picked bookmark's key.</summary>
    public class fBookmarkPanel : Form
    {
        public ToolStrip toolStrip1 = new ToolStrip();
        Bookmarkpanel panel = new Bookmarkpanel();

        public fBookmarkPanel()
        {
            Text = "Bookmarks";
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            Controls.Add(toolStrip1);
            DialogButtons.Add(this);
            Load += delegate
            {
                // Load runs when the dialog is first shown, so formGUID must be set before that.
                // The filter then follows the drop-down's current choice, which is the current
                // page by default.
                panel.UpdateBookmarkPanel();
                RefreshFilter(formGUID, panel.thisFormsView, comboCategory.Text);
            };
        }

        public ComboBox comboCategory { get { return panel.comboCategory; } }
        public string formGUID { get { return panel.formGUID; } set { panel.formGUID = value; } }

        public int Key
        {
            get
            {
                DataRowView row = panel.listBookmarks.SelectedItem as DataRowView;
                // Gives -1 when no row is selected.
                return row == null ? -1 : (int)row[Data.BookmarkFields.KEY];
            }
        }

        public static void RefreshFilter(string sGUID, DataView view, string sCategory)
        {
            Bookmarkpanel.RefreshFilter(sGUID, view, sCategory);
        }
    }
}
