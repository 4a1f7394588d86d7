/*
 * Builds a dashboard child of the main window that lists the pages the data reports as modified
 * for today's date, with a label giving their count and summed words, above a rolling message
 * panel. UpdateTodayScreen refills the list and the label; double-clicking a name opens that page
 * in a new window. The word counter is static and loads each listed page by name.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using HistorySystem;
using messageCenterTool;

namespace Oblazo
{
    /// <summary>
    /// The dashboard: the pages edited since yesterday with their word count, and the message
    /// list in a panel that rolls up. A child of the main window like the notebook windows.
    /// </summary>
    public class fToday : fMdiBase
    {
        public MessageList messageList = new MessageList();
        public rollUp rollUp1 = new rollUp("Messages");
        ListBox listToday = new ListBox();
        Label labelWords = new Label();

        public fToday()
        {
            Text = "Dashboard";
            labelWords.Dock = DockStyle.Top;
            listToday.Dock = DockStyle.Fill;
            listToday.DoubleClick += delegate
            {
                if (listToday.SelectedItem != null)
                    Main.OpenNewWindow(listToday.SelectedItem.ToString(), -1, false);
            };
            // The message list works on the main window's msg object.
            messageList.msg = Main.msg;
            messageList.Dock = DockStyle.Fill;
            rollUp1.Dock = DockStyle.Bottom;
            rollUp1.Controls.Add(messageList);
            // Brought to the front so the title button docks first and the list fills only the
            // space under it.
            messageList.BringToFront();
            Controls.Add(listToday);
            Controls.Add(labelWords);
            Controls.Add(rollUp1);
            Activated += delegate { Main.UpdateMainToolStrip(Text); };
            // Clears the main window's reference so that it no longer holds this closed form.
            FormClosed += delegate { Main.formToday = null; };
        }

        public void UpdateTodayScreen()
        {
            ArrayList today = Main.data.GetModifiedTodayWithWordCount(DateTime.Today);
            listToday.Items.Clear();
            foreach (TwoString page in today)
                listToday.Items.Add(page.sPageName);
            // The label shows the number of entries and the words of the pages found; for example,
            // three pages of 200, 150 and 50 words give 3 and 400.
            labelWords.Text = "Pages edited since yesterday: " + today.Count + ", words: " + UpdateWordCountUsingThisList(today, true);
        }

        /// <summary>The words of all the pages in the list (TwoString entries, by page name).</summary>
        public static int UpdateWordCountUsingThisList(ArrayList pages, bool bWaitCursor)
        {
            if (bWaitCursor)
                Program.AppMainForm.Cursor = Cursors.WaitCursor;
            int words = 0;
            foreach (TwoString page in pages)
            {
                classPageMiddle p = Data.GoToPage(page.sPageName);
                // Names that find no page add nothing.
                if (p != null)
                    words += p.WordCount();
            }
            if (bWaitCursor)
                Program.AppMainForm.Cursor = Cursors.Default;
            return words;
        }
    }

    /// <summary>A panel that folds up to its title button.</summary>
    public class rollUp : Panel
    {
        Button title = new Button();
        bool collapsed;

        public rollUp(string sTitle)
        {
            title.Text = sTitle;
            title.Dock = DockStyle.Top;
            title.Click += delegate { Collapsed = !Collapsed; };
            Controls.Add(title);
            // The panel starts folded to the title's height.
            Collapsed = true;
        }

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                // Folded, the panel is only as tall as the title button; unfolded, it is 250.
                Height = value ? title.Height : 250;
            }
        }
    }
}
