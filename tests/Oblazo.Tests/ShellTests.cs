/*
 * Drives the program through KeeperHarness runs on the data folder, using its main window as a
 * user would. Menu items are clicked by name, dialogs are answered as they open, and protected
 * methods and private fields are reached by reflection. KeeperRun adds notebook helpers that open
 * a notebook window and add pages through the Add Page dialog, which the later tests combine. One
 * test starts the built executable under mono as a separate process and kills it, to check which
 * files it left behind. Settings made in one run, such as hidden bars, are checked in a second run
 * on the same data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CoreUtilities;
using messageCenterTool;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    /// <summary>
    /// The notebook helpers of the shell and tools tests, over KeeperHarness (the program on root\Data,
    /// with what General.OpenDocument is handed recorded in opened).
    /// </summary>
    public abstract class KeeperRun : KeeperHarness
    {
        /// <summary>
        /// Reads a private field by name through the harness and casts it to T. A wrong type throws
        /// InvalidCastException.
        /// </summary>
        protected static T Get<T>(object o, string field)
        {
            return (T)Field(o, field);
        }

        protected static void Raise(Control c, string on, EventArgs e)
        {
            // Calls the protected On… method by name, for example OnClick, so the control's
            // handlers run as if the event had happened.
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        /// <summary>Window > New Notebook Window (an empty notebook says NoPage first).</summary>
        protected static MdiMainForm Notebook(fMain main)
        {
            // The new window becomes the active MDI child, and that is the window returned.
            Click(main, "menuOpenNew");
            return (MdiMainForm)main.ActiveMdiChild;
        }

        /// <summary>Notebook > Add Page, with the name and type chosen in the dialog.</summary>
        protected static MdiMainForm AddPage(fMain main, string name, _Header.pagetype type = _Header.pagetype.NOTE)
        {
            // The answer is registered before the click because the dialog is modal, so the click
            // only returns once it has closed. The returned window is the active one in which the
            // page was added.
            WhenShown<fAddPage>(d =>
            {
                d.textPageName.Text = name;
                d.PageType = type;
                ((Button)d.AcceptButton).PerformClick();
            });
            Click(main, "addPageToolStripMenuItem");
            return (MdiMainForm)main.ActiveMdiChild;
        }

        protected static string PageName(fMdiBase window)
        {
            // This cast assumes a note page and throws for any other page type.
            return ((classPageNote)window.Page).Page;
        }
    }

    public class ShellTests : KeeperRun
    {
        // Beside the test assembly where it was built, not its shadow copy.
        static readonly string KeeperExe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ShellTests).Assembly.CodeBase).LocalPath), "keeper.exe");

        [Fact]
        public void A2_A6_OverrideKeepsTheDataInThatFolder_AndAKilledRunLeavesNoCrashMarker()
        {
            // The marker is created first, so its absence afterwards shows that the run removed it
            // and, being killed, did not write it back.
            File.WriteAllText(Path.Combine(data, "nocrashdetected.txt"), "");
            string home = Path.Combine(root, "home");
            Directory.CreateDirectory(home);
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" override \"{1}\"", KeeperExe, data));
            start.UseShellExecute = false;
            // HOME points at an empty folder, so any data written under the home folder would show
            // up as home/Keeper, which is checked last.
            start.EnvironmentVariables["HOME"] = home;
            // Web requests go to a local port instead of the network.
            start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:9/";
            string messages = Path.Combine(data, "MessageCenter", "Messages");
            using (Process keeper = Process.Start(start))
            {
                // This waits up to 600 × 100 ms, or 60 s, for the messages folder, which shows
                // that startup has reached the data folder. Only then is the process killed.
                for (int i = 0; i < 600 && !Directory.Exists(messages); i++)
                    Thread.Sleep(100);
                keeper.Kill();
                keeper.WaitForExit();
            }
            Assert.True(Directory.Exists(messages));
            Assert.True(File.Exists(Path.Combine(data, "settings", "userinfo.xml")));
            Assert.False(File.Exists(Path.Combine(data, "nocrashdetected.txt")));
            Assert.False(Directory.Exists(Path.Combine(home, "Keeper")));
        }

        [Fact]
        public void A3_A4_PageOpensInANewWindow_BatchRunsThatPageOnly()
        {
            Keeper(main =>
            {
                Notebook(main);
                MdiMainForm notebook = AddPage(main, "Build");
                // "batch" marks Build as a page whose text runs as a batch file.
                notebook.Page.SendAway = "batch";
                notebook.richText.Text = "echo hi > x.txt";
                AddPage(main, "Ideas");
                // Going back to Build leaves the notebook showing Build, so the message below must
                // open Ideas in another window rather than navigate this one.
                notebook.GoToPage("Build");

                // Another instance sends "page,Ideas" with WM_COPYDATA.
                IntPtr text = Marshal.AllocHGlobal(64);
                // The COPYDATASTRUCT is marshalled into unmanaged memory, and its pointer is
                // passed as the lParam of message 74, the WM_COPYDATA value the existing comment
                // names.
                Marshal.StructureToPtr(new MessageHelper.COPYDATASTRUCT { lpData = "page, Ideas" }, text, false);
                object[] message = { Message.Create(main.Handle, 74, IntPtr.Zero, text) };
                typeof(fMain).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, message);
                Assert.NotSame(notebook, main.ActiveMdiChild);
                Assert.Equal("Ideas", PageName((fMdiBase)main.ActiveMdiChild));

                int windows = main.MdiChildren.Length;
                // The page text is written to scratch.bat in the data folder and handed to
                // OpenDocument, which the harness records in opened. No window opens.
                main.HandleCommandLineExecute("batch", "Build");
                Assert.Equal(Path.Combine(data, "scratch.bat"), opened.Single());
                Assert.Equal("echo hi > x.txt", File.ReadAllText(Path.Combine(data, "scratch.bat")).Trim());
                Assert.Equal(windows, main.MdiChildren.Length);
                Assert.Equal("Command line batch file ran!", Get<Label>(main, "toolStripStatusLabel1").Text);

                // A page that is not there runs nothing, not the first page instead.
                main.HandleCommandLineExecute("batch", "Missing");
                Assert.Single(opened);
            });
        }

        [Fact]
        public void A5_TileAndCascadeTheWindows_AndTheScreenLayouts()
        {
            Keeper(main =>
            {
                Notebook(main);
                Click(main, "menuTileVert");
                // The two windows are the notebook just opened and the one already there at start.
                // The -1 allows the tiled windows to share one edge pixel.
                Form[] windows = main.MdiChildren.OrderBy(f => f.Left).ToArray();
                Assert.Equal(2, windows.Length);
                Assert.True(windows[1].Left >= windows[0].Right - 1);
                Assert.Equal(windows[0].Top, windows[1].Top);
                Click(main, "menuTileHor");
                windows = main.MdiChildren.OrderBy(f => f.Top).ToArray();
                Assert.True(windows[1].Top >= windows[0].Bottom - 1);
                Click(main, "menuCascade");
                windows = main.MdiChildren.OrderBy(f => f.Top).ToArray();
                Assert.True(windows[1].Top > windows[0].Top && windows[1].Left > windows[0].Left);

                Click(main, "fullScreenToolStripMenuItem");
                Assert.Equal(FormWindowState.Normal, main.WindowState);
                // Full screen stays in Normal state and spans the summed working-area widths of
                // all screens.
                Assert.Equal(Screen.AllScreens.Sum(s => s.WorkingArea.Width), main.Width);
                main.Width = 300;
                Click(main, "justLeftScreenToolStripMenuItem");
                Assert.Equal(Screen.AllScreens[0].WorkingArea.Width, main.Width);
            });
        }

        [Fact]
        public void A7_M1_TheDashboardIsOne_ItsListRefreshes_AndTheEnvelopeOpensItsMessages()
        {
            using (LocalServer server = new LocalServer())
            {
                // The message server setting points at the local test server, so the check below
                // reads the files it serves.
                Properties.Settings.Default["MessageServer"] = server.Root + "messages//";
                Keeper(main =>
                {
                    fToday dashboard = main.formToday;
                    ListBox list = dashboard.messageList.Controls.OfType<ListBox>().Single();
                    Notebook(main);
                    // The message is saved locally before the dashboard is brought up, and the
                    // list shows it as "Title (Sender)".
                    new classMessage { Title = "Hello", Sender = "Editor", Text = "hi" }.SaveAs(Path.Combine(data, "MessageCenter", "Messages", "a.xml"));
                    Click(main, "todayToolStripMenuItem");
                    // Today's menu item activates the dashboard that already exists rather than
                    // opening a second one.
                    Assert.Same(dashboard, main.ActiveMdiChild);
                    Assert.Single(main.MdiChildren.OfType<fToday>());
                    Assert.Equal(new[] { "Hello (Editor)" }, list.Items.Cast<classMessage>().Select(m => m.List));

                    // The check run 10 s after the start finds a new message on the server.
                    Directory.CreateDirectory(Path.Combine(server.Folder, "messages", "keeper"));
                    // header.txt lists the message files on the server, and b.xml is placed in the
                    // keeper folder beside it.
                    server.Put("messages/header.txt", "b.xml\n");
                    new classMessage { Title = "News", Sender = "Editor", Text = "x" }.SaveAs(Path.Combine(server.Folder, "messages", "keeper", "b.xml"));
                    // The static timer handler is called directly instead of waiting for the
                    // timer.
                    fMain.DisplayTimeEvent(new System.Timers.Timer(), null);
                    Label envelope = Get<Label>(main, "yougotmail");
                    Assert.True(envelope.Visible);
                    dashboard.rollUp1.Collapsed = true;
                    // Clicking the envelope expands the collapsed roll-up, hides the envelope and
                    // adds the new message to the list.
                    Raise(envelope, "OnClick", EventArgs.Empty);
                    Assert.False(dashboard.rollUp1.Collapsed);
                    Assert.False(envelope.Visible);
                    Assert.Contains("News (Editor)", list.Items.Cast<classMessage>().Select(m => m.List));
                });
            }
        }

        [Fact]
        public void A8_EachBrainstormingWindowCountsInTodaysEvents()
        {
            Keeper(main =>
            {
                Click(main, "toolstripbrainstorm");
                Click(main, "toolstripbrainstorm");
                Assert.IsType<fBrainstorm>(main.ActiveMdiChild);
                Assert.Equal(2, main.MdiChildren.OfType<fBrainstorm>().Count());
                // Each brainstorming window counts once, so today's row of the event table holds
                // "2" as text.
                Assert.Equal("2", Incentives.EventTable.getRow(DateTime.Now, 11)[Incentives.EventTable.F_DATA]);
            });
        }

        [Fact]
        public void A9_TheHomePageOpensInANewWindowFromTheMenu_AndInTheSameOneFromTheToolbar()
        {
            Keeper(main =>
            {
                // No home page exists yet, so this shows the NoHome message, which the harness
                // records in ui.Shown.
                Click(main, "homrToolStripMenuItem");
                MdiMainForm notebook = Notebook(main);
                AddPage(main, "Main Plot");
                Click(main, "setAsHomePageToolStripMenuItem");
                AddPage(main, "Other");

                // The toolbar's Home button changes the page in this same window.
                Click(notebook, "buttonHome");
                Assert.Equal("Main Plot", PageName(notebook));
                notebook.GoToPage("Other");
                // The menu's Home opens a new window, and the notebook stays on Other.
                Click(main, "homrToolStripMenuItem");
                Assert.NotSame(notebook, main.ActiveMdiChild);
                Assert.Equal("Main Plot", PageName((fMdiBase)main.ActiveMdiChild));
                Assert.Equal("Other", PageName(notebook));
            });
            Assert.Equal(Localization.GetString("NoHome"), ui.Shown[0]);
        }

        [Fact]
        public void A10_HiddenBarsStayHiddenAfterARestart()
        {
            Keeper(main =>
            {
                Notebook(main);
                MdiMainForm notebook = AddPage(main, "Intro");
                Assert.True(Get<ToolStrip>(notebook, "toolStripFormat").Visible);
                Click(main, "titleBarToolStripMenuItem");
                Click(main, "textFormatBarToolStripMenuItem");
                Assert.False(main.toolStripHeader.Visible);
                Assert.False(Get<ToolStrip>(notebook, "toolStripFormat").Visible);
                Assert.True(Get<ToolStrip>(notebook, "toolStripFormatting").Visible);
            });
            // This is a second run on the same data. The hidden title bar and format bar come back
            // hidden, while the navigation bar stays checked.
            Keeper(main =>
            {
                Assert.False(Get<ToolStripMenuItem>(main, "titleBarToolStripMenuItem").Checked);
                Assert.True(Get<ToolStripMenuItem>(main, "navigationBarToolStripMenuItem").Checked);
                MdiMainForm notebook = Notebook(main);
                Assert.False(main.toolStripHeader.Visible);
                Assert.False(Get<ToolStrip>(notebook, "toolStripFormat").Visible);
                // The same menu item shows the format bar again in the new notebook window.
                Click(main, "textFormatBarToolStripMenuItem");
                Assert.True(Get<ToolStrip>(notebook, "toolStripFormat").Visible);
            });
        }

        [Fact]
        public void A11_OptionsSetTheUserMode_AndNewWindowsShowTheirButtonsInThatStyle()
        {
            Keeper(main =>
            {
                // This sets the user mode in the first combo box of the options dialog's first tab
                // and accepts it, which saves it to UserInfo.
                Action<string> options = mode =>
                {
                    WhenShown<fOptions>(dialog =>
                    {
                        dialog.tabProperties.TabPages[0].Controls[0].Controls.OfType<ComboBox>().First().Text = mode;
                        ((Button)dialog.AcceptButton).PerformClick();
                    });
                    Click(main, "oPTIONSToolStripMenuItem");
                };
                options("ADVANCED");
                Assert.Equal(UserInfo.UserMode.ADVANCED, UserInfo.LoadUserInfo().userMode);
                MdiMainForm notebook = Notebook(main);
                // In ADVANCED mode, windows opened afterwards show their buttons as images only,
                // while TESTING shows image and text.
                Assert.Equal(ToolStripItemDisplayStyle.Image, Get<ToolStripItem>(notebook, "buttonAddPage").DisplayStyle);
                Assert.Equal(ToolStripItemDisplayStyle.Image, Get<ToolStripItem>(notebook, "buttonHome").DisplayStyle);
                // Now from an empty notebook window, which has no page to save first.
                options("TESTING");
                Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, Get<ToolStripItem>(Notebook(main), "buttonHome").DisplayStyle);
            });
        }

        [Fact]
        public void A12_OptionsSetTheNotebooks_TheUsersLists_AndTheRandomTable_WhichTheWindowsOffer()
        {
            Keeper(main =>
            {
                MdiMainForm notebook = Notebook(main);
                AddPage(main, "Intro");
                // This gives the window a notebook filter that Options must leave alone.
                notebook.Notebook = "Notebook";
                WhenShown<fOptions>(dialog =>
                {
                    Func<string, Control> tab = title => dialog.tabProperties.TabPages.Cast<TabPage>().Single(t => t.Text == title).Controls[0];
                    ((Layout)((PropertyGrid)tab("Notebooks")).SelectedObject).AddNotebookAndSection("Novel", "Part 1");
                    ((TextBox)tab("Keywords")).Lines = new[] { "draft", "", "final" };
                    tab("General").Controls.OfType<TextBox>().Last().Text = "Personality";
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Click(main, "oPTIONSToolStripMenuItem");
                ToolStripComboBox notebooks = Get<ToolStripComboBox>(notebook, "comboNotebookEdit");
                Assert.Equal(new[] { "Notebook", "Novel" }, notebooks.Items.Cast<string>());
                // The window keeps its filter and page as they were.
                ToolStripComboBox sections = Get<ToolStripComboBox>(notebook, "comboSectionEdit");
                // The filter, the notebook combo and the section combo all keep their old values
                // after Options is accepted.
                Assert.Equal(new[] { "Notebook", "Notebook", "Section" }, new[] { notebook.Notebook, notebooks.Text, sections.Text });
                notebooks.SelectedIndex = 1;
                // Choosing Novel lists only the section added with it.
                Assert.Equal(new[] { "Part 1" }, sections.Items.Cast<string>());
                Assert.Equal(new[] { "draft", "final" }, new FormKey().tree_StringControl1.Items.Cast<string>());
                Assert.Equal("Personality", UserInfo.LoadUserInfo().RandomTableToUse);
            });
        }
    }
}
