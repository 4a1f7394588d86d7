using System;
using System.Drawing.Drawing2D;

namespace DrawingTest
{
    /// <summary>
    /// A round note: the panel is clipped to the ellipse that fits it.
    /// </summary>
    public class NotePanelCircle : NotePanel
    {
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(ClientRectangle);
            Region = new System.Drawing.Region(path);
        }
    }
}
