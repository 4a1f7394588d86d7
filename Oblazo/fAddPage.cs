/*
 * Dialog that names a new page or renames one and picks its type, keyword and star rating.
 * PopulateGroupBox builds one radio button per page-type description, and checking a button stores
 * its type in pageType. PopulateGroupBox must run before SetSelectedButton, which reads the panel
 * it adds. When the dialog closes with OK, the name is checked against the page index and the
 * close is cancelled if the name is empty or already belongs to another page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CoreUtilities;

namespace Oblazo
{
    /// <summary>The dialog that names a new page (or renames one) and picks its type, stars and keyword.</summary>
    public class fAddPage : Form
    {
        public helpPanel helpPanel1 = new helpPanel();
        public Label label3 = new Label();
        public TextBox textPageName = new TextBox();
        public stars stars1 = new stars();
        public Label keyLabel = new Label();
        public TextBox keyWords = new TextBox();
        public LinkLabel keyLink = new LinkLabel();
        GroupBox groupType = new GroupBox();
        /// <summary>
        /// Set by the type buttons or by the PageType setter; the setter does not check any button.
        /// </summary>
        _Header.pagetype pageType;
        /// <summary>The name the page has now, which an edit may keep; null for a new page.</summary>
        public string CurrentName;

        public fAddPage()
        {
            ClientSize = new System.Drawing.Size(420, 420);
            helpPanel1.Dock = DockStyle.Top;
            helpPanel1.Height = 50;
            groupType.Text = "Page Type";
            groupType.Dock = DockStyle.Fill;
            FlowLayoutPanel fields = new FlowLayoutPanel();
            fields.Dock = DockStyle.Top;
            fields.Height = 90;
            label3.Text = "Name";
            textPageName.Width = 300;
            keyLabel.Text = "Keyword";
            keyWords.Width = 300;
            keyLink.Text = "Pick";
            keyLink.LinkClicked += delegate
            {
                FormKey pick = new FormKey();
                // Only the first selected keyword is used.
                if (pick.ShowDialog() == DialogResult.OK && pick.tree_StringControl1.NumberOfSelected > 0)
                    keyWords.Text = pick.tree_StringControl1.SelectedStrings[0];
            };
            Label starsLabel = new Label();
            starsLabel.Text = "Stars";
            fields.Controls.AddRange(new Control[] { label3, textPageName, keyLabel, keyWords, keyLink, starsLabel, stars1 });
            Controls.Add(groupType);
            Controls.Add(fields);
            Controls.Add(helpPanel1);
            DialogButtons.Add(this);
            // The name is the index's key: OK takes no empty name and no other page's name.
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (DialogResult != DialogResult.OK)
                    return;
                // Rows.Find searches the table's primary key, so this finds a page with exactly
                // the typed name.
                DataRow other = Program.AppMainForm.data.pageIndex.Rows.Find(textPageName.Text);
                if (textPageName.Text.Trim() == "")
                    NewMessage.Show("A page needs a name.");
                else if (other != null && other["Name"].ToString() != CurrentName)
                    NewMessage.Show("Another page is already named \"" + other["Name"] + "\".");
                else
                    return;
                // Cancelling keeps the dialog open after the message so the user can correct the
                // name.
                e.Cancel = true;
            };
        }

        public _Header.pagetype PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }

        /// <summary>One choice per page type, named by its description.</summary>
        public void PopulateGroupBox()
        {
            FlowLayoutPanel choices = new FlowLayoutPanel();
            choices.Dock = DockStyle.Fill;
            foreach (string type in EnumDescConverter.GetEnumAsStringArray(typeof(_Header.pagetype)))
            {
                // A description already listed is skipped, so each name gets a single button.
                if (choices.Controls.ContainsKey(type))
                    continue;
                RadioButton choice = new RadioButton();
                choice.Name = choice.Text = type;
                choice.AutoSize = true;
                choice.CheckedChanged += delegate
                {
                    if (choice.Checked)
                        pageType = (_Header.pagetype)EnumDescConverter.GetEnumValue(typeof(_Header.pagetype), choice.Text);
                };
                choices.Controls.Add(choice);
            }
            // Cleared first so that calling this again replaces the panel instead of adding a
            // second one.
            groupType.Controls.Clear();
            groupType.Controls.Add(choices);
        }

        public void SetSelectedButton(string sType)
        {
            foreach (Control choice in groupType.Controls[0].Controls)
                ((RadioButton)choice).Checked = choice.Text == sType;
        }
    }

    /// <summary>The star rating, 0 to 5.</summary>
    public class stars : NumericUpDown
    {
        public stars()
        {
            // With NumericUpDown's default minimum of 0, the range becomes 0 to 5.
            Maximum = 5;
            Width = 50;
        }

        public int GetStars()
        {
            return (int)Value;
        }
    }
}
