using System.Drawing;
using System.Windows.Forms;

namespace VisualDeskLibrary
{
    /// <summary>
    /// The desk's Options note: a property grid over the desk options (the default note type).
    /// </summary>
    public class NotePanelOptions : DrawingTest.NotePanel
    {
        public classProperties property = new classProperties();

        public NotePanelOptions()
        {
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.Parent = panel1;
            grid.BringToFront();
            grid.SelectedObject = property;
            captionLabel.Text = "Options";
            Size = new Size(250, 150);
        }
    }
}
