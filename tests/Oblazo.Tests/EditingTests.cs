/*
 * Drives the notebook program's editing, linking and StickIt features end to end through its real
 * windows under Mono's X11 backend. Each test runs inside Page, which starts fMain, opens a
 * notebook on a fresh note page named Notes, runs the test's job and exits through the menu.
 * Private controls are reached by reflection through Get, and clicks, keys, mouse events and
 * context menus are delivered either through the program's own handlers or as raw window messages
 * into WndProc. Modal dialogs are answered by handlers registered before the action that shows
 * them: Ui.WhenShown for the program's forms, Answer for system dialogs. Each instance points the
 * program's data at its own temporary folder, and Dispose puts the overrides back and removes it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CoreUtilities;
using DrawingTest;
using RichTextBoxLinks;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    /// <summary>
    /// The editing, linking and StickIt jobs of the notebook window, run from its menus, toolbars
    /// and keys as fMain hosts it.
    /// </summary>
    public class EditingTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, named with a GUID in hex without dashes, so tests do
        /// not share notebook data.
        /// </summary>
        readonly string data = Path.Combine(Path.GetTempPath(), "edit-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by Page and kept after it returns, so a test can inspect what Ui recorded as shown,
        /// as the link test does with Shown[1].
        /// </summary>
        Ui ui;

        /// <summary>
        /// Points the program's data path at the test folder and its message server at a loopback
        /// address before any window opens.
        /// </summary>
        public EditingTests()
        {
            Directory.CreateDirectory(data);
            Paths.OverridePathForUSBDrive = data;
            // A loopback address keeps the program from reaching any outside message server during
            // the test.
            Properties.Settings.Default["MessageServer"] = "http://127.0.0.1:9/";
        }

        /// <summary>
        /// Restores the overrides set by the constructor and by the file-link test, which swaps
        /// General.StartProcess for a recorder, before the folder is deleted.
        /// </summary>
        public void Dispose()
        {
            Paths.OverridePathForUSBDrive = "";
            General.StartProcess = System.Diagnostics.Process.Start;
            try { Directory.Delete(data, true); }
            catch (IOException) { } // a closing window may still be writing its files
        }

        /// <summary>Starts the program, opens a notebook window on a new page holding text, runs the job, exits.</summary>
        void Page(string text, Action<fMain, MdiMainForm> job, params string[] answers)
        {
            // Ui gets its answers in order: "OK" first, then the test's own answers, then "No";
            // the link test adds one "OK" for the message shown when a link can't be made.
            ui = new Ui(new[] { "OK" }.Concat(answers).Concat(new[] { "No" }).ToArray());
            ui.Run(() =>
            {
                // Each test builds its own fMain, so the static reference is cleared first rather
                // than carried over from a previous test.
                Program.AppMainForm = null;
                fMain main = new fMain();
                main.Show();
                // Lets the new window handle its pending messages before any menu is clicked.
                Application.DoEvents();
                // Opens a notebook as an MDI child; the cast below relies on it being the active
                // child.
                Click(main, "menuOpenNew");
                MdiMainForm notebook = (MdiMainForm)main.ActiveMdiChild;
                // Every test works on this page named Notes, and tests that add more pages return
                // to it by this name.
                AddPage(main, "Notes", _Header.pagetype.note);
                // Set after the page exists, so the text lands on Notes; any formatting is applied
                // later by the job.
                notebook.richText.Text = text;
                job(main, notebook);
                // Exit goes through the menu, so the program's close path runs in every test, and
                // any prompt it raises takes the answers still queued in Ui.
                Click(main, "menuExitToolStripMenuItem");
            });
        }

        /// <summary>
        /// Walks from the object's own type up through its base types; DeclaredOnly makes each step
        /// see only the fields that type declares, so a private field of a base class is still
        /// found on its own level. Returns default(T), which is null for controls, when no type
        /// declares the name.
        /// </summary>
        static T Get<T>(object owner, string field)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            return default(T);
        }

        /// <summary>
        /// A wrong name gives null from Get and so a NullReferenceException here rather than a
        /// silent miss.
        /// </summary>
        static void Click(object owner, string item)
        {
            Get<ToolStripItem>(owner, item).PerformClick();
        }

        /// <summary>
        /// Calls fMain's own key handler directly, so shortcuts are tested without focus or a
        /// window manager deciding where the key goes.
        /// </summary>
        static void Key(fMain main, Keys keys)
        {
            main.fMain_KeyDown(main, new KeyEventArgs(keys));
        }

        /// <summary>Answers the next system dialog (font, colour, file) as soon as it shows: fill, then OK.</summary>
        static void Answer<T>(Action<T> fill) where T : CommonDialog
        {
            // Polls every 50 ms on the UI thread; the modal dialog runs its own message loop, so
            // ticks keep arriving while the click that showed it is still blocked, which is why
            // Answer must be called before that click.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The dialog's window is a form type nested inside CommonDialog; matching on that
                // finds font, colour and file dialogs alike.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog));
                if (form == null)
                    return;
                // Stopped before filling, so one call answers one dialog and a later dialog needs
                // another call.
                timer.Stop();
                // The form's owner field leads back to the CommonDialog object whose controls fill
                // sets.
                T dialog = Get<T>(form, "owner");
                // After fill, OK is pressed; where okButton is not found Get returns null, and the
                // ?? falls back to openSaveButton, as for file dialogs.
                fill(dialog);
                (Get<Button>(dialog, "okButton") ?? Get<Button>(dialog, "openSaveButton")).PerformClick();
            };
            timer.Start();
        }

        /// <summary>Opens c's context menu as the keyboard's menu key does.</summary>
        static void MenuKey(Control c)
        {
            // Sends the context-menu message to c's window procedure with c's handle as the source
            // and -1 as the position, which marks the request as coming from the keyboard rather
            // than from a mouse point.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { Message.Create(c.Handle, 0x7B, c.Handle, (IntPtr)(-1)) });
        }

        /// <summary>Presses End in the box as the keyboard does; Mono's RichTextBox fails then on a selection past the text.</summary>
        static void End(Control c)
        {
            // A key-down message for End goes through WndProc, so the box moves its caret and
            // selection as it does for real input.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { Message.Create(c.Handle, 0x100, (IntPtr)Keys.End, IntPtr.Zero) });
        }

        /// <summary>Types text into c as the keyboard does, a character at a time.</summary>
        static void Type(Control c, string text)
        {
            // Each character is its own character message, so the box's typing path runs once per
            // character, as the undo test needs; "\r" types a line break.
            foreach (char ch in text)
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { Message.Create(c.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });
        }

        /// <summary>Sends these mouse events of the left button to the box, on the character at index.</summary>
        static void Mouse(RichTextBox box, int index, params string[] events)
        {
            // The point is the character's top-left corner; the 1 and 2 pixel offsets land the
            // events inside the character instead of on its edge.
            Point p = box.GetPositionFromCharIndex(index);
            // Event names are protected Control methods such as OnMouseDown, invoked by reflection
            // in the order given, all at the same point with the left button and a click count of
            // 1.
            foreach (string e in events)
                typeof(Control).GetMethod(e, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X + 1, p.Y + 2, 0) });
        }

        /// <summary>Double-clicks the word at index as the mouse does (Mono selects the space after it too).</summary>
        static void DoubleClick(RichTextBox box, int index)
        {
            // Two press-release pairs at the same point, back to back, make the double-click that
            // D1 uses to select a word.
            Mouse(box, index, "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp");
        }

        /// <summary>
        /// Runs c's OnKeyDown directly, reaching the control's own key handling without focus or
        /// message routing; the full-screen editor is closed this way with F11.
        /// </summary>
        static void Press(Control c, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>
        /// Native X11 call that Activate uses to write a property on the root window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libX11")]
        static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int elements);

        /// <summary>Makes form the active window as a window manager would (Xvfb runs none), for Form.ActiveForm.</summary>
        static void Activate(Form form)
        {
            // Mono keeps its X11 display, root window and the active-window atom in static fields
            // of XplatUIX11, read here by reflection.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            Func<string, IntPtr> field = name => (IntPtr)x11.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            IntPtr window = form.Handle;
            // Writes the form's handle as the one 32-bit item of the active-window property on the
            // root window, replacing any earlier value, so that Form.ActiveForm reports this form.
            XChangeProperty(field("DisplayHandle"), field("RootWindow"), field("_NET_ACTIVE_WINDOW"), (IntPtr)33, 32, 0, ref window, 1);
        }

        /// <summary>Adds a page of that type through Notebook > Add Page and its dialog.</summary>
        static void AddPage(fMain main, string name, _Header.pagetype type)
        {
            // Registered before the menu click because the Add Page dialog is shown by that click
            // and must be answered while it is open.
            Ui.WhenShown<fAddPage>(dialog =>
            {
                dialog.textPageName.Text = name;
                // The dialog's option buttons are matched by the enum's description text, not by
                // the enum value.
                dialog.SetSelectedButton(EnumDescConverter.GetEnumDescription(type));
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Click(main, "addPageToolStripMenuItem");
        }

        /// <summary>Adds a table page of "roll result" rows, each naming the next table.</summary>
        static void Table(fMain main, MdiMainForm notebook, string name, string[] rows, string next)
        {
            // Adding the page leaves it current, so notebook.Page is the new table page the rows
            // go into.
            AddPage(main, name, _Header.pagetype.TABLE);
            // Each row splits on spaces into roll and result, with next as the third column: "4-6
            // shy" with next "Quirk" adds 4-6, shy, Quirk.
            foreach (string row in rows)
                ((classPageTable)notebook.Page).dataSource.Tables[0].Rows.Add(row.Split(' ')[0], row.Split(' ')[1], next);
            // Ctrl+S saves the table page, so its rows are stored before the test moves on and
            // Generate Personality can read them by table name.
            Key(main, Keys.Control | Keys.S);
        }

        /// <summary>Clicks the link with that text (caption#key) in the notebook's text.</summary>
        static void Follow(MdiMainForm notebook, string link)
        {
            // Raises the box's LinkClicked event with the link text, as a click on a link would;
            // the text is caption and key joined by #, without the guillemets shown around it.
            typeof(RichTextBox).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(notebook.richText, new object[] { new LinkClickedEventArgs(link) });
        }

        /// <summary>Clicks the box on that character as the mouse does, Shift held or not.</summary>
        static void ClickAt(RichTextBoxEx box, int index, bool shift = false)
        {
            // Mono's X11 keyboard keeps a table of key states; setting the Shift entry's high bit
            // makes code that checks modifier keys during the click see Shift held.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = x11.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            keys[0x10] = (byte)(shift ? 0x80 : 0);
            // A move comes before the press, as a real pointer arrives at the character first.
            Mouse(box, index, "OnMouseMove", "OnMouseDown", "OnMouseUp");
            // Cleared afterwards so later clicks in the same test are plain.
            keys[0x10] = 0;
        }

        /// <summary>Goes to a page and gives it this text.</summary>
        static RichTextBoxEx Write(MdiMainForm notebook, string page, string text)
        {
            // GoToPage first, so the text replaces that page's content rather than the one
            // currently shown; the returned box is the notebook's, reused across pages.
            notebook.GoToPage(page);
            notebook.richText.Text = text;
            return notebook.richText;
        }

        static ToolStripItem Tool(VirtualDesktop desk, string name)
        {
            // Searches every nested control named toolStrip1 and takes the first that has an item
            // by that name; First throws if none does.
            return desk.Controls.Find("toolStrip1", true).Cast<ToolStrip>().Select(t => t.Items[name]).First(i => i != null);
        }

        static NotePanel[] Notes(VirtualDesktop desk)
        {
            // Panels tagged IGNORE_ME_TAG are left out so only the user's notes count, which lets
            // tests call Single on the result.
            return desk.Canvas.Controls.OfType<NotePanel>().Where(n => (string)n.Tag != VirtualDesktop.IGNORE_ME_TAG).ToArray();
        }

        static RichTextBox NoteText(NotePanel note)
        {
            // A note's text sits in a RichTextFull control named textbox inside panel1; its inner
            // RichTextBox is what tests select and style.
            return ((VisualDeskLibrary.RichTextFull)DrawingTest.Appearance.GetControlIfItExists(note.panel1, "textbox")).richText;
        }

        [Fact]
        public void D1_ToolbarAndKeysStyleTheSelection_AndTheToolbarFollowsIt_NoStyleSpillsOverALineBreak()
        {
            Page("hello world", (main, notebook) =>
            {
                RichTextBoxEx text = notebook.richText;
                // In "hello world" a double-click at 1 selects "hello" and, on Mono, the space
                // after it.
                DoubleClick(text, 1);
                Click(notebook, "buttonBold");
                Click(notebook, "buttonItalic");
                Click(notebook, "buttonUnderline");
                Click(notebook, "buttonStrikeout");
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, text.SelectionFont.Style);
                Assert.True(Get<ToolStripButton>(notebook, "buttonBold").Checked);
                // Selecting the unstyled word "world" must uncheck Bold, so the toolbar follows
                // the selection both ways.
                DoubleClick(text, 7);
                Assert.False(Get<ToolStripButton>(notebook, "buttonBold").Checked);
                Key(main, Keys.Control | Keys.B);
                Key(main, Keys.Control | Keys.I);
                Key(main, Keys.Control | Keys.U);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, text.SelectionFont.Style);
                Assert.True(Get<ToolStripButton>(notebook, "buttonItalic").Checked);
                // Save, then one more style change: the page must count as unsaved again.
                Key(main, Keys.Control | Keys.S);
                Key(main, Keys.Control | Keys.B);
                Assert.False(notebook.PageSaved);
                text.Text = "red fox\nBlue sky";
                // In "red fox\nBlue sky" the double-click at 5 takes "fox" and, on Mono, the break
                // after it; italic must stop at the break, so 4 to 6 are italic and "B" at 8 is
                // not.
                DoubleClick(text, 5);
                Key(main, Keys.Control | Keys.I);
                text.Select(4, 3);
                Assert.True(text.SelectionFont.Italic);
                text.Select(8, 1);
                Assert.False(text.SelectionFont.Italic);
                // A selection dragged over a line break.
                text.Text = "aa one\nbb two";
                // Press at 3, the "o" of "one", then move to 11 and release; the selection runs
                // from 3 up to but not including 11, "one\nbb t".
                Mouse(text, 3, "OnMouseDown");
                text.Capture = true; // as a press does: Mono drags a selection only then
                Mouse(text, 11, "OnMouseMove", "OnMouseUp");
                Key(main, Keys.Control | Keys.B);
                Key(main, Keys.Control | Keys.I);
                Key(main, Keys.Control | Keys.U);
                Assert.Equal("one\nbb t", text.SelectedText);
                // Index 10 is the last selected character, "t", and carries all three styles;
                // index 11, "w", lies just past the drag and must stay plain.
                text.Select(10, 1);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, text.SelectionFont.Style);
                text.Select(11, 1);
                Assert.False(text.SelectionFont.Bold);
            });
        }

        [Fact]
        public void D1_ItalicOnAnEmptyLastLineAfterABoldWord_StylesWhatIsTypedNext()
        {
            Page("red fox", (main, notebook) =>
            {
                RichTextBoxEx text = notebook.richText;
                // Double-click at 5 selects "fox" for bold.
                DoubleClick(text, 5);
                Key(main, Keys.Control | Keys.B);
                Mouse(text, 0, "OnMouseDown", "OnMouseUp");
                End(text); // the caret types in bold after "fox", and on the new line
                // The text becomes "red fox\n", so the new last line starts at index 8.
                Type(text, "\r");
                Key(main, Keys.Control | Keys.I);
                Type(text, "cat");
                // "cat" sits at 8 to 10; its middle letter at 9 must carry the bold kept from
                // "fox" plus the italic set on the empty line.
                text.Select(9, 1);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, text.SelectionFont.Style);
            });
        }

        [Fact]
        public void D2_HeadingsDefaultFontFontDialogAndBackgroundColour()
        {
            Page("Title body", (main, notebook) =>
            {
                RichTextBoxEx text = notebook.richText;
                // Select "Title", the first five characters.
                text.Select(0, 5);
                Click(notebook, "buttonHeading1");
                // Heading 1 gives size 20 bold, Heading 3 turns it bold italic, and No Formatting
                // brings it back to 12 and not bold.
                Assert.Equal(20, text.SelectionFont.Size);
                Assert.True(text.SelectionFont.Bold);
                Click(notebook, "buttonHeading3");
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, text.SelectionFont.Style);
                Click(notebook, "bNoFormatting");
                Assert.Equal(12, text.SelectionFont.Size);
                Assert.False(text.SelectionFont.Bold);
                // Saved before the font change, so the unsaved check after the font dialog proves
                // the dialog marks the page changed.
                Key(main, Keys.Control | Keys.S);
                // Registered before the click: it picks 36 in the dialog's size list, then OK is
                // pressed.
                Answer<FontDialog>(d => { ListBox sizes = Get<ListBox>(d, "fontsizeListBox"); sizes.SelectedIndex = sizes.FindStringExact("36"); });
                Click(notebook, "toolStripButtonFont");
                Assert.Equal(36, text.SelectionFont.Size);
                Assert.False(notebook.PageSaved);
                Answer<ColorDialog>(d => Get<Panel>(d, "selectedColorPanel").BackColor = Color.Red);
                Click(notebook, "backgroundColorToolStripMenuItem");
                // Compared as ARGB because Color equality also compares names, and a colour read
                // back from the box may not be the named Red.
                Assert.Equal(Color.Red.ToArgb(), text.SelectionBackColor.ToArgb());
            });
        }

        [Fact]
        public void D3_D4_D5_AlignmentBulletsLinesHighlightAndZoom()
        {
            Page("one\ntwo", (main, notebook) =>
            {
                RichTextBoxEx text = notebook.richText;
                // An empty selection at 0, so alignment applies to the caret's paragraph.
                text.Select(0, 0);
                Click(notebook, "buttonCenter");
                Assert.Equal(HorizontalAlignment.Center, text.SelectionAlignment);
                Click(notebook, "buttonRight");
                Assert.Equal(HorizontalAlignment.Right, text.SelectionAlignment);
                Click(notebook, "buttonLeft");
                Assert.Equal(HorizontalAlignment.Left, text.SelectionAlignment);
                text.SelectAll();
                Click(notebook, "numberBulletToolStripMenuItem");
                // Numbering turns each selected line into "n. text"; a second numbered click and
                // then plain bullets must leave dashes only.
                Assert.Equal("1. one\n2. two", text.Text);
                text.SelectAll();
                Click(notebook, "numberBulletToolStripMenuItem");
                text.SelectAll();
                Click(notebook, "normalBulletToolStripMenuItem");
                Assert.Equal("- one\n- two", text.Text);

                text.Text = "Title\nbody";
                // Each case is a menu item, then the colour and style it must give.
                foreach (var line in new[] { Tuple.Create("sectionTitleToolStripMenuItem", Color.Blue, FontStyle.Bold), Tuple.Create("blackSectionTitleToolStripMenuItem", Color.Black, FontStyle.Bold), Tuple.Create("exampleToolStripMenuItem", Color.DarkGreen, FontStyle.Italic), Tuple.Create("linkToolStripMenuItem", Color.Blue, FontStyle.Underline) })
                {
                    // The caret sits at 2 inside "Title" and the check reads all five characters,
                    // so each item must style the whole line, not just the caret.
                    text.Select(2, 0);
                    Click(notebook, line.Item1);
                    text.Select(0, 5);
                    Assert.Equal(line.Item2.ToArgb(), text.SelectionColor.ToArgb());
                    Assert.Equal(line.Item3, text.SelectionFont.Style);
                }
                text.Select(6, 4);
                Click(notebook, "highlightToolStripMenuItem");
                Assert.Equal(Color.Yellow, text.SelectionBackColor);
                // Caret at the very end, so the black line is appended: 40 underscores then a line
                // break.
                text.Select(text.Text.Length, 0);
                Click(notebook, "blackLineToolStripMenuItem");
                Assert.EndsWith(new string('_', 40) + "\n", text.Text);

                // Two zoom clicks must end at a factor of 1.5.
                Click(notebook, "bZoom");
                Click(notebook, "bZoom");
                Assert.Equal(1.5f, text.ZoomFactor);
            });
        }

        [Fact]
        public void D6_EditMenuAndContextMenuReachTheText_LookupWordAtTheCaret_AndShowEditbar()
        {
            Page("bold plain", (main, notebook) =>
            {
                RichTextBoxEx text = notebook.richText;
                text.Select(0, 4);
                Click(notebook, "buttonBold");
                Click(main, "copyToolStripMenuItem");
                // Caret at 10, the end of "bold plain".
                text.Select(10, 0);
                // Paste to match drops the copied bold, so the pasted "o" at 11 is plain; undo
                // then removes the whole paste.
                Click(notebook, "pasteToMatchToolStripMenuItem");
                Assert.Equal("bold plainbold", text.Text);
                text.Select(11, 1);
                Assert.False(text.SelectionFont.Bold);
                Click(main, "undoToolStripMenuItem");
                Assert.Equal("bold plain", text.Text);
                text.Select(10, 0);
                // A plain paste keeps the source's bold.
                Click(notebook, "pasteToolStripMenuItem");
                text.Select(11, 1);
                Assert.True(text.SelectionFont.Bold);
                // Cutting "bold " leaves "plainbold"; clearing "plain" then leaves "bold".
                text.Select(0, 5);
                Click(main, "cutToolStripMenuItem");
                Assert.Equal("plainbold", text.Text);
                text.Select(0, 5);
                Click(main, "clearToolStripMenuItem");
                Assert.Equal("bold", text.Text);
                Click(main, "selectAllToolStripMenuItem");
                Assert.Equal(4, text.SelectionLength);

                text.Text = "the cat sat.";
                string looked = null;
                // Registered before the lookup so the new-word form is read and closed as soon as
                // it shows; its title must start with the word at the caret.
                Ui.WhenShown<RichBoxLinks.FormAddNewWord>(f => { looked = f.Text; f.Close(); });
                // Caret at 5, inside "cat", with nothing selected.
                text.Select(5, 0);
                // The context menu is opened by the menu key before its item is clicked, so the
                // menu is in the state a user would find it in.
                MenuKey(text);
                Click(notebook, "lookupWordToolStripMenuItem");
                Assert.StartsWith("cat", looked);
                MenuKey(text);
                Click(notebook, "showEditbarToolStripMenuItem");
                // The edit bar is a ToolStrip placed inside the text box itself.
                ToolStrip bar = text.Controls.OfType<ToolStrip>().Single();
                Assert.True(bar.Visible);
                ToolStripItem[] items = bar.Items.Cast<ToolStripItem>().ToArray();
                Assert.All(items, i => Assert.True(i.Owner == bar && i.Width > 0));
                // Each item starts at or right of where the one before it ends, so none overlap.
                Assert.All(items.Skip(1), i => Assert.True(i.Bounds.Left >= items[Array.IndexOf(items, i) - 1].Bounds.Right));
                ToolStripTextBox find = items.OfType<ToolStripTextBox>().Single();
                // The find box takes focus, and a point 60 pixels into it hits its inner TextBox,
                // so clicks there reach the box and not the strip.
                Assert.True(find.Focused);
                Assert.Same(find.TextBox, bar.GetChildAtPoint(new Point(find.Bounds.Left + 60, find.Bounds.Top + 5)));
            });
        }

        [Fact]
        public void B10_PageSwitchesAndTheFullScreenEditorKeepTheTextAsTyped_AndSelectAllDeleteSavesABackupFirst()
        {
            Page("one\ntwo", (main, notebook) =>
            {
                // The page's file path is taken now, while Notes is current, for the backup check
                // at the end.
                string file = fMain.FixPageFileName(notebook.Page.FileName, notebook.Page.DeviceType);
                AddPage(main, "Other", _Header.pagetype.note);
                // Two rounds of leaving and returning: each return must show one more x,
                // "one\ntwo" then "one\ntwox", so a switch keeps what was appended.
                for (int i = 0; i < 2; i++)
                {
                    notebook.GoToPage("Notes");
                    Assert.Equal("one\ntwo" + new string('x', i), notebook.richText.Text);
                    notebook.richText.AppendText("x");
                    notebook.GoToPage("Other");
                }
                notebook.GoToPage("Notes");
                // The full-screen editor closes itself on F11, through its own key method.
                Ui.WhenShown<fFullScreen>(full => Press(full, Keys.F11));
                // fMain's F11 needs the main form active, and Xvfb has no window manager to make
                // it so.
                Activate(main);
                Key(main, Keys.F11);
                Assert.Equal("one\ntwoxx", notebook.richText.Text);
                notebook.richText.AppendText("\n");
                notebook.richText.Focus();
                // Selecting all and deleting wipes the page; switching away saves it, and a
                // .backup holding the old text with "twoxx" must be written first.
                Click(main, "selectAllToolStripMenuItem");
                notebook.richText.SelectedText = "";
                notebook.GoToPage("Other");
                Assert.Contains("twoxx", File.ReadAllText(file + ".backup"));
            });
        }

        [Fact]
        public void D_EditUndoAfterAPageSwitch_TakesBackTheTypingOnThePageShown_OffTheScreenToo()
        {
            Page("first page\nof two lines", (main, notebook) =>
            {
                AddPage(main, "Other", _Header.pagetype.note);
                Write(notebook, "Other", "kept");
                // Typing goes into Notes and then into Other; Edit > Undo must take back only the
                // typing on Other, the page shown, leaving "kept".
                foreach (string page in new[] { "Notes", "Other" })
                {
                    notebook.GoToPage(page);
                    Type(notebook.richText, "typed");
                }
                Click(main, "undoToolStripMenuItem");
                Assert.Equal("kept", notebook.richText.Text);
                // Typing after a line break, undone by Edit > Undo and by Ctrl+Z, leaves the screen too.
                RichTextBox text = notebook.richText;
                // RichTextBoxEx's ProcessCmdKey is called directly with Ctrl+Z for the second
                // round, with an empty Message.
                MethodInfo cmdKey = typeof(RichTextBoxEx).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
                // Two rounds, one per undo route, each starting from "kept".
                foreach (Action undo in new Action[] { () => Click(main, "undoToolStripMenuItem"), () => cmdKey.Invoke(text, new object[] { new Message(), Keys.Control | Keys.Z }) })
                {
                    text.Select(text.TextLength, 0);
                    Type(text, "\rzzz");
                    // Screen position of the first z, taken while the typing is still there.
                    Point z = text.GetPositionFromCharIndex(text.TextLength - 3);
                    // Events are pumped before and after the undo so the box paints the typing and
                    // then its removal.
                    Application.DoEvents();
                    undo();
                    Application.DoEvents();
                    Assert.DoesNotContain("z", text.Text);
                    // A strip 40 pixels wide and a line high, starting 4 pixels right of where
                    // "zzz" began; after undo its captured pixels must not count as inked by
                    // KeeperHarness.Inked.
                    Rectangle r = text.RectangleToScreen(new Rectangle(z.X + 4, z.Y, 40, text.Font.Height));
                    Bitmap shown = new Bitmap(r.Width, r.Height);
                    Graphics.FromImage(shown).CopyFromScreen(r.Location, Point.Empty, r.Size);
                    Assert.False(KeeperHarness.Inked(shown));
                    // Reset for the next round.
                    text.Text = "kept";
                }
            });
        }

        [Fact]
        public void D6_APageSwitchWithTheCaretAtTheEnd_ThenSelectAll_KeepTheSelectionWithinTheText()
        {
            Page("a much longer first page", (main, notebook) =>
            {
                // Notes gets 25 characters, so a caret at its end lies past the end of the
                // 3-character Short page.
                RichTextBoxEx text = Write(notebook, "Notes", "a much longer first page\n");
                AddPage(main, "Short", _Header.pagetype.note);
                Write(notebook, "Short", "hi\n");
                notebook.GoToPage("Notes");
                text.Select(text.TextLength, 0);
                notebook.GoToPage("Short");
                // End and then Select All must work on the short page right after the caret was
                // placed at the long page's end.
                End(text);
                text.Focus();
                Click(main, "selectAllToolStripMenuItem");
                Assert.Equal("hi\n", text.SelectedText);
                End(text);
            });
        }

        [Fact]
        public void D7_D8_SpellcheckChangesAWord_AndInsertTemplateLoadsTheFileThenPastesTheOldTextBack()
        {
            Page("The wrod is here", (main, notebook) =>
            {
                // The spell-check form is found by its title; its Change button sits in a
                // FlowLayoutPanel and is pressed once, for "wrod".
                Ui.WhenShown<Form>(f => f.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == "Change").PerformClick(), f => f.Text.StartsWith("Spell Check"));
                Click(main, "spellcheckToolStripMenuItem");
                Assert.Equal("The word is here", notebook.richText.Text);

                // A small RTF template holding "Name: " and a paragraph break, written into the
                // program's template folder.
                string template = Path.Combine(main.paths.TemplatePath, "character.rtf");
                File.WriteAllText(template, @"{\rtf1\ansi Name: \par}");
                Answer<OpenFileDialog>(d => Get<ComboBox>(d, "fileNameComboBox").Text = template);
                Click(main, "insertTemplateToolStripMenuItem");
                // The template's text comes first and the old text follows it, with at most one
                // trailing line break, and the page is left unsaved.
                Assert.Matches(@"^Name: The word is here\n?$", notebook.richText.Text);
                Assert.False(notebook.PageSaved);
                // A paste and End after the template insert must run without failing.
                Click(main, "pasteToolStripMenuItem");
                End(notebook.richText);
            });
        }

        [Fact]
        public void F11_FullScreenEditorTakesTheFormatKeys_AndKeepsTheEdits()
        {
            Page("hello world", (main, notebook) =>
            {
                // Italic on "world", then a save, so the full-screen editor opens on a saved page.
                notebook.richText.Select(6, 5);
                Key(main, Keys.Control | Keys.I);
                Key(main, Keys.Control | Keys.S);
                // Everything done in the full-screen editor happens in this handler, which runs
                // when the editor shows after the F11 key below.
                Ui.WhenShown<fFullScreen>(full =>
                {
                    // The editor is made the active form before its own keys are used.
                    Activate(full);
                    full.richText.Select(6, 5);
                    Assert.True(full.richText.SelectionFont.Italic);
                    full.richText.Select(0, 5);
                    // Ctrl+B goes straight to the editor's box as a key-down, bolding "hello".
                    Press(full.richText, Keys.Control | Keys.B);
                    full.richText.Select(11, 0);
                    full.richText.SelectedText = "!";
                    // The hide, line-between and online-format controls are worked once each, and
                    // the text must still read "hello world!" afterwards.
                    Get<Button>(full, "bToggleHide").PerformClick();
                    Get<CheckBox>(full, "checkBoxLineBetween").Checked = true;
                    Get<Button>(full, "bOnlineFormat").PerformClick();
                    Assert.Equal("hello world!", full.richText.Text);
                    Press(full, Keys.F11);
                });
                Activate(main);
                Key(main, Keys.F11);
                RichTextBoxEx text = notebook.richText;
                // Back in the notebook the edits are in, the page is unsaved, and "hello" keeps
                // the bold given in full screen; Trim allows for added whitespace.
                Assert.False(notebook.PageSaved);
                Assert.Equal("hello world!", text.Text.Trim());
                text.Select(text.Text.IndexOf("hello"), 5);
                Assert.True(text.SelectionFont.Bold);
            });
        }

        [Fact]
        public void D9_D10_CycleViewsOnATablePage_AndGeneratePersonalityRollsTheTableAndItsNextTable_IntoTheSelection()
        {
            Page("", (main, notebook) =>
            {
                ToolStripButton cycle = Get<ToolStripButton>(notebook, "toolViewCycle");
                // On a note page the view-cycle button is off; adding table pages turns it on.
                Assert.False(cycle.Enabled);
                // Quirk has one row; Personality's rows name Quirk as their next table.
                Table(main, notebook, "Quirk", new[] { "1-6 stutters" }, "");
                Table(main, notebook, "Personality", new[] { "1-3 brave", "4-6 shy" }, "Quirk");
                Assert.True(cycle.Enabled);
                Panel pieces = Get<Panel>(notebook, "panelPieces");
                RichTextBoxEx text = notebook.richText;
                // Table view starts with the text docked at the bottom; the cycle then goes text
                // hidden, text filling without pieces, and back to the start.
                Assert.Equal(DockStyle.Bottom, text.Dock);
                cycle.PerformClick();
                Assert.False(text.Visible);
                cycle.PerformClick();
                Assert.True(text.Visible && !pieces.Visible && text.Dock == DockStyle.Fill);
                cycle.PerformClick();
                Assert.True(text.Visible && pieces.Visible && text.Dock == DockStyle.Bottom);

                // The table used by Generate Personality is read from the saved UserInfo, so each
                // change is saved before the click.
                UserInfo info = UserInfo.LoadUserInfo();
                // Notes is a note page, not a table, so generating must leave "He is X" as it was.
                info.RandomTableToUse = "Notes";
                UserInfo.SaveUserInfo(info);
                notebook.GoToPage("Notes");
                text.Text = "He is X";
                // Select the "X" at index 6.
                text.Select(6, 1);
                Click(notebook, "generatePersonalityToolStripMenuItem");
                Assert.Equal("He is X", text.Text);
                info.RandomTableToUse = "Personality";
                UserInfo.SaveUserInfo(info);
                Click(notebook, "generatePersonalityToolStripMenuItem");
                // With Personality the X is replaced by a roll on it and then on Quirk, each
                // result after a space and ending in a line break; the selection covers the
                // inserted text without its last break.
                Assert.Matches(@"^He is  (brave|shy)\n stutters\n$", text.Text);
                Assert.Matches(@"^ (brave|shy)\n stutters$", text.SelectedText);
                End(text);
            });
        }

        [Fact]
        public void D9_ANewTable_KeepsTheFirstValueTypedInItsGrid()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Personality", _Header.pagetype.TABLE);
                // The new table page's grid; OnEnter is raised as if focus arrived there before a
                // cell is edited.
                DataGrid grid = Get<tablePanel>(notebook, "table").dataGrid1;
                typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
                // The first column's edit box; typing "1" there goes into the cell being edited.
                Control box = ((DataGridTextBoxColumn)grid.TableStyles[0].GridColumnStyles[0]).TextBox;
                Type(box, "1");
                // Moving to the next row commits the edit, so the table's first row must then hold
                // "1" under Roll.
                grid.CurrentCell = new DataGridCell(1, 0);
                Assert.Equal("1", ((classPageTable)notebook.Page).dataSource.Tables[0].Select().Select(r => r["Roll"]).FirstOrDefault());
            });
        }

        [Fact]
        public void E1_E4_CreateLinkToAPage_AClickGoesThere_AndShiftClickOpensANewWindow()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Villain", _Header.pagetype.note);
                RichTextBoxEx text = Write(notebook, "Notes", "the Villain returns");
                // Select "Villain" in "the Villain returns", 7 characters from 4.
                text.Select(4, 7);
                MenuKey(text);
                Click(notebook, "contextCreateLink");
                // The word becomes a link shown as «caption#key», with key 0 for the first link in
                // the table.
                Assert.Equal("the \u00ABVillain#0\u00BB returns", text.Text);
                // The link table on disk maps key 0 to the target page's GUID and records Notes as
                // the source page.
                LinkTableRecord record = new LinkTable(main.paths.LinkTablePath).GetLinkTableRecord("0");
                Assert.Equal(Data.GetGUIDByPageName("Villain"), record.sFileName);
                Assert.Equal("Notes", record.sSource);

                Follow(notebook, "Villain#0");
                Assert.Equal("Villain", notebook.Page.Page);
                notebook.GoToPage("Notes");
                // Shift goes down first through the box's key handler, then the click itself also
                // reports Shift held.
                Press(text, Keys.Shift | Keys.ShiftKey);
                ClickAt(text, 6, true);
                // Shift-click opens a second notebook window on Villain and leaves the first on
                // Notes.
                Assert.Equal(2, main.MdiChildren.OfType<MdiMainForm>().Count());
                Assert.Equal("Villain", ((MdiMainForm)main.ActiveMdiChild).Page.Page);
                Assert.Equal("Notes", notebook.Page.Page);

                // Caret just before " returns", after the existing link.
                text.Select(text.Text.IndexOf(" returns"), 0);
                MenuKey(text);
                ToolStripComboBox pages = Get<ToolStripComboBox>(notebook, "contextPageCombo");
                // Raised as if the combo's list were opened, then picking Villain inserts a second
                // link, key 1, at the caret.
                typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pages.ComboBox, new object[] { EventArgs.Empty });
                pages.SelectedIndex = pages.Items.IndexOf("Villain");
                Assert.StartsWith("the \u00ABVillain#0\u00BB\u00ABVillain#1\u00BB returns", text.Text);

                // Making a link from "the" must fail; the message is answered with the extra "OK"
                // and must be the second thing Ui saw shown.
                text.Select(0, 3);
                MenuKey(text);
                Click(notebook, "contextCreateLink");
            }, "OK");
            Assert.Equal(English.CannotMakeLink, ui.Shown[1]);
        }

        [Fact]
        public void E2_E4_FileAndWebLinks_AreHandedToTheSystem_AndAMissingFileOpensTheRelinker()
        {
            var opened = new System.Collections.Generic.List<string>();
            // StartProcess is swapped for a recorder so opening files and web pages only logs
            // their names; Dispose restores it.
            General.StartProcess = info => { opened.Add(info.FileName); return null; };
            string plan = Path.Combine(data, "plan.txt"), moved = Path.Combine(data, "plan2.txt");
            File.WriteAllText(plan, "plan");
            Page("the plan and http://example.com/", (main, notebook) =>
            {
                RichTextBoxEx text = notebook.richText;
                text.Select(4, 4);
                // The file dialog answer is registered before the menu opens; the selected "plan"
                // becomes link 0 to plan.txt.
                Answer<OpenFileDialog>(d => Get<ComboBox>(d, "fileNameComboBox").Text = plan);
                MenuKey(text);
                Click(notebook, "contextFileLinkToolStripMenuItem");
                Assert.Equal("the \u00ABplan#0\u00BB and http://example.com/", text.Text);
                text.Select(text.Text.IndexOf("http"), 19);
                MenuKey(text);
                Click(notebook, "contextWebLinkToolStripMenuItem");
                Assert.EndsWith("\u00ABhttp://example.com/#1\u00BB", text.Text);

                // Following the file link and clicking inside the web link must hand the file path
                // and then the URL to StartProcess, in that order.
                Follow(notebook, "plan#0");
                ClickAt(text, text.Text.IndexOf("example"));
                Assert.Equal(new[] { plan, "http://example.com/" }, opened);

                // With the file moved, following its link brings up the relinker; picking the new
                // path must rewrite record 0 to it.
                File.Move(plan, moved);
                Ui.WhenShown<fLinkSearchPopup>(f =>
                {
                    Answer<OpenFileDialog>(d => Get<ComboBox>(d, "fileNameComboBox").Text = moved);
                    ((Button)f.AcceptButton).PerformClick();
                });
                Follow(notebook, "plan#0");
                Assert.Equal(moved, new LinkTable(main.paths.LinkTablePath).GetLinkTableRecord("0").sFileName);
            });
        }

        [Fact]
        public void E5_E3_E4_AQuickBookmark_AnAdvancedLinkToIt_AndAPopupLinkViewerReusedOnTheNextClick()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "World Map", _Header.pagetype.note);
                RichTextBoxEx text = Write(notebook, "World Map", "South lands. North lands.");
                // In "South lands. North lands." index 13 starts "North"; the quick bookmark takes
                // the selected word as its label and the selection start as its position.
                text.Select(13, 5);
                MenuKey(text);
                Click(notebook, "insertQuickBookmarkToolStripMenuItem");
                DataRow mark = main.data.Bookmarks.Rows.Cast<DataRow>().Single(r => (string)r[Data.BookmarkFields.LABEL] == "North");
                Assert.Equal(13, mark[Data.BookmarkFields.POSITION]);
                // The bookmark is also written to the bookmark file straight away.
                Assert.Contains("North", File.ReadAllText(main.data.BookmarkFileName));

                text = Write(notebook, "Notes", "see map, the map");
                // The first link turns "map" at 4 into «map#0», four characters longer, so the
                // second "map", at 13 before, is at 17 when the second link is made.
                AdvancedLink(notebook, 4, 3, "radioPage", "World Map", "North");
                AdvancedLink(notebook, 17, 3, "radioPagePopup", "World Map", null);
                Assert.Equal("see \u00ABmap#0\u00BB, the \u00ABmap#1\u00BB", text.Text);

                Follow(notebook, "map#0");
                Assert.Equal("World Map", notebook.Page.Page);
                // Following the bookmark link shows World Map with the caret on the bookmark, at
                // 13.
                Assert.Equal(13, text.SelectionStart);
                // Caret moved to 20 before leaving, to check that viewing the page in a popup
                // doesn't move it.
                text.Select(20, 0);
                notebook.GoToPage("Notes");
                Follow(notebook, "map#1");
                // Two clicks on the popup link must leave a single fLinkPopup titled with the
                // page, while the notebook stays on Notes.
                Follow(notebook, "map#1");
                fLinkPopup popup = Application.OpenForms.OfType<fLinkPopup>().Single();
                Assert.Equal("World Map", popup.Text);
                Assert.Equal("Notes", notebook.Page.Page);
                popup.Close();
                notebook.GoToPage("World Map");
                // Back on World Map the caret is where it was left.
                Assert.Equal(20, text.SelectionStart);
            });
        }

        /// <summary>
        /// Selects the text, registers the dialog answer, then opens the context menu and clicks
        /// Advanced Linking, which shows the dialog.
        /// </summary>
        static void AdvancedLink(MdiMainForm notebook, int start, int length, string type, string page, string bookmark)
        {
            notebook.richText.Select(start, length);
            LinkDialog(type, page, bookmark);
            MenuKey(notebook.richText);
            Click(notebook, "advancedLinkingToolStripMenuItem");
        }

        /// <summary>Fills the next Advanced Linking dialog with a link of that type to the page, then OK.</summary>
        static void LinkDialog(string type, string page, string bookmark = null, string label = null, string mouseOver = null)
        {
            // type names a radio-button field of the dialog such as radioPage or radioPagePopup;
            // page and bookmark are matched exactly against the combo lists, and label and
            // mouse-over text are filled only when a label is given.
            Ui.WhenShown<fAdvancedLinking>(f =>
            {
                Get<RadioButton>(f, type).Checked = true;
                f.comboPages.SelectedIndex = f.comboPages.FindStringExact(page);
                ComboBox marks = Get<ComboBox>(f, "comboBookmark");
                if (bookmark != null)
                    marks.SelectedIndex = marks.FindStringExact(bookmark);
                if (label != null)
                {
                    f.textBox1.Text = label;
                    f.textBox2.Text = mouseOver;
                }
                Get<Button>(f, "bOK").PerformClick();
            });
        }

        [Fact]
        public void E6_AHotspotOnAnImagePage_IsSavedWithThePage_FollowedInANewWindow_AndDeleted()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Villain", _Header.pagetype.note);
                AddPage(main, "Map", _Header.pagetype.IMAGE);
                // The link dialog answer comes first; Add Hotspot then shows the dialog and puts a
                // button labelled V with that tooltip on the picture.
                LinkDialog("radioPage", "Villain", null, "V", "The villain's lair");
                Click(notebook, "addHotspotToolStripMenuItem");
                // Saved, then to Notes and back, so the hotspot checked below is one rebuilt from
                // the saved page.
                Key(main, Keys.Control | Keys.S);
                notebook.GoToPage("Notes");
                notebook.GoToPage("Map");

                PictureBox picture = Get<PictureBox>(notebook, "pictureBox");
                Button hotspot = picture.Controls.OfType<Button>().Single();
                Assert.Equal(new Size(32, 32), hotspot.Size);
                Assert.Equal("V", hotspot.Text);
                Assert.Equal("The villain's lair", Get<ToolTip>(notebook, "toolTip1").GetToolTip(hotspot));
                // A left click on the hotspot opens the target in a new window while the image
                // page stays in the first.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hotspot, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Equal("Villain", ((MdiMainForm)main.ActiveMdiChild).Page.Page);
                Assert.Equal("Map", notebook.Page.Page);

                ContextMenu menu = Get<ContextMenu>(notebook, "contextHotspot");
                // The menu's source control is set by reflection, as showing the menu on the
                // hotspot would, so its items act on this button.
                typeof(ContextMenu).GetField("src_control", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(menu, hotspot);
                // Edit Link, then Cancel: the hotspot stays as it was.
                Ui.WhenShown<fAdvancedLinking>(f => Get<Button>(f, "bCancel").PerformClick());
                Get<MenuItem>(notebook, "menuItem2").PerformClick();
                Assert.Same(hotspot, picture.Controls.OfType<Button>().Single());
                Assert.Single(((classPageImage)notebook.Page).Hotspots, h => h.nLinkTableKey.ToString() == (string)hotspot.Tag);
                // Delete removes the button, and every hotspot is left with link key -1.
                Get<MenuItem>(notebook, "menuItem1").PerformClick();
                Assert.Empty(picture.Controls.OfType<Button>());
                Assert.All(((classPageImage)notebook.Page).Hotspots, h => Assert.Equal(-1, h.nLinkTableKey));
            });
        }

        [Fact]
        public void S1_S2_S16_AStickItPageShowsTheBoard_TheToolbarFormatsANote_AndTheNotesSaveWithThePage()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Board", _Header.pagetype.visual);
                VirtualDesktop desk = notebook.page_Visual;
                // The board shares the notebook's link table; full use is off inside a notebook,
                // and the notebook's own text box is hidden.
                Assert.Same(main.data.linkTable, desk.Links);
                Assert.False(desk.AllowFullUse);
                Assert.False(notebook.richText.Visible);
                Assert.True(Tool(desk, "toolAddLink").Available);

                Tool(desk, "buttonAddNote").PerformClick();
                NotePanel note = Notes(desk).Single();
                note.appearance.Caption = "Idea";
                RichTextBox text = NoteText(note);
                text.Text = "a dragon";
                text.Focus();
                Application.DoEvents();
                text.Select(2, 6);
                // The notebook's own Bold button styles the selected "dragon" inside the note.
                Click(notebook, "buttonBold");
                Assert.True(text.SelectionFont.Bold);
                // The window title gains a trailing * for unsaved changes; the debug-mode suffix
                // is removed first so the check holds in debug builds too.
                Assert.EndsWith("*", notebook.Text.Replace(" ((DEBUG MODE))", ""));

                MenuKey(text);
                // The note uses the notebook's rich-text context menu, with Create Link hidden
                // there.
                Assert.Same(Get<ContextMenuStrip>(notebook, "contextRichText"), text.ContextMenuStrip);
                Assert.False(Get<ToolStripItem>(notebook, "contextCreateLink").Available);

                // Saved, then away to a note page, where the board is dropped, and back: the note
                // must return with its caption and text.
                Key(main, Keys.Control | Keys.S);
                notebook.GoToPage("Notes");
                Assert.Null(notebook.page_Visual);
                Assert.True(notebook.richText.Visible);
                notebook.GoToPage("Board");
                note = Notes(notebook.page_Visual).Single();
                Assert.Equal("Idea", note.appearance.Caption);
                text = NoteText(note);
                Assert.Equal("a dragon", text.Text.TrimEnd());
            });
        }

        [Fact]
        public void S1_S18_AddingANote_LeavesTheOtherNotesTheirFormattingAndTheFocus()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Board", _Header.pagetype.visual);
                VirtualDesktop desk = notebook.page_Visual;
                Tool(desk, "buttonAddNote").PerformClick();
                RichTextBox first = NoteText(Notes(desk).Single());
                first.Text = "a dragon";
                first.Focus();
                first.Select(2, 6);
                Click(notebook, "buttonBold");
                // Adding a second note must not take the focus from the first or undo its bold.
                Tool(desk, "buttonAddNote").PerformClick();
                Assert.True(first.Focused);
                first.Select(2, 6);
                Assert.True(first.SelectionFont.Bold);
            });
        }

        [Fact]
        public void S18_TheFormatBarStylesANoteEveryTime_ChangeFontToo_AfterWhichTheNoteKeepsTheKeys()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Board", _Header.pagetype.visual);
                Tool(notebook.page_Visual, "buttonAddNote").PerformClick();
                RichTextBox text = NoteText(Notes(notebook.page_Visual).Single());
                text.Text = "a dragon";
                text.Focus();
                text.Select(2, 6);
                // Bold and then italic from the toolbar both reach the note, not only the first
                // click.
                Click(notebook, "buttonBold");
                text.Select(0, 1);
                Click(notebook, "buttonItalic");
                Assert.True(text.SelectionFont.Italic);
                text.Text = "one two\nthree four\nfive six";
                // 18 characters take the first two lines: "one two" is 7, the break 1, "three
                // four" 10.
                text.Select(0, 18);
                Answer<FontDialog>(d =>
                {
                    // The fill first makes the font dialog the active window, as a window manager
                    // would when it opens.
                    Activate(Application.OpenForms.Cast<Form>().First(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog)));
                    ListBox sizes = Get<ListBox>(d, "fontsizeListBox");
                    sizes.SelectedIndex = sizes.FindStringExact("20");
                });
                Click(notebook, "toolStripButtonFont");
                // The window manager activates the main window again once the dialog has gone.
                Activate(main);
                // About 200 ms of pumped events with 10 ms sleeps, letting the activation and
                // focus changes settle before the next click.
                for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                Click(notebook, "buttonBold");
                // Bold must still reach the note after the font change: the selection is intact,
                // bold only, at the size 20 chosen in the dialog.
                Assert.Equal("one two\nthree four", text.SelectedText);
                Assert.Equal(FontStyle.Bold, text.SelectionFont.Style);
                Assert.Equal(20, text.SelectionFont.Size);
            });
        }

        [Fact]
        public void S7_S4_ALinkNoteAndAStoryboardItem_OpenAPageOfTheNotebook()
        {
            Page("", (main, notebook) =>
            {
                AddPage(main, "Villain", _Header.pagetype.note);
                Write(notebook, "Villain", "a bad man");
                AddPage(main, "Board", _Header.pagetype.visual);
                VirtualDesktop desk = notebook.page_Visual;
                // Add Link on the board shows the advanced link dialog, and the answer makes a
                // link note to Villain.
                LinkDialog("radioPage", "Villain");
                Tool(desk, "toolAddLink").PerformClick();
                NotePanel link = Notes(desk).Single();
                Assert.Equal("Villain", link.appearance.Caption);
                // The link note shows the target page's text, and link 0 records Board as its
                // source.
                Assert.Contains("a bad man", NoteText(link).Text);
                LinkTableRecord record = main.data.linkTable.GetLinkTableRecord("0");
                Assert.Equal(Data.GetGUIDByPageName("Villain"), record.sFileName);
                Assert.Equal("Board", record.sSource);

                // Clicking the link note goes to Villain in the same notebook.
                link.OnLinkClicked();
                Assert.Equal("Villain", notebook.Page.Page);
                notebook.GoToPage("Board");

                // page_Visual is read again, as leaving the board page drops it.
                desk = notebook.page_Visual;
                Tool(desk, "addPicPanel").PerformClick();
                GroupEm.groupEms board = desk.Canvas.Controls.OfType<NotePanelStoryboard>().Single().groupEms1;
                // The storyboard's first context item shows a link picker; External Link leads on
                // to the advanced link dialog, answered for Villain.
                Ui.WhenShown<VisualDeskLibrary.fLinkPicker>(f => f.bExternalLink.PerformClick());
                LinkDialog("radioPage", "Villain");
                board.listView.ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal("Villain", board.listView.Items.Cast<ListViewItem>().Single().Text);
                board.listView.Items[0].Selected = true;
                // Activating the selected storyboard item must open its page in the notebook.
                typeof(ListView).GetMethod("OnItemActivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(board.listView, new object[] { EventArgs.Empty });
                Assert.Equal("Villain", notebook.Page.Page);
            });
        }
    }
}
