using System.Windows.Forms;

namespace Ixsator.UI
{
    /// <summary>
    /// Signature for handlers that receive a DragItemEventArgs.
    /// </summary>
    public delegate void DragItemEventHandler(object sender, DragItemEventArgs e);

    /// <summary>
    /// Data of an item being dragged.
    /// </summary>
    public class DragItemEventArgs : System.EventArgs
    {
    }

}
