using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>
    /// Shows a page in a window of its own and prints reports: the text given in
    /// sOverridePrintText, else the page's fields and text, then the report's lines, with the header and the
    /// page numbers the Printing options ask for.
    /// The autoletter picked in the combo is a page of that name, printed first when it exists.
    /// A report (no page) shows in the window what it prints.
    /// </summary>
    public class fLinkPopup : Form
    {
        public ToolStrip toolStripAutoletter = new ToolStrip();
        public Button buttonGoTo = new Button();
        public classPageMiddle myPage;
        public string[] customReport;
        public string header = "";
        public string sOverridePrintText;
        ToolStripComboBox comboAutoletter = new ToolStripComboBox();
        RichTextBox richText = new RichTextBox();
        PrintDocument document = new PrintDocument();
        string printText;
        int printed;
        int pageNumber;
        UserInfo printing; // the Printing options, read as the preview opens
        string report;

        public fLinkPopup()
        {
            Size = new Size(600, 500);
            richText.Dock = DockStyle.Fill;
            richText.ReadOnly = true;
            buttonGoTo.Text = "Go To Page";
            buttonGoTo.Dock = DockStyle.Bottom;
            buttonGoTo.Click += delegate
            {
                if (myPage != null)
                    Program.AppMainForm.OpenNewWindow(((classPageNote)myPage).Page, richText.SelectionStart, false);
            };
            ToolStripButton preview = new ToolStripButton("Print Preview");
            preview.Click += buttonPreview_Click;
            comboAutoletter.SelectedIndexChanged += delegate { ShowReport(); };
            Shown += delegate { ShowReport(); };
            toolStripAutoletter.Items.Add(comboAutoletter);
            toolStripAutoletter.Items.Add(preview);
            Controls.Add(richText);
            Controls.Add(buttonGoTo);
            Controls.Add(toolStripAutoletter);
            document.PrintPage += document_PrintPage;
        }

        public void LoadPage(classPageMiddle page, int nPosition)
        {
            myPage = page;
            Text = ((classPageNote)page).Page;
            richText.Rtf = page.RichText;
            if (nPosition > 0 && nPosition <= richText.TextLength)
                richText.SelectionStart = nPosition;
            richText.ScrollToCaret();
        }

        /// <summary>
        /// sAutoletter names the report; with none, a report of the pages in customReport
        /// offers the letter pages to head it.
        /// </summary>
        public void FillAutoletterCombo(string sAutoletter)
        {
            report = sAutoletter;
            comboAutoletter.Items.Clear();
            if (sAutoletter != null && sAutoletter != "")
                comboAutoletter.Items.Add(sAutoletter);
            else if (customReport != null)
                foreach (DataRowView row in Program.AppMainForm.data.GetDataViewOfPageType(_Header.pagetype.LETTER))
                    comboAutoletter.Items.Add(row[Data.PageIndexFields.NAME].ToString());
            comboAutoletter.Text = sAutoletter;
        }

        void ShowReport()
        {
            if (myPage == null)
                richText.Text = ReportText();
        }

        /// <summary>
        /// The report's lines. Finance Report: every submission and the totals; Current Report: the
        /// submissions with no reply yet; Story Status: each page in customReport with its status
        /// type and status; any other: the pages in customReport.
        /// </summary>
        string ReportLines()
        {
            string lines = "";
            if (customReport != null)
            {
                foreach (string name in customReport)
                {
                    classPageMiddle page = report == English.StoryStatus ? Data.GoToPage(name) : null;
                    lines += page == null ? name + "\n" : string.Format("{0}: {1}, {2}\n", name, page.StatusType, page.Status);
                }
                return lines;
            }
            if (report != "Finance Report" && report != "Current Report")
                return lines;
            double sales = 0, expenses = 0;
            foreach (DataRow row in Program.AppMainForm.data.SubmissionIndex.Rows)
            {
                string reply = row[Data.SubmissionIndexFields.REPLYTYPE].ToString();
                if (report == "Current Report" && reply != classSubmission.DEFAULT_REPLYTYPE)
                    continue;
                reply = reply == classSubmission.DEFAULT_REPLYTYPE ? "no reply yet"
                    : reply + " " + ((DateTime)row[Data.SubmissionIndexFields.REPLYDATE]).ToShortDateString();
                sales += (float)row[Data.SubmissionIndexFields.AMOUNTOFSALE];
                expenses += (float)row[Data.SubmissionIndexFields.EXPENSES];
                lines += string.Format("{0} / {1}: sent {2}, {3}, sale {4:0.00}, expenses {5:0.00}\n",
                    row[Data.SubmissionIndexFields.PROJECT_NAME], row[Data.SubmissionIndexFields.MARKET_NAME],
                    ((DateTime)row[Data.SubmissionIndexFields.SUBMISSIONDATE]).ToShortDateString(), reply,
                    row[Data.SubmissionIndexFields.AMOUNTOFSALE], row[Data.SubmissionIndexFields.EXPENSES]);
            }
            if (report == "Finance Report")
                lines += string.Format("Total: sales {0:0.00}, expenses {1:0.00}, net {2:0.00}\n", sales, expenses, sales - expenses);
            return lines;
        }

        public void resetPrintDocument(PrintDocument pd)
        {
            document.DefaultPageSettings = pd.DefaultPageSettings;
            document.PrinterSettings = pd.PrinterSettings;
        }

        public static PrintDocument PrintSetup(PrintDocument pd)
        {
            PageSetupDialog setup = new PageSetupDialog();
            setup.Document = pd;
            setup.ShowDialog();
            return pd;
        }

        /// <summary>
        /// Shows the preview. Mono's preview only writes "do print here" for its Print button (the first
        /// button of its ToolBar), so that button prints the document here.
        /// </summary>
        public static void ShowPreview(PrintPreviewDialog dialog)
        {
            foreach (Control bar in dialog.Controls)
                if (bar is ToolBar)
                    ((ToolBar)bar).ButtonClick += delegate(object sender, ToolBarButtonClickEventArgs e)
                    {
                        if (e.Button.Tag is int && (int)e.Button.Tag == 0)
                        {
                            dialog.Document.PrintController = new PrinterController();
                            dialog.Document.Print();
                        }
                    };
            dialog.ShowDialog();
        }

        /// <summary>
        /// Prints on the printer. Mono's printing Graphics takes the default unit (hundredths of an inch, as
        /// the preview and the page's bounds have it) as points, so each page is drawn at 72/100.
        /// </summary>
        class PrinterController : StandardPrintController
        {
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Graphics g = base.OnStartPage(document, e);
                g.ResetTransform(); // every page is drawn on the same Graphics
                g.ScaleTransform(0.72f, 0.72f);
                return g;
            }

            // Mono makes a landscape print's pages the paper turned already, yet tells CUPS landscape as well, and CUPS
            // then turned the pages after the first once more and cut them. So CUPS is told portrait.
            public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
            {
                bool landscape = document.DefaultPageSettings.Landscape;
                document.DefaultPageSettings.Landscape = false;
                base.OnEndPrint(document, e);
                document.DefaultPageSettings.Landscape = landscape;
            }
        }

        public void buttonPreview_Click(object sender, EventArgs e)
        {
            printText = ReportText();
            printed = 0;
            printing = UserInfo.LoadUserInfo();
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = document;
            ShowPreview(dialog);
        }

        string ReportText()
        {
            RichTextBox convert = new RichTextBox();
            string text = "";
            classPageMiddle letter = comboAutoletter.Text == "" ? null : Data.GoToPage(comboAutoletter.Text);
            if (letter != null)
            {
                convert.Rtf = letter.RichText;
                text += convert.Text + "\n\n";
            }
            if (sOverridePrintText != null && sOverridePrintText != "")
            {
                convert.Rtf = sOverridePrintText;
                text += convert.Text;
            }
            else if (myPage != null)
            {
                convert.Rtf = myPage.RichText;
                text += Details(myPage) + "\n" + convert.Text;
            }
            return text + ReportLines();
        }

        /// <summary>The page's fields as its details grid shows them, one "name: value" a line.</summary>
        static string Details(classPageMiddle page)
        {
            string details = "";
            foreach (PropertyDescriptor field in TypeDescriptor.GetProperties(page, new Attribute[] { BrowsableAttribute.Yes }))
            {
                string value = field.Converter.ConvertToString(field.GetValue(page));
                if (value != null && value != "")
                    details += field.DisplayName + ": " + value + "\n";
            }
            return details;
        }

        /// <summary>
        /// Prints a page of the text. As the Printing options (the full-screen editor's Print Setup) say, each page but
        /// the first (and the first too when they allow it) carries the header and its number in the corner chosen.
        /// </summary>
        void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            int chars, lines;
            Rectangle bounds = e.MarginBounds;
            if (++pageNumber > 1 || printing.PageNumOnFirstPage)
            {
                bool topLeft = printing.PageNumPrintPosition == RichTextBoxLinks.RichTextBoxEx.PageNumPrintPosition.TopLeft;
                if (printing.PagePrintPageNums)
                    e.Graphics.DrawString(pageNumber.ToString(), Font, Brushes.Black, new RectangleF(bounds.Left, topLeft ? 0 : bounds.Bottom, bounds.Width, bounds.Top),
                        new StringFormat(StringFormat.GenericTypographic) { Alignment = topLeft ? StringAlignment.Near : StringAlignment.Far,
                            LineAlignment = topLeft ? StringAlignment.Far : StringAlignment.Near });
                if (header != null && header != "")
                {
                    e.Graphics.DrawString(header, Font, Brushes.Black, bounds, StringFormat.GenericTypographic);
                    int height = (int)e.Graphics.MeasureString(header, Font, bounds.Width, StringFormat.GenericTypographic).Height + Font.Height;
                    bounds = new Rectangle(bounds.Left, bounds.Top + height, bounds.Width, bounds.Height - height);
                }
            }
            e.Graphics.MeasureString(printText.Substring(printed), Font, bounds.Size, StringFormat.GenericTypographic, out chars, out lines);
            e.Graphics.DrawString(printText.Substring(printed, chars), Font, Brushes.Black, bounds, StringFormat.GenericTypographic);
            printed += chars;
            e.HasMorePages = chars > 0 && printed < printText.Length;
            if (!e.HasMorePages)
                printed = pageNumber = 0;
        }
    }
}
