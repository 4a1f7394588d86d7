/*
 * Builds a fixed-size about dialog entirely in code: the constructor places the controls at fixed
 * pixel positions and wires the Close button, and SetupBox then fills in the texts and colours.
 * SetupBox must run before the box is shown, or the labels stay empty and the default colours
 * remain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>
    /// The about box, also shown without its Close button as the start-up splash with loadprogress.
    /// </summary>
    public class fFancyAboutBox : Form
    {
        private Label labelTitle;
        private Label labelVersion;
        private Label labelUrl;
        private TextBox textInfo;
        public ProgressBar loadprogress;
        public Button bClose;

        public fFancyAboutBox()
        {
            labelTitle = new Label { Dock = DockStyle.Top, Height = 48, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSerif, 20F) };
            labelVersion = new Label { Location = new Point(12, 60), Size = new Size(336, 20) };
            labelUrl = new Label { Location = new Point(12, 82), Size = new Size(336, 20) };
            textInfo = new TextBox { Location = new Point(12, 106), Size = new Size(336, 50), Multiline = true, ReadOnly = true, Visible = false };
            // The progress bar starts hidden, so a caller using the box as a splash must make it
            // visible itself; both it and bClose are public for that reason.
            loadprogress = new ProgressBar { Location = new Point(12, 164), Size = new Size(240, 23), Visible = false };
            // Placed at x 273 with width 75, the button's right edge is at 348, level with the
            // right edge of the 336-wide labels that start at 12.
            bClose = new Button { Text = "Close", Location = new Point(273, 164), Size = new Size(75, 23) };
            bClose.Click += new EventHandler(bClose_Click);
            Controls.AddRange(new Control[] { labelVersion, labelUrl, textInfo, loadprogress, bClose, labelTitle });
            // A width of 360 leaves a 12-pixel margin on each side of the 12 to 348 content.
            ClientSize = new Size(360, 198);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Colours, in order: the window, the title band, the text box, the title text, the version
        /// and text box text, the progress bar's background, the web address. showtext shows the text box.
        /// </summary>
        public void SetupBox(string title, string version, string url, Color back, Color titleBack, Color textBack,
            Color titleFore, Color textFore, Color progressBack, Color urlFore, bool showtext)
        {
            Text = title;
            labelTitle.Text = title;
            labelVersion.Text = version;
            labelUrl.Text = url;
            // The info text is always rebuilt from the title and address, even though it is shown
            // only when showtext is true.
            textInfo.Text = string.Format("Thank you for using {0}. Visit {1} for help and news.", title, url);
            textInfo.Visible = showtext;
            BackColor = back;
            labelTitle.BackColor = titleBack;
            textInfo.BackColor = textBack;
            labelTitle.ForeColor = titleFore;
            // The version label and the text box share a single text colour.
            labelVersion.ForeColor = textInfo.ForeColor = textFore;
            loadprogress.BackColor = progressBack;
            labelUrl.ForeColor = urlFore;
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
