using System.Collections;

namespace VisualDeskLibrary
{
    /// <summary>
    /// Sorts appearances for saving: by Order, lowest (backmost) first, with empty slots last.
    /// </summary>
    public class CompareClass : IComparer
    {
        public CompareClass(DrawingTest.CompareField f)
        {
        }

        public int Compare(object x, object y)
        {
            if (x == null || y == null)
            {
                return (x == null ? 1 : 0) - (y == null ? 1 : 0);
            }
            return ((DrawingTest.Appearance)x).Order.CompareTo(((DrawingTest.Appearance)y).Order);
        }
    }
}
