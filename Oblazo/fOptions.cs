/*
 * Builds a tabbed settings dialog from reflection over the loaded UserInfo fields, a PropertyGrid
 * on the notebook layout, and line editors for three user lists. Each editor adds a closure to
 * apply that writes its value back; these run only when the dialog button is clicked, after which
 * the user settings are saved and every child window refills its lists. The Queries tab works
 * apart from this: it loads a query file when a name is picked and writes it only through its own
 * Save Query button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CoreUtilities;

namespace Oblazo
{
    /// <summary>
    /// The user's settings, a tab per subject; OK keeps them. The Queries tab (2) edits the saved
    /// index queries; the Blog tab is 5; after it the notebooks and the user's lists.
    /// </summary>
    public class fOptions : Form
    {
        public TabControl tabProperties = new TabControl();
        /// <summary>
        /// One UserInfo is read when the form is made; every settings editor reads from and writes
        /// to this copy, which is saved only on the dialog button.
        /// </summary>
        UserInfo info = UserInfo.LoadUserInfo();
        /// <summary>
        /// Write-back actions, run in the order they were added when the dialog button is clicked.
        /// </summary>
        List<Action> apply = new List<Action>();

        public fOptions()
        {
            Text = "Options";
            Size = new System.Drawing.Size(520, 420);
            tabProperties.Dock = DockStyle.Fill;
            AddTab("General", "userMode", "UserName", "Logging", "ShowHelpPanel", "HomePage", "DateFormat", "RandomTableToUse");
            AddTab("Fonts", "DefaultFontText", "Heading1Text", "Heading2Text", "Heading3Text", "Heading4Text");
            tabProperties.TabPages.Add(QueriesTab());
            AddTab("Templates", "PageTemplates");
            AddTab("Printing", "PagePrintPageNums", "PageNumOnFirstPage");
            AddTab("Blog", "BlogEmailAddress");
            // The notebooks and their sections (layout.xml), and the user's lists, one entry a line.
            Layout layout = Oblazo.Layout.LoadLayout();
            PropertyGrid grid = new PropertyGrid();
            grid.SelectedObject = layout;
            AddTab("Notebooks", grid);
            // Grid edits change the layout object at once; they reach the file only when this
            // action runs.
            apply.Add(() => General.Serialize(layout, Oblazo.Layout.LayoutFileName));
            foreach (string name in new string[] { "Keywords", "Subtypes", "Archetypes" })
            {
                // Saved below as the lowercased title plus .xml under ClassSubtypes.BasePath, for
                // example keywords.xml.
                ClassSubtypes list = ClassSubtypes.LoadUserInfo(name.ToLower());
                TextBox lines = new TextBox();
                lines.Multiline = lines.AcceptsReturn = true;
                lines.Lines = list.Subtypes;
                AddTab(name, lines);
                apply.Add(() =>
                {
                    // Blank lines are dropped, so the lines a, empty, b are saved as the two
                    // entries a and b.
                    list.Subtypes = Array.FindAll(lines.Lines, line => line != "");
                    General.Serialize(list, Path.Combine(ClassSubtypes.BasePath, name.ToLower() + ".xml"));
                });
            }
            Controls.Add(tabProperties);
            DialogButtons.Add(this).Click += delegate
            {
                foreach (Action set in apply)
                    set();
                UserInfo.SaveUserInfo(info);
                // The windows' lists are filled again from what was saved.
                foreach (fMdiBase child in Program.AppMainForm.MdiChildren)
                    child.update_RefreshTableOfContentsComboBoxes();
            };
        }

        void AddTab(string sTitle, params string[] fields)
        {
            AddTab(sTitle, Editors(info, fields, apply));
        }

        void AddTab(string sTitle, Control content)
        {
            TabPage tab = new TabPage(sTitle);
            content.Dock = DockStyle.Fill;
            tab.Controls.Add(content);
            tabProperties.TabPages.Add(tab);
        }

        /// <summary>An editor for each named field of target; the actions added to apply write them back.</summary>
        static TableLayoutPanel Editors(object target, string[] fields, List<Action> apply)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            foreach (string name in fields)
            {
                // Each name must be a public field of target's type, since GetField finds neither
                // properties nor private fields.
                FieldInfo field = target.GetType().GetField(name);
                object value = field.GetValue(target);
                Control edit;
                if (field.FieldType == typeof(bool))
                {
                    CheckBox check = new CheckBox();
                    check.Checked = (bool)value;
                    apply.Add(() => field.SetValue(target, check.Checked));
                    edit = check;
                }
                else if (field.FieldType.IsEnum)
                {
                    ComboBox choice = new ComboBox();
                    choice.DropDownStyle = ComboBoxStyle.DropDownList;
                    choice.Items.AddRange(Enum.GetNames(field.FieldType));
                    // Setting Text on a drop-down list selects the matching name; Enum.Parse turns
                    // that name back into the value on apply.
                    choice.Text = value.ToString();
                    apply.Add(() => field.SetValue(target, Enum.Parse(field.FieldType, choice.Text)));
                    edit = choice;
                }
                else
                {
                    TextBox text = new TextBox();
                    text.Width = 300;
                    // String arrays get a multi-line box, one element per line; any other value
                    // shows as its text, with null giving an empty box, and is written back as the
                    // box's string.
                    if (value is string[])
                    {
                        text.Multiline = true;
                        text.Height = 200;
                        text.Lines = (string[])value;
                        apply.Add(() => field.SetValue(target, text.Lines));
                    }
                    else
                    {
                        text.Text = "" + value;
                        apply.Add(() => field.SetValue(target, text.Text));
                    }
                    edit = text;
                }
                Label label = new Label();
                label.Text = name;
                label.AutoSize = true;
                // With two columns the table fills row by row, so each label sits left of its
                // editor.
                table.Controls.Add(label);
                table.Controls.Add(edit);
            }
            return table;
        }

        /// <summary>The saved queries: pick one to edit it, Save Query keeps it.</summary>
        TabPage QueriesTab()
        {
            // File paths are built by plain concatenation, so QueryPath must end with a folder
            // separator.
            string folder = Program.AppMainForm.paths.QueryPath;
            TabPage tab = new TabPage("Queries");
            ListBox names = new ListBox();
            names.Dock = DockStyle.Left;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
                names.Items.Add(General.RemoveExtension(new FileInfo(file).Name));
            Panel editors = new Panel();
            editors.Dock = DockStyle.Fill;
            Query query = null;
            List<Action> setQuery = new List<Action>();
            names.SelectedIndexChanged += delegate
            {
                // When DeSerialize gives null, a new Query is used; the old editors and their
                // actions are dropped, so Save Query writes only the query shown.
                query = (Query)General.DeSerialize(folder + names.SelectedItem + ".xml", typeof(Query)) ?? new Query();
                setQuery.Clear();
                editors.Controls.Clear();
                editors.Controls.Add(Editors(query, new string[] { "Last7Days", "Last30Days", "Accepted", "ShowBusy", "ShowFree", "SQL" }, setQuery));
            };
            TextBox newName = new TextBox();
            Button add = new Button();
            add.Text = "New Query";
            add.Click += delegate
            {
                // A new name is added only when it is not blank and not already listed; selecting
                // it loads its editors through the handler above.
                if (newName.Text != "" && !names.Items.Contains(newName.Text))
                    names.SelectedIndex = names.Items.Add(newName.Text);
            };
            Button save = new Button();
            save.Text = "Save Query";
            save.Click += delegate
            {
                // Nothing happens until a query has been picked.
                if (query == null)
                    return;
                foreach (Action set in setQuery)
                    set();
                General.Serialize(query, folder + names.SelectedItem + ".xml");
            };
            // Added last, this row docks at the top before the list takes the left side and the
            // editors the rest.
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Top;
            row.Height = 32;
            row.Controls.AddRange(new Control[] { newName, add, save });
            tab.Controls.Add(editors);
            tab.Controls.Add(names);
            tab.Controls.Add(row);
            return tab;
        }
    }
}
