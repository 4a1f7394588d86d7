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
    /// index queries, each kept as soon as it changes; the Blog tab is 5.
    /// </summary>
    public class fOptions : Form
    {
        public TabControl tabProperties = new TabControl();
        UserInfo info = UserInfo.LoadUserInfo();
        List<Action> apply = new List<Action>();

        public fOptions()
        {
            Text = "Options";
            Size = new System.Drawing.Size(520, 420);
            tabProperties.Dock = DockStyle.Fill;
            AddTab("General", "userMode", "UserName", "Logging", "ShowHelpPanel", "HomePage", "DateFormat");
            AddTab("Fonts", "DefaultFontText", "Heading1Text", "Heading2Text", "Heading3Text", "Heading4Text");
            tabProperties.TabPages.Add(QueriesTab());
            AddTab("Templates", "PageTemplates");
            AddTab("Printing", "PagePrintPageNums", "PageNumOnFirstPage");
            AddTab("Blog", "BlogEmailAddress");
            Controls.Add(tabProperties);
            DialogButtons.Add(this).Click += delegate
            {
                foreach (Action set in apply)
                    set();
                UserInfo.SaveUserInfo(info);
            };
        }

        /// <summary>A tab with an editor for each of the named UserInfo fields.</summary>
        void AddTab(string sTitle, params string[] fields)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            foreach (string name in fields)
            {
                FieldInfo field = typeof(UserInfo).GetField(name);
                object value = field.GetValue(info);
                Control edit;
                if (field.FieldType == typeof(bool))
                {
                    CheckBox check = new CheckBox();
                    check.Checked = (bool)value;
                    apply.Add(() => field.SetValue(info, check.Checked));
                    edit = check;
                }
                else if (field.FieldType.IsEnum)
                {
                    ComboBox choice = new ComboBox();
                    choice.DropDownStyle = ComboBoxStyle.DropDownList;
                    choice.Items.AddRange(Enum.GetNames(field.FieldType));
                    choice.Text = value.ToString();
                    apply.Add(() => field.SetValue(info, Enum.Parse(field.FieldType, choice.Text)));
                    edit = choice;
                }
                else
                {
                    TextBox text = new TextBox();
                    text.Width = 300;
                    if (value is string[])
                    {
                        text.Multiline = true;
                        text.Height = 200;
                        text.Lines = (string[])value;
                        apply.Add(() => field.SetValue(info, text.Lines));
                    }
                    else
                    {
                        text.Text = "" + value;
                        apply.Add(() => field.SetValue(info, text.Text));
                    }
                    edit = text;
                }
                Label label = new Label();
                label.Text = name;
                label.AutoSize = true;
                table.Controls.Add(label);
                table.Controls.Add(edit);
            }
            TabPage tab = new TabPage(sTitle);
            tab.Controls.Add(table);
            tabProperties.TabPages.Add(tab);
        }

        TabPage QueriesTab()
        {
            string folder = Program.AppMainForm.paths.QueryPath;
            ListBox names = new ListBox();
            names.Dock = DockStyle.Left;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
                names.Items.Add(General.RemoveExtension(new FileInfo(file).Name));
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            names.SelectedIndexChanged += delegate
            {
                grid.SelectedObject = General.DeSerialize(folder + names.SelectedItem + ".xml", typeof(Query));
            };
            grid.PropertyValueChanged += delegate
            {
                General.Serialize(grid.SelectedObject, folder + names.SelectedItem + ".xml");
            };
            TextBox newName = new TextBox();
            Button add = new Button();
            add.Text = "New Query";
            add.Click += delegate
            {
                if (newName.Text == "" || names.Items.Contains(newName.Text))
                    return;
                General.Serialize(new Query(), folder + newName.Text + ".xml");
                names.SelectedIndex = names.Items.Add(newName.Text);
            };
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Top;
            row.Height = 32;
            row.Controls.Add(newName);
            row.Controls.Add(add);
            TabPage tab = new TabPage("Queries");
            tab.Controls.Add(grid);
            tab.Controls.Add(names);
            tab.Controls.Add(row);
            return tab;
        }
    }
}
