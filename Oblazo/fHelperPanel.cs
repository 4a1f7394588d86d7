/*
 * Shows a label of first steps above a box whose tick is stored as ShowHelpPanel in the saved user
 * settings; HelpWindow.ShowHelp opens it.
 */
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>First steps, shown at start until the user unticks the box.</summary>
    public class fHelperPanel : Form
    {
        public fHelperPanel()
        {
            Text = "Getting Started";
            Label help = new Label();
            help.Dock = DockStyle.Fill;
            help.Text = "Window > New Notebook Window opens your notebook.\n\n"
                + "Notebook > Add Page (Ctrl+F1) adds a page; Ctrl+N adds an untitled note at once.\n\n"
                + "A page is saved when you move to another one, switch windows or close; Ctrl+S saves now.\n\n"
                + "F6 shows or hides the index, F11 edits the page full screen, F1 shows this help.";
            CheckBox showAtStart = new CheckBox();
            showAtStart.Text = "Show this at start";
            showAtStart.Dock = DockStyle.Bottom;
            showAtStart.Checked = UserInfo.LoadUserInfo().ShowHelpPanel;
            showAtStart.CheckedChanged += delegate
            {
                // The settings are loaded again at each change, so only ShowHelpPanel differs from
                // what is already saved.
                UserInfo info = UserInfo.LoadUserInfo();
                info.ShowHelpPanel = showAtStart.Checked;
                UserInfo.SaveUserInfo(info);
            };
            // The box is added last, so it docks to the bottom first and the label fills what
            // remains.
            Controls.Add(help);
            Controls.Add(showAtStart);
            Height = 260;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }

    static class HelpWindow
    {
        public static void ShowHelp()
        {
            // Shown modeless, so each call opens another panel.
            new fHelperPanel().Show();
        }
    }
}
