/*
 * These are DataGrid column styles that lay a ComboBox over the cell's text box while it is
 * edited. The combo is filled from Choices for that row. On commit, the combo's text is written to
 * the row, the page is marked unsaved, and the delegate passed to the constructor is told the row
 * and value. The generic column offers page names from a page-index table. DataGridComboBoxColumn
 * picks its choices per row. QuestionAndAnswerDataGrid is a table style that can add a plain first
 * column.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Oblazo
{
    public delegate void ComboValueChanged(int rowChanging, object newValue);

    /// <summary>A table column edited with a drop-down of the page names.</summary>
    public class DataGridComboBoxColumnGeneric : DataGridTextBoxColumn
    {
        public ComboBox ColumnComboBox = new ComboBox();
        public classPageTable Page;
        ComboValueChanged valueChanged;
        DataTable pageIndex;

        public DataGridComboBoxColumnGeneric(ComboValueChanged h, DataTable pages) : this(h)
        {
            pageIndex = pages;
        }

        /// <summary>
        /// This constructor leaves pageIndex unset; DataGridComboBoxColumn supplies its choices
        /// through its own Choices instead.
        /// </summary>
        protected DataGridComboBoxColumnGeneric(ComboValueChanged h)
        {
            valueChanged = h;
            // The combo stays hidden until a cell is edited.
            ColumnComboBox.Visible = false;
        }

        protected virtual string[] Choices(int nRow)
        {
            return PageNames(new DataView(pageIndex));
        }

        protected static string[] PageNames(DataView pages)
        {
            // Gives one name per view row, in the view's order, taken from the NAME column.
            string[] names = new string[pages.Count];
            for (int i = 0; i < pages.Count; i++)
                names[i] = pages[i][Data.PageIndexFields.NAME].ToString();
            return names;
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // base.Edit places the column's TextBox first, and the combo then takes that box's
            // parent and the cell bounds. Read-only or hidden cells keep plain text editing.
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            if (readOnly || !cellIsVisible)
                return;
            ColumnComboBox.Parent = TextBox.Parent;
            ColumnComboBox.Bounds = bounds;
            // The items are rebuilt on every edit because the choices depend on the row. The
            // combo's default DropDown style lets the copied text stand even if it is not in the
            // list.
            ColumnComboBox.Items.Clear();
            ColumnComboBox.Items.AddRange(Choices(rowNum));
            ColumnComboBox.Text = TextBox.Text;
            ColumnComboBox.Visible = true;
            ColumnComboBox.BringToFront();
            ColumnComboBox.Focus();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            // Visible marks an open combo edit. Hiding the combo first means a repeated commit
            // skips this block. The TextBox is synced so that base.Commit sees the same text.
            if (ColumnComboBox.Visible)
            {
                ColumnComboBox.Visible = false;
                TextBox.Text = ColumnComboBox.Text;
                SetColumnValueAtRow(dataSource, rowNum, ColumnComboBox.Text);
                if (Page != null)
                    Page.PageSaved = false;
                valueChanged(rowNum, ColumnComboBox.Text);
            }
            return base.Commit(dataSource, rowNum);
        }
    }

    /// <summary>
    /// The answer column: row n offers the sections of the n-th notebook of rowControl when a
    /// row layout is given, else the page names in dataView.
    /// </summary>
    public class DataGridComboBoxColumn : DataGridComboBoxColumnGeneric
    {
        public Layout rowControl;
        public DataView dataView;

        public DataGridComboBoxColumn(ComboValueChanged h) : base(h)
        {
        }

        protected override string[] Choices(int nRow)
        {
            // Row n uses the sections of Notebooks[n] only while n is in range. With 3 notebooks,
            // row 4 falls back to the page names.
            if (rowControl != null && nRow < rowControl.Notebooks.Length)
                return rowControl.Sections(rowControl.Notebooks[nRow]);
            return PageNames(dataView);
        }
    }

    /// <summary>The look of a table page: sorting allowed or not, and an optional first column of its own width.</summary>
    public class QuestionAndAnswerDataGrid : DataGridTableStyle
    {
        public QuestionAndAnswerDataGrid(bool bAllowSorting, bool bFirstReadOnly, int nFirstWidth, string sFirstColumn, bool bAddFirstColumn)
        {
            AllowSorting = bAllowSorting;
            // The first column is mapped to sFirstColumn and headed by that same name.
            if (bAddFirstColumn)
            {
                DataGridTextBoxColumn first = new DataGridTextBoxColumn();
                first.MappingName = sFirstColumn;
                first.HeaderText = sFirstColumn;
                first.Width = nFirstWidth;
                first.ReadOnly = bFirstReadOnly;
                GridColumnStyles.Add(first);
            }
        }
    }
}
