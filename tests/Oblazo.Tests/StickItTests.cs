/*
 * Drives a VirtualDesktop through its toolbar buttons, context menus and protected event handlers,
 * each test inside a fresh desk built by Board on a per-instance temporary folder that Dispose
 * deletes. Helpers find tool items by name, menu items by a path of texts, and the notes on the
 * canvas; Added diffs the note set around one action to return the note it created. OnDialog must
 * be armed before the click that opens a modal dialog, because it finds the dialog by polling the
 * open forms. S1_S16 runs two Boards over one file to save and then reload, and the last two tests
 * parse character notes without any desk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CoreUtilities;
using DrawingTest;
using Oblazo;
using Tests;
using VisualDeskLibrary;
using Xunit;
using Appearance = DrawingTest.Appearance;

namespace Oblazo.Tests
{
    public class StickItTests : IDisposable
    {
        /// <summary>
        /// root is unique per test instance; the Data subfolder made in the constructor is the
        /// folder given to SetKeeper and holds the link table, calendar files and any templates a
        /// test writes.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "stickit-" + Guid.NewGuid().ToString("N"));
        readonly string data;
        /// <summary>
        /// Both are assigned inside Board, so tests read them only during or after a Board run.
        /// </summary>
        LinkTable links;
        Ui ui;

        public StickItTests()
        {
            data = Path.Combine(root, "Data");
            Directory.CreateDirectory(data);
        }

        public void Dispose()
        {
            try { Directory.Delete(root, true); }
            catch (IOException) { } // a closing window may still be writing its files
        }

        // A desk set up as the notebook window sets it up, in a plain window that is an MDI child
        // (as the notebook window is), with the message boxes answered in order.
        void Board(Action<VirtualDesktop> job, params string[] answers)
        {
            // greg.xml is rewritten on every Board call, so a second Board in the same test starts
            // from the same default calendar.
            General.Serialize(new VisualDeskLibrary.Calendar(), Path.Combine(data, "greg.xml"));
            ui = new Ui(answers);
            ui.Run(() =>
            {
                // The desk sits in a child of an MDI container sized 1000 by 750, and the child is
                // maximized after showing so the docked desk fills it.
                Form main = new Form { IsMdiContainer = true, Size = new Size(1000, 750) };
                Form window = new Form { MdiParent = main };
                VirtualDesktop desk = new VirtualDesktop();
                links = new LinkTable(Path.Combine(data, "links.xml"));
                // A new LinkTable per Board run is kept in links, so link assertions read the same
                // table this desk writes to.
                desk.SetKeeper(data, false, links);
                desk.Dock = DockStyle.Fill;
                window.Controls.Add(desk);
                desk.contextMenu = new ContextMenuStrip();
                desk.NewCanvas("keeper new");
                main.Show();
                window.Show();
                window.WindowState = FormWindowState.Maximized;
                // DoEvents lets the show and maximize messages run before the job, so sizes and
                // layout are settled when the job reads them.
                Application.DoEvents();
                // main is closed in finally so a failing assertion still closes the windows.
                try { job(desk); }
                finally { main.Close(); }
            });
        }

        static ToolStripItem Tool(Control owner, string name)
        {
            // Searches every control named toolStrip1 under owner, at any depth, and returns the
            // first item with that name; Items[name] yields null for a strip without it, which the
            // filter skips, so First throws only when no strip has the item.
            return owner.Controls.Find("toolStrip1", true).Cast<ToolStrip>().Select(t => t.Items[name]).First(i => i != null);
        }

        static MenuItem Item(Menu menu, params string[] path)
        {
            foreach (string text in path)
            {
                // Each text goes down one level by exact match: with ("Add", "Character") the Add
                // submenu is found first, then its Character item. An empty path leaves menu as
                // passed, and the cast below then fails unless it already is a MenuItem.
                menu = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
            }
            return (MenuItem)menu;
        }

        static NotePanel[] Notes(VirtualDesktop desk)
        {
            // Counts only NotePanels placed directly on the canvas, minus those tagged
            // IGNORE_ME_TAG; the string cast throws if a panel carries a tag that is not a string.
            return desk.Canvas.Controls.OfType<NotePanel>().Where(n => (string)n.Tag != VirtualDesktop.IGNORE_ME_TAG).ToArray();
        }

        // The note that the action adds to the desk.
        static NotePanel Added(VirtualDesktop desk, Action action)
        {
            NotePanel[] before = Notes(desk);
            action();
            // Single throws unless exactly one note is new, so an action that adds none or several
            // fails here; notes the action removed drop out of the difference.
            return Notes(desk).Except(before).Single();
        }

        static Control[] All(Control c)
        {
            // Depth-first list of all descendants, each control followed by its own children; c
            // itself is not included.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();
        }

        static T Panel<T>(VirtualDesktop desk)
        {
            // Single throws if the canvas holds none or more than one panel of type T.
            return desk.Canvas.Controls.OfType<T>().Single();
        }

        static RichTextBox Text(NotePanel note)
        {
            // The rich text box is reached through the RichTextFull control named "textbox" inside
            // panel1; the cast fails if the note has no such control.
            return ((RichTextFull)Appearance.GetControlIfItExists(note.panel1, "textbox")).richText;
        }

        static NotePanel AddNote(VirtualDesktop desk, string caption)
        {
            // A note added this way lands at (50, 50) and becomes the selected note, as S2 checks.
            NotePanel note = Added(desk, () => Tool(desk, "buttonAddNote").PerformClick());
            note.appearance.Caption = caption;
            return note;
        }

        // Fills the dialog of type T (or named type) once it opens, then clicks its button.
        static void OnDialog<T>(Action<T> fill, string button = "OK", string type = null) where T : Form
        {
            // The timer ticks on the UI thread every 50 ms; a modal dialog's message loop keeps
            // delivering those ticks, so the callback finds the dialog after the click that opened
            // it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // With type given, the form's runtime class name must also match, which lets S12
                // ask for a plain Form whose class is named DialogForm.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (type == null || f.GetType().Name == type));
                if (form == null)
                    return;
                // Stopping before filling makes the fill run once, even if the button click below
                // pumps more messages.
                timer.Stop();
                fill(form);
                // The button is matched by its text, "OK" by default; First throws if the dialog
                // has no button with that text.
                form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        static void PickNote(fLinkPicker picker, string caption)
        {
            // FindStringExact returns -1 when no entry has that caption, which clears the
            // selection instead of failing.
            picker.listnotes.SelectedIndex = picker.listnotes.FindStringExact(caption);
        }

        [Fact]
        public void S1_S16_ABoardSavedIntoItsPageShowsAgainInOrder()
        {
            string file = Path.Combine(data, "File1.xml");
            Board(desk =>
            {
                NotePanel back = AddNote(desk, "Back");
                NotePanel front = AddNote(desk, "Front");
                Text(front).Text = "the plan";
                front.appearance.Position = new Point(300, 120);
                front.appearance.mySize = new Size(220, 140);
                front.appearance.BackgroundColor = Color.Pink;
                Item(back.contextMenu1, "Send to back").PerformClick();
                classPageVisual page = new classPageVisual { Page = "Board" };
                // The saved array holds the desk's appearances; notes carry the Tag "none", so the
                // caption check filters on it, and the array ends with a null entry.
                page.arrayObjects = desk.SaveSetupArray();
                General.Serialize(page, file);
                Assert.Equal(new[] { "Back", "Front" }, page.arrayObjects.Where(a => a != null && a.Tag == "none").Select(a => a.Caption));
                Assert.Null(page.arrayObjects.Last());
            });
            Board(desk =>
            {
                // The second Board is a fresh desk over the same Data folder, so only what was
                // serialized into File1.xml can bring the notes back.
                classPageVisual page = (classPageVisual)General.DeSerialize(file, typeof(classPageVisual));
                desk.LoadScrapbookFromArray(page.arrayObjects, page.Page);
                NotePanel front = Notes(desk).Single(n => n.appearance.Caption == "Front");
                // The bounds combine the saved Position (300, 120) and mySize (220, 140).
                Assert.Equal(new Rectangle(300, 120, 220, 140), front.Bounds);
                // Colours are compared by ARGB because a named Color and an unnamed one with the
                // same components are not Equal.
                Assert.Equal(Color.Pink.ToArgb(), front.panel1.BackColor.ToArgb());
                Assert.Contains("the plan", Text(front).Text);
                Assert.Equal(2, Notes(desk).Length);
            });
        }

        [Fact]
        public void S2_S9_AddANote_ListedInTheMiniIndex_ShownInNoteDetails()
        {
            Board(desk =>
            {
                bool unsaved = false;
                // The handler returns an empty string to fit the event's delegate; the flag shows
                // that adding a note marks the page as needing a save.
                desk.PageNeedsSave += s => { unsaved = true; return ""; };
                NotePanel note = AddNote(desk, "Idea");
                // S14 builds its drag arithmetic on this starting point.
                Assert.Equal(new Point(50, 50), note.Location);
                Assert.NotNull(Text(note));
                Assert.True(unsaved);
                Assert.Same(note.appearance, desk.GetSelectedNote());

                NotePanelListOfNotes index = Panel<NotePanelListOfNotes>(desk);
                Tool(desk, "bIndex").PerformClick();
                Assert.True(index.Visible);
                index.listBox1.SelectedIndex = index.listBox1.FindStringExact("Idea");
                note.appearance.ViewState = Appearance.viewstate.Pinned;
                // The handler is called directly, with the list box as sender, after its entry was
                // selected by exact text.
                desk.IndexListDoubleClick(index.listBox1, EventArgs.Empty);
                Assert.True(note.Visible);

                Tool(desk, "buttonProperties").PerformClick();
                // One click of buttonProperties leaves the properties panel hidden.
                Assert.False(Panel<NotePanelPanelProperties>(desk).Visible);
                Tool(desk, "buttonOptions").PerformClick();
                // The options panel's DefaultNoteType decides the type of notes added afterwards;
                // the next note reports it as the string "Modern".
                Panel<NotePanelOptions>(desk).property.DefaultNoteType = Appearance.appearanceType.Modern;
                Assert.Equal("Modern", AddNote(desk, "Next").appearance.AppearanceType);
            });
        }

        [Fact]
        public void S3_ADatedNoteAppearsOnTheTimelineAndOpensFromIt()
        {
            Board(desk =>
            {
                Tool(desk, "addTimeline").PerformClick();
                NotePanelTimeline timeline = Panel<NotePanelTimeline>(desk);
                NotePanel battle = AddNote(desk, "Battle");
                // Armed before the menu click that shows the date dialog; the dialog's date picker
                // is set and OK is pressed.
                OnDialog<fAddDate>(f => f.dateAdd.Value = new DateTime(1850, 3, 1));
                Item(battle.contextMenu1, "Add or Edit this Note on a Timeline").PerformClick();
                // The start date is two days before the entry (1850 is no leap year: 27 February,
                // 28 February, 1 March), and the entry button is looked up after that change.
                timeline.appearance.timelineStartDate = new DateTime(1850, 2, 27);

                // All walks the timeline's nested controls; Single fails if the entry is missing
                // or was added twice.
                Button entry = All(timeline).OfType<Button>().Single(b => b.Text == "Battle");
                battle.appearance.ViewState = Appearance.viewstate.Pinned;
                entry.PerformClick();
                Assert.True(battle.Visible);
                Assert.Same(battle, timeline.lastOpenNote);

                // Deleting the note keeps the timeline slot but empties its file and sets its
                // caption to DELETE_ENTRY.
                Item(battle.contextMenu1, "Delete Note").PerformClick();
                Assert.Equal(new[] { "" }, timeline.appearance.Files);
                Assert.Equal(NotePanelTimeline.DELETE_ENTRY, timeline.appearance.Captions[0]);
            }, "Yes");
        }

        [Fact]
        public void TimelineDates_AnEntryWithoutMonthOrDayIsSetToTheFirst()
        {
            // A calendar without years is stored as plot.xml before the desk exists, and the
            // timeline is then switched to the Plot calendar type.
            VisualDeskLibrary.Calendar plot = new VisualDeskLibrary.Calendar { CalendarType = Appearance.calendertype.Plot, HasYears = false };
            General.Serialize(plot, Path.Combine(data, "plot.xml"));
            Board(desk =>
            {
                Tool(desk, "addTimeline").PerformClick();
                NotePanelTimeline timeline = Panel<NotePanelTimeline>(desk);
                timeline.appearance.CalendarType = Appearance.calendertype.Plot;
                NotePanel scene = AddNote(desk, "Scene");
                // Only the month list is set; the stored date comes out as "2000 1 1", year, month
                // and day separated by spaces.
                OnDialog<fAddDate>(f => f.textMonth.SelectedIndex = 2);
                Item(scene.contextMenu1, "Add or Edit this Note on a Timeline").PerformClick();
                Assert.Equal("2000 1 1", timeline.appearance.Dates[0]);
            }, "OK");

            NotePanelTimeline.newGenericDate date = new NotePanelTimeline.newGenericDate();
            // Day 31 in February clamps AsDate to the month's last day, the 28th in 1850; a string
            // that does not parse leaves the previous value, so AsString still reads "1850 2 31".
            date.FromString("1850 2 31");
            Assert.Equal(new DateTime(1850, 2, 28), date.AsDate);
            date.FromString("not a date");
            Assert.Equal("1850 2 31", date.AsString);
        }

        [Fact]
        public void S4_StoryboardItemsOpenTheirNote()
        {
            Board(desk =>
            {
                NotePanel scene = AddNote(desk, "Scene 1");
                Tool(desk, "addPicPanel").PerformClick();
                // addPicPanel adds the storyboard panel; its groupEms1 control owns the list view.
                GroupEm.groupEms board = Panel<NotePanelStoryboard>(desk).groupEms1;
                OnDialog<fLinkPicker>(f => PickNote(f, "Scene 1"));
                // The first entry of the list view's context menu opens the link picker, which
                // OnDialog fills with the Scene 1 note.
                board.listView.ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal("Scene 1", board.listView.Items.Cast<ListViewItem>().Single().Text);

                scene.appearance.ViewState = Appearance.viewstate.Pinned;
                board.listView.Items[0].Selected = true;
                // ListView.OnItemActivate is protected, so it is invoked through reflection to
                // raise the activation a double-click or Enter would.
                typeof(ListView).GetMethod("OnItemActivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(board.listView, new object[] { EventArgs.Empty });
                Assert.True(scene.Visible);

                // Reassigning Source to itself rebuilds the list; a single item afterwards shows
                // the rebuild does not duplicate entries.
                board.Source = board.Source;
                Assert.Single(board.listView.Items);
            });
        }

        [Fact]
        public void S5_AddLabelStaysDisabledForAnUnregisteredUser()
        {
            Board(desk =>
            {
                // The same code string the registration test refuses; set through the options
                // panel, it leaves IsFish false and addLabel disabled.
                Panel<NotePanelOptions>(desk).property.FishCode = "ABCD-1234-EFGH-5678";
                Assert.False(desk.IsFish);
                Assert.False(Tool(desk, "addLabel").Enabled);
            });
        }

        [Fact]
        public void S6_CharacterAndPitchNotesStartFromTheirTemplates()
        {
            Directory.CreateDirectory(Path.Combine(data, "templates"));
            // The templates are minimal RTF documents written before Board runs; each new note's
            // plain text then begins with its template's first line.
            File.WriteAllText(Path.Combine(data, "templates", "stickycharacter.rtf"), @"{\rtf1 Gender: \par}");
            File.WriteAllText(Path.Combine(data, "templates", "stickyplot.rtf"), @"{\rtf1 Pitch: \par}");
            Board(desk =>
            {
                // The canvas's own ContextMenu, not the ContextMenuStrip assigned in Board, holds
                // the Add submenu.
                NotePanel character = Added(desk, () => Item(desk.Canvas.ContextMenu, "Add", "Character").PerformClick());
                Assert.StartsWith("Gender:", Text(character).Text);
                NotePanel pitch = Added(desk, () => Item(desk.Canvas.ContextMenu, "Add", "Pitch").PerformClick());
                Assert.StartsWith("Pitch:", Text(pitch).Text);
            });
        }

        [Fact]
        public void S7_ALinkNoteShowsThePageAndGoesToIt()
        {
            string file = Path.Combine(data, "File7.xml");
            classPageMiddle villain = new classPageMiddle { Page = "Villain", RichText = @"{\rtf1 a bad man\par}" };
            General.Serialize(villain, file);
            Board(desk =>
            {
                // AddLink hands back the page file and its GUID; toolAddLink turns that into a
                // read-only note captioned with the page name and showing its rich text.
                desk.AddLink += s => new VirtualDesktop.twostring { sFilename = file, sGUID = villain.GUID };
                string opened = null;
                // VDLinkClicked gets the desk as sender, whose linkGUID names the page to open.
                desk.VDLinkClicked += s => opened = ((VirtualDesktop)s).linkGUID;
                Tool(desk, "toolAddLink").PerformClick();
                NotePanel link = Notes(desk).Single();
                Assert.Equal("Villain", link.appearance.Caption);
                Assert.Contains("a bad man", Text(link).Text);
                Assert.True(Text(link).ReadOnly);
                link.OnLinkClicked();
                Assert.Equal(villain.GUID, opened);
            });
        }

        [Fact]
        public void S8_AnInlineLinkOpensTheOtherNote()
        {
            Board(desk =>
            {
                Tool(desk, "toolInternalLink").PerformClick();
                Assert.StartsWith("To create an inline link", ui.Shown.Single());
                NotePanel target = AddNote(desk, "Target");
                NotePanel source = AddNote(desk, "Source");
                target.appearance.ViewState = Appearance.viewstate.Pinned;
                RichTextBox text = Text(source);
                text.Text = "see the harbour";
                text.Focus();
                Application.DoEvents();
                // Select(8, 7) covers "harbour" in "see the harbour", characters 8 to 14.
                text.Select(8, 7);
                OnDialog<fLinkPicker>(f => PickNote(f, "Target"));
                Tool(desk, "toolInternalLink").PerformClick();
                // The newest record is looked up under the count less one as its key; its
                // sFileName holds the target note's GUID, not a file name.
                LinkTableRecord record = links.GetLinkTableRecord((links.Count() - 1).ToString());
                Assert.Equal(target.appearance.GUID, record.sFileName);

                // Two characters into "harbour", plus one pixel, lands inside the linked text;
                // OnMouseUp is protected, so reflection raises it.
                Point at = text.GetPositionFromCharIndex(text.Text.IndexOf("harbour") + 2);
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(text, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X + 1, at.Y + 1, 0) });
                Assert.True(target.Visible);
            });
        }

        [Fact]
        public void S10_DroppedFilesAndTextBecomeNotes()
        {
            string photo = Path.Combine(data, "photo.png");
            // An 8 by 8 bitmap and a file holding only "%PDF" are enough: the png becomes a
            // Picture note with a picture box, the pdf a File note shown as an icon.
            new Bitmap(8, 8).Save(photo);
            string pdf = Path.Combine(data, "notes.pdf");
            File.WriteAllText(pdf, "%PDF");
            Board(desk =>
            {
                // Both files arrive in one FileDrop object, so one drop makes two notes.
                Drop(desk, new DataObject(DataFormats.FileDrop, new[] { photo, pdf }));
                NotePanel picture = Notes(desk).Single(n => n.appearance.ShapeType == Appearance.shapetype.Picture);
                Assert.NotNull(Appearance.GetControlIfItExists(picture.panel1, Appearance.PICTUREBOX_NAME));
                NotePanel file = Notes(desk).Single(n => n.appearance.ShapeType == Appearance.shapetype.File);
                Assert.Equal(Appearance.mode.Icon, file.appearance.shapeMode);
                Assert.Equal(pdf, file.appearance.File);

                // Dropped plain text makes one new note captioned "Notes" that holds the text.
                NotePanel text = Added(desk, () => Drop(desk, new DataObject(DataFormats.Text, "a dropped line")));
                Assert.Equal("Notes", text.appearance.Caption);
                Assert.Equal("a dropped line", Text(text).Text);
            });
        }

        static void Drop(VirtualDesktop desk, DataObject data)
        {
            // The drop lands at (100, 100) with every effect allowed; OnDragDrop is protected, so
            // reflection calls it on the canvas directly, with no drag-enter step before it.
            DragEventArgs e = new DragEventArgs(data, 0, 100, 100, DragDropEffects.All, DragDropEffects.All);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(desk.Canvas, new object[] { e });
        }

        [Fact]
        public void S11_ACapturedScreenAreaBecomesAPictureNote()
        {
            Board(desk =>
            {
                // The capture dialog is accepted through its "Capture to File" button, with
                // nothing else changed.
                OnDialog<capturer.fCapture>(f => { }, "Capture to File");
                Tool(desk, "bButtonCapture").PerformClick();
                NotePanel picture = Notes(desk).Single();
                // The picture is stored under root/Files, beside Data; backslashes become slashes
                // so the path compares with the Path.Combine prefix, which uses the platform's
                // separator.
                Assert.StartsWith(Path.Combine(root, "Files"), picture.appearance.File.Replace('\\', '/'));
                Assert.Equal(Appearance.shapetype.Picture, picture.appearance.ShapeType);
            });
        }

        [Fact]
        public void S12_ImportingABoardFileReplacesTheBoard()
        {
            string sap = Path.Combine(root, "desk.sap");
            // The .sap file is a serialized Appearance array, and a LinkTable is created beside it
            // in root before the desk starts.
            General.Serialize(new[] { new Appearance { Caption = "Imported", BackgroundColor = Color.White } }, sap);
            new LinkTable(Path.Combine(root, "VisualDeskLinkTable.xml"));
            Board(desk =>
            {
                AddNote(desk, "Old");
                // The open dialog is found by its class name DialogForm; the last ComboBox of
                // exactly that type, not a subclass, gets the file path before Open is clicked.
                OnDialog<Form>(f => All(f).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = sap, "Open", "DialogForm");
                desk.ImportFromFile();
                Assert.Equal(new[] { "Imported" }, Notes(desk).Select(n => n.appearance.Caption));
                Assert.True(File.Exists(Path.Combine(data, "VisualDeskLinkTable.xml")));
            }, "Yes");
        }

        [Fact]
        public void S13_TheNoteMenu()
        {
            Board(desk =>
            {
                NotePanel note = AddNote(desk, "Plan");
                // Minimize and Edit switch shapeMode between Icon and Normal.
                Item(note.contextMenu1, "Minimize").PerformClick();
                Assert.Equal(Appearance.mode.Icon, note.appearance.shapeMode);
                Item(note.contextMenu1, "Edit").PerformClick();
                Assert.Equal(Appearance.mode.Normal, note.appearance.shapeMode);

                // Locking also relabels the same menu entry as "Unlock".
                Item(note.contextMenu1, "Lock").PerformClick();
                Assert.Equal(Appearance.lockstate.Locked, note.appearance.Locked);
                Assert.Equal("Unlock", note.menuItem12.Text);
                Item(note.contextMenu1, "Bring to front").PerformClick();
                Assert.Equal(6, note.appearance.Order);

                // The properties dialog edits the caption, and the caption label follows it.
                OnDialog<fCaptionEdit>(f => f.textBox1.Text = "Master plan");
                Item(note.contextMenu1, "Properties").PerformClick();
                Assert.Equal("Master plan", note.captionLabel.Text);

                Item(note.contextMenu1, "Copy Note").PerformClick();
                // Copy Note and then the canvas's Paste Note give a new note with the same caption
                // but its own GUID.
                NotePanel copy = Added(desk, () => Item(desk.Canvas.ContextMenu, "Paste Note").PerformClick());
                Assert.Equal("Master plan", copy.appearance.Caption);
                Assert.NotEqual(note.appearance.GUID, copy.appearance.GUID);

                bool unsaved = false;
                desk.PageNeedsSave += s => { unsaved = true; return ""; };
                // The save flag is hooked only now, so only the deletion can set it.
                Item(note.contextMenu1, "Delete Note").PerformClick();
                Assert.True(note.IsDisposed && unsaved);
                // Mono delivers the right button's up to the caption after the menu has run
                desk.note_MouseUp(note.captionLabel, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            }, "Yes");
        }

        [Fact]
        public void S14_NotesMoveAndResize_ALockedNoteStays()
        {
            Board(desk =>
            {
                NotePanel note = AddNote(desk, "Move me");
                // From (50, 50), hover and press at (20, 5) inside the note and drag to (60, 35):
                // the note moves by (40, 30) to (90, 80).
                Mouse(desk, note, 20, 5, 20, 5, 60, 35);
                Assert.Equal(new Point(90, 80), note.appearance.Position);
                // Pressing five pixels in from the bottom-right corner and dragging to (240, 180)
                // resizes instead, and the drag point becomes the note's size.
                Mouse(desk, note, note.Width - 5, note.Height - 5, note.Width - 5, note.Height - 5, 240, 180);
                Assert.Equal(new Size(240, 180), note.Size);

                // Once Locked, the same move as before leaves the note at (90, 80).
                note.appearance.Locked = Appearance.lockstate.Locked;
                Mouse(desk, note, 20, 5, 20, 5, 200, 200);
                Assert.Equal(new Point(90, 80), note.Location);
            });
        }

        // Hovers at (hx, hy) of the note, presses at (px, py) and drags to (dx, dy).
        static void Mouse(VirtualDesktop desk, NotePanel note, int hx, int hy, int px, int py, int dx, int dy)
        {
            // The order is hover with no button, press, one move with the left button held,
            // release; every event goes to panel1 with coordinates relative to the note.
            desk.note_MouseMove(note.panel1, new MouseEventArgs(MouseButtons.None, 0, hx, hy, 0));
            desk.note_MouseDown(note.panel1, new MouseEventArgs(MouseButtons.Left, 1, px, py, 0));
            desk.note_MouseMove(note.panel1, new MouseEventArgs(MouseButtons.Left, 0, dx, dy, 0));
            desk.note_MouseUp(note.panel1, new MouseEventArgs(MouseButtons.Left, 1, dx, dy, 0));
        }

        [Fact]
        public void S15_S17_ASchemeColoursTheNote_TheToolbarToggles()
        {
            Board(desk =>
            {
                NotePanel note = AddNote(desk, "Look");
                note.appearance.AppearanceType = "modern";
                // Setting AppearanceType to "modern" recolours the caption to #404040, and the
                // settings folder holds eight .xma scheme files.
                Assert.Equal(ColorTranslator.FromHtml("#404040").ToArgb(), note.captionLabel.BackColor.ToArgb());
                Assert.Equal(8, Directory.GetFiles(Path.Combine(data, "settings"), "*.xma").Length);

                // The toolbar is the parent of the ToolStrip holding buttonAddNote; Toggle Toolbar
                // hides it on one click and shows it again on the next.
                Control toolbar = Tool(desk, "buttonAddNote").Owner.Parent;
                Item(desk.Canvas.ContextMenu, "Toggle Toolbar").PerformClick();
                Assert.False(toolbar.Visible);
                Item(desk.Canvas.ContextMenu, "Toggle Toolbar").PerformClick();
                Assert.True(toolbar.Visible);
            });
        }

        [Fact]
        public void S18_TheNoteToolbarFormatsTheSelection()
        {
            Board(desk =>
            {
                RichTextBox text = Text(AddNote(desk, "Text"));
                text.Text = "aB";
                // Select(0, 1) picks "a"; btnItalic toggles italic on the selection, so two clicks
                // restore the plain style.
                text.Select(0, 1);
                Tool(text.Parent, "btnItalic").PerformClick();
                Assert.True(text.SelectionFont.Italic);
                Tool(text.Parent, "btnItalic").PerformClick();
                Assert.False(text.SelectionFont.Italic);
                // Highlight is applied to the selection, then "a" is selected again before its
                // back colour is read as yellow.
                Tool(text.Parent, "buttonHighlight").PerformClick();
                text.Select(0, 1);
                Assert.Equal(Color.Yellow.ToArgb(), text.SelectionBackColor.ToArgb());
            });
        }

        [Fact]
        public void S19_ALegacyFileLinkMovesIntoTheLinkTable()
        {
            // A legacy table in the Data folder holds one FILE record under ID 0, which the old
            // appearance points to through FileLinkID 0.
            LinkTable legacy = new LinkTable(Path.Combine(data, "VisualDeskLinkTable.xml"));
            legacy.AddLinkTableRecord(new LinkTableRecord { sFileName = "map.png", linkType = LinkType.FILE });
            legacy.Save();
            Appearance old = new Appearance { Caption = "Old", FileLinkID = 0, BackgroundColor = Color.White };
            old.File = "map.png";
            Board(desk =>
            {
                desk.LoadScrapbookFromArray(new[] { old }, "Old page");
                Assert.Equal("map.png", Notes(desk).Single().appearance.File);
                Assert.True(desk.Legacy);
                // Loading moves the record: the legacy table no longer has ID 0, and the desk's
                // table has a record with the same file under the note's new FileLinkID.
                Assert.Null(new LinkTable(Path.Combine(data, "VisualDeskLinkTable.xml")).GetLinkTableRecord("0"));
                Assert.Equal("map.png", links.GetLinkTableRecord(Notes(desk).Single().appearance.FileLinkID.ToString()).sFileName);
            });
        }

        [Fact]
        public void S20_OvalNotesAreCharactersForDialogue()
        {
            Appearance oval = new Appearance { Caption = "Alice", ShapeType = Appearance.shapetype.Oval, Text = @"{\rtf1 Gender: female\par Priority: 2\par Alias: Al, Bob\par}" };
            Appearance note = new Appearance { Caption = "Note", Text = @"{\rtf1 Gender: male\par}" };
            classPageVisual page = new classPageVisual { arrayObjects = new[] { oval, note, null } };
            // Only the Oval appearance counts as a character; the plain note with a Gender line
            // and the null entry are skipped.
            WriteThinker.CharacterInDialogClass alice = page.GetArrayOfCharacters().Single();
            Assert.Equal("Alice", alice.Name);
            Assert.Equal(WriteThinker.CharacterInDialogClass.gender.Female, alice.Gender);
            Assert.Equal(2, alice.Tilt);
            // Aliases are split at the comma without trimming, so " Bob" keeps its leading space.
            Assert.Equal(new[] { "Al", " Bob" }, alice.Alias);
        }

        [Fact]
        public void CharacterParsing_DefaultsAndASingleAlias()
        {
            classPageVisual page = new classPageVisual();
            // Text without a Gender line gives null.
            Assert.Null(page.ParseTextForCharacter("just a note\n", "Note"));
            WriteThinker.CharacterInDialogClass c = page.ParseTextForCharacter("Gender: robot\nPriority: high\nAlias:  Rob \n", "Robo");
            // An unknown gender falls back to Male, a Priority that is not a number to Tilt 0, and
            // a single alias is trimmed of the spaces around it.
            Assert.Equal(WriteThinker.CharacterInDialogClass.gender.Male, c.Gender);
            Assert.Equal(0, c.Tilt);
            Assert.Equal(new[] { "Rob" }, c.Alias);
            // "Other" maps to gender.Other.
            Assert.Equal(WriteThinker.CharacterInDialogClass.gender.Other, page.ParseTextForCharacter("Gender: Other\n", "X").Gender);
        }
    }
}
