using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>
    /// Shows a page in a window of its own and prints reports: the text given in
    /// sOverridePrintText, else the page's fields and text, then the list in customReport, under the header.
    /// The autoletter picked in the combo is a page of that name, printed first when it exists.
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

        public void FillAutoletterCombo(string sAutoletter)
        {
            comboAutoletter.Items.Clear();
            if (sAutoletter != null && sAutoletter != "")
                comboAutoletter.Items.Add(sAutoletter);
            comboAutoletter.Text = sAutoletter;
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
                            dialog.Document.PrintController = new StandardPrintController();
                            dialog.Document.Print();
                        }
                    };
            dialog.ShowDialog();
        }

        public void buttonPreview_Click(object sender, EventArgs e)
        {
            RichTextBox convert = new RichTextBox();
            printText = header == null || header == "" ? "" : header + "\n\n";
            classPageMiddle letter = comboAutoletter.Text == "" ? null : Data.GoToPage(comboAutoletter.Text);
            if (letter != null)
            {
                convert.Rtf = letter.RichText;
                printText += convert.Text + "\n\n";
            }
            if (sOverridePrintText != null && sOverridePrintText != "")
            {
                convert.Rtf = sOverridePrintText;
                printText += convert.Text;
            }
            else if (myPage != null)
            {
                convert.Rtf = myPage.RichText;
                printText += Details(myPage) + "\n" + convert.Text;
            }
            if (customReport != null)
                printText += string.Join("\n", customReport);
            printed = 0;
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = document;
            ShowPreview(dialog);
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

        void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            int chars, lines;
            e.Graphics.MeasureString(printText.Substring(printed), Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
            e.Graphics.DrawString(printText.Substring(printed, chars), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            printed += chars;
            e.HasMorePages = chars > 0 && printed < printText.Length;
            if (!e.HasMorePages)
                printed = 0;
        }
    }
}
