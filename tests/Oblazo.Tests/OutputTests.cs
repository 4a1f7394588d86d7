using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CoreUtilities;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    /// <summary>Starts keeper on a data folder of its own and drives it; what it opens is recorded.</summary>
    public abstract class KeeperHarness : IDisposable
    {
        protected readonly string root = Path.Combine(Path.GetTempPath(), "keeper-" + Guid.NewGuid().ToString("N"));
        protected readonly string data;
        protected readonly List<string> opened = new List<string>();
        protected Ui ui;
        protected PrintDocument document;
        protected Bitmap page;

        protected KeeperHarness()
        {
            data = Path.Combine(root, "Data");
            Directory.CreateDirectory(data);
            Paths.OverridePathForUSBDrive = data;
            Properties.Settings.Default["MessageServer"] = "http://127.0.0.1:9/";
            General.StartProcess = info => { opened.Add(info.FileName + info.Arguments); return null; };
            // Mono's file dialogs start on the Desktop and fail when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // Not asked for feedback at the first exit (another job).
            UserInfo.SaveUserInfo(new UserInfo { ShowFeedbackForm = true });
        }

        public void Dispose()
        {
            Paths.OverridePathForUSBDrive = "";
            General.StartProcess = System.Diagnostics.Process.Start;
            try { Directory.Delete(root, true); }
            catch (IOException) { } // a closing window may still be writing its files
        }

        /// <summary>Starts the program, runs the job, then exits through Notebook > Exit; boxes get the answers, then OK.</summary>
        protected void Keeper(Action<fMain> job, params string[] answers)
        {
            ui = new Ui(answers);
            ui.Run(() =>
            {
                Program.AppMainForm = null;
                fMain main = new fMain();
                main.Show();
                Application.DoEvents();
                job(main);
                Click(main, "menuExitToolStripMenuItem");
            });
        }

        protected static object Field(object o, string name, Type type = null)
        {
            return (type ?? o.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        protected static void Click(object form, string item)
        {
            ((ToolStripItem)Field(form, item)).PerformClick();
        }

        protected static void Key(fMain main, Keys keys)
        {
            main.fMain_KeyDown(main, new KeyEventArgs(keys));
        }

        /// <summary>A menu shortcut, as the form's command-key handling takes it.</summary>
        protected static void Shortcut(Form form, Keys keys)
        {
            Message msg = Message.Create(form.Handle, 0x100, (IntPtr)(int)keys, IntPtr.Zero);
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { msg, keys });
        }

        /// <summary>Adds a page by Notebook > Add Page (in a new notebook window if none is active), types the text and saves.</summary>
        protected static MdiMainForm Page(fMain main, string name, string text, string type = null)
        {
            if (!(main.ActiveMdiChild is MdiMainForm))
                Click(main, "menuOpenNew");
            WhenShown<fAddPage>(dialog =>
            {
                dialog.textPageName.Text = name;
                if (type != null)
                    dialog.SetSelectedButton(type);
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Click(main, "addPageToolStripMenuItem");
            MdiMainForm notebook = (MdiMainForm)main.ActiveMdiChild;
            notebook.richText.Text = text;
            Key(main, Keys.Control | Keys.S);
            return notebook;
        }

        /// <summary>
        /// Runs start, which opens a print preview; keeps its document and the page it draws, and
        /// gives the text a report or print window put into it, and checks that its Print button prints.
        /// Mono's preview first says there is no printer.
        /// </summary>
        protected string Previewed(Action start)
        {
            string text = null;
            PrintController printing = null;
            WhenShown<PrintPreviewDialog>(preview =>
            {
                preview.Refresh();
                document = preview.Document;
                page = Render(document);
                object printer = Printers(document)[0].Target;
                if (printer is fLinkPopup)
                    text = (string)Field(printer, "printText");
                // Its Print button (Mono's first ToolBar button) prints the document on the printer.
                PrintEventHandler begin = (s, e) => { printing = document.PrintController; e.Cancel = true; };
                document.BeginPrint += begin;
                ToolBar bar = preview.Controls.OfType<ToolBar>().Single();
                typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
                document.BeginPrint -= begin;
                preview.Close();
            });
            start();
            Assert.IsAssignableFrom<StandardPrintController>(printing);
            // What the Print button prints is the page previewed, in points: Mono's printing Graphics takes a
            // unit as a point (as the bitmap takes it as a pixel), and the page's bounds are in hundredths of an
            // inch. So the page prints at 72/100 of the preview (within the fonts' rounding).
            Rectangle shown = Ink(page), printed = Ink(Render(document, printing));
            Assert.InRange(printed.Right / (double)shown.Right, 0.68, 0.78);
            Assert.InRange(printed.Bottom / (double)shown.Bottom, 0.68, 0.78);
            return text;
        }

        /// <summary>Opens a report from the menu (picks its letter) and previews it; gives the text printed, after the text shown.</summary>
        protected string[] Report(fMain main, string item, string letter = null)
        {
            string[] text = null;
            WhenShown<fLinkPopup>(popup =>
            {
                if (letter != null)
                    ((ToolStripComboBox)popup.toolStripAutoletter.Items[0]).SelectedItem = letter;
                text = new[] { ((RichTextBox)Field(popup, "richText")).Text, Previewed(() => popup.toolStripAutoletter.Items[1].PerformClick()) };
                popup.Close();
            });
            Click(main, item);
            return text;
        }

        /// <summary>Answers the next file dialog with files of the folder (to pick several, it goes there first).</summary>
        protected static void AnswerFileDialog(string folder, params string[] names)
        {
            WhenShown<Form>(form =>
            {
                FileDialog dialog = (FileDialog)Field(form, "owner");
                ComboBox name = (ComboBox)Field(dialog, "fileNameComboBox", typeof(FileDialog));
                Button open = (Button)Field(dialog, "openSaveButton", typeof(FileDialog));
                if (names.Length > 1)
                {
                    name.Text = folder;
                    open.PerformClick();
                }
                name.Text = names.Length > 1 ? string.Join(" ", names.Select(n => "\"" + n + "\"")) : Path.Combine(folder, names[0]);
                open.PerformClick();
            }, form => form.GetType().Name == "DialogForm");
        }

        /// <summary>Handles the next form of type T (that is which) as soon as it shows and no message box is up.</summary>
        protected static void WhenShown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            Ui.WhenShown(act, f => (which == null || which(f))
                && !Application.OpenForms.Cast<Form>().Any(m => m.Visible && m.GetType().Name == "MessageBoxForm"));
        }

        /// <summary>
        /// The first page a print document draws on letter paper, through the print controller if one is
        /// given. Mono's PrintDocument.Print refuses without a printer, so PrintPage is raised as Print raises it.
        /// </summary>
        protected static Bitmap Render(PrintDocument document, PrintController printer = null)
        {
            Bitmap page = new Bitmap(850, 1100);
            Graphics g = Graphics.FromImage(page);
            g.Clear(Color.White);
            PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
            if (printer != null)
                printer.OnStartPage(document, e);
            typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { e });
            return page;
        }

        protected internal static bool Inked(Bitmap page)
        {
            for (int x = 0; x < page.Width; x += 2)
                for (int y = 0; y < page.Height; y += 2)
                    if (page.GetPixel(x, y).R < 128)
                        return true;
            return false;
        }

        /// <summary>The bounds of the page's dark pixels.</summary>
        protected static Rectangle Ink(Bitmap page)
        {
            int left = page.Width, top = page.Height, right = 0, bottom = 0;
            for (int x = 0; x < page.Width; x++)
                for (int y = 0; y < page.Height; y++)
                    if (page.GetPixel(x, y).R < 128)
                    {
                        left = Math.Min(left, x); right = Math.Max(right, x + 1);
                        top = Math.Min(top, y); bottom = Math.Max(bottom, y + 1);
                    }
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>The handlers that draw the pages of a print document.</summary>
        protected static Delegate[] Printers(PrintDocument document)
        {
            FieldInfo handler = typeof(PrintDocument).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(f => f.FieldType == typeof(PrintPageEventHandler));
            return ((Delegate)handler.GetValue(document)).GetInvocationList();
        }
    }

    /// <summary>The output jobs (G1-G10): print, save as RTF, send away, blog, word counts, reports.</summary>
    public class OutputTests : KeeperHarness
    {
        [Fact]
        public void G1_G2_G4_PrintText_AndTextWithDetails_OnThePaperSetUp()
        {
            string text = null, details = null;
            PageSettings setup = null;
            Keeper(main =>
            {
                Page(main, "Chapter", "It was a dark night.");
                // The setup dialog finds no printer here, but the print document it sets up is what prints use.
                Click(main, "printSetupToolStripMenuItem");
                setup = ((PrintDocument)Field(main, "pd")).DefaultPageSettings;
                text = Previewed(() => Shortcut(main, Keys.Control | Keys.P));
                Assert.Same(setup, document.DefaultPageSettings);
                details = Previewed(() => Click(main, "printTextDetailsToolStripMenuItem"));
            });
            Assert.Equal("No printers are installed.", ui.Shown[1]);
            Assert.Equal("It was a dark night.", text.Trim());
            Assert.Contains("\nStatusType: Writing\n", details);
            Assert.EndsWith("\n\nIt was a dark night.", details.TrimEnd());
            Assert.True(Inked(page));
        }

        [Fact]
        public void G1_FullScreenPrint_NumbersThePagesBottomRight_UnderTheHeader_ButTheFirst()
        {
            Bitmap first = null, second = null;
            Keeper(main =>
            {
                MdiMainForm notebook = Page(main, "Chapter", string.Join("\n", Enumerable.Repeat("x", 200)));
                WhenShown<fFullScreen>(full =>
                {
                    // Print Setup > Show Page Numbers (Bottom Right is ticked, the first page left out); a header wider than the text.
                    Click(full, "showPageNumbersToolStripMenuItem1");
                    ((ToolStripTextBox)Field(full, "toolStripTextBoxHeader")).Text = new string('M', 50);
                    WhenShown<PrintPreviewDialog>(preview =>
                    {
                        first = Render(preview.Document);
                        second = Render(preview.Document);
                        preview.Close();
                    });
                    Click(full, "toolStripButtonPrint");
                    full.Close();
                });
                notebook.ShowFullScreenEditorFromMain();
            });
            Assert.InRange(Ink(first).Right, 0, 300);
            Assert.InRange(Ink(second.Clone(new Rectangle(300, 100, 450, 30), second.PixelFormat)).Width, 100, 450);
            Assert.InRange(Ink(second.Clone(new Rectangle(0, 1000, 850, 100), second.PixelFormat)).Left, 700, 750);
        }

        /// <summary>Mono's documents in print: it reads one here as it ends it, then tells CUPS its page settings.</summary>
        class PrintJobs : Hashtable
        {
            public bool landscape = true;
            public override object this[object key]
            {
                get { object job = base[key]; landscape = ((PageSettings)job.GetType().GetField("default_page_settings").GetValue(job)).Landscape; return job; }
                set { base[key] = value; }
            }
        }

        [Fact]
        public void G1_PrintInLandscape_TellsCupsPortrait_AsMonosPagesAreTurnedAlready()
        {
            // Mono takes a printer "PDF" for installed, and its documents in print are watched.
            Type unix = typeof(PrintDocument).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix");
            Hashtable printers = (Hashtable)unix.GetField("installed_printers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            FieldInfo jobs = unix.GetField("doc_info", BindingFlags.Static | BindingFlags.NonPublic);
            object kept = jobs.GetValue(null);
            PrintJobs watched = new PrintJobs();
            printers["PDF"] = "PDF";
            jobs.SetValue(null, watched);
            try
            {
                Keeper(main =>
                {
                    PrintDocument pd = (PrintDocument)Field(main, "pd");
                    typeof(PrinterSettings).GetField("printer_name", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pd.PrinterSettings, "PDF");
                    pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
                    pd.DefaultPageSettings.Landscape = true;
                    Page(main, "Chapter", "It was a dark night.");
                    Previewed(() => Shortcut(main, Keys.Control | Keys.P));
                    document.Print();
                    Assert.True(pd.DefaultPageSettings.Landscape);
                });
            }
            finally
            {
                printers.Remove("PDF");
                jobs.SetValue(null, kept);
            }
            Assert.False(watched.landscape);
        }

        [Fact]
        public void G3_PrintScreen_PreviewsThePagePanel_WithoutTheMenu_OnceEachTime()
        {
            Keeper(main =>
            {
                Page(main, "Chapter", "It was a dark night.");
                // The captured panel must lie on the screen (Mono's capture fails past its edge).
                main.WindowState = FormWindowState.Normal;
                main.SetBounds(0, 0, 1280, 900);
                Application.DoEvents();
                // The first from the open Page menu: the picture is the page as shown, without the menu.
                ((ToolStripMenuItem)Field(main, "fToolStripMenuItem")).ShowDropDown();
                Application.DoEvents();
                Previewed(() => Click(main, "printScreenToolStripMenuItem"));
                Bitmap fromMenu = (Bitmap)Field(main, "memoryImage");
                Previewed(() => Click(main, "printScreenToolStripMenuItem"));
                Application.DoEvents(); // the closed preview's place repaints
                Thread.Sleep(200);
                Application.DoEvents();
                Panel panel = ((MdiMainForm)main.ActiveMdiChild).panelPageTextOrOther;
                Rectangle r = panel.RectangleToScreen(panel.ClientRectangle);
                Bitmap shown = new Bitmap(r.Width, r.Height);
                Graphics.FromImage(shown).CopyFromScreen(r.Location, Point.Empty, r.Size);
                Assert.Equal(shown.Size, fromMenu.Size);
                int changed = 0;
                for (int x = 0; x < shown.Width; x++)
                    for (int y = 0; y < shown.Height; y++)
                        changed += fromMenu.GetPixel(x, y) == shown.GetPixel(x, y) ? 0 : 1;
                Assert.InRange(changed, 0, 100); // the caret may blink
                // A panel smaller than the margins and wider than they are in proportion fills their width, no more.
                Bitmap wide = new Bitmap(600, 400);
                Graphics.FromImage(wide).Clear(Color.Black);
                typeof(fMain).GetField("memoryImage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, wide);
                Assert.True(new Rectangle(100, 100, 650, 900).Contains(Ink(Render(document))));
            });
            Assert.Single(Printers(document));
            Assert.True(Inked(page));
        }

        [Fact]
        public void G5_SaveAsRichText_WritesTheTextAsAnRtfFile()
        {
            string file = Path.Combine(root, "ch1.rtf");
            Keeper(main =>
            {
                Page(main, "Chapter", "It was a dark night.");
                AnswerFileDialog(root, "ch1.rtf");
                Click(main, "saveAsRichTextRTFToolStripMenuItem");
            });
            RichTextBox saved = new RichTextBox();
            saved.LoadFile(file, RichTextBoxStreamType.RichText);
            Assert.Equal("It was a dark night.", saved.Text.Trim());
        }

        [Fact]
        public void G6_SendAway_RunsTheCommandOnTheText_OrRunsTheTextAsABatch()
        {
            string command = Path.Combine(root, "send"), sent = Path.Combine(root, "sent.txt");
            File.WriteAllText(command, "#!/bin/sh\necho \"$@\" > " + sent + "\n");
            Process.Start("chmod", "+x " + command).WaitForExit();
            Keeper(main =>
            {
                MdiMainForm notebook = Page(main, "Chapter", "Line one\nLine two");
                Click(main, "sendAwayToolStripMenuItem1");
                notebook.Page.SendAway = command;
                notebook.Page.Source = "x";
                Click(main, "sendAwayToolStripMenuItem1");
                for (int i = 0; i < 100 && !File.Exists(sent); i++)
                    Thread.Sleep(50);
                notebook.Page.SendAway = "batch";
                Click(main, "sendAwayToolStripMenuItem1");
            });
            Assert.StartsWith("Please enter a command", ui.Shown[1]);
            string scratch = Path.Combine(data, "scratch.txt");
            Assert.Equal(scratch + " x", File.ReadAllText(sent).Trim());
            Assert.Equal(new[] { "Line one", "Line two" }, File.ReadAllLines(scratch));
            Assert.Equal(Path.Combine(data, "scratch.bat"), opened.Single());
            Assert.Equal(new[] { "Line one", "Line two" }, File.ReadAllLines(opened[0]));
        }

        [Fact]
        public void G7_PrintToBlog_AsksForTheAddressFirst_ThenMailsThePageThere()
        {
            int tab = -1;
            Keeper(main =>
            {
                Page(main, "Chapter", "Tom & Jerry");
                WhenShown<fOptions>(options =>
                {
                    tab = options.tabProperties.SelectedIndex;
                    options.tabProperties.SelectedTab.Controls[0].Controls.OfType<TextBox>().Single().Text = "blog@example.org";
                    ((Button)options.AcceptButton).PerformClick();
                });
                Click(main, "printToBlogToolStripMenuItem");
                Click(main, "printToBlogToolStripMenuItem");
            });
            Assert.StartsWith("Blog settings have not been set up.", ui.Shown[1]);
            Assert.Equal(5, tab);
            string[] mail = opened.Single().Split('&');
            Assert.Equal("mailto:blog@example.org?subject=Chapter", mail[0]);
            Assert.Equal("body=Tom & Jerry.Updated with " + English.Title + " (http://writer-tools.example)", Uri.UnescapeDataString(mail[1]));
        }

        [Fact]
        public void G8_G9_WordCount_OfThePage_AndOfTheNotebook()
        {
            Keeper(main =>
            {
                Page(main, "Chapter", "It was a dark night.");
                Page(main, "Ending", "The end.");
                Shortcut(main, Keys.Control | Keys.W);
                // A StickIt page just added keeps no notes in its file until it is saved.
                WhenShown<fAddPage>(dialog =>
                {
                    dialog.textPageName.Text = "Board";
                    dialog.SetSelectedButton("VISUAL");
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Click(main, "addPageToolStripMenuItem");
                Click(main, "fullWordcountToolStripMenuItem");
            });
            Assert.Equal("Words =  2", ui.Shown[1]);
            Assert.Equal("Total words in your notebook = 7", ui.Shown[2]);
        }

        [Fact]
        public void G10_Reports_ShowAndPrintTheirLetter_ThenTheSubmissionsOrThePagesInTheIndexView()
        {
            string[] finance = null, current = null, status = null, custom = null;
            string sent = DateTime.Today.ToShortDateString();
            Keeper(main =>
            {
                Click(main, "currentSubmissionsToolStripMenuItem");
                Page(main, "Finance Report", "Sold two stories.");
                Page(main, "Query", "Dear editor,", "LETTER");
                MdiMainForm notebook = Page(main, "Chapter", "It was a dark night.");
                ((classPageMiddle)notebook.Page).StatusType = "Rewrite";
                ((classPageMiddle)notebook.Page).Status = "Cut the ending";
                notebook.richText.Text += " The end.";
                Key(main, Keys.Control | Keys.S);
                // Two submissions made on the page's Submissions tab; the second sold.
                TabControl tabs = (TabControl)Field(notebook, "tabControl1");
                tabs.SelectedTab = (TabPage)Field(notebook, "tabNewSubmission");
                SubmissionMainControl tab = (SubmissionMainControl)Field(notebook, "submissionMainControl1");
                Button add = tab.Controls.OfType<Button>().Single();
                ListBox list = tab.Controls.OfType<ListBox>().Single();
                add.PerformClick();
                add.PerformClick();
                Assert.NotEqual(tab.BackColor, add.BackColor);
                Assert.Equal(sent + " Chapter", list.GetItemText(list.Items[0]));
                classSubmission sold = (classSubmission)list.Items[1];
                sold.ReplyType = classSubmission.DEFAULT_ACCEPTANCE;
                sold.DateReplied = DateTime.Today;
                sold.AmountOfSale = 150;
                sold.Expenses = 2.5;
                tabs.SelectedIndex = 0;
                finance = Report(main, "financesToolStripMenuItem");
                current = Report(main, "currentSubmissionsToolStripMenuItem");
                status = Report(main, "statusToolStripMenuItem");
                custom = Report(main, "customReportsToolStripMenuItem", "Query");
            });
            Assert.Equal("Please open your notebook before creating this type of report.", ui.Shown[0]);
            Func<string[], string[]> lines = report => report[1].Split('\n').Where(l => l != "").ToArray();
            string unsold = "Chapter / : sent " + sent + ", no reply yet, sale 0.00, expenses 0.00";
            Assert.Equal(new[] { "Sold two stories.", unsold, "Chapter / : sent " + sent + ", Accepted " + sent + ", sale 150.00, expenses 2.50",
                "Total: sales 150.00, expenses 2.50, net 147.50" }, lines(finance));
            Assert.Equal(new[] { unsold }, lines(current));
            Assert.Equal(new[] { "Chapter: Rewrite, Cut the ending", "Finance Report: Writing, ", "Query: Writing, " }, lines(status).OrderBy(l => l));
            Assert.Equal(new[] { "Dear editor,", "Finance Report", "Query", "Chapter" }, lines(custom));
            foreach (string[] report in new[] { finance, current, status, custom })
                Assert.Equal(report[1], report[0]);
        }
    }
}
