/*
 * Shows a note's files as 64-pixel zoomed thumbnails in a scrolling row that fills panel1. Each
 * time Files is set, the row is rebuilt from the new list.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DrawingTest
{
    /// <summary>
    /// A thumbnail bar: shows its files as small pictures in a row; files that are missing or not
    /// pictures are left out.
    /// </summary>
    public class NotePanelPicturePicker : NotePanel
    {
        FlowLayoutPanel thumbnails;

        public NotePanelPicturePicker()
        {
            thumbnails = new FlowLayoutPanel();
            thumbnails.Dock = DockStyle.Fill;
            thumbnails.AutoScroll = true;
            thumbnails.Parent = panel1;
            // Brought to the front so it draws above panel1's other children.
            thumbnails.BringToFront();
        }

        public override string[] Files
        {
            get { return files; }
            set
            {
                // The whole array is kept and returned by the getter, including files that get no
                // thumbnail. A null value clears the row.
                files = value;
                thumbnails.Controls.Clear();
                foreach (string s in value ?? new string[0])
                {
                    // IsGraphicFile judges by extension only.
                    if (File.Exists(s) && CoreUtilities.General.IsGraphicFile(s))
                    {
                        PictureBox pb = new PictureBox();
                        pb.Size = new Size(64, 64);
                        pb.SizeMode = PictureBoxSizeMode.Zoom;
                        pb.Image = Image.FromFile(s);
                        pb.Parent = thumbnails;
                    }
                }
            }
        }
    }
}
