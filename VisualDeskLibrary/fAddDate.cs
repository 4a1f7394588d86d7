/*
 * Dialog for a timeline entry's caption, image kind and date. The constructor places every control
 * at a fixed position. Setting myCalendar then chooses which date controls show and fills the
 * month list. getDate reads the year, month and day back, and does not read dateAdd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrawingTest;

namespace VisualDeskLibrary
{
    /// <summary>
    /// Dates a note on a timeline. A Gregorian calendar uses the date picker; any other calendar
    /// uses the year box and the month and day lists (index 0 is the first month or day).
    /// </summary>
    public class fAddDate : Form
    {
        public DateTimePicker dateAdd;
        public TextBox eCaption;
        public ComboBox imageComboBox1;
        public TextBox textYear;
        public ComboBox textMonth;
        public ComboBox textDay;
        Calendar calendar;

        public fAddDate()
        {
            Text = "Add or Edit Timeline Entry";
            ClientSize = new Size(320, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            eCaption = new TextBox();
            eCaption.SetBounds(10, 10, 200, 20);
            imageComboBox1 = new ComboBox();
            imageComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            imageComboBox1.Items.AddRange(new object[] { "Event", "Important", "Scene" });
            imageComboBox1.SetBounds(220, 10, 90, 20);
            dateAdd = new DateTimePicker();
            dateAdd.SetBounds(10, 40, 200, 20);
            textYear = new TextBox();
            textYear.SetBounds(10, 70, 60, 20);
            textMonth = new ComboBox();
            textMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            textMonth.SetBounds(80, 70, 130, 20);
            textDay = new ComboBox();
            textDay.DropDownStyle = ComboBoxStyle.DropDownList;
            textDay.SetBounds(220, 70, 90, 20);
            // Days 1 to 31 sit at indexes 0 to 30, so getDate adds one to the selected index.
            for (int d = 1; d <= 31; d++)
            {
                textDay.Items.Add(d.ToString());
            }
            Button bOK = new Button();
            bOK.Text = "OK";
            // Each button carries its DialogResult, and AcceptButton and CancelButton tie them to
            // Enter and Escape, so the form closes with that result without a click handler.
            bOK.DialogResult = DialogResult.OK;
            bOK.SetBounds(150, 100, 75, 23);
            Button bCancel = new Button();
            bCancel.Text = "Cancel";
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.SetBounds(235, 100, 75, 23);
            Controls.AddRange(new Control[] { eCaption, imageComboBox1, dateAdd, textYear, textMonth, textDay, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
        }

        public Calendar myCalendar
        {
            get { return calendar; }
            set
            {
                calendar = value;
                // A null calendar counts as Gregorian, so the date picker is shown.
                bool bGregorian = value == null || value.CalendarType == NotePanelTimeline.calendarType.Gregorian;
                dateAdd.Visible = bGregorian;
                textYear.Visible = textMonth.Visible = textDay.Visible = !bGregorian;
                // The year box takes input only when there is a calendar with years. Its text goes
                // back to the plot default year each time a calendar is set.
                textYear.Enabled = value != null && value.HasYears;
                textYear.Text = NotePanelTimeline.PLOT_DEFAULT_YEAR.ToString();
                // The list is cleared first so that setting the calendar again does not add a
                // second set of twelve months. Without a calendar the months are the numbers 1 to
                // 12. Otherwise MonthName supplies each name and falls back to the Gregorian name
                // when Months is missing or too short.
                textMonth.Items.Clear();
                for (int m = 1; m <= 12; m++)
                {
                    textMonth.Items.Add(value == null ? m.ToString() : value.MonthName(m));
                }
            }
        }

        /// <summary>
        /// The date in the year box and the month and day lists; nothing chosen gives 0, and a year
        /// that is not a number gives the plot default year.
        /// </summary>
        public NotePanelTimeline.newGenericDate getDate()
        {
            NotePanelTimeline.newGenericDate date = new NotePanelTimeline.newGenericDate();
            if (!int.TryParse(textYear.Text, out date.Year))
            {
                date.Year = NotePanelTimeline.PLOT_DEFAULT_YEAR;
            }
            // With nothing selected, SelectedIndex is -1, so Month becomes 0. Choosing the third
            // month (index 2) gives Month 3.
            date.Month = textMonth.SelectedIndex + 1;
            date.Day = textDay.SelectedIndex + 1;
            return date;
        }
    }
}
