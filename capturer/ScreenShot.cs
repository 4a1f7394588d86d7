/*
 * Copies a rectangular region of the screen into a bitmap the size of the selection, then writes
 * that bitmap to disk as a JPEG.
 */
namespace capturer
{
    using System.Drawing;
    using System.Drawing.Imaging;

    internal class ScreenShot
    {
        public static void CaptureImage(Point SourcePoint, Point DestinationPoint, Rectangle SelectionRectangle, string FilePath)
        {
            using (Bitmap bitmap = new Bitmap(SelectionRectangle.Width, SelectionRectangle.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // SourcePoint is the screen corner to copy from and DestinationPoint is the
                    // offset inside the bitmap, so a nonzero destination shifts the copied image
                    // and leaves part of the bitmap undrawn.
                    graphics.CopyFromScreen(SourcePoint, DestinationPoint, SelectionRectangle.Size);
                }
                bitmap.Save(FilePath, ImageFormat.Jpeg);
            }
        }
    }
}
