using System.Windows.Forms;

namespace DrawingTest
{
    /// <summary>
    /// A frame note: an empty bordered area for grouping notes on the desk.
    /// </summary>
    public class NotePanelFrame : NotePanel
    {
        public NotePanelFrame()
        {
            panel1.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
