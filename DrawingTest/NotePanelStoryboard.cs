using System.Windows.Forms;

namespace DrawingTest
{
    /// <summary>
    /// A storyboard note: a groupEms list of notes, pictures and page links.
    /// </summary>
    public class NotePanelStoryboard : NotePanel
    {
        public GroupEm.groupEms groupEms1;

        public NotePanelStoryboard()
        {
            groupEms1 = new GroupEm.groupEms();
            groupEms1.Dock = DockStyle.Fill;
            groupEms1.Parent = panel1;
            groupEms1.BringToFront();
        }
    }
}
