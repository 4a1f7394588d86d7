using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>The page files to import; the ticked ones are imported.</summary>
    public class fImport : Form
    {
        public CheckedListBox checkList = new CheckedListBox();

        public fImport()
        {
            Text = "Import";
            checkList.Dock = DockStyle.Fill;
            Controls.Add(checkList);
            DialogButtons.Add(this);
        }
    }
}
