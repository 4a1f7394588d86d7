/*
 * Shows a modal dialog that collects a story title and an optional path to a file; WizardStory
 * opens it and hands back both boxes' text through its out parameters.
 */
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>Asks for the title of a new story and, if wanted, a file to link its main note to.</summary>
    public class fWizard : Form
    {
        TextBox textTitle = new TextBox();
        TextBox textLink = new TextBox();

        public fWizard()
        {
            Text = "New Story";
            FlowLayoutPanel fields = new FlowLayoutPanel();
            fields.Dock = DockStyle.Fill;
            Label labelTitle = new Label();
            labelTitle.Text = "Title";
            textTitle.Text = "My Title";
            textTitle.Width = 250;
            Button browse = new Button();
            browse.Text = "Link to file...";
            browse.AutoSize = true;
            browse.Click += delegate
            {
                // The path goes into textLink only on OK, so cancelling the picker keeps whatever
                // was there before.
                OpenFileDialog pick = new OpenFileDialog();
                if (pick.ShowDialog() == DialogResult.OK)
                    textLink.Text = pick.FileName;
            };
            textLink.Width = 250;
            fields.Controls.AddRange(new Control[] { labelTitle, textTitle, browse, textLink });
            Controls.Add(fields);
            DialogButtons.Add(this);
        }

        public void WizardStory(out string sTitle, out string sLinkPath)
        {
            // ShowDialog blocks until the form closes, so the out values are the boxes' text at
            // that moment, with "My Title" if the title was left alone.
            ShowDialog();
            sTitle = textTitle.Text;
            sLinkPath = textLink.Text;
        }
    }
}
