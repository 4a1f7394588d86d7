/*
 * Opens a red borderless form, then twice opens the capture window over part of it, clicks its
 * capture button and keeps the file path it reports. Each file must be in the given folder, start
 * with the given prefix and differ from the other. It must also be a JPEG the size of the window,
 * with the red form showing at its centre.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using capturer;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    public class CaptureTests
    {
        [Fact]
        public void CAP1_CapturesTheAreaUnderTheWindow_ToAUniqueJpeg()
        {
            string folder = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var shots = new string[2];
            new Ui().Run(() =>
            {
                var under = new Form { BackColor = Color.Red, FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 400, 300) };
                under.Show();
                // Two captures with the same prefix show that the second shot gets a new name.
                for (int i = 0; i < 2; i++)
                    using (var form = new fCapture(folder, "shot", true))
                    {
                        form.StartPosition = FormStartPosition.Manual;
                        form.Bounds = new Rectangle(40, 30, 300, 200);
                        form.Show();
                        // Lets the window show at its bounds before the button is clicked.
                        Application.DoEvents();
                        form.Controls.OfType<Button>().Single(b => b.Text == "Capture to File").PerformClick();
                        shots[i] = form.sLastImage;
                    }
                under.Close();
            });

            Assert.NotEqual(shots[0], shots[1]);
            foreach (string file in shots)
            {
                Assert.Equal(folder, Path.GetDirectoryName(file));
                Assert.StartsWith("shot", Path.GetFileName(file));
                using (var image = Image.FromFile(file))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                    // The image is the window's 300 by 200 client area, taken at its screen
                    // position.
                    Assert.Equal(new Size(300, 200), image.Size);
                    Color under = ((Bitmap)image).GetPixel(150, 100); // the red form, not the capture window
                    Assert.True(under.R > 200 && under.G < 60 && under.B < 60, under.ToString());
                }
            }
        }
    }
}
