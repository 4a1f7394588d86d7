/*
 * Displays one classMessage as a title bar above a read-only text area. LoadHtml stores the
 * message and enables Delete. Delete writes the message's deleted mark back to its own file,
 * empties the view and then raises Deleted.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace messageCenterTool
{
    /// <summary>
    /// Shows one message: its title and its HTML text as plain text, with a Delete button that marks
    /// the message deleted in its file and raises Deleted.
    /// </summary>
    public class richHtml : UserControl
    {
        public delegate string CustomEventHandler();
        public event CustomEventHandler Deleted;

        private Panel panelTop;
        private Label labelTitle;
        private Button buttonDelete;
        private TextBox textMessage;
        private classMessage message;

        public richHtml()
        {
            textMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            labelTitle = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            buttonDelete = new Button { Text = "Delete", Dock = DockStyle.Right, Enabled = false };
            buttonDelete.Click += new EventHandler(buttonDelete_Click);
            panelTop = new Panel { Dock = DockStyle.Top, Height = 26 };
            panelTop.Controls.Add(labelTitle);
            panelTop.Controls.Add(buttonDelete);
            // The top panel is added after the text box, so it docks first. Inside the panel, the
            // button is added last, so it takes the right edge and the title fills the rest.
            Controls.Add(textMessage);
            Controls.Add(panelTop);
        }

        public Color backColorTextBoxes
        {
            set { textMessage.BackColor = value; }
            get { return textMessage.BackColor; }
        }
        public Color foreColorTextBoxes
        {
            set { textMessage.ForeColor = value; }
            get { return textMessage.ForeColor; }
        }
        public Color backpanelcolor
        {
            set { panelTop.BackColor = value; }
            get { return panelTop.BackColor; }
        }

        public void LoadHtml(classMessage m)
        {
            message = m;
            labelTitle.Text = m.Title;
            // Tags are removed before entities are decoded. That way an escaped "&lt;b&gt;" ends
            // up as the text "<b>" instead of being stripped. For example, "<p>5 &lt; 6</p>"
            // becomes "5 < 6". A null Text shows as empty.
            textMessage.Text = WebUtility.HtmlDecode(Regex.Replace(m.Text ?? "", "<[^>]*>", ""));
            buttonDelete.Enabled = true;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            message.Deleted = "yes";
            message.SaveAs(message.Filename);
            // Clearing the message and disabling the button stop a second click from reaching a
            // null message before LoadHtml runs again.
            message = null;
            labelTitle.Text = textMessage.Text = "";
            buttonDelete.Enabled = false;
            if (Deleted != null)
                Deleted();
        }
    }
}
