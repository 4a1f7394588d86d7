using System;

namespace Ixsator.UI
{
	#region Event Argument Classes and Enums.

    /// <summary>
    /// Signature for handlers of a finished drag operation.
    /// </summary>
    public delegate void DragCompleteEventHandler(object sender, DragCompleteEventArgs e);

    /// <summary>
    /// Data of a finished drag operation.
    /// </summary>
    public class DragCompleteEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Describes the cursor type to use for the drag operation.
    /// </summary>
    [Serializable]
    public enum DragCursorType
    {
        /// <summary>
        /// Indicates that no custom cursor is used.
        /// </summary>
        None = 0,

        /// <summary>
        /// Cursors shows the same icon as the drag item.
        /// </summary>
        DragIcon = 1,

        /// <summary>
        /// Indicates that a custom cursor must be used.
        /// </summary>
        Custom = 2
    }
	#endregion Event Argument Classes and Enums.
}
