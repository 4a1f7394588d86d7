/*
 * A user control made of one label that fills it, with properties that read and write the label's
 * text, colours and font directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>
    /// A strip of help text shown at the edge of a window.
    /// </summary>
    public class helpPanel : UserControl
    {
        private Label labelHelp;

        public helpPanel()
        {
            // Filling the control makes the label's back colour the colour of the whole strip, and
            // the padding keeps the text off its edges.
            labelHelp = new Label { Dock = DockStyle.Fill, Padding = new Padding(4) };
            Controls.Add(labelHelp);
        }

        public string HelpMessage
        {
            set { labelHelp.Text = value; }
            get { return labelHelp.Text; }
        }
        public Color backColorHelpBox
        {
            set { labelHelp.BackColor = value; }
            get { return labelHelp.BackColor; }
        }
        public Color foreColorHelpBox
        {
            set { labelHelp.ForeColor = value; }
            get { return labelHelp.ForeColor; }
        }
        public Font font
        {
            set { labelHelp.Font = value; }
            get { return labelHelp.Font; }
        }

        /// <summary>Shows the message as a warning.</summary>
        public void SetAsWarning()
        {
            // Sets the same label colours that backColorHelpBox and foreColorHelpBox expose, so
            // their getters then report the warning colours until a caller sets them again.
            labelHelp.BackColor = Color.MistyRose;
            labelHelp.ForeColor = Color.DarkRed;
        }
    }
}
