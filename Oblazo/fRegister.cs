/*
 * Shows a label over one text box, textEdit, which holds the registration code the user types,
 * together with the buttons DialogButtons.Add supplies.
 */
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>Takes the registration code the user was given.</summary>
    public class fRegister : Form
    {
        public TextBox textEdit = new TextBox();

        public fRegister()
        {
            Text = "Register";
            Label label = new Label();
            label.Text = "Registration code:";
            label.Dock = DockStyle.Top;
            textEdit.Dock = DockStyle.Top;
            Controls.Add(textEdit);
            Controls.Add(label);
            DialogButtons.Add(this);
            Height = 130;
        }
    }
}
