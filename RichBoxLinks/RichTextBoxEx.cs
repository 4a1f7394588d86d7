using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CoreUtilities;
using RichBoxLinks;
using WeCantSpell.Hunspell;

namespace RichTextBoxLinks
{
    /// <summary>
    /// The editor of every text in the program. A link is kept in the text itself as
    /// «caption#target», so it survives any RTF round trip; ShowLinks colours the links and a click on
    /// one raises LinkClicked with "caption#target", which Parse turns into the target.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        public enum LinkType { }
        public enum PageNumPrintPosition { Right, TopLeft, BottomRight }
        public enum LineSpaceTypes { SingleLine = 240, OnePointFiveLine = 360, DoubleLine = 480 }
        [Flags]
        public enum AdvRichTextBulletStyle { NoNumber = 0, Bullet = 1, Numbered = 2 }
        public enum AdvRichTextBulletType { Bullet, Dash, Number }
        public delegate WriteThinker.CharacterInDialogClass[] GetCharacters();
        public delegate string GetUniqueGUIDName(RichTextBoxEx box, out string sCaption);

        public event GetCharacters getCharacters;
        public event FormAddNewWord.PickLink pickLink;
        public event FormAddNewWord.AddToGrammarList addToGrammarList;
        public event GetUniqueGUIDName getUniqueGUIDName;
        public event EventHandler CursorPositionChanged;

        const string LinkStart = "\u00AB", LinkEnd = "\u00BB", BulletPattern = @"^(- |\u00B7 |\d+\. )";

        /// <summary>Set at start by fMain: the spelling and definitions folder, its .dic file and the user's word list.</summary>
        public static string GetDictionaryFolder, GetDictionaryName, GetDictionaryUser;
        static WordList words;
        static string wordsFrom, userWordsFrom;
        static HashSet<string> userWords;

        public AdvRichTextBulletStyle BulletStyle { get; set; }
        public AdvRichTextBulletType BulletType { get; set; }
        public PageNumPrintPosition pagepos { get; set; }
        public bool PageNumbersForFirstPage { get; set; }
        public string _DateFormat { get; set; }
        public string PathToVersions { get; set; }
        /// <summary>The icon of the windows this box opens.</summary>
        public Icon Icons { get; set; }

        controlRichTextFormatBar formatBar;
        ToolStrip findBar;
        ToolStripTextBox findText;
        int lastCursor = -1;

        /// <summary>Only links raise LinkClicked: Mono's own address detection raised it with the bare address.</summary>
        public RichTextBoxEx() { DetectUrls = false; }

        #region formatting
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); Invalidate(); }

        /// <summary>
        /// Puts a bullet ("- " or "· ", after BulletType) or a number before each paragraph of the
        /// selection, or takes them away when the first paragraph has one already.
        /// </summary>
        public void Bullet(bool bNumbered)
        {
            int start = SelectionStart == 0 ? 0 : Text.LastIndexOf('\n', SelectionStart - 1) + 1;
            int end = SelectionStart + SelectionLength;
            List<int> paragraphs = new List<int> { start };
            for (int i = Text.IndexOf('\n', start); i > -1 && i < end && i + 1 < Text.Length; i = Text.IndexOf('\n', i + 1))
                paragraphs.Add(i + 1);
            bool remove = Regex.IsMatch(Text.Substring(start), BulletPattern);
            for (int n = paragraphs.Count - 1; n >= 0; n--)
            {
                Match m = Regex.Match(Text.Substring(paragraphs[n]), BulletPattern);
                Select(paragraphs[n], remove ? (m.Success ? m.Length : 0) : 0);
                SelectedText = remove ? "" : bNumbered ? (n + 1) + ". " : BulletType == AdvRichTextBulletType.Dash ? "- " : "\u00B7 ";
            }
        }

        public void ChangeFont()
        {
            using (FontDialog dlg = new FontDialog())
            {
                int start = SelectionStart, length = SelectedText.Length;
                dlg.Font = General.SelectedFont(this);
                if (dlg.ShowDialog() == DialogResult.OK)
                    SelectionFont = dlg.Font;
                // The text takes the keys back now, and again once its window is activated.
                Focus();
                Application.AddMessageFilter(new KeysBack { Box = this });
                if (length > 0) Select(start, length);
            }
        }

        /// <summary>
        /// Gives the box the keys again once its window is activated: Mono activates it only after the dialog
        /// has gone, and then hands the keys in a StickIt board to the board's first control.
        /// </summary>
        class KeysBack : IMessageFilter
        {
            public Control Box;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == 0x0006 && m.WParam != IntPtr.Zero && Control.FromHandle(m.HWnd) == Box.TopLevelControl) // WM_ACTIVATE
                {
                    Application.RemoveMessageFilter(this);
                    if (!Box.IsDisposed)
                        Box.BeginInvoke((MethodInvoker)delegate { Box.Focus(); });
                }
                return false;
            }
        }

        /// <summary>Gives the range font f's family and size, run by run so each run keeps its own style.</summary>
        public void FontChangeSafe(RichTextBox r, int start, int len, Font f)
        {
            int oldStart = r.SelectionStart, oldLength = r.SelectionLength;
            for (int i = start, j; i < start + len; i = j)
            {
                r.Select(i, 1);
                FontStyle style = (r.SelectionFont ?? f).Style;
                for (j = i + 1; j < start + len; j++)
                {
                    r.Select(j, 1);
                    if ((r.SelectionFont ?? f).Style != style) break;
                }
                r.Select(i, j - i);
                r.SelectionFont = new Font(f.FontFamily, f.Size, style);
            }
            r.Select(oldStart, oldLength);
        }

        public void SuperScript() { SelectionCharOffset = SelectionCharOffset > 0 ? 0 : 4; }
        public void SubScript() { SelectionCharOffset = SelectionCharOffset < 0 ? 0 : -4; }

        public void HighlightToggle()
        {
            SelectionBackColor = SelectionBackColor == Color.Yellow ? BackColor : Color.Yellow;
        }

        public void DrawBlueLine() { StyleParagraph(Color.Blue, FontStyle.Bold, 4); }
        public void DrawBlackHeading() { StyleParagraph(Color.Black, FontStyle.Bold, 4); }
        public void DrawExampleLine() { StyleParagraph(Color.DarkGreen, FontStyle.Italic, 0); }
        public void DrawLinkLine() { StyleParagraph(Color.Blue, FontStyle.Underline, 0); }
        public void DrawBlackLine() { SelectedText = "\n" + new string('_', 40) + "\n"; }
        public void InsertBigSquare() { SelectedText = "[ ]"; }
        public void InsertSmallSquare() { SelectedText = "[\u00B7]"; }

        public void Date(string format)
        {
            SelectedText = DateTime.Now.ToString(string.IsNullOrEmpty(format) ? _DateFormat : format);
        }

        /// <summary>The paragraph at the caret gets colour c, the style and its size grown by grow points.</summary>
        void StyleParagraph(Color c, FontStyle style, float grow)
        {
            int caret = SelectionStart;
            int start = caret == 0 ? 0 : Text.LastIndexOf('\n', caret - 1) + 1;
            int end = Text.IndexOf('\n', caret);
            Select(start, (end == -1 ? Text.Length : end) - start);
            Font f = SelectionFont ?? Font;
            SelectionFont = new Font(f.FontFamily, f.Size + grow, style);
            SelectionColor = c;
            Select(caret, 0);
        }

        /// <summary>With bAll the whole text gets the spacing, otherwise the selected paragraphs.</summary>
        public void LineSpace(LineSpaceTypes t) { LineSpace(t, true); }
        public void LineSpace(LineSpaceTypes t, bool bAll)
        {
            int caret = SelectionStart;
            if (bAll)
                Rtf = SetLineSpace(Rtf, t);
            else
                SelectedRtf = SetLineSpace(SelectedRtf, t);
            Select(caret, 0);
        }

        public LineSpaceTypes GetLineSpaceType() { return LineSpaceOf(Rtf); }

        internal static string SetLineSpace(string rtf, LineSpaceTypes t)
        {
            rtf = Regex.Replace(rtf, @"\\sl-?\d+(\\slmult\d)?", "");
            return Regex.Replace(rtf, @"\\pard(?![a-z])", @"\pard\sl" + (int)t + @"\slmult1");
        }

        internal static LineSpaceTypes LineSpaceOf(string rtf)
        {
            Match m = Regex.Match(rtf, @"\\sl(\d+)");
            int n = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            return Enum.IsDefined(typeof(LineSpaceTypes), n) ? (LineSpaceTypes)n : LineSpaceTypes.SingleLine;
        }

        /// <summary>Shows or hides the format bar above the box, in its parent, so it covers no text.</summary>
        public void ToggleFormatBar()
        {
            if (formatBar == null)
            {
                formatBar = new controlRichTextFormatBar(this) { Dock = DockStyle.Top, Visible = false, Top = Top };
                Parent.Controls.Add(formatBar);
                Parent.Controls.SetChildIndex(formatBar, Parent.Controls.GetChildIndex(this) + 1);
            }
            formatBar.Visible = !formatBar.Visible;
        }

        /// <summary>Pastes the clipboard's text in the formatting at the caret.</summary>
        public void PasteToMatch()
        {
            if (Clipboard.ContainsText())
                SelectedText = Clipboard.GetText();
        }

        /// <summary>
        /// Selects the text by its length: Mono's SelectAll selects nothing once Rtf is set.
        /// </summary>
        public new void SelectAll() { Select(0, TextLength); }

        /// <summary>Mono's text layout behind the box (Windows has none).</summary>
        static readonly FieldInfo MonoLayout = typeof(TextBoxBase).GetField("document", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Sets the text without its closing \par: Mono reads that as one more empty line and writes it back,
        /// so the text grew a line on each load and save. An empty text keeps no paragraph then (nor does an
        /// emptied one) to carry its font: the box takes the font its end names. As on Windows, the undo history
        /// goes: Mono kept the actions of the text before, and Undo on the new text ended the program. Mono's
        /// reader gives a run of one character that more text follows on its line the style of the run before it,
        /// so such a character is read with a ¤ after it, taken out again (unless the text has a ¤ of its own),
        /// with Mono's layout held till the end: it laid out all the lines after each one taken out.
        /// </summary>
        public new string Rtf
        {
            get { return base.Rtf; }
            set
            {
                string rtf = Regex.Replace(value, @"\\par\s*}[\s\0]*$", "}");
                bool marked = MonoLayout != null && !Regex.IsMatch(rtf, @"\\'a4|\u00a4", RegexOptions.IgnoreCase);
                base.Rtf = marked ? Regex.Replace(rtf, @"(?<=\\[a-z]+-?\d*(?: |(?=\\)))([^\\{};\r\n]|\\'[0-9a-fA-F]{2}|\\[\\{}])(?=\\[a-z]|})", @"$1\'a4") : rtf;
                if (marked)
                {
                    object layout = MonoLayout.GetValue(this);
                    Action<string, object[]> call = (name, args) => layout.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layout, args);
                    call("SuspendRecalc", null);
                    for (int i = Text.IndexOf('\u00a4'); i > -1; i = Text.IndexOf('\u00a4', i))
                    {
                        Select(i, 1);
                        call("ReplaceSelection", new object[] { "", false });
                    }
                    call("ResumeRecalc", new object[] { true });
                    Select(TextLength, 0);
                }
                if (TextLength == 0)
                    using (RichTextBox r = new RichTextBox { Rtf = Regex.Replace(rtf, @"}[\s\0]*$", @"\par }") })
                        if (r.TextLength > 0) { r.Select(0, 1); Font = r.SelectionFont; }
                ClearUndo();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Mono's Undo leaves text typed after a line break on the screen, though it is gone.
            if (keyData == (Keys.Control | Keys.Z)) { Undo(); Invalidate(); return true; }
            if (keyData != (Keys.Control | Keys.A)) return base.ProcessCmdKey(ref msg, keyData);
            SelectAll();
            return true;
        }

        public static int WordCount(string s)
        {
            if (s == null) return 0;
            if (s.StartsWith(@"{\rtf"))
                using (RichTextBox r = new RichTextBox())
                {
                    r.Rtf = s;
                    s = r.Text;
                }
            return Regex.Matches(s, @"\S*\w\S*").Count;
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectionStart != lastCursor && CursorPositionChanged != null)
                CursorPositionChanged(this, e);
            lastCursor = SelectionStart;
        }
        #endregion

        #region links
        /// <summary>Puts the link «text#link» at pos, in place of the selection when that is text.</summary>
        public void InsertLink(string text, string link, int pos)
        {
            if (SelectionStart != pos || SelectedText != text)
                Select(pos, 0);
            string s = LinkStart + text + "#" + link + LinkEnd;
            SelectedText = s;
            ShowLinks();
            Select(pos + s.Length, 0);
        }

        /// <summary>Colours every link in the text; returns "0001" when a link has no end, else "".</summary>
        public string ShowLinks()
        {
            string t = Text, result = "";
            // After new text is loaded the old selection may lie past it, which Mono's RichTextBox fails on.
            int oldStart = Math.Min(SelectionStart, t.Length), oldLength = Math.Min(SelectionLength, t.Length - oldStart);
            for (int i = t.IndexOf(LinkStart); i > -1; i = t.IndexOf(LinkStart, i + 1))
            {
                int e = t.IndexOf(LinkEnd, i);
                if (e == -1) { result = "0001"; break; }
                if (t.IndexOf('#', i, e - i) == -1) continue;
                Select(i, e - i + 1);
                SelectionColor = Color.Blue;
                Font f = SelectionFont ?? Font;
                SelectionFont = new Font(f, f.Style | FontStyle.Underline);
            }
            Select(oldStart, oldLength);
            return result;
        }

        /// <summary>The target of a link "caption#target", or null when s holds none.</summary>
        public string Parse(string s)
        {
            int i = s == null ? -1 : s.LastIndexOf('#');
            string target = i == -1 ? "" : s.Substring(i + 1).Replace(LinkEnd, "").Trim();
            return target == "" ? null : target;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            string t = Text;
            if (e.Button != MouseButtons.Left || (SelectionLength > 0 && ModifierKeys != Keys.Shift) || t.Length == 0) return;
            // Right of the last line or below it, Mono gives the last line's nearest character; such a
            // click lies past the text and follows no link (the text may end with one). The line is as
            // high as the font at the caret the click set (Mono's SelectionFont may throw there).
            int pos = GetCharIndexFromPosition(e.Location);
            Font f;
            try { f = SelectionFont ?? Font; } catch (NullReferenceException) { f = Font; }
            if (pos >= t.Length || e.Y >= GetPositionFromCharIndex(t.Length).Y + f.Height) return;
            int start = t.LastIndexOf(LinkStart, pos), end = start == -1 ? -1 : t.IndexOf(LinkEnd, start);
            if (end >= pos && t.IndexOf('#', start, end - start) > -1)
                OnLinkClicked(new LinkClickedEventArgs(t.Substring(start + 1, end - start - 1)));
        }
        #endregion

        #region find bar
        /// <summary>The edit bar along the bottom: find, characters for dialogue, versions.</summary>
        public void ShowFindWindow(bool b)
        {
            if (findBar == null)
            {
                // Mono lays the hosted text box out at no width whatever the item's size (its clicks then go
                // to the bar and the focus stays in the text), so the text box has a minimum width.
                findText = new ToolStripTextBox { AutoSize = false, Width = 120, TextBox = { MinimumSize = new Size(120, 0) } };
                findText.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) FindNext(); };
                ToolStripDropDownButton characters = new ToolStripDropDownButton("Characters");
                characters.DropDownOpening += (s, e) => FillCharacters(characters);
                findBar = new ToolStrip { Dock = DockStyle.Bottom };
                // Mono draws no item given to ToolStrip's constructor and lays the items after a text box
                // over it, so the find box comes last.
                findBar.Items.AddRange(new ToolStripItem[] {
                    new ToolStripButton("Find", null, (s, e) => FindNext()),
                    characters,
                    new ToolStripButton("Versions", null, (s, e) => ShowVersions()),
                    new ToolStripButton("X", null, (s, e) => CleanupFindBar()), findText });
                Controls.Add(findBar);
            }
            findBar.Visible = b;
            if (b) findText.Focus();
        }

        public void ShowFindWindow(string s)
        {
            ShowFindWindow(true);
            findText.Text = s;
            Select(0, 0);
            FindNext();
        }

        public void CleanupFindBar()
        {
            if (findBar == null) return;
            findText.Text = "";
            findBar.Visible = false;
        }

        void FindNext()
        {
            if (findText.Text == "") return;
            int from = SelectionStart + SelectionLength;
            int found = from < Text.Length ? Find(findText.Text, from, RichTextBoxFinds.None) : -1;
            if (found == -1) found = Find(findText.Text, 0, RichTextBoxFinds.None);
            if (found > -1) Select(found, findText.Text.Length);
            ScrollToCaret();
        }

        void FillCharacters(ToolStripDropDownButton menu)
        {
            menu.DropDownItems.Clear();
            if (getCharacters == null) return;
            foreach (WriteThinker.CharacterInDialogClass c in getCharacters() ?? new WriteThinker.CharacterInDialogClass[0])
                menu.DropDownItems.Add(c.Name, null, (s, e) => SelectedText = c.Name);
        }

        /// <summary>
        /// Archives the text under the name the host gives it (getUniqueGUIDName, which also sets
        /// PathToVersions) and opens the list of its versions.
        /// </summary>
        void ShowVersions()
        {
            if (getUniqueGUIDName == null) return;
            string sCaption;
            string name = getUniqueGUIDName(this, out sCaption) + ".rtf";
            string file = Path.Combine(PathToVersions, name);
            if (!File.Exists(file) || File.ReadAllText(file) != Rtf)
                File.WriteAllText(file, Rtf);
            new SimpleBackup.SimpleBackupClass(PathToVersions, "Archive").UpdateInArchive(file);
            fVersions f = new fVersions();
            if (Icons != null) f.Icon = Icons;
            f.Setup(PathToVersions, "Archive", file, sCaption);
            f.Show();
        }
        #endregion

        #region spelling and definitions
        /// <summary>
        /// Copies Debian's hunspell en_US dictionary into dir under name (and its .aff beside it) and
        /// makes the empty user definitions file that DictionaryDefinitionClass falls back to.
        /// </summary>
        public static void PrepareDictionary(string dir, string name)
        {
            string source = "/usr/share/hunspell/en_US", target = Path.Combine(dir, name);
            Directory.CreateDirectory(dir);
            if (File.Exists(source + ".dic"))
            {
                File.Copy(source + ".dic", target, true);
                File.Copy(source + ".aff", Path.ChangeExtension(target, ".aff"), true);
            }
            string user = Path.Combine(dir, "UserDictionary.xml");
            if (!File.Exists(user))
                General.Serialize(new DictionaryDefinitionClass(), user);
        }

        static HashSet<string> UserWords()
        {
            if (userWords == null || userWordsFrom != GetDictionaryUser)
            {
                userWords = new HashSet<string>(File.Exists(GetDictionaryUser) ? File.ReadAllLines(GetDictionaryUser) : new string[0]);
                userWordsFrom = GetDictionaryUser;
            }
            return userWords;
        }

        static bool IsKnown(string word)
        {
            string dic = Path.Combine(GetDictionaryFolder, GetDictionaryName);
            if (words == null || wordsFrom != dic)
            {
                words = WordList.CreateFromFiles(dic, Path.ChangeExtension(dic, ".aff"));
                wordsFrom = dic;
            }
            return UserWords().Contains(word) || words.Check(word);
        }

        /// <summary>Adds the word to the user's word list, so the spell check takes it as spelt right.</summary>
        public void AddWordToGrammarList(string s)
        {
            if (UserWords().Add(s))
                File.AppendAllText(GetDictionaryUser, s + Environment.NewLine);
        }

        /// <summary>
        /// Selects each misspelt word of r in turn and asks what to do with it, offering up to n
        /// suggestions.
        /// </summary>
        public void doSpellCheck(RichTextBox r, int n)
        {
            if (!File.Exists(Path.Combine(GetDictionaryFolder, GetDictionaryName)))
            {
                MessageBox.Show("The spelling dictionary is missing from " + GetDictionaryFolder);
                return;
            }
            HashSet<string> ignored = new HashSet<string>();
            Regex word = new Regex(@"[A-Za-z]+('[A-Za-z]+)?");
            int pos = 0;
            for (Match m; (m = word.Match(r.Text, pos)).Success; )
            {
                pos = m.Index + m.Length;
                if (ignored.Contains(m.Value) || IsKnown(m.Value)) continue;
                r.Select(m.Index, m.Length);
                r.ScrollToCaret();
                using (SpellForm f = new SpellForm(m.Value, words.Suggest(m.Value).Take(n)))
                {
                    DialogResult result = f.ShowDialog();
                    if (result == DialogResult.Cancel) break;
                    if (result == DialogResult.Yes) AddWordToGrammarList(m.Value);
                    if (result == DialogResult.Ignore) ignored.Add(m.Value);
                    if (result == DialogResult.OK && f.change.Text != "")
                    {
                        r.SelectedText = f.change.Text;
                        pos = m.Index + f.change.Text.Length;
                    }
                }
            }
        }

        class SpellForm : Form
        {
            public TextBox change = new TextBox { Dock = DockStyle.Top };

            public SpellForm(string word, IEnumerable<string> suggestions)
            {
                Text = "Spell Check: " + word;
                ListBox list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(suggestions.ToArray());
                list.SelectedIndexChanged += (s, e) => change.Text = (string)list.SelectedItem;
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
                buttons.Controls.Add(new Button { Text = "Change", DialogResult = DialogResult.OK });
                buttons.Controls.Add(new Button { Text = "Ignore", DialogResult = DialogResult.Ignore });
                buttons.Controls.Add(new Button { Text = "Add", DialogResult = DialogResult.Yes });
                buttons.Controls.Add(new Button { Text = "Stop", DialogResult = DialogResult.Cancel });
                Controls.Add(list);
                Controls.Add(change);
                Controls.Add(buttons);
                Size = new Size(340, 240);
            }
        }

        /// <summary>
        /// Shows the word's definition (from the A/G/S definition files beside the dictionary, or
        /// the user's) and saves what the user enters to the user's definitions.
        /// </summary>
        public void LookupWord(string w)
        {
            string file = DictionaryDefinitionClass.FileName(w, GetDictionaryFolder);
            DictionaryDefinitionClass dictionary = File.Exists(file)
                ? (DictionaryDefinitionClass)General.DeSerialize(file, typeof(DictionaryDefinitionClass))
                : new DictionaryDefinitionClass();
            dictionary.CurrentFile = file;
            FormAddNewWord f = new FormAddNewWord(dictionary.GetEntry(w) ?? new DictionaryDefinitionClassIndividual(w, "", "", ""));
            f.pickLink += pickLink;
            f.addToGrammarList += addToGrammarList;
            if (Icons != null) f.Icon = Icons;
            if (f.ShowDialog() == DialogResult.OK)
                dictionary.ModifyEntry(f.Entry, true);
        }
        #endregion
    }

    /// <summary>Named by a using static in MdiMainForm.ShowPage.cs; nothing in it is called.</summary>
    public static class RichTextEditorToolBar { }
}
