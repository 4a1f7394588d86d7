/*
 * Draws a timeline note as two stacked panels that share startDate, calendar and the appearance
 * arrays. RefreshMe rebuilds one button per live entry dated inside the visible days, and it runs
 * on every resize of the day strip, on Refresh and on ResetTimeline. panelDays_Paint draws the day
 * columns and their labels under those buttons. panelZoomOut_Paint draws the year arrows and
 * twelve month slots. A click on that lower strip writes a new start date to
 * appearance.timelineStartDate; startDate itself is not changed there.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrawingTest
{
    /// <summary>
    /// A timeline note: a strip of days from startDate, where each dated note is a button that
    /// opens it, and below it the months of the year ("zoomed out"); clicking a month moves the
    /// strip there, and the arrows at its ends move a year. Its entries are the parallel arrays
    /// Files (note GUIDs), Dates, Icons and Captions of its appearance.
    /// </summary>
    public class NotePanelTimeline : NotePanel
    {
        public const string DELETE_ENTRY = "**deleted**";
        public const int PLOT_DEFAULT_YEAR = 2000;
        /// <summary>
        /// Each day is a column this many pixels wide, so a 300-pixel day strip shows 5 days.
        /// </summary>
        const int DAY_WIDTH = 60;
        const int ARROW_WIDTH = 20;
        /// <summary>
        /// Indexed by an entry's Icons value to prefix its caption, so icon 1 gives "! "; an index
        /// outside 0-2 gives no prefix.
        /// </summary>
        static readonly string[] ICONS = { "", "! ", "# " };

        public static class calendarType
        {
            public const Appearance.calendertype Gregorian = Appearance.calendertype.Gregorian;
        }

        /// <summary>
        /// A date in any calendar, kept as year, month and day and stored as "year month day".
        /// </summary>
        public class newGenericDate
        {
            public int Year = 1;
            public int Month = 1;
            public int Day = 1;

            public newGenericDate() { }

            public newGenericDate(DateTime d)
            {
                FromDate(d);
            }

            public void FromDate(DateTime d)
            {
                Year = d.Year; Month = d.Month; Day = d.Day;
            }

            /// <summary>
            /// The nearest real date: the month is held to 1-12 and the day to that month's days.
            /// </summary>
            public DateTime AsDate
            {
                get
                {
                    // DateTime accepts only years 1-9999. For example, year 2001, month 14, day 31
                    // becomes 31 December 2001, and month 2, day 30 becomes 28 February 2001.
                    int y = Math.Max(1, Math.Min(9999, Year));
                    int m = Math.Max(1, Math.Min(12, Month));
                    return new DateTime(y, m, Math.Max(1, Math.Min(DateTime.DaysInMonth(y, m), Day)));
                }
            }

            public string AsString
            {
                get { return string.Format("{0} {1} {2}", Year, Month, Day); }
            }

            /// <summary>
            /// Reads "year month day"; anything else leaves the date unchanged.
            /// </summary>
            public void FromString(string s)
            {
                string[] parts = (s ?? "").Split(' ');
                int y, m, d;
                // Exactly three integer parts are needed: "2001 2 30" is taken as stored, while
                // "2001-2-30" or a doubled space gives the wrong part count and changes nothing.
                if (parts.Length == 3 && int.TryParse(parts[0], out y) && int.TryParse(parts[1], out m) && int.TryParse(parts[2], out d))
                {
                    Year = y; Month = m; Day = d;
                }
            }
        }

        public VisualDeskLibrary.Calendar calendar;
        /// <summary>
        /// The first day shown in the strip; it starts at today.
        /// </summary>
        public newGenericDate startDate = new newGenericDate(DateTime.Today);
        public NotePanel lastOpenNote;
        public Brush dayTextBrush = Brushes.Black;
        public Font dayTextFont = new Font("Arial", 8);
        public Brush monthTextBrush = Brushes.Navy;
        public Font monthTextFont = new Font("Arial", 9, FontStyle.Bold);
        public Color ZoomOutBackgroundColor = Color.WhiteSmoke;
        public Panel panelZoomOut;
        Panel panelDays;

        public NotePanelTimeline()
        {
            Name = "NotePanelTimeline";
            panelZoomOut = new Panel();
            panelZoomOut.Dock = DockStyle.Bottom;
            panelZoomOut.Height = 40;
            panelZoomOut.Parent = panel1;
            panelZoomOut.Paint += new PaintEventHandler(panelZoomOut_Paint);
            panelZoomOut.MouseClick += new MouseEventHandler(panelZoomOut_MouseClick);
            panelDays = new Panel();
            panelDays.Dock = DockStyle.Fill;
            panelDays.Parent = panel1;
            panelDays.BringToFront();
            panelDays.Paint += new PaintEventHandler(panelDays_Paint);
            panelDays.Resize += new EventHandler(panelDays_Resize);
        }

        void panelDays_Resize(object sender, EventArgs e)
        {
            RefreshMe();
        }

        public override void Refresh()
        {
            RefreshMe();
            base.Refresh();
        }

        public void ResetTimeline()
        {
            lastOpenNote = null;
            RefreshMe();
        }

        int DaysShown
        {
            // At least one day, so a strip narrower than a column still gets a stack array and a
            // column.
            get { return Math.Max(1, panelDays.Width / DAY_WIDTH); }
        }

        bool HasYears
        {
            // Without a calendar, years are shown.
            get { return calendar == null || calendar.HasYears; }
        }

        /// <summary>
        /// Lays out a button for every entry dated within the days shown; entries on one day stack.
        /// Deleted entries (no GUID) are left out.
        /// </summary>
        public void RefreshMe()
        {
            panelDays.Controls.Clear();
            string[] files = appearance.Files;
            if (files != null && appearance.Dates != null && appearance.Captions != null)
            {
                // Counts the buttons already placed in each day column, so the next entry on that
                // day goes one row lower.
                int[] stack = new int[DaysShown];
                DateTime start = startDate.AsDate;
                for (int i = 0; i < files.Length && i < appearance.Dates.Length; i++)
                {
                    if (files[i] == null || files[i] == "")
                    {
                        continue;
                    }
                    newGenericDate date = new newGenericDate();
                    date.FromString(appearance.Dates[i]);
                    // Both dates are at midnight, so TotalDays is a whole number of days. For
                    // example, with start 1 March 2001, "2001 3 4" gives day 3, a column that
                    // begins at x 181.
                    int day = (int)(date.AsDate - start).TotalDays;
                    if (day < 0 || day >= stack.Length)
                    {
                        continue;
                    }
                    // Icons may be missing or shorter than Files; such entries take icon 0, which
                    // has no prefix.
                    int icon = appearance.Icons != null && i < appearance.Icons.Length ? appearance.Icons[i] : 0;
                    Button entry = new Button();
                    entry.Text = (icon >= 0 && icon < ICONS.Length ? ICONS[icon] : "") + appearance.Captions[i];
                    entry.Tag = files[i];
                    // Rows start at y 44, below the day labels drawn in the top 42 pixels, and
                    // step by 26. A second entry on the same day therefore sits at y 70.
                    entry.SetBounds(day * DAY_WIDTH + 1, 44 + stack[day]++ * 26, DAY_WIDTH - 2, 24);
                    entry.BackColor = Color.White;
                    entry.ForeColor = Color.Black;
                    entry.Click += new EventHandler(entry_Click);
                    entry.Parent = panelDays;
                }
            }
            panelDays.Invalidate();
            panelZoomOut.Invalidate();
        }

        void entry_Click(object sender, EventArgs e)
        {
            // Outside a desk there is no parent, and the click does nothing.
            VirtualDesktop vp = VirtualDeskParent;
            if (vp != null)
            {
                // The button's Tag holds the entry's note GUID, set in RefreshMe.
                vp.OpenNoteWindow((string)((Button)sender).Tag, this, 0, 0);
            }
        }

        void panelDays_Paint(object sender, PaintEventArgs e)
        {
            Appearance.structGradient g = appearance.TimelineGradient;
            // Equal colours mean no gradient, and a zero-sized client area cannot make a gradient
            // brush, so both cases skip the fill.
            if (g.Color1 != g.Color2 && panelDays.Width > 0 && panelDays.Height > 0)
            {
                using (LinearGradientBrush b = new LinearGradientBrush(panelDays.ClientRectangle, g.Color1, g.Color2, g.GradientMode))
                {
                    e.Graphics.FillRectangle(b, panelDays.ClientRectangle);
                }
            }
            DateTime start = startDate.AsDate;
            for (int n = 0; n < DaysShown; n++)
            {
                DateTime d = start.AddDays(n);
                string s = d.Day.ToString();
                // The first column and every first of a month name the month, with the year when
                // the calendar has years, so a page that starts mid-month still shows where it is.
                if (n == 0 || d.Day == 1)
                {
                    s += " " + MonthName(d.Month) + (HasYears ? " " + d.Year : "");
                }
                e.Graphics.DrawLine(Pens.Gray, n * DAY_WIDTH, 0, n * DAY_WIDTH, panelDays.Height);
                e.Graphics.DrawString(s, dayTextFont, dayTextBrush, new RectangleF(n * DAY_WIDTH + 2, 2, DAY_WIDTH - 4, 42));
            }
        }

        string MonthName(int nMonth)
        {
            // Without a calendar, a new default Calendar names the months.
            return calendar != null ? calendar.MonthName(nMonth) : new VisualDeskLibrary.Calendar().MonthName(nMonth);
        }

        int MonthWidth
        {
            // Twelve equal slots between the two arrows: a 260-pixel strip gives (260 - 40) / 12 =
            // 18 pixels a month.
            get { return Math.Max(1, (panelZoomOut.Width - 2 * ARROW_WIDTH) / 12); }
        }

        void panelZoomOut_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(ZoomOutBackgroundColor);
            e.Graphics.DrawString("<", monthTextFont, monthTextBrush, 2, 2);
            e.Graphics.DrawString(">", monthTextFont, monthTextBrush, panelZoomOut.Width - ARROW_WIDTH + 2, 2);
            for (int m = 1; m <= 12; m++)
            {
                RectangleF r = new RectangleF(ARROW_WIDTH + (m - 1) * MonthWidth, 2, MonthWidth, panelZoomOut.Height - 4);
                // Boxes the month of the current start so the strip shows where it stands in the
                // year.
                if (m == startDate.Month)
                {
                    e.Graphics.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
                e.Graphics.DrawString(MonthName(m), monthTextFont, monthTextBrush, r);
            }
        }

        /// <summary>
        /// The arrows move the strip a year back or forward; a month moves it to that month's first day.
        /// </summary>
        void panelZoomOut_MouseClick(object sender, MouseEventArgs e)
        {
            DateTime start = startDate.AsDate;
            if (e.X < ARROW_WIDTH)
            {
                // From 29 February, AddYears lands on 28 February.
                start = start.AddYears(-1);
            }
            else if (e.X >= panelZoomOut.Width - ARROW_WIDTH)
            {
                start = start.AddYears(1);
            }
            else
            {
                // Width 260 and X 60 give (60 - 20) / 18 = 2, so March. The integer slot width
                // leaves up to 11 spare pixels before the right arrow, where the quotient can
                // reach 12; Min keeps the month at December.
                start = new DateTime(start.Year, Math.Min(12, (e.X - ARROW_WIDTH) / MonthWidth + 1), 1);
            }
            // The new start goes only to the appearance; startDate and the buttons are not updated
            // here.
            appearance.timelineStartDate = start;
        }
    }
}
