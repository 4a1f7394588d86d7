/*
 * Runs the data and help jobs end to end against the main window set up by KeeperHarness. Each
 * Keeper call runs its steps on the window, and the strings after the steps are the answers to the
 * prompts those steps raise. ui.Shown collects the message texts and opened collects the launched
 * links, so most checks run after Keeper returns. Dialog answers from WhenShown and
 * AnswerFileDialog are set up before the step that opens the dialog.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DrawingTest;
using messageCenterTool;
using namespaceLogs;
using Tests;
using Xunit;
using Appearance = DrawingTest.Appearance;

namespace Oblazo.Tests
{
    /// <summary>The data jobs (H1-H6) and the help, online, registration and message jobs (I1-I8).</summary>
    public class DataHelpTests : KeeperHarness
    {
        static string[] Names(fMain main)
        {
            // Names are sorted so the checks do not depend on index row order.
            return main.data.pageIndex.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).OrderBy(n => n).ToArray();
        }

        static string FileOf(MdiMainForm notebook)
        {
            // The file name is fixed for the device type the way the main window does it, which
            // gives the page's path on disk.
            classPageNote page = (classPageNote)notebook.Page;
            return fMain.FixPageFileName(page.FileName, page.DeviceType);
        }

        [Fact]
        public void H1_Backup_CopiesTheDataFolderToADatedFolder_AgainUnderTheNextNumber()
        {
            Keeper(main =>
            {
                Page(main, "Chapter", "It was a dark night.");
                // Three backups on one day: the first takes the plain date folder, and the later
                // ones add _1 and _2.
                for (int i = 0; i < 3; i++)
                    Click(main, "backupToolStripMenuItem");
            }, "OK", "Yes", "Yes", "Yes");
            string day = Path.Combine(root, "Backup", DateTime.Today.ToString("dd_MM_yyyy"));
            // Each copy must hold the one page file.
            Assert.Equal(new[] { day, day + "_1", day + "_2" }, Directory.GetDirectories(Path.Combine(root, "Backup")).OrderBy(d => d));
            foreach (string copy in new[] { day, day + "_1", day + "_2" })
                Assert.Single(Directory.GetFiles(Path.Combine(copy, "pages"), "File*.xml", SearchOption.AllDirectories));
        }

        [Fact]
        public void H2_RebuildData_RebuildsTheIndexFromThePageFiles_WithOrWithoutANotebookWindow()
        {
            Keeper(main =>
            {
                // The first rebuild runs with no notebook window open, and its restart message is
                // Shown[0].
                main.formToday.Close();
                Click(main, "rebuildDataToolStripMenuItem");
                string chapter = FileOf(Page(main, "Chapter", "It was a dark night."));
                Page(main, "Notes", "Ideas.");
                // With the file deleted and the index saved, the index names a page that has no
                // file, and the rebuild must drop that page.
                File.Delete(chapter);
                main.data.SavePageIndex();
                Click(main, "rebuildDataToolStripMenuItem");
                Assert.False(File.Exists(Path.Combine(data, "PageIndex.xml")));
                Assert.Equal(new[] { "Notes" }, Names(main));
            });
            Assert.Equal("You must restart now.", ui.Shown[0]);
            Assert.Equal("You must restart now.", ui.Shown[2]);
        }

        [Fact]
        public void H3_Import_AddsExportedPages_WithTheirSubtypeNotebookAndSection_AndRenamesATickedDuplicate()
        {
            string map = Path.Combine(data, "export", "map.xml");
            string[] listed = null;
            string exported = null;
            bool[] ticked = null;
            string chapterGuid = null;
            Keeper(main =>
            {
                MdiMainForm notebook = Page(main, "Chapter", "It was a dark night.");
                // The GUID is kept so the made-up Map page can be given a different one.
                chapterGuid = ((classPageNote)notebook.Page).GUID;
                Click(main, "currentPageToolStripMenuItem");
                // Exporting the current page writes one file, the page's own XML.
                exported = Directory.GetFiles(Path.Combine(data, "export")).Single();
                // A page exported from another notebook.
                File.WriteAllText(map, File.ReadAllText(exported).Replace("<Page>Chapter<", "<Page>Map<").Replace(chapterGuid, Guid.NewGuid().ToString())
                    .Replace(">Notebook<", ">Travel<").Replace(">Section<", ">Maps<").Replace("<Started>", "<SubType>Atlas</SubType><Started>"));

                // The dialog answer picks the folder and two files, the exported Chapter and the
                // made-up Map.
                AnswerFileDialog(Path.GetDirectoryName(map), Path.GetFileName(exported), "map.xml");
                // Registered before the menu click that opens the import window. It records the
                // listed titles and the default ticks, then ticks the Chapter duplicate and
                // accepts.
                WhenShown<fImport>(import =>
                {
                    listed = import.checkList.Items.Cast<Data.pageDetails>().Select(d => d.sTitle).ToArray();
                    ticked = Enumerable.Range(0, 2).Select(import.checkList.GetItemChecked).ToArray();
                    import.checkList.SetItemChecked(0, true);
                    ((Button)import.AcceptButton).PerformClick();
                });
                Click(main, "fileToolStripMenuItem");
                // The ticked duplicate comes in as Chapter (copy)1 beside the original with a new
                // GUID, and Map keeps its name.
                Assert.Equal(new[] { "Chapter", "Chapter (copy)1", "Map" }, Names(main));
                Assert.NotEqual(chapterGuid, Data.GetGUIDByPageName("Chapter (copy)1"));
            });
            // Each entry shows the title, whether that name already exists, the page type and the
            // source file; the existing name starts unticked.
            Assert.Equal(new[] { "Chapter (True) -NOTE- " + exported, "Map (False) -NOTE- " + map }, listed);
            Assert.Equal(new[] { false, true }, ticked);
            Assert.Equal(English.ImportWarning, ui.Shown[2]);
            Assert.Equal("Imported \n Chapter\n Map", ui.Shown[3]);
            // The subtype, notebook and section written into the Map file are added to the
            // settings files.
            Assert.Contains("Atlas", ((ClassSubtypes)CoreUtilities.General.DeSerialize(Path.Combine(data, "settings", "subtypes.xml"), typeof(ClassSubtypes))).Subtypes);
            Assert.Equal(new[] { "Maps" }, ((Layout)CoreUtilities.General.DeSerialize(Path.Combine(data, "settings", "layout.xml"), typeof(Layout))).Sections("Travel"));
        }

        [Fact]
        public void H4_H5_Export_ThePage_ThePagesInView_AndTheListOfPageNames()
        {
            string chapter = null, notes = null, export = Path.Combine(data, "export");
            Keeper(main =>
            {
                chapter = FileOf(Page(main, "Chapter", "It was a dark night."));
                notes = FileOf(Page(main, "Notes", "Ideas."));
                Click(main, "currentPageToolStripMenuItem");
                // Notes was the last page made, so the current-page export equals its file.
                Assert.Equal(File.ReadAllText(notes), File.ReadAllText(Directory.GetFiles(export).Single()));
                Click(main, "allPagesInCurrentTableOfContentsViewToolStripMenuItem");
                Click(main, "exportListOfPageNamesToolStripMenuItem");
            });
            // Notes was exported twice but keeps a single file named after its page file, so two
            // files remain.
            Assert.Equal(new[] { Path.GetFileName(chapter), Path.GetFileName(notes) }.OrderBy(n => n), Directory.GetFiles(export).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("The page was exported to " + export, ui.Shown[1]);
            // The all-pages export shows the same message as the single export.
            Assert.Equal(ui.Shown[1], ui.Shown[2]);
            string list = ui.Shown[3].Replace(" saved.", "");
            // The list file is named with today's short date, with slashes turned into
            // underscores. Backslashes are turned into slashes before the paths are compared.
            Assert.Equal(Path.Combine(data, "pagenames" + DateTime.Today.ToShortDateString().Replace("/", "_") + ".txt"), list.Replace('\\', '/'));
            // Each line starts with the page name and then its file.
            Assert.StartsWith("Chapter " + chapter + " ", File.ReadAllLines(list)[0]);
        }

        [Fact]
        public void H6_ABoardFileImportsIntoAStickItPage_ButNotIntoAnotherPage()
        {
            // A board file is a serialized Appearance array, written before the app starts.
            string board = Path.Combine(root, "board.xml");
            using (StreamWriter writer = new StreamWriter(board))
                new XmlSerializer(typeof(Appearance[])).Serialize(writer, new[] { new Appearance { Caption = "Imported note", BackgroundColor = Color.White } });
            string[] notes = null;
            Keeper(main =>
            {
                MdiMainForm notebook = Page(main, "Chapter", "It was a dark night.");
                // The handler is on no menu; it is run as a menu item would run it.
                MethodInfo import = typeof(fMain).GetMethod("visualDeskFileToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                import.Invoke(main, new object[] { main, EventArgs.Empty });
                // The first call ran on a text page and was refused with NotVisual. A visual page
                // is added, and the second call reads the board named in the dialog answer.
                notebook.UserInterface_AddPage(true, _Header.pagetype.VISUAL);
                AnswerFileDialog(root, "board.xml");
                import.Invoke(main, new object[] { main, EventArgs.Empty });
                // Each imported note becomes a NotePanel on the canvas, and its caption shows the
                // board was read.
                notes = notebook.page_Visual.Canvas.Controls.OfType<NotePanel>().Select(n => n.appearance.Caption).ToArray();
            }, "OK", "OK", "Yes");
            Assert.Equal(English.NotVisual, ui.Shown[1]);
            Assert.Contains("Imported note", notes);
        }

        [Fact]
        public void I1_I2_I3_I7_Help_WebPages_BugReport_About()
        {
            bool help = false;
            string version = null;
            // Two thousand characters are appended to the log so the bug report's body has to be
            // cut.
            File.AppendAllText(Logs.MyDocumentsData() + Logs.LogName, new string('x', 2000));
            Keeper(main =>
            {
                Key(main, Keys.F1);
                // F1 must show the helper panel.
                help = Application.OpenForms.OfType<fHelperPanel>().Single().Visible;
                foreach (string item in new[] { "whatsNewToolStripMenuItem", "whatsNextversion83ToolStripMenuItem", "webpageToolStripMenuItem", "troubleshootToolStripMenuItem" })
                    Click(main, item);
                Click(main, "reportABugToolStripMenuItem");
                WhenShown<fFancyAboutBox>(about =>
                {
                    version = ((Label)Field(about, "labelVersion")).Text;
                    about.bClose.PerformClick();
                });
                Click(main, "aBOUTToolStripMenuItem");
            }, "Yes");
            Assert.True(help);
            // The first four links are opened by the four menu items in the order they are
            // clicked.
            Assert.Equal(new[] { "http://writer-tools.example/?p=741", "http://writer-tools.example/?p=1844", English.Web, "http://writer-tools.example/?page_id=376" }, opened.Take(4));
            string keeperVersion = typeof(fMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            string mail = "mailto:support@writer-tools.example?subject=Bug Report for " + English.Title + " version: " + keeperVersion + "&body=";
            Assert.StartsWith(mail + "ENTER YOUR BUG/CONTACT DETAILS HERE %0A %0A EVENT%0A 8 ", opened[4]);
            // The body after body= is exactly 1900 characters, even though the log alone was given
            // 2000 more.
            Assert.Equal(mail.Length + 1900, opened[4].Length);
            Assert.Equal("Version " + keeperVersion + " Copyright 1999-2009 Pat Example", version);
        }

        [Fact]
        public void I4_AMadeUpCodeIsRefusedAndKept_AndThePageLimitStays()
        {
            Keeper(main =>
            {
                WhenShown<fRegister>(register =>
                {
                    // A made-up code is refused, but it is still saved as typed, as the check
                    // after the run shows.
                    register.textEdit.Text = "ABCD-1234-EFGH";
                    ((Button)register.AcceptButton).PerformClick();
                });
                Click(main, "rEGISTERToolStripMenuItem");
                Click(main, "menuOpenNew");
                // 76 rows go straight into the index. At this count Ctrl+N gives no new page, and
                // the count stays 76.
                for (int i = 0; i < 76; i++)
                {
                    DataRow row = main.data.pageIndex.NewRow();
                    row["Name"] = row["GUID"] = "Page " + i;
                    main.data.pageIndex.Rows.Add(row);
                }
                Key(main, Keys.Control | Keys.N);
                Assert.Equal(76, main.data.pageIndex.Rows.Count);
            });
            // Exactly three messages appear, in this order: the refused code, the page limit and
            // the not-registered notice.
            Assert.Equal(new[] { English.RegFail, English.NoPage, English.NotRegistered }, ui.Shown);
            Assert.Equal("ABCD-1234-EFGH", UserInfo.LoadUserInfo().Goobers);
        }

        [Fact]
        public void I5_AutomaticUpdates_MakesAndRemovesTheFileTheUpdaterLooksFor()
        {
            // The Updater looks for Exe\Current\allow.txt in the (default) data folder.
            string allow = Path.Combine(data, "Exe", "Current", "allow.txt");
            bool ticked = false;
            Keeper(main =>
            {
                // Each click flips the setting and makes or removes allow.txt, so the third click
                // leaves it on.
                Click(main, "automaticUpdatesToolStripMenuItem");
                Assert.True(File.Exists(allow));
                Click(main, "automaticUpdatesToolStripMenuItem");
                Assert.False(File.Exists(allow));
                Click(main, "automaticUpdatesToolStripMenuItem");
            });
            // A second start must show the item ticked, so the setting was kept.
            Keeper(main => ticked = ((ToolStripMenuItem)Field(main, "automaticUpdatesToolStripMenuItem")).Checked);
            Assert.True(ticked);
        }

        [Fact]
        public void I6_ANewMessageShowsTheEnvelope_WhichOpensTheDashboardWithTheMessages()
        {
            using (LocalServer server = new LocalServer())
            {
                Directory.CreateDirectory(Path.Combine(server.Folder, "messages", "keeper"));
                // The header lists news1.xml, and the message itself is saved under
                // messages/keeper.
                server.Put("messages/header.txt", "news1.xml\n");
                new classMessage { Title = "Version 9", Sender = "Pat", Text = "<p>Out now</p>" }.SaveAs(Path.Combine(server.Folder, "messages", "keeper", "news1.xml"));
                // Set before Keeper so that the app it starts reads this server.
                Properties.Settings.Default["MessageServer"] = server.Root + "messages//";
                Keeper(main =>
                {
                    Label envelope = (Label)Field(main, "yougotmail");
                    // The check runs 10 s after the start.
                    for (int i = 0; i < 300 && !envelope.Visible; i++)
                    {
                        // Up to 300 polls of 50 ms, about 15 s, with messages pumped so the check
                        // and the envelope's change can run.
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.True(envelope.Visible);
                    // Seen (its image is blank) and shown by the window's thread, so it paints and takes clicks.
                    Assert.NotEqual("", envelope.Text);
                    Assert.False(envelope.InvokeRequired);
                    // The Today window is closed first, so the click has to open it again as the
                    // active child.
                    main.formToday.Close();
                    // OnClick is protected, so reflection calls it to act as a click.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(envelope, new object[] { EventArgs.Empty });
                    Assert.False(envelope.Visible);
                    Assert.Same(main.formToday, main.ActiveMdiChild);
                    // The roll-up is expanded, showing the fetched message in the list.
                    Assert.False(main.formToday.rollUp1.Collapsed);
                    ListBox list = (ListBox)Field(main.formToday.messageList, "listMessages");
                    Assert.Equal("Version 9 (Pat)", list.Items.Cast<classMessage>().Single().List);
                });
            }
            // The fetched message is stored under the data folder's MessageCenter/Messages.
            Assert.True(File.Exists(Path.Combine(data, "MessageCenter", "Messages", "news1.xml")));
        }

        [Fact]
        public void I8_APlugInsMenuItemRunsTheAddIn()
        {
            // The add-in is built next to the running assembly and deleted in finally, so later
            // runs start without it.
            string addin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tally.addin.dll");
            // Compiled at run time against the Keeper assembly. Its Run shows a message with the
            // main window's text.
            CompilerResults result = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(
                new CompilerParameters(new[] { typeof(fMain).Assembly.Location, "System.dll", "System.Windows.Forms.dll" }, addin),
                "public class Tally : ProjectFramework.IAddin { public string MenuText { get { return \"Tally\"; } }" +
                " public void Run(ProjectFramework.ProjectFrameworkApp app) { CoreUtilities.NewMessage.Show(\"Tally ran in \" + app.ProjectFramework.Text); } }");
            Assert.Empty(result.Errors);
            try
            {
                // The menu item comes from the add-in's MenuText, and clicking it runs the add-in.
                Keeper(main => main.plugIns.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Tally").PerformClick());
            }
            finally
            {
                File.Delete(addin);
            }
            // The one message shown is the add-in's.
            Assert.StartsWith("Tally ran in " + English.Title, ui.Shown.Single());
        }
    }
}
