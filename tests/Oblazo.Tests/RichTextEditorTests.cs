/*
 * Drives the RichTextBoxEx editor through its format bar, context menu, find bar and public
 * methods. Most tests run inside Edit, which shows the editor in a plain form on a UI thread.
 * Helpers find toolbar items by name or caption, reach protected methods such as WndProc,
 * OnMouseUp and ProcessCmdKey by reflection, and answer modal dialogs with a WinForms timer that
 * polls the open forms. The dictionary and versions tests keep their files in a per-instance
 * temporary folder and check what the editor saved there once the form has closed. The static
 * helpers for word counts, link parsing and line spacing are tested without a form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RichBoxLinks;
using RichTextBoxLinks;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    public class RichTextEditorTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder name.
        /// Nothing here creates the folder; the tests pass it to PrepareDictionary and to the
        /// editor's settings.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "rte-" + Guid.NewGuid().ToString("N"));

        /// <summary>Runs body on a UI thread with an editor holding text, shown in a plain form.</summary>
        static void Edit(string text, Action<RichTextBoxEx> body)
        {
            // The form is shown before the text is set, so the box already has a handle and a
            // layout when body runs. Disposing the form at the end also disposes the box and any
            // control the body added to it.
            new Ui().Run(() =>
            {
                using (Form form = new Form())
                {
                    RichTextBoxEx box = new RichTextBoxEx { Dock = DockStyle.Fill, HideSelection = false };
                    form.Controls.Add(box);
                    form.Show();
                    box.Text = text;
                    body(box);
                }
            });
        }

        /// <summary>Clicks the item of the editor's format bar with that name.</summary>
        static void Bar(RichTextBoxEx box, string name)
        {
            // The bar is toggled on only when the parent holds none yet, so later calls reuse the
            // bar that is already there instead of toggling it off. Single throws unless exactly
            // one bar and one strip exist.
            if (!box.Parent.Controls.OfType<controlRichTextFormatBar>().Any())
                box.ToggleFormatBar();
            ToolStrip strip = box.Parent.Controls.OfType<controlRichTextFormatBar>().Single().Controls.OfType<ToolStrip>().Single();
            Item(strip.Items, name).PerformClick();
        }

        /// <summary>
        /// This is a depth-first search. It matches either the designer name (for example
        /// "toolStripButtonBold") or the caption (for example "Copy"), and it descends into
        /// drop-down items. It returns null when nothing matches, so a wrong name fails the test
        /// when the caller clicks on null.
        /// </summary>
        static ToolStripItem Item(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripItem found = i.Name == name || i.Text == name ? i : i is ToolStripDropDownItem ? Item(((ToolStripDropDownItem)i).DropDownItems, name) : null;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>When a window whose title starts with title opens (on this UI thread), act on it once.</summary>
        static void OnShown(string title, Action<Form> act)
        {
            // A WinForms timer ticks on this thread's message loop, so it still fires while a
            // modal dialog opened by the code under test is pumping messages. The timer stops on
            // the first match, so act runs once; while no form matches, it keeps polling every 50
            // ms.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.StartsWith(title));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Opens c's context menu as the keyboard's menu key does.</summary>
        static void MenuKey(Control c)
        {
            // WndProc is protected, so it is reached by reflection; the invoke dispatches
            // virtually, so the control's own override handles the message. The lParam of -1 marks
            // the context menu as opened from the keyboard rather than at a mouse position.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { Message.Create(c.Handle, 0x7B, c.Handle, (IntPtr)(-1)) });
        }

        static void Press(Control form, string button)
        {
            // Only the controls one level below the form's direct children are searched, for
            // example buttons inside a panel. A button placed directly on the form would not be
            // found, and First throws when no button has that text.
            form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        [Fact]
        public void D1_FormatBarStylesTheSelection_AndBoldSurvivesRtf()
        {
            Edit("hello world", box =>
            {
                box.Select(0, 5);
                // Each button toggles its style on the selected range, so after four clicks
                // "hello" carries all four styles. The second Italics click below removes only the
                // italics.
                foreach (string b in new[] { "toolStripButtonBold", "toolStripButtonItalics", "toolStripButtonUnderline", "toolStripButtonStrikeThru" })
                    Bar(box, b);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, box.SelectionFont.Style);
                Bar(box, "toolStripButtonItalics");
                // Loading the RTF into a second box shows that the styles live in the RTF itself
                // and not only in the live control. The copy is parented to the form, so it is
                // disposed with it.
                var copy = new RichTextBoxEx();
                box.Parent.Controls.Add(copy);
                copy.Rtf = box.Rtf;
                copy.Select(0, 5);
                Assert.True(copy.SelectionFont.Bold && !copy.SelectionFont.Italic);
                // Characters 6 to 10 ("world") were never selected, so they must not pick up the
                // bold.
                copy.Select(6, 5);
                Assert.False(copy.SelectionFont.Bold);
            });
        }

        [Fact]
        public void D1_FormatBarLiesAboveTheFirstLine()
        {
            Edit("first line", box =>
            {
                box.ToggleFormatBar();
                Control bar = box.FindForm().Controls.Find("controlRichTextFormatBar", true).Single();
                // Find with true searches all descendants of the form. The bar's bottom edge must
                // sit at or above the screen Y of character 0, so the bar does not cover the first
                // line.
                Assert.True(bar.Visible && bar.PointToScreen(new Point(0, bar.Height)).Y <= box.PointToScreen(box.GetPositionFromCharIndex(0)).Y);
            });
        }

        [Fact]
        public void D2_FontChangeKeepsEachCharactersStyle()
        {
            Edit("bold plain", box =>
            {
                box.Select(0, 4);
                box.SelectionFont = new Font(box.Font, FontStyle.Bold);
                // The new family and size apply across the whole range while each run keeps its
                // own style. "bold" stays bold and "plain" stays regular, and both become serif at
                // 20 points.
                box.FontChangeSafe(box, 0, box.Text.Length, new Font(FontFamily.GenericSerif, 20));
                box.Select(0, 4);
                Assert.True(box.SelectionFont.Bold);
                Assert.Equal(20, box.SelectionFont.Size);
                box.Select(5, 5);
                Assert.False(box.SelectionFont.Bold);
                Assert.Equal(FontFamily.GenericSerif.Name, box.SelectionFont.FontFamily.Name);
            });
        }

        [Fact]
        public void D3_AlignmentAndBulletsAndNumbers()
        {
            Edit("one\ntwo", box =>
            {
                // No text is selected here, so centering applies to the caret's paragraph.
                Bar(box, "buttonCenter");
                Assert.Equal(HorizontalAlignment.Center, box.SelectionAlignment);
                box.SelectAll();
                // Numbering prefixes each selected line with its number, "1. " and "2. ". The same
                // click on the numbered text removes the prefixes again.
                Bar(box, "bulletNumbToolStripMenuItem");
                Assert.Equal("1. one\n2. two", box.Text);
                box.SelectAll();
                Bar(box, "bulletNumbToolStripMenuItem");
                Assert.Equal("one\ntwo", box.Text);
                // With BulletType set to Dash, the plain bullet command prefixes each selected
                // line with "- ".
                box.BulletType = RichTextBoxEx.AdvRichTextBulletType.Dash;
                box.SelectAll();
                Bar(box, "bulletNormalToolStripMenuItem");
                Assert.Equal("- one\n- two", box.Text);
            });
        }

        [Fact]
        public void D4_SectionTitleHighlightAndBlackLine()
        {
            Edit("Title\nbody", box =>
            {
                float size = box.Font.Size;
                box.Select(2, 0);
                // The caret sits inside "Title" (index 2) with nothing selected. The whole line is
                // still made a larger, bold, blue title, while "body" on the next line stays
                // unbolded.
                Bar(box, "sectionTitleToolStripMenuItem");
                box.Select(0, 5);
                Assert.True(box.SelectionFont.Bold && box.SelectionFont.Size > size);
                Assert.Equal(Color.Blue.ToArgb(), box.SelectionColor.ToArgb());
                box.Select(6, 4);
                Assert.False(box.SelectionFont.Bold);
                // Highlight toggles: the first click gives "body" a yellow background and the
                // second click takes it away.
                Bar(box, "highlightToolStripMenuItem");
                Assert.Equal(Color.Yellow, box.SelectionBackColor);
                Bar(box, "highlightToolStripMenuItem");
                Assert.NotEqual(Color.Yellow, box.SelectionBackColor);
                // With the caret at the very end, the black line is written on a new line as 40
                // underscores, followed by a newline.
                box.Select(box.Text.Length, 0);
                Bar(box, "blackLineToolStripMenuItem");
                Assert.EndsWith("body\n" + new string('_', 40) + "\n", box.Text);
            });
        }

        [Fact]
        public void D5_ZoomCyclesTo200AndBack()
        {
            Edit("text", box =>
            {
                // Each click raises the zoom by 0.25 until it reaches 2, and the next click wraps
                // back to 1. Starting from 1 the sequence is 1.25, 1.5, 1.75, 2, 1.
                var zooms = Enumerable.Range(0, 5).Select(i => { Bar(box, "toolStripButtonChangeZoom"); return box.ZoomFactor; }).ToArray();
                Assert.Equal(new[] { 1.25f, 1.5f, 1.75f, 2f, 1f }, zooms);
            });
        }

        [Fact]
        public void D6_EditMenu_AndPasteToMatchTakesTheFormattingAtTheCaret()
        {
            Edit("bold plain", box =>
            {
                var menu = new CopyPasteContextMenu();
                box.ContextMenuStrip = menu;
                // The menu is opened once through the box's own message handling, as a user would
                // open it, before any of its items are clicked.
                MenuKey(box);
                box.Select(0, 4);
                box.SelectionFont = new Font(box.Font, FontStyle.Bold);
                Item(menu.Items, "Copy").PerformClick();
                box.Select(10, 0);
                // The pasted text takes the formatting at the caret. Index 10 follows "plain",
                // which is regular, so the pasted "bold" at indices 10 to 13 is not bold.
                box.PasteToMatch();
                Assert.Equal("bold plainbold", box.Text);
                box.Select(11, 1);
                Assert.False(box.SelectionFont.Bold);
                Item(menu.Items, "Undo").PerformClick();
                Assert.Equal("bold plain", box.Text);
                box.Select(10, 0);
                // A plain Paste keeps the copied formatting, so the same character at index 11 is
                // now bold.
                Item(menu.Items, "Paste").PerformClick();
                Assert.Equal("bold plainbold", box.Text);
                box.Select(11, 1);
                Assert.True(box.SelectionFont.Bold);
                box.Select(0, 5);
                // Indices 0 to 4 are "bold " including the space, so cutting them leaves
                // "plainbold".
                Item(menu.Items, "Cut").PerformClick();
                Assert.Equal("plainbold", box.Text);
                Item(menu.Items, "Select All").PerformClick();
                Assert.Equal(box.Text.Length, box.SelectionLength);
            });
        }

        [Fact]
        public void D6_AfterALoad_TheOldSelectionStaysWithinTheText_AndSelectAllAndCtrlASelectIt()
        {
            Edit("a much longer text than the next", box =>
            {
                // The old selection (20 to 24) lies past the end of the five-character text loaded
                // next. ShowLinks and SelectionFont must still work afterwards.
                box.Select(20, 5);
                box.Rtf = @"{\rtf1\ansi short\par}";
                box.ShowLinks();
                Assert.NotNull(box.SelectionFont);
                box.SelectAll();
                Assert.Equal("short", box.SelectedText);
                box.Select(0, 0);
                Message m = new Message();
                // ProcessCmdKey is protected, so it is called by reflection. This checks that the
                // editor's own Ctrl+A handling selects the whole new text.
                typeof(RichTextBoxEx).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { m, Keys.Control | Keys.A });
                Assert.Equal("short", box.SelectedText);
            });
        }

        [Fact]
        public void E1_LinkToAPageIsInsertedShownAfterReloadAndClicked()
        {
            Edit("see map here", box =>
            {
                box.Select(4, 3);
                // The selected "map" is turned into a link to target "5", written in the text as
                // «map#5».
                box.InsertLink("map", "5", 4);
                Assert.Equal("see \u00ABmap#5\u00BB here", box.Text);

                var reloaded = new RichTextBoxEx { Dock = DockStyle.Fill };
                box.Parent.Controls.Add(reloaded);
                reloaded.BringToFront();
                reloaded.Rtf = box.Rtf;
                // The link survives a save and reload through RTF. ShowLinks returns an empty
                // report here, unlike the unclosed link in the LinkRules test.
                Assert.Equal("", reloaded.ShowLinks());
                // In "see «map#5» here", index 4 is the opening mark and index 6 is the "a" of
                // "map", which lies inside the link.
                reloaded.Select(6, 1);
                Assert.Equal(Color.Blue.ToArgb(), reloaded.SelectionColor.ToArgb());
                Assert.True(reloaded.SelectionFont.Underline);

                string clicked = null;
                reloaded.LinkClicked += (s, e) => clicked = e.LinkText;
                reloaded.Select(0, 0);
                Point p = reloaded.GetPositionFromCharIndex(6);
                // OnMouseUp is protected, so it is invoked by reflection. The clicks are simulated
                // by passing client coordinates to it directly.
                Action<int, int> up = (x, y) => typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(reloaded, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                up(p.X + 1, p.Y + 2);
                Assert.Equal("map#5", clicked);
                // Parse returns the part after '#', so "map#5" gives "5".
                Assert.Equal("5", reloaded.Parse(clicked));

                // With the link last in the text, a click right of it or below the text follows nothing.
                clicked = null;
                // Removing " here" (indices 11 to 15) makes the link the last thing in the text.
                // Points far to its right or below it lie nearest the link's last character, yet
                // they must not count as clicks on the link.
                reloaded.Select(11, 5);
                reloaded.SelectedText = "";
                up(p.X + 200, p.Y + 2);
                up(p.X + 1, p.Y + 100);
                Assert.Null(clicked);
            });
        }

        [Fact]
        public void EditBarFindsAWordThenTheNext_AndInsertsACharactersName()
        {
            Edit("a dragon and another dragon", box =>
            {
                int moves = 0;
                box.CursorPositionChanged += (s, e) => moves++;
                box.ShowFindWindow("dragon");
                // In "a dragon and another dragon" the first "dragon" starts at index 2. Find
                // moves to the next one, which starts at index 21.
                Assert.Equal(2, box.SelectionStart);
                Assert.Equal("dragon", box.SelectedText);
                ToolStrip bar = box.Controls.OfType<ToolStrip>().Single();
                Item(bar.Items, "Find").PerformClick();
                Assert.Equal(21, box.SelectionStart);
                // Each find moves the caret and raises CursorPositionChanged, so two finds give at
                // least two moves.
                Assert.True(moves >= 2);
                // The Characters drop-down is filled from getCharacters when it opens. Clicking an
                // entry replaces the selection, here the "a" at index 0, with that name.
                box.getCharacters += () => new[] { new WriteThinker.CharacterInDialogClass { Name = "Ada" } };
                var characters = (ToolStripDropDownButton)Item(bar.Items, "Characters");
                characters.ShowDropDown();
                box.Select(0, 1);
                characters.DropDownItems[0].PerformClick();
                Assert.StartsWith("Ada dragon", box.Text);
                box.CleanupFindBar();
                Assert.False(bar.Visible);
            });
        }

        [Fact]
        public void D7_SpellCheckMarksAMisspeltWord_AndAcceptsItOnceAdded()
        {
            // These settings are static, so the editor's dictionary paths stay pointed at this
            // test's folder. Words added by the user go to UserDic.dic in that folder.
            RichTextBoxEx.PrepareDictionary(folder, "en-US.dic");
            RichTextBoxEx.GetDictionaryFolder = folder;
            RichTextBoxEx.GetDictionaryName = "en-US.dic";
            RichTextBoxEx.GetDictionaryUser = Path.Combine(folder, "UserDic.dic");
            Edit("The wrod is here", box =>
            {
                string marked = null;
                int asked = 0;
                // The Spell Check dialog is answered with Add. The word that was selected while
                // the dialog was open is recorded as the marked one.
                OnShown("Spell Check", f => { asked++; marked = box.SelectedText; Press(f, "Add"); });
                box.doSpellCheck(box, 10);
                Assert.Equal("wrod", marked);
                // The second run must not ask again because "wrod" is now in the user dictionary,
                // so the count stays at 1.
                box.doSpellCheck(box, 10);
                Assert.Equal(1, asked);
            });
            // This runs after the form has closed and checks that the user dictionary file holds
            // only the added word.
            Assert.Equal("wrod", File.ReadAllText(Path.Combine(folder, "UserDic.dic")).Trim());
        }

        [Fact]
        public void D6_LookupWordShowsTheDefinition_AndSavesANewOne()
        {
            RichTextBoxEx.PrepareDictionary(folder, "en-US.dic");
            RichTextBoxEx.GetDictionaryFolder = folder;
            var a = new DictionaryDefinitionClass();
            a.DoNotUseEntries.Add(new DictionaryDefinitionClassIndividual("apple", "a fruit", "", ""));
            // The serialized definitions file gives LookupWord a known entry for "apple".
            CoreUtilities.General.Serialize(a, Path.Combine(folder, "ADictionary.xml"));
            Edit("", box =>
            {
                string shown = null;
                OnShown("apple", f => { shown = ((FormAddNewWord)f).textDescription.Text; Press(f, "Cancel"); });
                // Looking up a known word opens a FormAddNewWord titled with that word and showing
                // its description. Cancel closes it without saving.
                box.LookupWord("apple");
                Assert.Equal("a fruit", shown);
                // "zyx" has no entry. The description typed in the dialog and confirmed with OK is
                // saved to UserDictionary.xml in the same folder.
                OnShown("zyx", f => { ((FormAddNewWord)f).textDescription.Text = "a new word"; Press(f, "OK"); });
                box.LookupWord("zyx");
            });
            var user = (DictionaryDefinitionClass)CoreUtilities.General.DeSerialize(Path.Combine(folder, "UserDictionary.xml"), typeof(DictionaryDefinitionClass));
            // The object read back from the file is given its path before GetEntry is called on
            // it.
            user.CurrentFile = Path.Combine(folder, "UserDictionary.xml");
            Assert.Equal("a new word", user.GetEntry("zyx").Description);
        }

        [Fact]
        public void BK3_VersionsWindowListsTheSavedVersions()
        {
            Edit("first draft", box =>
            {
                // The handler supplies the page's id and caption, and it points PathToVersions at
                // this test's folder so the saved versions stay inside it.
                box.getUniqueGUIDName += (RichTextBoxEx b, out string caption) =>
                {
                    b.PathToVersions = Path.Combine(folder, "Versions");
                    Directory.CreateDirectory(b.PathToVersions);
                    caption = "Chapter";
                    return "page-guid";
                };
                box.ShowFindWindow(true);
                ToolStripItem versions = Item(box.Controls.OfType<ToolStrip>().Single().Items, "Versions");
                versions.PerformClick();
                // Waiting over a second makes the two saves fall in different seconds.
                Thread.Sleep(1100);
                box.Text = "second, longer draft";
                versions.PerformClick();
                // Each click opens an fVersions window. The last one comes from the second click
                // and lists both saves, with the newest at index 0.
                fVersions window = Application.OpenForms.OfType<fVersions>().Last();
                ListBox list = window.Controls[0].Controls.OfType<ListBox>().Single();
                Assert.Equal(2, list.Items.Count);
                list.SelectedIndex = 0;
                Assert.Equal("second, longer draft", window.Controls[0].Controls.OfType<RichTextBox>().Single().Text.Trim());
                // Every versions window is closed, so none of them outlives the editor's form.
                foreach (fVersions f in Application.OpenForms.OfType<fVersions>().ToList()) f.Close();
            });
        }

        [Fact]
        public void WordCountCountsWordsOfTextAndRtf()
        {
            // "--" is not counted and "well-known" counts once, which gives 4. In RTF, control
            // words such as \b and \b0 are not counted, so only "one" and "two" are.
            Assert.Equal(4, RichTextBoxEx.WordCount("The cat -- sat, well-known."));
            Assert.Equal(2, RichTextBoxEx.WordCount(@"{\rtf1\ansi \b one\b0  two\par}"));
            Assert.Equal(0, RichTextBoxEx.WordCount(""));
        }

        [Fact]
        public void LinkRules_ParseTakesTheTarget_AndShowLinksReportsAnOpenLink()
        {
            var box = new RichTextBoxEx();
            Assert.Equal("5", box.Parse("see map#5"));
            Assert.Equal("5", box.Parse("map#st1ck1tcode5".Replace("st1ck1tcode", "")));
            // Without a '#', or with nothing after it, Parse returns null.
            Assert.Null(box.Parse("see map"));
            Assert.Null(box.Parse("map#"));
            // The first quote has no '#' and the second link is never closed. Index 1 lies in the
            // first quote, which must not be coloured as a link.
            box.Text = "\u00ABquote\u00BB and \u00ABopen#3";
            Assert.Equal("0001", box.ShowLinks());
            box.Select(1, 1);
            Assert.NotEqual(Color.Blue.ToArgb(), box.SelectionColor.ToArgb());
        }

        [Fact]
        public void LineSpacingIsWrittenToEachParagraphAndReadBack()
        {
            string rtf = @"{\rtf1\ansi\pard one\par\pard\sl480\slmult1 two\par}";
            // Under RTF, \sl480 with \slmult1 means twice the 240-twip single line. One paragraph
            // carrying it is enough for the whole text to read as double.
            Assert.Equal(RichTextBoxEx.LineSpaceTypes.DoubleLine, RichTextBoxEx.LineSpaceOf(rtf));
            string spaced = RichTextBoxEx.SetLineSpace(rtf, RichTextBoxEx.LineSpaceTypes.OnePointFiveLine);
            // Every \pard gets \sl360\slmult1, which is 1.5 lines, and the old \sl480 is replaced
            // rather than kept.
            Assert.Equal(@"{\rtf1\ansi\pard\sl360\slmult1 one\par\pard\sl360\slmult1 two\par}", spaced);
            Assert.Equal(RichTextBoxEx.LineSpaceTypes.SingleLine, RichTextBoxEx.LineSpaceOf(@"{\rtf1\pard one\par}"));
        }
    }
}
