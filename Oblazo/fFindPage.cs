/*
 * Filters the page index by the text typed and, on the dialog button, opens the selected page in
 * the active notebook window.
 */
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>Finds a page by part of its name and opens it in the active notebook window.</summary>
    public class fFindPage : Form
    {
        TextBox textFind = new TextBox();
        ListBox listFound = new ListBox();
        DataView pages = new DataView(Program.AppMainForm.data.pageIndex);

        public fFindPage()
        {
            Text = "Find Page";
            textFind.Dock = DockStyle.Top;
            listFound.Dock = DockStyle.Fill;
            listFound.DisplayMember = Data.PageIndexFields.NAME;
            listFound.DataSource = pages;
            textFind.TextChanged += delegate
            {
                // Star, percent and bracket signs are removed and quotes doubled, so typing Bob's
                // filters the name column by LIKE '*Bob''s*', a plain contains-match.
                pages.RowFilter = Data.PageIndexFields.NAME + " LIKE '*" + Regex.Replace(textFind.Text, @"[*%\[\]]", "").Replace("'", "''") + "*'";
            };
            Controls.Add(listFound);
            Controls.Add(textFind);
            DialogButtons.Add(this).Click += delegate
            {
                // With nothing selected the click does nothing; the page is opened by its name,
                // with -1 as the position.
                if (listFound.SelectedItem != null)
                    Program.AppMainForm._CORE_GetActiveChild().GoToPage(((DataRowView)listFound.SelectedItem)[Data.PageIndexFields.NAME].ToString(), -1, false);
            };
        }
    }
}
