/*
 * Exercises the notebook window and the header bar of the main window through the real forms,
 * started as Program starts them. Each test first writes page files, a layout and settings into a
 * temporary data folder with Seed and the serializers, then calls Notebook, which runs the program
 * under Ui, opens one notebook window, hands both windows to the test and then exits through the
 * menu. Because many controls are private, Field reads them by reflection, and Click, Pick and
 * Raise drive them by calling their click, selection or protected On… handlers. Answers passed to
 * Notebook go to Ui, and the tests then check what Ui recorded in Shown.
 */
using System;
using System.Collections.Generic;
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
    /// The notebook window's navigation, index, filter and page jobs, and the header bar of the
    /// main window that follows it, run on the program as Program starts it.
    /// </summary>
    public class NavigationTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, because xUnit creates a new class instance for each
        /// test.
        /// </summary>
        readonly string data = Path.Combine(Path.GetTempPath(), "keeper-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One layout is shared by every Seed call in a test, and each call rewrites layout.xml
        /// with all notebooks and sections added so far.
        /// </summary>
        readonly Layout layout = new Layout();
        /// <summary>
        /// Kept in a field so that a test can read ui.Shown after Notebook returns.
        /// </summary>
        Ui ui;
        /// <summary>
        /// A counter that Seed uses to give each page its own file name: File1.xml, File2.xml and
        /// so on, in seeding order.
        /// </summary>
        int files;

        /// <summary>
        /// Runs before each test's seeding, so every path that Seed takes from Paths already points
        /// into the temporary folder.
        /// </summary>
        public NavigationTests()
        {
            Directory.CreateDirectory(data);
            // From here on, Paths resolves its folders under this test's folder, both for Seed and
            // for the program started later.
            Paths.OverridePathForUSBDrive = data;
            // Points the message server at port 9 on the loopback address, so the setting names no
            // outside machine.
            Properties.Settings.Default["MessageServer"] = "http://127.0.0.1:9/";
        }

        /// <summary>
        /// Clears the override after each test, so a following test does not start with this test's
        /// folder.
        /// </summary>
        public void Dispose()
        {
            Paths.OverridePathForUSBDrive = "";
        }

        /// <summary>A page file written before the start; without a crash marker the start indexes it.</summary>
        void Seed(string name, string notebook = "Novel", string section = "Part 1", Action<classPageMiddle> set = null, _Header.pagetype type = _Header.pagetype.NOTE)
        {
            // Paths is read only after the constructor set the override, so PagePathComplete lies
            // inside this test's folder.
            Paths paths = new Paths();
            // The page type chooses the concrete class, for example classPageTable for TABLE or
            // classPageMarket for MARKET, so set can cast to it.
            classPageMiddle page = _Header.GetNewObjectByPageType(type);
            page.Page = name;
            page.Directory = notebook;
            page.Section = section;
            page.DeviceType = _Header.devicetype.DEVICEA;
            // With the default file names, the third Seed call writes File3.xml. C9 overrides this
            // in set, so two pages on different devices can share File1.xml.
            page.FileName = "File" + (++files) + ".xml";
            page.LastEdited = DateTime.Today;
            page.RichText = @"{\rtf1\ansi The text of " + name + @".\par}";
            // Runs after the defaults, so whatever set assigns wins, including DeviceType and
            // FileName, which decide where the file is written.
            if (set != null)
                set(page);
            // The layout is saved again on every call, so the program sees every notebook and
            // section seeded before it starts.
            layout.AddNotebookAndSection(notebook, section);
            General.Serialize(layout, Path.Combine(data, "settings", "layout.xml"));
            // The file name is joined straight onto PagePathComplete's result, so that path is
            // expected to end with a separator.
            General.Serialize(page, paths.PagePathComplete(page.DeviceType) + page.FileName);
        }

        /// <summary>Starts the program, opens a notebook window, runs the job, then exits.</summary>
        void Notebook(Action<fMain, MdiMainForm> job, params string[] answers)
        {
            // The test's answers come first, and one more answer, No, is added after them. For
            // example, "Yes", "Yes" becomes Yes, Yes, No.
            ui = new Ui(answers.Concat(new[] { "No" }).ToArray());
            ui.Run(() =>
            {
                // Clearing the static main form lets a second Notebook call in the same test, as
                // in B1 and B5, start like a fresh launch.
                Program.AppMainForm = null;
                fMain main = new fMain();
                main.Show();
                // Lets the shown form finish its pending messages before the menu is used.
                Application.DoEvents();
                Click(main, "menuOpenNew");
                // ActiveMdiChild is the notebook window that menuOpenNew just opened. The cast
                // fails if no MDI child is active.
                job(main, (MdiMainForm)main.ActiveMdiChild);
                // Exiting through the menu runs the program's normal closing path, which B1 and B5
                // rely on to find saved state at the next start.
                Click(main, "menuExitToolStripMenuItem");
            });
        }

        /// <summary>
        /// Finds public or non-public instance fields by name. A misspelt name makes GetField
        /// return null, and the call then throws a NullReferenceException.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Picks how to click by the control's type. A ToolStripItem or Button is clicked with
        /// PerformClick; anything else is taken as a LinkLabel whose first link is clicked, and any
        /// other control type fails the cast.
        /// </summary>
        static void Click(object form, string item)
        {
            object o = Field(form, item);
            if (o is ToolStripItem)
                ((ToolStripItem)o).PerformClick();
            else if (o is Button)
                ((Button)o).PerformClick();
            else
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)o).Links[0]) });
        }

        static void Pick(MdiMainForm notebook, string combo, string item)
        {
            object o = Field(notebook, combo);
            // A ToolStripComboBox wraps a ComboBox, so its inner box is used, letting one method
            // serve both kinds.
            ComboBox box = o is ToolStripComboBox ? ((ToolStripComboBox)o).ComboBox : (ComboBox)o;
            // An item that is not in the list gives IndexOf a result of -1, which clears the
            // selection instead of throwing.
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        static ToolStripItem Bar(fMain main, string name)
        {
            return (ToolStripItem)Field(main, name);
        }

        static ToolStripItem[] Keywords(fMain main)
        {
            // The keyword buttons in the header are the items whose Tag is the string DeleteMe,
            // and Equals keeps items with a null Tag out. Buttons with empty text are included,
            // which is why C6 filters those out.
            return main.toolStripHeader.Items.Cast<ToolStripItem>().Where(i => "DeleteMe".Equals(i.Tag)).ToArray();
        }

        static void KeywordMenu(fMain main, string keyword, string item)
        {
            // Raises OnMouseEnter on the keyword's button before the menu item is clicked, as the
            // user points at a keyword first. First throws if no button shows that keyword.
            Raise(Keywords(main).First(k => k.Text == keyword), "OnMouseEnter");
            Click(main, item);
        }

        static string[] Index(MdiMainForm notebook)
        {
            // Reads the Name column of each row in the index list, in the order the list shows
            // them.
            return notebook.TableOfContents.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()).ToArray();
        }

        static string Shown(MdiMainForm notebook)
        {
            // The cast holds only while the open page is a classPageNote or derives from it;
            // otherwise it throws.
            return ((classPageNote)notebook.Page).Page;
        }

        static void Raise(object control, string handler, EventArgs e = null)
        {
            // Calls the protected handler found on the control's type, passing EventArgs.Empty
            // when no arguments are given. The handler must take one argument.
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e ?? EventArgs.Empty });
        }

        static void OpenFromIndex(MdiMainForm notebook, string name)
        {
            // A name missing from the index gives -1, which clears the selection before the double
            // click.
            notebook.TableOfContents.SelectedIndex = Array.IndexOf(Index(notebook), name);
            Raise(notebook.TableOfContents, "OnDoubleClick");
        }

        /// <summary>Sets a field on the Details tab as the user does in its PropertyGrid.</summary>
        static void SetDetail(MdiMainForm notebook, string label, object value)
        {
            // Climbs from the selected item to the root, so a label is found whatever item is
            // selected and in whichever category it sits.
            PropertyGrid grid = (PropertyGrid)Field(notebook, "propertyGrid1");
            GridItem item = grid.SelectedGridItem;
            while (item.Parent != null)
                item = item.Parent;
            // Takes the first match in depth-first order, so of two items with the same label the
            // one met first wins.
            item = Items(item).First(i => i.Label == label);
            object old = item.Value;
            // Setting the value through the descriptor does not raise the grid's
            // PropertyValueChanged event, so the next step raises it with the old value, as an
            // edit in the grid would.
            item.PropertyDescriptor.SetValue(grid.SelectedObject, value);
            Raise(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old));
        }

        static IEnumerable<GridItem> Items(GridItem item)
        {
            // Each item is followed by all of its descendants: a pre-order, depth-first walk under
            // the given item, not including that item itself.
            return item.GridItems.Cast<GridItem>().SelectMany(i => new[] { i }.Concat(Items(i)));
        }

        [Fact]
        public void B2_B3_StepsThroughTheIndex_AndOpensAPageFromIt()
        {
            Seed("Alpha");
            Seed("Beta");
            Seed("Gamma");
            Notebook((main, notebook) =>
            {
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Index(notebook));
                Assert.Equal("Alpha", Shown(notebook));
                // The cursor position is set on Alpha here and checked again after Alpha is
                // reopened, so each page keeps its own cursor position when the window leaves it
                // and comes back.
                notebook.richText.SelectionStart = 5;
                Click(notebook, "buttonNext");
                Assert.Equal("Beta", Shown(notebook));
                Click(notebook, "buttonLast");
                Assert.Equal("Gamma", Shown(notebook));
                Click(notebook, "buttonNext");
                // Next on the last page and Prev on the first stay on the same page instead of
                // wrapping round.
                Assert.Equal("Gamma", Shown(notebook));
                Click(notebook, "buttonFirst");
                Assert.Equal("Alpha", Shown(notebook));
                Click(notebook, "buttonPrev");
                Assert.Equal("Alpha", Shown(notebook));
                Click(notebook, "buttonRandom");
                Assert.Contains(Shown(notebook), Index(notebook));

                OpenFromIndex(notebook, "Beta");
                OpenFromIndex(notebook, "Alpha");
                Assert.Equal("The text of Alpha.", notebook.richText.Text.Trim());
                Assert.Equal(5, notebook.richText.SelectionStart);
                Assert.Equal("Alpha", ((ToolStripItem)Field(main, "pageNameLabel")).Text);
                Assert.Equal("(NOTE)", ((ToolStripItem)Field(main, "labelPageType")).Text);
                // Alpha has been opened more than once by now, so its Hits count has gone past
                // one.
                Assert.True(notebook.Page.Hits > 1);

                // The index's selection, changed by the page switch, calls GoToPage again: those calls are ignored.
                EventHandler nested = (s, e) => { notebook.GoToPage("Gamma"); notebook.GoToPage("Gamma"); };
                notebook.TableOfContents.SelectedIndexChanged += nested;
                notebook.GoToPage("Beta");
                notebook.TableOfContents.SelectedIndexChanged -= nested;
                // Beta is expected even though the handler asked twice for Gamma, so GoToPage
                // calls made while a page switch is still running have no effect.
                Assert.Equal("Beta", Shown(notebook));
            });
        }

        [Fact]
        public void B4_B6_B7_FiltersTheIndex_ResetsIt_AndShowsARowsDetails()
        {
            // Subtypes and keywords are read from the settings folder, so both list files are
            // written there before the program starts.
            ClassSubtypes.BasePath = new Paths().SettingsPath;
            General.Serialize(new ClassSubtypes { Subtypes = new[] { "Villain", "Hero" } }, Path.Combine(ClassSubtypes.BasePath, "subtypes.xml"));
            General.Serialize(new ClassSubtypes { Subtypes = new[] { "draft", "final" } }, Path.Combine(ClassSubtypes.BasePath, "keywords.xml"));
            Seed("Alpha", set: p => p.SubType = "Villain");
            Seed("Beta", section: "Part 2", set: p => { p.Keywords[0] = "draft"; p.Source = "Alice"; });
            Seed("Gamma", "Notes", "Ideas", type: _Header.pagetype.SPECIES);
            Seed("Weak", set: p => p.Stars = 1);
            Notebook((main, notebook) =>
            {
                Label count = (Label)Field(notebook, "labelCount");
                // The one-star page, Weak, does not appear in the default index, while the page
                // from the other notebook, Gamma, does.
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Index(notebook));
                Pick(notebook, "comboSubtype", "Villain");
                Assert.Equal(new[] { "Alpha" }, Index(notebook));
                Pick(notebook, "comboPageType", "SPECIES");
                // The filters combine: Alpha is the only Villain page, and it is a NOTE page, so
                // adding the SPECIES filter leaves nothing.
                Assert.Empty(Index(notebook));
                Click(notebook, "linkReset");
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Index(notebook));
                // The keyword list is opened before a keyword is picked, as a user would open it
                // by dropping it down.
                Raise(Field(notebook, "comboKeyword"), "OnDropDown");
                Pick(notebook, "comboKeyword", "draft");
                Assert.Equal(new[] { "Beta" }, Index(notebook));
                Click(notebook, "linkDetails");
                // The expected text has each field on its own line, with a space before each line
                // break and a space after the last value. Beta has no subtype, which leaves two
                // spaces after the colon.
                Assert.Equal("Notebook: Novel \nSection: Part 2 \nSource: Alice \nSubtype:  \nDevice: DEVICEA \nStatus: " + Header.StatusWriting + " ", ((Label)Field(notebook, "detaillabel")).Text);
                Click(notebook, "linkReset");
                Pick(notebook, "comboPageType", "SPECIES");
                Assert.Equal(new[] { "Gamma" }, Index(notebook));
                Click(notebook, "linkReset");

                Pick(notebook, "comboNotebook", "Novel");
                Assert.Equal(new[] { "Alpha", "Beta" }, Index(notebook));
                // Weak is in Novel but is still left out, so the count shows two pages.
                Assert.Equal("Index (2 Pages)", count.Text);
                Pick(notebook, "comboSection", "Part 2");
                Assert.Equal(new[] { "Beta" }, Index(notebook));
            });
        }

        [Fact]
        public void B4_SavedQueries_AndTheirMessages()
        {
            string queries = new Paths().QueryPath;
            // Saved queries are XML files in QueryPath, and each file's name without the extension
            // is what the advanced list shows.
            General.Serialize(new Query { Last7Days = true }, queries + "Last7Days.xml");
            General.Serialize(new Query { Accepted = true }, queries + "Accepted.xml");
            General.Serialize(new Query { SQL = "(Name = )" }, queries + "Broken.xml");
            General.Serialize(new Query { SQL = "(STARS = 1)" }, queries + "Weak.xml");
            Seed("Fresh");
            Seed("Old", set: p => p.LastEdited = DateTime.Today.AddDays(-20));
            Seed("Weak", set: p => p.Stars = 1);
            Notebook((main, notebook) =>
            {
                Pick(notebook, "comboNotebook", "Novel");
                Pick(notebook, "comboAdvanced", "Last7Days");
                // Old was last edited 20 days ago and Weak has one star, so only Fresh passes the
                // last-seven-days query.
                Assert.Equal(new[] { "Fresh" }, Index(notebook));
                Pick(notebook, "comboAdvanced", "Weak");
                Assert.Equal(new[] { "Weak" }, Index(notebook));
                Click(notebook, "linkReset");
                Assert.Equal(new[] { "Fresh", "Old" }, Index(notebook));
                Pick(notebook, "comboAdvanced", "Accepted");
                // Both picks show a message: Accepted matches nothing, and Broken holds faulty
                // SQL. Each message is answered OK, and the assertion after the run checks the two
                // messages in that order.
                Pick(notebook, "comboAdvanced", "Broken");
            }, "OK", "OK");
            Assert.Equal(new[] { Localization.GetString("NoSubs"), English.BadFilter }, ui.Shown.Take(2));
        }

        [Fact]
        public void B5_SearchesByName_Source_AndText()
        {
            Seed("Dragons", set: p => p.Source = "Alice, Al");
            Seed("Knights", set: p => p.RichText = @"{\rtf1\ansi A Dragon slept.\par}");
            Seed("Dragonfly", set: p => p.RichText = @"{\rtf1\ansi Wings and a dragonfly.\par}");
            Notebook((main, notebook) =>
            {
                ComboBox search = (ComboBox)Field(notebook, "comboTextFilter");
                Click(notebook, "linkLabel1");
                Assert.True(((Panel)Field(notebook, "panelSearch")).Visible);
                // With the search on names, a trailing asterisk matches by prefix: Drag* finds
                // Dragons and Dragonfly, but not Knights, whose name lacks it.
                search.Text = "Drag*";
                // Pressing Return in the box runs the same search as the search button used
                // further on.
                Raise(search, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "Dragons", "Dragonfly" }, Index(notebook));
                Click(notebook, "linkReset");
                Pick(notebook, "comboTextSearchType", English.BySource);
                search.Text = "Alice*";
                Click(notebook, "bTriggerTextSearch");
                Assert.Equal(new[] { "Dragons" }, Index(notebook));
                Pick(notebook, "comboTextSearchType", English.ByText);
                search.Text = "dragon";
                Click(notebook, "bTriggerTextSearch");
                // Only Knights is expected: text search here matches "Dragon" whatever its case,
                // but not "dragon" inside the word dragonfly.
                Assert.Equal(new[] { "Knights" }, Index(notebook));
                search.Text = "par";
                Click(notebook, "bTriggerTextSearch");
                // Every seeded page's RTF holds the \par control word, yet "par" finds nothing, so
                // the search runs on the shown text, not on the RTF markup.
                Assert.Empty(Index(notebook));
                // Each search term is added to the box's history once, in the order it was used.
                Assert.Equal(new[] { "Drag*", "Alice*", "dragon", "par" }, search.Items.Cast<string>());

                search.Text = "dragon";
                Click(notebook, "bTriggerTextSearch");
                OpenFromIndex(notebook, "Knights");
                // Opening a page found by a text search selects the first match in its text.
                Assert.Equal("Dragon", notebook.richText.SelectedText);
                Click(notebook, "linkReset");
                Assert.Equal(new[] { "Dragons", "Knights", "Dragonfly" }, Index(notebook));
                notebook.Close();
            });
            // Closing the notebook window writes the search history to the TextFilter file, so it
            // can be read back once the program has exited.
            Assert.Equal(new[] { "Drag*", "Alice*", "dragon", "par" }, (object[])General.DeSerialize(new Paths().TextFilter, typeof(object[])));

            // A bracket in the searched text is a character like any other, not a broken pattern.
            Notebook((main, notebook) =>
            {
                ComboBox search = (ComboBox)Field(notebook, "comboTextFilter");
                Click(notebook, "linkLabel1");
                Pick(notebook, "comboTextSearchType", English.ByText);
                // An opening bracket in the search text returns an empty index and no message,
                // since this run gives Ui no answers of its own.
                search.Text = "(fast";
                Click(notebook, "bTriggerTextSearch");
                Assert.Empty(Index(notebook));
                notebook.Close();
            });
        }

        [Fact]
        public void B8_TheHistoryOpensARecentPage_AndSwitchesTheFilterToItsNotebook()
        {
            Seed("Alpha");
            Seed("Zeta", "Notes", "Ideas");
            Notebook((main, notebook) =>
            {
                // Next and then Prev open Zeta and Alpha, which puts both into the history. The
                // assertion sorts the history first, so its order does not matter.
                Click(notebook, "buttonNext");
                Click(notebook, "buttonPrev");
                Pick(notebook, "comboNotebook", "Novel");
                Assert.Equal(new[] { "Alpha" }, Index(notebook));
                ToolStripComboBox history = (ToolStripComboBox)Field(notebook, "comboHistory");
                Assert.Equal(new[] { "Alpha", "Zeta" }, history.Items.Cast<string>().OrderBy(n => n));
                history.SelectedIndex = history.Items.IndexOf("Zeta");
                Assert.Equal("Zeta", Shown(notebook));
                // Opening Zeta from the history moves the notebook and section filters to Zeta's
                // own, even though Novel had been picked.
                Assert.Equal("Notes", notebook.Notebook);
                Assert.Equal("Ideas", notebook.Section);
                Assert.Equal(new[] { "Zeta" }, Index(notebook));
            });
        }

        [Fact]
        public void B9_ShowsAndHidesTheIndexAndBookmarkPanels()
        {
            Seed("Alpha");
            Notebook((main, notebook) =>
            {
                Control index = (Control)Field(notebook, "panelSide"), bookmarks = (Control)Field(notebook, "panelBook2");
                Assert.True(index.Visible);
                // F6 hides the index, and the menu's check mark follows. The button and the menu
                // item then show and hide it again, so all three controls stay in step.
                main.fMain_KeyDown(main, new KeyEventArgs(Keys.F6));
                Assert.False(index.Visible);
                Assert.False(main.tableOfContentsToolStripMenuItem.Checked);
                Click(notebook, "buttonHideIndex");
                Assert.True(index.Visible);
                Assert.True(main.tableOfContentsToolStripMenuItem.Checked);
                Click(main, "tableOfContentsToolStripMenuItem");
                Assert.False(index.Visible);

                Assert.False(bookmarks.Visible);
                Click(notebook, "buttonBookmark");
                Assert.True(bookmarks.Visible);
                Assert.True(main.bookmarksToolStripMenuItem.Checked);
                Click(main, "bookmarksToolStripMenuItem");
                Assert.False(bookmarks.Visible);
            });
        }

        [Fact]
        public void C3_RenamesAPage_AndChangesItsType_FromTheHeader_ButNotToAnotherPagesName()
        {
            Seed("Chapter 2");
            Seed("Other");
            // The table template names a page that no longer exists: the type change goes on without it.
            UserInfo info = UserInfo.LoadUserInfo();
            info.PageTemplates = new[] { "TABLE=Deleted Template" };
            UserInfo.SaveUserInfo(info);
            Notebook((main, notebook) =>
            {
                // Runs when the rename dialog appears. The first name is turned down because it
                // matches Other in everything but case, so the dialog stays open. The second name
                // is accepted, together with the TABLE type.
                Ui.WhenShown<fAddPage>(dialog =>
                {
                    dialog.textPageName.Text = "other";
                    ((Button)dialog.AcceptButton).PerformClick();
                    Assert.True(dialog.Visible);
                    dialog.textPageName.Text = "Chapter Two";
                    dialog.SetSelectedButton("TABLE");
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Click(main, "linkEditName");
                Assert.Equal(new[] { "Chapter Two", "Other" }, Index(notebook));
                Assert.IsType<classPageTable>(notebook.Page);
                Assert.StartsWith("Chapter Two", notebook.Text);
                Assert.Equal("Chapter Two", ((ToolStripItem)Field(main, "pageNameLabel")).Text);
                // The page keeps its own name.
                Ui.WhenShown<fAddPage>(dialog => ((Button)dialog.AcceptButton).PerformClick());
                Click(main, "linkEditName");
                // Moving to the next page stores the changed page, so File1.xml reads back as a
                // classPageTable after the program exits.
                Click(notebook, "buttonNext");
            }, "OK");
            Assert.IsType<classPageTable>(General.DeSerialize(new Paths().PagePathComplete(_Header.devicetype.DEVICEA) + "File1.xml", typeof(classPageTable)));
            Assert.Equal("Another page is already named \"Other\".", ui.Shown[0]);
        }

        [Fact]
        public void B1_TheNotebookAndSectionPickedAreThereAfterARestart()
        {
            Seed("Alpha");
            Seed("Beta", section: "Part 2");
            Seed("Zeta", "Notes", "Ideas");
            Notebook((main, notebook) =>
            {
                Pick(notebook, "comboNotebook", "Novel");
                Pick(notebook, "comboSection", "Part 2");
            });
            // This second start shows only Beta, so the notebook and section picked in the first
            // run were kept across the restart.
            Notebook((main, notebook) => Assert.Equal(new[] { "Beta" }, Index(notebook)));
        }

        [Fact]
        public void C4_DeletesAPage_AfterAsking_AndOpensTheFirstOne()
        {
            Seed("Alpha");
            Seed("Beta");
            // Beta is the second page seeded, so its file is File2.xml.
            string file = new Paths().PagePathComplete(_Header.devicetype.DEVICEA) + "File2.xml";
            Notebook((main, notebook) =>
            {
                Click(notebook, "buttonLast");
                // The delete asks first, and the first Yes confirms it. The question names the
                // page in brackets, as the final assertion checks.
                Click(notebook, "buttonDeletePage");
                Assert.Equal(new[] { "Alpha" }, Index(notebook));
                Assert.Equal("Alpha", Shown(notebook));
                Assert.False(File.Exists(file));
                Label count = (Label)Field(notebook, "labelCount");
                Assert.Equal("Index (1 Pages)", count.Text);
                // Ctrl+N adds a page, and the index count goes up from one to two.
                main.fMain_KeyDown(main, new KeyEventArgs(Keys.Control | Keys.N));
                Assert.Equal("Index (2 Pages)", count.Text);

                // A page deleted in one window and then edited in another that still shows it is listed again.
                Click(notebook, "buttonFirst");
                Click(main, "menuOpenNew");
                MdiMainForm other = (MdiMainForm)main.ActiveMdiChild;
                Assert.Equal("Alpha", Shown(other));
                // The second Yes confirms this delete. Alpha is still open in the other window,
                // where it is then edited.
                Click(notebook, "buttonDeletePage");
                Assert.DoesNotContain("Alpha", Index(notebook));
                other.richText.Text = "Kept after all.";
                Click(other, "buttonLast");
                // Leaving the edited page in the other window saves it again, and Alpha comes back
                // into the first window's index.
                Assert.Contains("Alpha", Index(notebook));
            }, "Yes", "Yes");
            Assert.Equal(English.AreYouSure + " (Beta)", ui.Shown[0]);
        }

        /// <summary>English's images are alike placeholders; this names each one it hands out.</summary>
        class NamedImages : System.Resources.ResourceManager
        {
            /// <summary>
            /// Reads the same Oblazo.English resources from the assembly that defines English.
            /// </summary>
            public NamedImages() : base("Oblazo.English", typeof(English).Assembly) { }

            public override object GetObject(string name)
            {
                object o = base.GetObject(name);
                // Each image that is handed out is tagged with its resource name, so the tests can
                // tell which weather or star picture the header is showing.
                if (o is System.Drawing.Image)
                    ((System.Drawing.Image)o).Tag = name;
                return o;
            }
        }

        [Fact]
        public void C5_Header_StarsWeatherAndTheUnsavedMarker()
        {
            // resourceMan is the cached manager in the generated English class. Putting
            // NamedImages there makes every image read through English pass through GetObject
            // above.
            FieldInfo images = typeof(English).GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);
            images.SetValue(null, new NamedImages());
            Seed("Today", set: p => p.Stars = 2);
            Seed("Weeks", set: p => p.LastEdited = DateTime.Today.AddDays(-10));
            Seed("Months", set: p => p.LastEdited = DateTime.Today.AddDays(-60));
            Seed("Ages", set: p => p.LastEdited = DateTime.Today.AddDays(-200));
            Notebook((main, notebook) =>
            {
                ToolStripItem weather = main.toolStripWikiLabel;
                Func<string> stars = () => string.Concat(Enumerable.Range(1, 5).Select(i => Bar(main, "star" + i).Tag));
                Assert.Equal("weather_sun", weather.BackgroundImage.Tag);
                // Today has two stars, so the first two star buttons carry one tag and the other
                // three carry another.
                Assert.Equal("22111", stars());
                Click(notebook, "buttonNext");
                // The picture follows the days since the last edit: 0 days gives sun, 10 gives
                // clouds, 60 gives rain and 200 gives snow.
                Assert.Equal("weather_clouds", weather.BackgroundImage.Tag);
                Raise(weather, "OnMouseEnter");
                Assert.Equal(string.Format(English.DaysSinceLastEdit, 10), weather.ToolTipText);
                Click(notebook, "buttonNext");
                Assert.Equal("weather_rain", weather.BackgroundImage.Tag);
                Click(notebook, "buttonNext");
                Assert.Equal("weather_snow", weather.BackgroundImage.Tag);

                Click(notebook, "buttonFirst");
                // Clicking the fourth star sets four stars and marks the window title with an
                // asterisk for unsaved changes.
                Bar(main, "star4").PerformClick();
                Assert.Equal("22221", stars());
                Assert.Equal(4, notebook.Page.Stars);
                Assert.Contains("*", notebook.Text);
                // Clicking the star that matches the current count lowers it by one, from 4 to 3.
                Bar(main, "star4").PerformClick();
                Assert.Equal(3, notebook.Page.Stars);
                Bar(main, "star2").PerformClick();
                Assert.Equal("21111", stars());
                main.fMain_KeyDown(main, new KeyEventArgs(Keys.Control | Keys.S));
                Assert.DoesNotContain("*", notebook.Text);
                // After the save the asterisk is gone, and Today no longer appears in the index,
                // as with the one-star page in B4.
                Assert.Equal(new[] { "Weeks", "Months", "Ages" }, Index(notebook));
            });
            // Clearing the field lets the generated class create a plain manager on its next use,
            // so later tests do not get tagged images.
            images.SetValue(null, null);
        }

        [Fact]
        public void C6_Keywords_AddedFromThePicker_RemovedAndFilteredFromTheHeader()
        {
            ClassSubtypes.BasePath = new Paths().SettingsPath;
            General.Serialize(new ClassSubtypes { Subtypes = new[] { "draft", "final", "old" } }, Path.Combine(ClassSubtypes.BasePath, "keywords.xml"));
            Seed("Alpha", set: p => p.Keywords[0] = "draft");
            // Full fills all eight keyword slots, so adding more must fail.
            Seed("Full", set: p => { for (int i = 0; i < 8; i++) p.Keywords[i] = "k" + i; });
            Notebook((main, notebook) =>
            {
                Ui.WhenShown<FormKey>(dialog =>
                {
                    // The checked item at index 1 is final, the second entry in keywords.xml. It
                    // is added to Alpha's draft and the page is marked as changed.
                    dialog.tree_StringControl1.SetItemChecked(1, true);
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Click(main, "editKeywordsToolStripMenuItem");
                Assert.Equal(new[] { "draft", "final" }, notebook.Page.Keywords.Take(2));
                Assert.Equal(new[] { "draft", "final" }, Keywords(main).Select(k => k.Text).Where(k => k != ""));
                Assert.Contains("*", notebook.Text);

                KeywordMenu(main, "draft", "deleteToolStripMenuItem");
                Assert.DoesNotContain("draft", notebook.Page.Keywords);
                KeywordMenu(main, "final", "filterIndexByKeywordToolStripMenuItem");
                Assert.Equal(new[] { "Alpha" }, Index(notebook));

                Click(notebook, "linkReset");
                Click(notebook, "buttonNext");
                // k1 is not in keywords.xml, so clicking it shows the first message answered OK.
                // Adding two keywords to the full page then shows the second.
                Keywords(main).First(k => k.Text == "k1").PerformClick();
                Ui.WhenShown<FormKey>(dialog =>
                {
                    dialog.tree_StringControl1.SetItemChecked(1, true);
                    dialog.tree_StringControl1.SetItemChecked(2, true);
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Click(main, "linkAddKeyword");
            }, "OK", "OK");
            Assert.Equal(new[] { Localization.GetString("KeywordNoExists"), English.MaxKeywords }, ui.Shown.Take(2));
        }

        [Fact]
        public void C7_MovesAPageToAnotherNotebookSectionAndSubtype()
        {
            ClassSubtypes.BasePath = new Paths().SettingsPath;
            General.Serialize(new ClassSubtypes { Subtypes = new[] { "Villain", "Hero" } }, Path.Combine(ClassSubtypes.BasePath, "subtypes.xml"));
            Seed("Alpha");
            Seed("Zeta", "Notes", "Ideas");
            Seed("Zeta 2", "Notes", "Sketches");
            Notebook((main, notebook) =>
            {
                Pick(notebook, "comboNotebookEdit", "Notes");
                // Picking Notes lists only that notebook's sections, Ideas and Sketches, for the
                // move.
                Assert.Equal(new[] { "Ideas", "Sketches" }, ((ToolStripComboBox)Field(notebook, "comboSectionEdit")).Items.Cast<string>());
                Pick(notebook, "comboSectionEdit", "Sketches");
                Pick(notebook, "comboSubtypeEdit", "Hero");
                Assert.Equal("Hero", Bar(main, "labelSubtype").Text);
                Click(notebook, "buttonNext");
                // The move reaches the index table's row after the page is left with Next. The row
                // is looked up by its Name key.
                DataRow row = main.data.pageIndex.Rows.Find("Alpha");
                Assert.Equal(new object[] { "Notes", "Sketches", "Hero" }, new[] { row["Notebook"], row["Section"], row["Subtype"] });

                Click(notebook, "buttonFirst");
                // Clicking the subtype label in the header filters the index to that subtype,
                // which now holds only Alpha.
                Bar(main, "labelSubtype").PerformClick();
                Assert.Equal(new[] { "Alpha" }, Index(notebook));
            });
        }

        [Fact]
        public void C8_TheDetailsTab_RetiredFinishedColourSource_TimeSpent_AndLinksHere()
        {
            Seed("Alpha");
            Seed("Beta");
            Notebook((main, notebook) =>
            {
                // 135 minutes logged against Alpha show on the Details tab as 2 hours and 15
                // minutes.
                Incentives.EventTable.Add("Alpha", "", 135, 0, 0);
                // A link record whose file name is Alpha's GUID and whose source is Beta makes
                // Beta appear among Alpha's links here.
                main.data.linkTable.AddLinkTableRecord(new LinkTableRecord { sFileName = notebook.Page.GUID, sSource = "Beta" });
                TabControl tabs = (TabControl)Field(notebook, "tabControl1");
                tabs.SelectedTab = (TabPage)Field(notebook, "tabObject");
                Assert.Equal("2 hours and 15 minutes", ((Label)Field(notebook, "labelHoursSpent")).Text);

                Label bar = (Label)Field(notebook, "labelRetired");
                SetDetail(notebook, "Retired", true);
                Assert.True(bar.Visible);
                Assert.Equal("This page has been retired", bar.Text);
                SetDetail(notebook, "Finished", true);
                // Marking the page finished adds two event rows for today, which getRow finds by
                // date and by the numbers 3 and 4.
                Assert.NotNull(Incentives.EventTable.getRow(DateTime.Today, 3));
                Assert.NotNull(Incentives.EventTable.getRow(DateTime.Today, 4));
                SetDetail(notebook, "Background Color", System.Drawing.Color.LightYellow);
                Assert.Equal(System.Drawing.Color.LightYellow, notebook.richText.BackColor);
                SetDetail(notebook, "Source", "Alice, Al");
                // The Source detail is copied into the clues text box as well.
                Assert.Equal("Alice, Al", ((TextBox)Field(notebook, "textBoxClues")).Text);

                ToolStrip links = (ToolStrip)Field(notebook, "toolStripLinks");
                links.Items.Cast<ToolStripItem>().Single(i => i.Text == "Beta").PerformClick();
                Assert.Equal("Beta", Shown(notebook));
            });
        }

        [Fact]
        public void C9_APageOfAnotherDeviceIsReadOnly_UntilMovedToThisOne()
        {
            Seed("Mine");
            // Remote gets File1.xml as well, but on DEVICEB, so the two pages share a file name in
            // different device folders.
            Seed("Remote", set: p => { p.DeviceType = _Header.devicetype.DEVICEB; p.FileName = "File1.xml"; });
            string mine = new Paths().PagePathComplete(_Header.devicetype.DEVICEA) + "File1.xml";
            Notebook((main, notebook) =>
            {
                OpenFromIndex(notebook, "Remote");
                Assert.True(notebook.richText.ReadOnly);
                // A page that belongs to another device opens read-only: its text, details grid,
                // name button and notebook choice are all locked.
                Assert.False(((PropertyGrid)Field(notebook, "propertyGrid1")).Enabled);
                Assert.False(((ToolStripItem)Field(notebook, "bEditName")).Enabled);
                Assert.False(((ToolStripItem)Field(notebook, "comboNotebookEdit")).Enabled);

                // Moving the page to this device unlocks it and removes its file from the DEVICEB
                // folder.
                Pick(notebook, "comboDevice", "DEVICEA");
                Assert.False(notebook.richText.ReadOnly);
                Assert.False(File.Exists(new Paths().PagePathComplete(_Header.devicetype.DEVICEB) + "File1.xml"));
                OpenFromIndex(notebook, "Mine");
                OpenFromIndex(notebook, "Remote");
                Assert.Equal("The text of Remote.", notebook.richText.Text.Trim());
            });
            // Mine's File1.xml still holds Mine after the run, so moving Remote did not overwrite
            // the file with the same name on this device.
            Assert.Equal("Mine", ((classPageNote)General.DeSerialize(mine, typeof(classPageMiddle))).Page);
        }

        [Fact]
        public void C10_AMarketPage_HiatusBar_LastUpdated_AndItsWebPage()
        {
            Seed("Weird Tales", type: _Header.pagetype.MARKET, set: p => ((classPageMarket)p).OnHiatus = true);
            Notebook((main, notebook) =>
            {
                string opened = null;
                // StartProcess is replaced to record the file name it is asked to open and to
                // return null, so nothing is launched. It is put back at the end of the job.
                General.StartProcess = info => { opened = info.FileName; return null; };
                Label bar = (Label)Field(notebook, "labelRetired");
                // A market page on hiatus shows the same bar that retired pages use, with its own
                // text.
                Assert.True(bar.Visible);
                Assert.Equal("Market on hiatus or outside of reading period", bar.Text);

                ((TabControl)Field(notebook, "tabControl1")).SelectedTab = (TabPage)Field(notebook, "tabObject");
                SetDetail(notebook, "URL", "http://127.0.0.1/tales");
                // Changing the URL stamps the market's LastUpdate with today's date.
                Assert.Equal(DateTime.Today, ((classPageMarket)notebook.Page).LastUpdate);
                Button jump = (Button)Field(notebook, "buttonJumpWeb");
                Assert.True(jump.Visible);
                jump.PerformClick();
                Assert.Equal("http://127.0.0.1/tales", opened);
                opened = null;
                // Clicking the page name in the header opens the market's web page, the same as
                // the jump button.
                Bar(main, "pageNameLabel").PerformClick();
                Assert.Equal("http://127.0.0.1/tales", opened);
                General.StartProcess = System.Diagnostics.Process.Start;
            });
        }
    }
}
