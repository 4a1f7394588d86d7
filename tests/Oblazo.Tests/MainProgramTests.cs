/*
 * Drives the main window fMain end to end on a fresh temporary data folder, through its menus,
 * keys and the notebook windows it opens. The constructor points Paths.OverridePathForUSBDrive at
 * that folder and the message server setting at the local machine, and Dispose clears the override
 * again. Each test hands a job to Keeper, which builds fMain inside ui.Run, runs any starting
 * action, shows the window, runs the job and leaves through Notebook > Exit. Private menu fields
 * and handlers are reached through reflection, and the messages in ui.Shown are compared with the
 * English texts.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CoreUtilities;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    /// <summary>
    /// The main program's jobs, run as a user would: fMain started on an empty data folder, its
    /// menus and keys, the notebook window it opens, and its exit.
    /// </summary>
    public class MainProgramTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance; xUnit makes one instance per test, so every test starts on an
        /// empty folder.
        /// </summary>
        readonly string data = Path.Combine(Path.GetTempPath(), "keeper-" + Guid.NewGuid().ToString("N"));
        Ui ui;
        Action starting; // run on the UI thread before fMain starts

        public MainProgramTests()
        {
            Directory.CreateDirectory(data);
            // Every file the tests later check (pages, templates, PageIndex.xml, the crash marker)
            // is looked for under this folder, so the program's data is expected to follow this
            // override.
            Paths.OverridePathForUSBDrive = data;
            // Port 9 on the loopback address keeps message server requests on this machine.
            Properties.Settings.Default["MessageServer"] = "http://127.0.0.1:9/";
        }

        public void Dispose()
        {
            // Only the override is cleared; the temporary folder and its files stay on disk.
            Paths.OverridePathForUSBDrive = "";
        }

        string DataFile(string name)
        {
            return Path.Combine(data, name);
        }

        /// <summary>Starts the program, runs the job on it, then exits through Notebook > Exit.</summary>
        void Keeper(Action<fMain> job, params string[] answers)
        {
            ui = new Ui(answers);
            ui.Run(() =>
            {
                // Cleared so A1 can check that fMain itself sets Program.AppMainForm to the new
                // window.
                Program.AppMainForm = null;
                fMain main = new fMain();
                // Runs after the constructor but before Show, so A1's message filter is already
                // installed when the splash is painted during loading.
                if (starting != null)
                    starting();
                main.Show();
                // Lets the messages queued by showing the window be handled before the job
                // inspects the form.
                Application.DoEvents();
                job(main);
                // Every run that gets this far ends through the Exit menu, which A6 relies on to
                // write PageIndex.xml and nocrashdetected.txt.
                Click(main, "menuExitToolStripMenuItem");
            });
        }

        /// <summary>
        /// Fetches the menu item field by name, public or not, and raises its Click; a wrong name
        /// makes GetField return null and the call throw a NullReferenceException.
        /// </summary>
        static void Click(Form form, string item)
        {
            ((ToolStripItem)form.GetType().GetField(item, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form)).PerformClick();
        }

        static void Key(fMain main, Keys keys)
        {
            // Calls the key handler directly, so the shortcut acts whichever control has focus.
            main.fMain_KeyDown(main, new KeyEventArgs(keys));
        }

        static MdiMainForm Notebook(fMain main)
        {
            Click(main, "menuOpenNew");
            // Relies on the window opened by menuOpenNew becoming the active MDI child.
            return (MdiMainForm)main.ActiveMdiChild;
        }

        static string[] Index(MdiMainForm notebook)
        {
            // The table of contents is bound to data rows, so each item is a DataRowView whose
            // Name column holds the page title.
            return notebook.TableOfContents.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()).ToArray();
        }

        /// <summary>
        /// Message filter that sees each message before it is dispatched and records whether the
        /// about box was painted with its load bar visible.
        /// </summary>
        class SplashWatch : IMessageFilter
        {
            public bool Painted;

            public bool PreFilterMessage(ref Message m)
            {
                Control control = Control.FromHandle(m.HWnd);
                fFancyAboutBox about = control == null ? null : control.FindForm() as fFancyAboutBox;
                // 0x000F is WM_PAINT; the bar counts as seen only when loadprogress is drawn in a
                // colour other than the form background, so a ForeColor equal to BackColor leaves
                // Painted false.
                Painted |= m.Msg == 0x000F && about != null && about.loadprogress.ForeColor != about.BackColor;
                // Returning false lets every message go on to its control as usual.
                return false;
            }
        }

        [Fact]
        public void A1_StartsWithTheDashboard_AndMakesTheDataFolders()
        {
            // The splash is painted by the message loop while fMain loads, its bar seen on it.
            SplashWatch splash = new SplashWatch();
            starting = () => Application.AddMessageFilter(splash);
            Keeper(main =>
            {
                Assert.True(main.Visible);
                Assert.StartsWith(English.Title, main.Text);
                Assert.Same(main, Program.AppMainForm);
                Assert.IsType<fToday>(main.ActiveMdiChild);
                Assert.Equal(FormWindowState.Maximized, main.formToday.WindowState);
            }, "No");
            Assert.True(splash.Painted);
            // A first start on an empty folder is expected to create the message folders, the two
            // sticky templates, plot.xml as a calendar without years, and greg.xml.
            Assert.True(Directory.Exists(Path.Combine(data, "MessageCenter", "Messages")));
            Assert.True(File.Exists(Path.Combine(data, "templates", "stickycharacter.rtf")));
            Assert.True(File.Exists(Path.Combine(data, "templates", "stickyplot.rtf")));
            var plot = (VisualDeskLibrary.Calendar)General.DeSerialize(Path.Combine(data, "plot.xml"), typeof(VisualDeskLibrary.Calendar));
            Assert.False(plot.HasYears);
            Assert.True(File.Exists(Path.Combine(data, "greg.xml")));
        }

        [Fact]
        public void B1_OpensAnEmptyNotebookWindow()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                Assert.Empty(Index(notebook));
                Assert.True(notebook.IsInvalid);
                Assert.Contains(notebook.Text, main.menuWindow.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            }, "OK", "No");
            // The first message shown is English.NoPage, raised when the empty notebook window
            // opens.
            Assert.Equal(English.NoPage, ui.Shown[0]);
        }

        [Fact]
        public void C1_AddsAPageThroughTheDialog_IntoTheFirstNotebookAndSection()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                // Registered before the menu click, so the handler is waiting when fAddPage
                // appears; it fills in the name, keyword and three stars, then accepts.
                Ui.WhenShown<fAddPage>(dialog =>
                {
                    dialog.textPageName.Text = "Chapter 2";
                    dialog.keyWords.Text = "draft";
                    dialog.stars1.Value = 3;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Click(main, "addPageToolStripMenuItem");

                Assert.False(notebook.IsInvalid);
                Assert.Equal(new[] { "Chapter 2" }, Index(notebook));
                classPageNote page = (classPageNote)notebook.Page;
                Assert.Equal("Chapter 2", page.Page);
                // The page goes into the first notebook and section, which are named "Notebook"
                // and "Section" in a fresh data folder.
                Assert.Equal("Notebook", page.Directory);
                Assert.Equal("Section", page.Section);
                Assert.Equal(3, page.Stars);
                Assert.Equal("draft", page.Keywords[0]);
                // FixPageFileName builds the path checked on disk from the page's stored file name
                // and device type.
                Assert.True(File.Exists(fMain.FixPageFileName(page.FileName, page.DeviceType)));
            }, "OK", "No");
        }

        [Fact]
        public void C1_TheDialogRefusesAnEmptyName_AndAnotherPagesName()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                // Ctrl+N first creates a page named English.Untitled, so that name is already
                // taken when the dialog opens.
                Key(main, Keys.Control | Keys.N);
                Ui.WhenShown<fAddPage>(dialog =>
                {
                    dialog.textPageName.Text = English.Untitled;
                    ((Button)dialog.AcceptButton).PerformClick();
                    // Whitespace alone is refused like an empty name, and the dialog stays open
                    // after both refusals until Cancel, which adds nothing.
                    dialog.textPageName.Text = "   ";
                    ((Button)dialog.AcceptButton).PerformClick();
                    Assert.True(dialog.Visible);
                    ((Button)dialog.CancelButton).PerformClick();
                });
                Click(main, "addPageToolStripMenuItem");
                Assert.Equal(new[] { English.Untitled }, Index(notebook));
            }, "OK", "OK", "OK", "No");
            // Skips the NoPage message from opening the notebook; the next two are the
            // duplicate-name and empty-name refusals, in that order.
            Assert.Equal(new[] { "Another page is already named \"" + English.Untitled + "\".", "A page needs a name." }, ui.Shown.Skip(1).Take(2));
        }

        [Fact]
        public void C2_CtrlN_AddsUntitledPages_WithUniqueNames()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                Key(main, Keys.Control | Keys.N);
                Assert.False(notebook.IsInvalid);
                Key(main, Keys.Control | Keys.N);
                // The second untitled page gets " 1" appended; the names are sorted because the
                // index order is not what is checked here.
                Assert.Equal(new[] { English.Untitled, English.Untitled + " 1" }, Index(notebook).OrderBy(n => n));
                // The page just added becomes the notebook's current page.
                Assert.Equal(English.Untitled + " 1", ((classPageNote)notebook.Page).Page);
            }, "OK", "No");
        }

        [Fact]
        public void B10_B2_D1_SavedTextIsThereWhenThePageIsOpenedAgainFromTheIndex_AndAnEmptyPageTypesInThePageFont()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                Key(main, Keys.Control | Keys.N);
                notebook.richText.Text = "It was a dark night.";
                // Editing marks the title with a trailing asterisk; the debug suffix is stripped
                // first so the check still holds when that suffix is present.
                Assert.EndsWith("*", notebook.Text.Replace(" ((DEBUG MODE))", ""));
                Key(main, Keys.Control | Keys.S);
                Assert.DoesNotContain("*", notebook.Text);
                // A second page is added before closing, so the index holds two entries: the page
                // with the saved text and an empty "Untitled 1".
                Key(main, Keys.Control | Keys.N);
                notebook.Close();

                // A new window opens on the first page of its index.
                MdiMainForm again = Notebook(main);
                Assert.Equal(English.Untitled, ((classPageNote)again.Page).Page);
                // Index position 1 is the empty page and position 0 the saved one, as the two text
                // checks show.
                OpenFromIndex(again, 1);
                Assert.Equal("", again.richText.Text.Trim());
                // Sends WM_CHAR (0x102) for 'K' straight to the rich text box's WndProc, as if
                // typed; \fs24 in the RTF means 24 half-points, a 12-point page font.
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(again.richText, new object[] { Message.Create(again.richText.Handle, 0x102, (IntPtr)'K', IntPtr.Zero) });
                Assert.Contains(@"\fs24 K", again.richText.Rtf);
                OpenFromIndex(again, 0);
                Assert.Equal("It was a dark night.", again.richText.Text.TrimEnd());
            }, "OK", "No");
        }

        static void OpenFromIndex(MdiMainForm notebook, int index)
        {
            notebook.TableOfContents.SelectedIndex = index;
            // Selects the row, then calls the private double-click handler, the same path a user's
            // double-click on the index takes.
            typeof(MdiMainForm).GetMethod("listBox1_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(notebook, new object[] { notebook, EventArgs.Empty });
        }

        [Fact]
        public void A6_ExitWritesTheIndexAndTheCrashMarker_AndTheNextStartLoadsThatIndex()
        {
            Keeper(main =>
            {
                Notebook(main);
                Key(main, Keys.Control | Keys.N);
            }, "OK", "No");
            // A normal exit leaves both files behind and ends with the feedback prompt.
            Assert.True(File.Exists(DataFile("PageIndex.xml")));
            Assert.True(File.Exists(DataFile("nocrashdetected.txt")));
            Assert.StartsWith("Your feedback is important!", ui.Shown.Last());

            // With the marker, the saved index is read as it is: a page file removed meanwhile still shows.
            foreach (string file in Directory.GetFiles(Path.Combine(data, "pages"), "*.xml", SearchOption.AllDirectories))
                File.Delete(file);
            Keeper(main => Assert.Equal(new[] { English.Untitled }, Index(Notebook(main))));
            // Without it (a crash), the index is rebuilt from the page files.
            File.Delete(DataFile("nocrashdetected.txt"));
            // The rebuild finds none of the deleted page files, so the index comes back empty.
            Keeper(main => Assert.Empty(Index(Notebook(main))), "OK");
        }

        [Fact]
        public void AnUnregisteredUserIsRefusedAPagePast75()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                // Adds 76 rows (Page 0 to Page 75) straight to pageIndex, bypassing the dialog,
                // with Name and GUID set to the same text.
                for (int i = 0; i < 76; i++)
                {
                    DataRow row = main.data.pageIndex.NewRow();
                    row["Name"] = row["GUID"] = "Page " + i;
                    main.data.pageIndex.Rows.Add(row);
                }
                Key(main, Keys.Control | Keys.N);
                // Ctrl+N adds no row past those 76, and the second message shown is
                // English.NotRegistered.
                Assert.Equal(76, main.data.pageIndex.Rows.Count);
            }, "OK", "OK", "No");
            Assert.Equal(English.NotRegistered, ui.Shown[1]);
        }
    }
}
