using System.Drawing;
using System.Windows.Forms;

namespace VisualDeskLibrary
{
    /// <summary>
    /// The Note Details note: a property grid over the selected note's appearance.
    /// </summary>
    public class NotePanelPanelProperties : DrawingTest.NotePanel
    {
        public PropertyGrid grid;

        public NotePanelPanelProperties()
        {
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.Parent = panel1;
            grid.BringToFront();
            captionLabel.Text = "Note Details";
            Size = new Size(325, 250);
        }
    }
}
