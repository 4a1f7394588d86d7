/*
 * Shows the submissions that belong to one project or market page and lets the user add and edit
 * them. UpdateSubmissionList finds the page's rows in the shared submission index and reads each
 * row's file into the list. Picking an item shows it in the property grid and its notes in the
 * text box. An edit in either place records the submission in the changed list and clears
 * PageSave. Save then writes each changed submission to its file and adds or updates its index
 * row. UpdateSubmissionList calls Save before clearing, so switching pages writes any unsaved
 * edits first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CoreUtilities;
using RichBoxLinks;

namespace Oblazo
{
    /// <summary>
    /// The submissions of a project or market page: the list, the details of the picked one and
    /// its notes. Edits are written to the submission files by Save.
    /// </summary>
    public class SubmissionMainControl : UserControl
    {
        ListBox listSubmissions = new ListBox();
        PropertyGrid details = new PropertyGrid();
        RichTextBox notes = new RichTextBox();
        /// <summary>
        /// Submissions edited since the last Save, each listed once because Changed checks Contains
        /// before adding.
        /// </summary>
        List<classSubmission> changed = new List<classSubmission>();
        /// <summary>
        /// The page whose submissions are shown; while it is null, AddSubmission does nothing.
        /// </summary>
        classPageNote page;

        public SubmissionMainControl()
        {
            Button add = new Button();
            add.Text = "New Submission";
            add.Dock = DockStyle.Top;
            // Their own colours: the notebook window makes this control's background black.
            add.BackColor = SystemColors.Control;
            listSubmissions.BackColor = SystemColors.Window;
            listSubmissions.IntegralHeight = false;
            add.Click += delegate { AddSubmission(); };
            listSubmissions.Dock = DockStyle.Left;
            listSubmissions.Width = 200;
            listSubmissions.FormattingEnabled = true;
            listSubmissions.Format += delegate(object sender, ListControlConvertEventArgs e)
            {
                classSubmission sub = (classSubmission)e.ListItem;
                // When MarketName is null, the project key is shown after the date instead.
                e.Value = sub.DateSent.ToShortDateString() + " " + (sub.MarketName ?? sub.ProjectKey);
            };
            listSubmissions.SelectedIndexChanged += delegate
            {
                classSubmission sub = (classSubmission)listSubmissions.SelectedItem;
                details.SelectedObject = sub;
                // The selection is null after the list is cleared, so the notes box is emptied
                // instead of read.
                notes.Text = sub == null ? "" : sub.Notes;
            };
            details.Dock = DockStyle.Fill;
            details.PropertyValueChanged += delegate { Changed((classSubmission)details.SelectedObject); };
            notes.Dock = DockStyle.Bottom;
            notes.TextChanged += delegate
            {
                classSubmission sub = (classSubmission)listSubmissions.SelectedItem;
                // A missing note counts as "", so when the selection handler loads a note into the
                // box, the resulting TextChanged finds the texts equal and does not mark the
                // submission as changed.
                if (sub != null && (sub.Notes ?? "") != notes.Text)
                {
                    sub.Notes = notes.Text;
                    Changed(sub);
                }
            };
            // WinForms docks from the end of the Controls collection backward: the button takes
            // the top first, then the list the left and the notes the bottom. The grid, added
            // first, fills what is left.
            Controls.Add(details);
            Controls.Add(notes);
            Controls.Add(listSubmissions);
            Controls.Add(add);
            PageSave = true;
        }

        /// <summary>
        /// False while edits are waiting to be written; Changed clears it and Save or Clear sets it
        /// again.
        /// </summary>
        public bool PageSave { get; set; }

        /// <summary>The notes box while the user is typing in it.</summary>
        public RichTextBox ActiveText { get { return notes.Focused ? notes : null; } }

        public void ContextMenuHookup(CopyPasteContextMenu menu)
        {
            notes.ContextMenuStrip = menu;
        }

        public void UpdateSubmissionList(classPageMiddle p)
        {
            // Unsaved edits of the previous page are written here, before Clear discards them.
            Save();
            Clear();
            page = p;
            if (p == null)
                return;
            // Each single quote is doubled so the GUID stays a single quoted literal in the
            // RowFilter expression.
            string guid = ((classPageNote)p).GUID.Replace("'", "''");
            DataView rows = new DataView(Program.AppMainForm.data.SubmissionIndex);
            // One filter catches both cases, because a page's GUID may appear as either a project
            // or a market GUID.
            rows.RowFilter = string.Format("{0} = '{2}' OR {1} = '{2}'", Data.SubmissionIndexFields.PROJECTGUID, Data.SubmissionIndexFields.MARKETGUID, guid);
            foreach (DataRowView row in rows)
            {
                string file = row[Data.SubmissionIndexFields.FILENAME].ToString();
                // Index rows whose file no longer exists are skipped.
                if (File.Exists(file))
                    listSubmissions.Items.Add(General.DeSerialize(file, typeof(classSubmission)));
            }
        }

        void AddSubmission()
        {
            if (page == null)
                return;
            classSubmission sub = new classSubmission();
            // The file is only named here and is not written until Save; its absence is how Save
            // recognises a new submission.
            sub.FileName = Path.Combine(Program.AppMainForm.paths.SubmissionPath, Guid.NewGuid().ToString() + ".xml");
            sub.SubmissionType = classSubmission.DEFAULT_SUBTYPE;
            sub.ReplyType = classSubmission.DEFAULT_REPLYTYPE;
            sub.DateSent = DateTime.Today;
            // Market pages fill the market fields, and every other page type is treated as a
            // project.
            if (page.PageType == _Header.pagetype.market)
            {
                sub.MarketGUID = page.GUID;
                sub.MarketName = page.Page;
            }
            else
            {
                sub.ProjectGUID = page.GUID;
                sub.ProjectKey = page.Page;
            }
            listSubmissions.Items.Add(sub);
            listSubmissions.SelectedItem = sub;
            // Marked at once, so Save writes the new submission even if the user changes nothing.
            Changed(sub);
        }

        void Changed(classSubmission sub)
        {
            if (!changed.Contains(sub))
                changed.Add(sub);
            PageSave = false;
        }

        /// <summary>Writes the changed submissions; true when there was something to write.</summary>
        public bool Save()
        {
            // Returns false without writing anything when no edits are waiting.
            if (PageSave)
                return false;
            foreach (classSubmission sub in changed)
            {
                // Checked before Serialize, which writes the file, so the index gets a new row
                // only the first time.
                bool isNew = !File.Exists(sub.FileName);
                General.Serialize(sub, sub.FileName);
                if (isNew)
                    Program.AppMainForm.data.AddSubmissionRow(sub);
                else
                    Program.AppMainForm.data.UpdateSubmissionTableImproved(sub);
            }
            changed.Clear();
            PageSave = true;
            return true;
        }

        public void Clear()
        {
            listSubmissions.Items.Clear();
            details.SelectedObject = null;
            notes.Text = "";
            // Pending edits are dropped without being written; to keep them, call Save first, as
            // UpdateSubmissionList does.
            changed.Clear();
            PageSave = true;
        }
    }
}
