/*
 * A dialog for picking character traits. A DataView over the caller's table is bound to the left
 * list, and selected rows are copied into listBoxResults. Each time the chosen set changes, it is
 * scored by how many distinct categories it covers. Setup must run before the form is shown,
 * because the handlers and the sort buttons use dataView. On any close, the notes box text is
 * stored in sResult for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Oblazo
{
    public class fTraitBuilder : Form
    {
        private DataSet dataSet;
        private DataView dataView;
        private IContainer components;
        private ListBox listBoxTraits;
        private helpPanel helpPanel1;
        private Panel panel1;
        private Button buttonCancel;
        private Button buttonOk;
        private Panel panel2;
        private Button buttonAdd;
        private Panel panel3;
        private ListBox listBoxResults;
        private Label labelResults;
        private Button buttonRandom;
        private Button buttonSortCategory;
        private Button buttonSortName;
        private RichTextBox richTextBox1;
        private Label label1;
        private Button buttonAddCharacterToNotes;
        private ToolTip toolTip1;
        /// <summary>
        /// Holds the help panel's default text, captured on first Load, so the panel can fall back
        /// to it when a chosen trait has no description.
        /// </summary>
        string sHelpMessage = "";
        /// <summary>
        /// Filled in FormClosing from richTextBox1 for the caller to read once the dialog has
        /// closed.
        /// </summary>
        public string sResult = "";

        public fTraitBuilder()
        {
            InitializeComponent();

        }

        public void Setup(DataSet _dataSet)
        {

            dataView = new DataView(_dataSet.Tables[0], "'Category'<>'(null)'",
              "Category", DataViewRowState.CurrentRows);

            listBoxTraits.DisplayMember = "Result";
            listBoxTraits.ValueMember = "Result";
            listBoxTraits.DataSource = dataView;
            // This overrides the view's initial Category sort. The sort buttons later only change
            // Sort on this same view, and the bound list reorders itself.
            dataView.Sort = "Result";

        }

        private void listBoxTraits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxTraits.SelectedItem != null)
            {
                DataRowView drv = (DataRowView)listBoxTraits.SelectedItem;
                // This local sResult is the trait's description and is separate from the public
                // field.
                string sResult = drv["Description"].ToString();
                if (sResult != "")
                {
                    if (drv != null) helpPanel1.HelpMessage = string.Format("'{0}' -- {1}", drv["Result"].ToString(), sResult);
                }
                else if (sHelpMessage != "") helpPanel1.HelpMessage = sHelpMessage;
            }
        }

        private void listBoxResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxResults.SelectedItem != null)
            {
                // Selecting a chosen trait is how it gets removed, and the score is then
                // recomputed.
                listBoxResults.Items.Remove(listBoxResults.SelectedItem);
                Calculate();
            }

        }

        private void AddTrait()
        {
            if (listBoxTraits.SelectedItem != null)
            {
                // The same DataRowView is added so Calculate can read its Category. Unlike the
                // random picker, this path allows duplicates.
                listBoxResults.Items.Add(listBoxTraits.SelectedItem);

                Calculate();

            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            AddTrait();
        }

        private void Calculate()
        {
            string sComment = "";

            // build a list of the categories (for scoring purposes)
            string sCategories = "";
            // navel counts distinct categories. A category counts as new only if its text is not
            // already found anywhere in the joined string: after "Fearless", a later "Fear" is not
            // counted.
            int navel = 0;
            foreach (DataRowView drv in listBoxResults.Items)
            {

                string cat = drv["Category"].ToString();
                if (sCategories.IndexOf(cat) == -1)
                {
                    sCategories += cat;
                    navel++;
                }
            }

            // Each is interesting, duplicates are cliche
            sComment = "Interesting";
            // 0 categories gives an empty label, 1 gives Cliche, 2 gives Weak and 3 or more give
            // Interesting. For example, Physical, Physical, Mental gives 2 and so "Weak".
            switch (navel)
            {
                case 1:
                    sComment = "Cliche";
                    break;
                case 2:
                    sComment = "Weak";
                    break;
            }
            if (navel <= 0) sComment = "";

            labelResults.Text = sComment;
        }

        private void fTraitBuilder_Load(object sender, EventArgs e)
        {
            // An empty sHelpMessage marks the first load, so the default help text is captured
            // only once.
            if (sHelpMessage == "")
            {
                listBoxResults.DisplayMember = "Result";
                listBoxResults.ValueMember = "Category";


                sHelpMessage = helpPanel1.HelpMessage;
            }
        }

        private void fTraitBuilder_FormClosing(object sender, FormClosingEventArgs e)
        {
            sResult = richTextBox1.Text;
        }

        private void buttonRandom_Click(object sender, EventArgs e)
        {
            listBoxResults.Items.Clear();
            Random r = new Random();
            // Next(1,4) returns 1 to 3, so this makes 2 to 4 draws. Repeated picks are skipped, so
            // fewer traits may end up in the list.
            int n = r.Next(1, 4) + 1;

            int n2 = listBoxTraits.Items.Count;
            for (int i = 1; i <= n; i++)
            {
                // Setting SelectedItem also raises listBoxTraits_SelectedIndexChanged, which
                // updates the help panel.
                listBoxTraits.SelectedItem = listBoxTraits.Items[r.Next(0, n2)];

                // bDuplicate stays true only when the pick is not yet in the results, and only
                // then is it added.
                bool bDuplicate = true;
                foreach (Object o in listBoxResults.Items)
                {
                    if (o.Equals(listBoxTraits.SelectedItem))
                    {
                        bDuplicate = false;
                    }
                }
                if (bDuplicate) listBoxResults.Items.Add(listBoxTraits.SelectedItem);
            }
            Calculate();
            r = null;
        }

        private void buttonSortCategory_Click(object sender, EventArgs e)
        {
            dataView.Sort = "Category";
        }

        private void buttonSortName_Click(object sender, EventArgs e)
        {
            dataView.Sort = "Result";
        }

        private void buttonAddCharacterToNotes_Click(object sender, EventArgs e)
        {
            // Traits are appended to the existing notes, one per line, so pressing Copy twice
            // repeats the list.
            string sMessage = richTextBox1.Text;
            foreach (DataRowView drv in listBoxResults.Items)
            {
                sMessage += drv["Result"].ToString() + "\n";
            }
            richTextBox1.Text = sMessage;
        }

        private void listBoxTraits_DoubleClick(object sender, EventArgs e)
        {
            AddTrait();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {

        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null)
            {
                components.Dispose();
                dataView = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel close the form through DialogResult, so FormClosing captures the notes
        /// either way.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fTraitBuilder));
            this.listBoxTraits = new ListBox();
            this.panel1 = new Panel();
            this.richTextBox1 = new RichTextBox();
            this.label1 = new Label();
            this.buttonCancel = new Button();
            this.helpPanel1 = new helpPanel();
            this.buttonOk = new Button();
            this.panel2 = new Panel();
            this.buttonAdd = new Button();
            this.buttonRandom = new Button();
            this.buttonSortCategory = new Button();
            this.buttonSortName = new Button();
            this.panel3 = new Panel();
            this.buttonAddCharacterToNotes = new Button();
            this.labelResults = new Label();
            this.listBoxResults = new ListBox();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxTraits
            // 
            this.listBoxTraits.Dock = DockStyle.Fill;
            this.listBoxTraits.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listBoxTraits.FormattingEnabled = true;
            this.listBoxTraits.ItemHeight = 16;
            this.listBoxTraits.Location = new Point(0, 0);
            this.listBoxTraits.Name = "listBoxTraits";
            this.listBoxTraits.Size = new Size(192, 148);
            this.listBoxTraits.TabIndex = 0;
            this.listBoxTraits.SelectedIndexChanged += new EventHandler(this.listBoxTraits_SelectedIndexChanged);
            this.listBoxTraits.DoubleClick += new EventHandler(this.listBoxTraits_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.helpPanel1);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 243);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(0, 5, 0, 0);
            this.panel1.Size = new Size(530, 143);
            this.panel1.TabIndex = 2;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new Point(17, 92);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(233, 47);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = English.BlankString;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ActiveCaption;
            this.label1.Location = new Point(40, 71);
            this.label1.Name = "label1";
            this.label1.Size = new Size(152, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Press OK to copy  these Notes";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(452, 117);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // helpPanel1
            // 
            this.helpPanel1.backColorHelpBox = SystemColors.Info;
            this.helpPanel1.Dock = DockStyle.Top;
            this.helpPanel1.font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.helpPanel1.foreColorHelpBox = SystemColors.WindowText;
            this.helpPanel1.HelpMessage = resources.GetString("helpPanel1.HelpMessage");
            this.helpPanel1.Location = new Point(0, 5);
            this.helpPanel1.Name = "helpPanel1";
            this.helpPanel1.Size = new Size(530, 63);
            this.helpPanel1.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(371, 117);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listBoxTraits);
            this.panel2.Controls.Add(this.buttonAdd);
            this.panel2.Controls.Add(this.buttonRandom);
            this.panel2.Controls.Add(this.buttonSortCategory);
            this.panel2.Controls.Add(this.buttonSortName);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(192, 243);
            this.panel2.TabIndex = 3;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Dock = DockStyle.Bottom;
            this.buttonAdd.Image = Oblazo.Properties.Resources.control_fastforward_blue;
            this.buttonAdd.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonAdd.Location = new Point(0, 151);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(192, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Choose Trait";
            this.toolTip1.SetToolTip(this.buttonAdd, "Click to add a trait to the list on the right");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // buttonRandom
            // 
            this.buttonRandom.Dock = DockStyle.Bottom;
            this.buttonRandom.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonRandom.Location = new Point(0, 174);
            this.buttonRandom.Name = "buttonRandom";
            this.buttonRandom.Size = new Size(192, 23);
            this.buttonRandom.TabIndex = 2;
            this.buttonRandom.Text = "Choose Random Traits";
            this.buttonRandom.UseVisualStyleBackColor = true;
            this.buttonRandom.Click += new EventHandler(this.buttonRandom_Click);
            // 
            // buttonSortCategory
            // 
            this.buttonSortCategory.Dock = DockStyle.Bottom;
            this.buttonSortCategory.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonSortCategory.Location = new Point(0, 197);
            this.buttonSortCategory.Name = "buttonSortCategory";
            this.buttonSortCategory.Size = new Size(192, 23);
            this.buttonSortCategory.TabIndex = 4;
            this.buttonSortCategory.Text = "Sort By Category";
            this.buttonSortCategory.UseVisualStyleBackColor = true;
            this.buttonSortCategory.Click += new EventHandler(this.buttonSortCategory_Click);
            // 
            // buttonSortName
            // 
            this.buttonSortName.Dock = DockStyle.Bottom;
            this.buttonSortName.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonSortName.Location = new Point(0, 220);
            this.buttonSortName.Name = "buttonSortName";
            this.buttonSortName.Size = new Size(192, 23);
            this.buttonSortName.TabIndex = 3;
            this.buttonSortName.Text = "Sort By Name";
            this.buttonSortName.UseVisualStyleBackColor = true;
            this.buttonSortName.Click += new EventHandler(this.buttonSortName_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonAddCharacterToNotes);
            this.panel3.Controls.Add(this.labelResults);
            this.panel3.Controls.Add(this.listBoxResults);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(192, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(338, 243);
            this.panel3.TabIndex = 4;
            // 
            // buttonAddCharacterToNotes
            // 
            this.buttonAddCharacterToNotes.Location = new Point(241, 73);
            this.buttonAddCharacterToNotes.Name = "buttonAddCharacterToNotes";
            this.buttonAddCharacterToNotes.Size = new Size(75, 23);
            this.buttonAddCharacterToNotes.TabIndex = 2;
            this.buttonAddCharacterToNotes.Text = "Copy";
            this.toolTip1.SetToolTip(this.buttonAddCharacterToNotes, "Transfers list of traits to the textbox at the bottom. Pressing OK will close this form and copy that textbox to your current note");
            this.buttonAddCharacterToNotes.UseVisualStyleBackColor = true;
            this.buttonAddCharacterToNotes.Click += new EventHandler(this.buttonAddCharacterToNotes_Click);
            // 
            // labelResults
            // 
            this.labelResults.AutoSize = true;
            this.labelResults.Font = new Font("Georgia", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelResults.Location = new Point(86, 202);
            this.labelResults.Name = "labelResults";
            this.labelResults.Size = new Size(0, 38);
            this.labelResults.TabIndex = 1;
            this.toolTip1.SetToolTip(this.labelResults, "A number of traits from different categories will make a character more interesting");
            // 
            // listBoxResults
            // 
            this.listBoxResults.BackColor = SystemColors.ControlLight;
            this.listBoxResults.Font = new Font("Georgia", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listBoxResults.FormatString = "\\t";
            this.listBoxResults.FormattingEnabled = true;
            this.listBoxResults.ItemHeight = 23;
            this.listBoxResults.Location = new Point(51, 12);
            this.listBoxResults.Name = "listBoxResults";
            this.listBoxResults.Size = new Size(174, 165);
            this.listBoxResults.Sorted = true;
            this.listBoxResults.TabIndex = 0;
            this.listBoxResults.SelectedIndexChanged += new EventHandler(this.listBoxResults_SelectedIndexChanged);
            // 
            // fTraitBuilder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(530, 386);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fTraitBuilder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Storyflesh";
            this.Load += new EventHandler(this.fTraitBuilder_Load);
            this.FormClosing += new FormClosingEventHandler(this.fTraitBuilder_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
