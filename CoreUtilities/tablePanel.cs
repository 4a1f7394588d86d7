using System.Windows.Forms;
using Oblazo;

namespace CoreUtilities
{
    /// <summary>The grid of a table page, with a toolbar to roll on the table.</summary>
    public class tablePanel : Panel
    {
        public DataGrid dataGrid1 = new DataGrid();
        ToolStrip toolbar = new ToolStrip();
        classPageTable table;

        public tablePanel()
        {
            dataGrid1.Dock = DockStyle.Fill;
            // A table style added by the page takes the name of the table shown, so it applies.
            dataGrid1.TableStyles.CollectionChanged += delegate (object sender, System.ComponentModel.CollectionChangeEventArgs e)
            {
                if (e.Action == System.ComponentModel.CollectionChangeAction.Add && table != null)
                    ((DataGridTableStyle)e.Element).MappingName = table.dataSource.Tables[0].TableName;
            };
            // Mono's DataGrid edits its current cell on Enter without adding the new row of an empty
            // table, which lost the first value typed; setting the cell adds the row first.
            dataGrid1.Enter += delegate
            {
                if (table != null && table.dataSource.Tables[0].Rows.Count == 0)
                    dataGrid1.CurrentCell = dataGrid1.CurrentCell;
            };
            ToolStripButton roll = new ToolStripButton("Roll");
            roll.Click += delegate
            {
                if (table != null)
                    NewMessage.Show(table.GenerateAllResults());
            };
            toolbar.Items.Add(roll);
            Controls.Add(dataGrid1);
            Controls.Add(toolbar);
        }

        public bool HideToolbar
        {
            get { return !toolbar.Visible; }
            set { toolbar.Visible = !value; }
        }

        public void OpenTable(classPageTable page)
        {
            table = page;
            dataGrid1.DataSource = page.dataSource.Tables[0];
            page.dataSource.Tables[0].RowChanged += delegate { page.PageSaved = false; };
            page.dataSource.Tables[0].RowDeleted += delegate { page.PageSaved = false; };
        }

        public void RefreshAll()
        {
            dataGrid1.Refresh();
        }
    }
}
