/*
 * Adds a bottom strip with OK and Cancel to a form, makes them its accept and cancel buttons,
 * centres the form on its parent, and returns the OK button.
 */
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>The OK and Cancel row at the foot of the small dialogs.</summary>
    static class DialogButtons
    {
        public static Button Add(Form form)
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Bottom;
            // With right-to-left flow, Cancel is added first and sits at the right edge, with OK
            // to its left.
            row.FlowDirection = FlowDirection.RightToLeft;
            row.Height = 34;
            Button ok = new Button();
            ok.Text = "OK";
            // In a modal dialog, clicking the button closes the form with this result.
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            row.Controls.Add(cancel);
            row.Controls.Add(ok);
            form.Controls.Add(row);
            // Enter presses OK and Esc presses Cancel.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.StartPosition = FormStartPosition.CenterParent;
            return ok;
        }
    }
}
