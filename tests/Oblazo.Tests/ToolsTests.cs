/*
 * Drives the main program's tool windows: the full-screen editor, storyboard export, trait
 * builder, idea flow, random words, story wizard and drops onto the main window. Each test runs
 * inside Keeper and uses Notebook, AddPage, WhenShown, Get, Click, Raise, PageName and the root
 * and data folders, all members of the KeeperRun base. A callback is given to WhenShown before the
 * click that opens its window, and the asserts after that click check what the callback left
 * behind. F3 and F7 serve files from a LocalServer disposed at the end of each test.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CoreUtilities;
using DrawingTest;
using Tests;
using VisualDeskLibrary;
using Xunit;

namespace Oblazo.Tests
{
    public class ToolsTests : KeeperRun
    {
        static NotePanel[] Notes(VirtualDesktop desk)
        {
            return desk.Canvas.Controls.OfType<NotePanel>().Where(n => (string)n.Tag != VirtualDesktop.IGNORE_ME_TAG).ToArray();
        }

        static RichTextBox Text(NotePanel note)
        {
            return ((RichTextFull)DrawingTest.Appearance.GetControlIfItExists(note.panel1, "textbox")).richText;
        }

        static ToolStripItem Tool(VirtualDesktop desk, string name)
        {
            // The same lookup as in StickItTests, starting from the desk itself.
            return desk.Controls.Find("toolStrip1", true).Cast<ToolStrip>().Select(t => t.Items[name]).First(i => i != null);
        }

        /// <summary>
        /// Finds the new note by diffing the note set around the click, so Single fails unless
        /// exactly one note was added, and also fills its text.
        /// </summary>
        static NotePanel AddNote(VirtualDesktop desk, string caption, string text)
        {
            NotePanel[] before = Notes(desk);
            Tool(desk, "buttonAddNote").PerformClick();
            NotePanel note = Notes(desk).Except(before).Single();
            note.appearance.Caption = caption;
            Text(note).Text = text;
            return note;
        }

        /// <summary>
        /// The text's context menu > Full Screen Editor. (F11 asks that the main window be the
        /// active one, which Xvfb without a window manager never reports.)
        /// </summary>
        static void FullScreen(MdiMainForm notebook)
        {
            // The message goes straight into the text box's WndProc through reflection, with the
            // text box's handle as both target and source and -1 as the last argument, before the
            // menu item is clicked.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(notebook.richText, new object[] { Message.Create(notebook.richText.Handle, 0x7B, notebook.richText.Handle, (IntPtr)(-1)) });
            Click(notebook, "fullScreenEditorToolStripMenuItem");
        }

        /// <summary>Types name into the next save dialog titled title and presses Save.</summary>
        static void SaveAs(string title, string name)
        {
            // Polls every 50 ms for a visible form with exactly that title; armed before the click
            // that shows the save dialog, it runs inside that dialog's modal loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
                if (dialog == null)
                    return;
                timer.Stop();
                // The editable box, the first ComboBox that is not a drop-down list, takes the
                // name; a bare "mine.rtf" ends up in the templates folder, as F1 asserts, while a
                // full path is used as given.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = name;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void F1_FullScreenEditsComeBack_CancelEditsDropsThem()
        {
            Keeper(main =>
            {
                Notebook(main);
                MdiMainForm notebook = AddPage(main, "Intro");
                // The formatting pass turns this into "One. Twothree\n\nEnd.": two spaces become
                // one, the tab is removed and a blank line goes between lines.
                notebook.richText.Text = "One.  Two\tthree\nEnd.";
                fFullScreen shown = null;
                WhenShown<fFullScreen>(full =>
                {
                    shown = full;
                    // The header shows the page name in quotes, then the user name.
                    Assert.Equal("'Intro', " + UserInfo.LoadUserInfo().UserName, Get<ToolStripTextBox>(full, "toolStripTextBoxHeader").Text);
                    Get<Button>(full, "bToggleHide").PerformClick();
                    Get<CheckBox>(full, "checkBoxLineBetween").Checked = true;
                    Get<CheckBox>(full, "checkBoxRemoveTabs").Checked = true;
                    Get<CheckBox>(full, "checkBoxSingleSpace").Checked = true;
                    Get<Button>(full, "bOnlineFormat").PerformClick();
                    Click(full, "toolStripButtonCycleColors");
                    Assert.Equal(Color.LightYellow, full.richText.BackColor);
                    Click(full, "showPageNumbersTopLeftToolStripMenuItem");
                    // Each SaveAs is armed just before the button that opens its dialog: the
                    // template save gets a bare name, the plain RTF save a full path.
                    SaveAs("Save As Rich Text", "mine.rtf");
                    Click(full, "toolStripButtonSaveAsRTFTemplate");
                    SaveAs("Save As Rich Text", Path.Combine(root, "copy.rtf"));
                    Click(full, "toolStripButtonSaveRTF");
                    Raise(full, "OnKeyDown", new KeyEventArgs(Keys.F11));
                });
                FullScreen(notebook);
                Assert.NotNull(shown);
                Assert.Equal("One. Twothree\n\nEnd.", notebook.richText.Text);
                // One colour cycle gave LightYellow; after F11 the editor's box is back to White.
                Assert.Equal(Color.White, shown.richText.BackColor);
                // The page number position picked in the editor is stored in the user info.
                Assert.Equal(RichTextBoxLinks.RichTextBoxEx.PageNumPrintPosition.TopLeft, UserInfo.LoadUserInfo().PageNumPrintPosition);
                Assert.Contains("Twothree", File.ReadAllText(Path.Combine(data, "templates", "mine.rtf")));
                Assert.Contains("Twothree", File.ReadAllText(Path.Combine(root, "copy.rtf")));

                WhenShown<fFullScreen>(full =>
                {
                    full.richText.Text = "lost";
                    Get<Button>(full, "bToggleHide").PerformClick();
                    Get<Button>(full, "buttonCancel").PerformClick();
                });
                FullScreen(notebook);
                Assert.Equal("One. Twothree\n\nEnd.", notebook.richText.Text);
            });
        }

        [Fact]
        public void F1_PrintSetupHandsTheKeysBackToTheTextAsItCloses_LeavingTheEditorDisposesIt_SoNoFinalizerOfItsPrintSetupEndsTheProgram()
        {
            Keeper(main =>
            {
                Notebook(main);
                MdiMainForm notebook = AddPage(main, "Intro");
                fFullScreen shown = null;
                bool typeable = false;
                WhenShown<fFullScreen>(full =>
                {
                    shown = full;
                    // Opening the drop-down, focusing its header box and hiding the drop-down
                    // again must leave the focus in the rich text.
                    Get<ToolStripDropDownButton>(full, "toolStripDropDownButton1").ShowDropDown();
                    Get<ToolStripTextBox>(full, "toolStripTextBoxHeader").Focus();
                    Get<ToolStripDropDownButton>(full, "toolStripDropDownButton1").HideDropDown();
                    typeable = full.richText.Focused;
                    Raise(full, "OnKeyDown", new KeyEventArgs(Keys.F11));
                });
                FullScreen(notebook);
                Assert.True(typeable);
                // After F11 the editor's header box is disposed with the rest of the editor.
                Assert.True(Get<ToolStripTextBox>(shown, "toolStripTextBoxHeader").IsDisposed);
            });
        }

        [Fact]
        public void F1_QuickFormatUnderlinesKeepTheirStyleInThePageFile_ASingleCharacterToo_AndTheTextHasTheKeysAfterThePass_AndUnderscoresComeBackAtALineEndToo()
        {
            Keeper(main =>
            {
                Notebook(main);
                MdiMainForm notebook = AddPage(main, "Intro");
                // FixPageFileName gives the page's file on disk, so the assertion can read what
                // was saved.
                string file = fMain.FixPageFileName(notebook.Page.FileName, notebook.Page.DeviceType);
                notebook.richText.Text = "a _b_ c and _two words_ see this now";
                // Characters 28 to 31 are "this", made italic so that italics-to-underline turns
                // it into underline.
                notebook.richText.Select(28, 4);
                notebook.richText.SelectionFont = new Font(notebook.richText.Font, FontStyle.Italic);
                bool typeable = false;
                WhenShown<fFullScreen>(full =>
                {
                    Get<Button>(full, "bToggleHide").PerformClick();
                    Get<CheckBox>(full, "checkBoxItalicsToUnderline").Checked = true;
                    Get<CheckBox>(full, "checkBoxReverse_ToUnderline").Checked = true;
                    // One pass with both boxes checked underlines "b" and "two words" without
                    // their underscores, and the italic "this", as the pattern below expects.
                    Get<Button>(full, "bOnlineFormat").PerformClick();
                    // The pass must leave the focus in the text with an empty selection.
                    typeable = full.richText.Focused && full.richText.SelectionLength == 0;
                    Raise(full, "OnKeyDown", new KeyEventArgs(Keys.F11));
                });
                FullScreen(notebook);
                Assert.True(typeable);
                // Adding another page saves Intro to its file; going back to Intro reloads it into
                // the box.
                AddPage(main, "Other");
                string styled = @"a \\ul b\\ul0  c and \\ul two words\\ul0  see \\ul this\\ul0  now";
                Assert.Matches(styled, File.ReadAllText(file));
                notebook.GoToPage("Intro");
                Assert.Matches(styled, notebook.richText.Rtf);

                // Underscored words at line starts and ends: a pass to underline and a second pass
                // back to underscores must return the same text, line breaks included.
                string typed = "a _b_ c _end_\n_next_ _q_ _line_\nlast";
                notebook.richText.Text = typed;
                WhenShown<fFullScreen>(full =>
                {
                    Get<Button>(full, "bToggleHide").PerformClick();
                    Get<CheckBox>(full, "checkBoxReverse_ToUnderline").Checked = true;
                    Get<Button>(full, "bOnlineFormat").PerformClick();
                    Get<CheckBox>(full, "checkBoxUnderlineTo_").Checked = true;
                    Get<Button>(full, "bOnlineFormat").PerformClick();
                    Raise(full, "OnKeyDown", new KeyEventArgs(Keys.F11));
                });
                FullScreen(notebook);
                Assert.Equal(typed, notebook.richText.Text);
            });
        }

        [Fact]
        public void F2_ExportSelectedShowsTheChosenStoryboardNotesTogether()
        {
            Keeper(main =>
            {
                Notebook(main);
                VirtualDesktop desk = AddPage(main, "Board", _Header.pagetype.VISUAL).page_Visual;
                NotePanel one = AddNote(desk, "Scene 1", "The ship sails.");
                NotePanel two = AddNote(desk, "Scene 2", "The storm breaks.");
                Tool(desk, "addPicPanel").PerformClick();
                GroupEm.groupEms board = desk.Canvas.Controls.OfType<NotePanelStoryboard>().Single().groupEms1;
                // Items go onto the storyboard directly by caption and GUID, then all of them are
                // selected.
                board.AddItem("Scene 1", one.appearance.GUID, 0);
                board.AddItem("Scene 2", two.appearance.GUID, 0);
                foreach (ListViewItem item in board.listView.Items)
                    item.Selected = true;
                string text = null, help = null;
                WhenShown<fFullScreen>(full =>
                {
                    text = full.richText.Text;
                    help = Get<helpPanel>(full, "helpPanel1").HelpMessage;
                    full.Close();
                });
                board.listView.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Export Selected").PerformClick();
                Assert.Contains("READ-ONLY MODE", help);
                // InRange with the storm's index as the upper bound checks that the first scene's
                // text is present and comes no later than the second's.
                Assert.InRange(text.IndexOf("The ship sails."), 0, text.IndexOf("The storm breaks."));
            });
        }

        [Fact]
        public void F3_StoryfleshFetchesTheTraitsPageWhenMissingOrANote_AndPastesTheChosenTraits()
        {
            using (LocalServer server = new LocalServer())
            {
                // The traits file setting points at the local server, which does not serve that
                // file until it is written further down.
                Properties.Settings.Default["TraitsFile"] = server.Root + "traitrevised.xml";
                Keeper(main =>
                {
                    Notebook(main);
                    MdiMainForm notebook = AddPage(main, "Traits Revised");
                    Click(main, "traitBuilderToolStripMenuItem");
                    Assert.Equal("Downloading Revised Trait File did not work.", ui.Shown.Last());
                    // A note page of that name is no table: the same offer, then the page is renamed.
                    WhenShown<fAddPage>(d => { d.textPageName.Text = "Hero"; ((Button)d.AcceptButton).PerformClick(); });
                    Click(main, "linkEditName");

                    classPageTable traits = new classPageTable { Page = "Traits Revised", RichText = @"{\rtf1 Traits\par}" };
                    traits.Columns = new[] { "Result", "Category", "Description" };
                    // Each trait string splits into Result and Category, e.g. "Brave Courage" into
                    // Brave and Courage, with an empty Description.
                    foreach (string trait in new[] { "Brave Courage", "Bold Courage", "Shy Manner", "Clever Mind" })
                        traits.getDataSet().Tables[0].Rows.Add(trait.Split(' ')[0], trait.Split(' ')[1], "");
                    General.Serialize(traits, Path.Combine(server.Folder, "traitrevised.xml"));
                    string verdict = null;
                    WhenShown<fTraitBuilder>(builder =>
                    {
                        ListBox list = Get<ListBox>(builder, "listBoxTraits");
                        foreach (string trait in new[] { "Brave", "Bold", "Shy", "Clever" })
                        {
                            list.SelectedIndex = list.FindStringExact(trait);
                            Get<Button>(builder, "buttonAdd").PerformClick();
                            // labelResults is read after each addition and appended with a
                            // trailing space.
                            verdict += Get<Label>(builder, "labelResults").Text + " ";
                        }
                        Get<Button>(builder, "buttonAddCharacterToNotes").PerformClick();
                        Get<Button>(builder, "buttonOk").PerformClick();
                    });
                    Click(main, "traitBuilderToolStripMenuItem");
                    Assert.Equal("Cliche Cliche Weak Interesting ", verdict);
                    Assert.Equal("Hero", PageName(notebook));
                    // The chosen traits land in the Hero page's text, one per line, compared in
                    // sorted order.
                    Assert.Equal(new[] { "Bold", "Brave", "Clever", "Shy" }, notebook.richText.Lines.Where(l => l != "").OrderBy(l => l));
                    // The downloaded table becomes a page named "Traits Revised".
                    Assert.NotNull(Data.GoToPage("Traits Revised"));
                }, "OK", "Yes", "OK", "Yes");
            }
        }

        static void MouseDown(fIdeaRiver flow, Image card, int clicks)
        {
            // A card's Tag holds its top-left corner on the canvas; the press lands one pixel
            // inside it, and clicks of 2 makes it a double-click.
            General.smartpoint at = (General.smartpoint)card.Tag;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, clicks, at.x + 1, at.y + 1, 0);
            Raise(Get<Control>(flow, "canvas"), "OnMouseDown", e);
        }

        [Fact]
        public void F4_IdeaFlowOnAStickItPage_ADoubleClickedCardBecomesALinkNote_ALockedOneStays()
        {
            Keeper(main =>
            {
                Notebook(main);
                AddPage(main, "Dragons").richText.Text = "Dragons hoard gold.";
                Click(main, "startIdeaRiverToolStripMenuItem");
                // On a note page the flow refuses with that message.
                Assert.Equal("You must be on a StickIt page to use this feature", ui.Shown.Last());
                AddPage(main, "Castles").richText.Text = "Castles have moats.";
                MdiMainForm notebook = AddPage(main, "Board", _Header.pagetype.VISUAL);
                AddNote(notebook.page_Visual, "Idea", "A flying castle");
                notebook.TestSaves();

                Image locked = null;
                WhenShown<fIdeaRiver>(flow =>
                {
                    // The flow starts with ten cards.
                    Assert.Equal(10, flow.images.Count);
                    // A card above the help panel shows in the canvas's image.
                    Control canvas = Get<Control>(flow, "canvas");
                    // The card chosen has its bottom more than 30 pixels above the canvas's bottom
                    // edge, and its centre pixel must match the canvas drawn to a bitmap at the
                    // same point.
                    Bitmap card = flow.images.Cast<Bitmap>().First(c => ((General.smartpoint)c.Tag).y + c.Height < canvas.Height - 30);
                    General.smartpoint at = (General.smartpoint)card.Tag;
                    using (Bitmap shot = new Bitmap(canvas.Width, canvas.Height))
                    {
                        canvas.DrawToBitmap(shot, canvas.ClientRectangle);
                        Assert.Equal(card.GetPixel(card.Width / 2, card.Height / 2), shot.GetPixel(at.x + card.Width / 2, at.y + card.Height / 2));
                    }
                    // Double-clicking the first card takes it off the flow, ten down to nine, and
                    // adds a link note to the page; a single click then goes to the card now
                    // first.
                    MouseDown(flow, (Image)flow.images[0], 2);
                    Assert.Equal(9, flow.images.Count);
                    locked = (Image)flow.images[0];
                    MouseDown(flow, locked, 1);
                    Click(flow, "buttonPause");
                });
                Click(main, "startIdeaRiverToolStripMenuItem");
                Assert.Equal(2, Notes(notebook.page_Visual).Length);
                // The link note points to an .xml page file, and the page now has two notes.
                Assert.Single(Notes(notebook.page_Visual), n => n.appearance.IsLink && n.appearance.File.EndsWith(".xml"));

                WhenShown<fIdeaRiver>(flow =>
                {
                    Click(flow, "bStart");
                    // Restarting fills the flow back to ten cards, and the locked card is still
                    // among them.
                    Assert.Equal(10, flow.images.Count);
                    Assert.Contains(locked, flow.images.Cast<Image>());
                    Click(flow, "buttonPause");
                });
                Click(main, "startIdeaRiverToolStripMenuItem");
            });
        }

        [Fact]
        public void F5_RandomNamesWordsAndNumbers()
        {
            Keeper(main =>
            {
                // Each list has one word, so the names are fixed: Ann or Bob, followed by Lee.
                string[] lists = { "Female Ann", "Male Bob", "Last Lee" };
                foreach (string list in lists)
                {
                    DataTable words = new DataTable("RandomWords_" + list.Split(' ')[0]);
                    words.Columns.Add("Word");
                    words.Rows.Add(list.Split(' ')[1]);
                    // Each table is serialized to the path stored under its key in main.paths,
                    // read through Get.
                    General.Serialize(words, Get<string>(main.paths, "RandomWords_" + list.Split(' ')[0]));
                }
                fRandom random = new fRandom { MdiParent = main };
                random.Show();
                TextBox output = Get<TextBox>(random, "textOutput");
                Click(random, "buttonFemale");
                Assert.Equal("Ann Lee", output.Text);
                Click(random, "buttonMale");
                Assert.Equal("Bob Lee", output.Text);
                // No word list for any word: an empty word, which replaces the selection.
                Click(random, "buttonAnyword");
                Assert.Equal("", output.Text);
                // Equal lower and upper bounds of 7 leave one possible number.
                Get<ToolStripTextBox>(random, "toolStripTextBox1").Text = "7";
                Get<ToolStripTextBox>(random, "toolStripTextBox2").Text = "7";
                Click(random, "buttonNumber");
                Assert.Equal("7", output.Text);
                // copyrich puts the output on the clipboard, readable as plain text.
                Click(random, "copyrich");
                Assert.Equal("7", Clipboard.GetText());
            });
        }

        [Fact]
        public void F6_TheStoryWizardLaysOutAStarterStickItPage()
        {
            Keeper(main =>
            {
                Notebook(main);
                AddPage(main, "Notes");
                WhenShown<fWizard>(wizard =>
                {
                    // The first text box in the wizard's first flow panel takes the story title.
                    wizard.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<TextBox>().First().Text = "Dragon Song";
                    ((Button)wizard.AcceptButton).PerformClick();
                });
                // Nothing in the menus starts the wizard; a new window's add path (bAdd, Special 1) does.
                main.OpenNewWindow("", 1, true, _Header.pagetype.VISUAL);
                MdiMainForm story = (MdiMainForm)main.ActiveMdiChild;
                Assert.Equal("Dragon Song", PageName(story));
                Assert.Equal("Writing", story.Page.Status);
                Assert.True(((classPageNote)story.Page).Started);
                // The starter page holds four notes, compared by sorted caption.
                Assert.Equal(new[] { "Dragon Song", "My Story Arc", "Research Details", "Storyboard" }, Notes(story.page_Visual).Select(n => n.appearance.Caption).OrderBy(c => c));
            });
        }

        static void Drop(fMain main, DataObject dropped)
        {
            // The drop goes to the main form's protected OnDragDrop at (10, 10).
            Raise(main, "OnDragDrop", new DragEventArgs(dropped, 0, 10, 10, DragDropEffects.All, DragDropEffects.All));
        }

        [Fact]
        public void F7_DropsOnTheMainWindowBecomeNewPages()
        {
            using (LocalServer server = new LocalServer())
            {
                string picture = Path.Combine(root, "map.png");
                new Bitmap(20, 20).Save(picture, ImageFormat.Png);
                // The png's bytes are also served as sky.png for the address drop below.
                server.Put("sky.png", File.ReadAllBytes(picture));
                string notes = Path.Combine(root, "notes.txt");
                File.WriteAllText(notes, "From a file");
                Keeper(main =>
                {
                    Drop(main, new DataObject(DataFormats.FileDrop, new[] { picture }));
                    MdiMainForm board = (MdiMainForm)main.ActiveMdiChild;
                    Assert.IsType<classPageVisual>(board.Page);
                    NotePanel note = Notes(board.page_Visual).Single();
                    // The dropped picture is copied into the Files folder under root and shown in
                    // the note's picture box.
                    Assert.Equal(Path.Combine(root, "Files", "map.png"), note.appearance.File);
                    Assert.NotNull(((PictureBox)DrawingTest.Appearance.GetControlIfItExists(note.panel1, DrawingTest.Appearance.PICTUREBOX_NAME)).Image);

                    // Onto a notebook window nothing happens.
                    int windows = main.MdiChildren.Length;
                    Drop(main, new DataObject(DataFormats.FileDrop, new[] { notes }));
                    Assert.Equal(windows, main.MdiChildren.Length);

                    Click(main, "todayToolStripMenuItem");
                    Drop(main, new DataObject(DataFormats.FileDrop, new[] { notes }));
                    Assert.Equal("From a file", ((MdiMainForm)main.ActiveMdiChild).richText.Text.Trim());
                    Click(main, "todayToolStripMenuItem");
                    Drop(main, new DataObject(DataFormats.Text, "Typed words"));
                    Assert.Equal("Typed words", ((MdiMainForm)main.ActiveMdiChild).richText.Text.Trim());

                    Click(main, "todayToolStripMenuItem");
                    DataObject address = new DataObject(DataFormats.Text, server.Root + "sky.png");
                    // An empty UniformResourceLocatorW entry marks the text as an address; the
                    // file at that address lands in Files and a StickIt page is made for it.
                    address.SetData("UniformResourceLocatorW", new MemoryStream());
                    Drop(main, address);
                    Assert.True(File.Exists(Path.Combine(root, "Files", "sky.png")));
                    Assert.IsType<classPageVisual>(((MdiMainForm)main.ActiveMdiChild).Page);
                });
            }
        }
    }
}
