using System.ComponentModel;
using System.Windows.Forms;

namespace CoreUtilities
{
    /// <summary>
    /// A double-buffered panel, so that repainting it often does not flicker.
    /// </summary>
    public class noflickerpanel : Panel
    {
        public noflickerpanel(IContainer container)
        {
            container.Add(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
    }
}
