using System.Drawing;
using System.Windows.Forms;

namespace CoreUtilities
{
    /// <summary>
    /// The program's message box. Messages show through MessageBox, which keeps the system's look,
    /// so the look handed to SetupBoxFirstTime is not used.
    /// </summary>
    public static class NewMessage
    {
        public static void SetupBoxFirstTime(Image image, string icon, ImageLayout layout, Color captionColor, Font captionFont, Font textFont,
            Color back, Color text, Color border, Color buttonBack, Color buttonText, Color transparent)
        {
        }

        public static DialogResult Show(string s)
        {
            return Show("", s);
        }

        public static DialogResult Show(string caption, string s)
        {
            return Show(caption, s, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string caption, string s, MessageBoxButtons buttons)
        {
            return MessageBox.Show(s, caption, buttons);
        }

        public static DialogResult Show(string caption, string s, MessageBoxButtons buttons, object unused)
        {
            return Show(caption, s, buttons);
        }
    }
}
