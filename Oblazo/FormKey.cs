/*
 * A dialog lists the user's saved keywords as tickable items. After it closes, the caller reads
 * the ticked ones through tree_StringControl1.
 */
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>The keyword picker: the user's keyword list, several may be ticked.</summary>
    public class FormKey : Form
    {
        public tree_StringControl tree_StringControl1 = new tree_StringControl();

        public FormKey()
        {
            Text = "Keywords";
            tree_StringControl1.Dock = DockStyle.Fill;
            // When no keywords file exists yet, the list is empty.
            tree_StringControl1.Items.AddRange(ClassSubtypes.LoadUserInfo("keywords").getSubtypes());
            Controls.Add(tree_StringControl1);
            DialogButtons.Add(this);
        }
    }

    /// <summary>A list of strings to tick.</summary>
    public class tree_StringControl : CheckedListBox
    {
        public tree_StringControl()
        {
            // A single click ticks or unticks an item.
            CheckOnClick = true;
        }

        public int NumberOfSelected { get { return CheckedItems.Count; } }

        public string[] SelectedStrings
        {
            get
            {
                // Copies the ticked items in list order. The items added here are all strings.
                string[] selected = new string[CheckedItems.Count];
                CheckedItems.CopyTo(selected, 0);
                return selected;
            }
        }
    }
}
