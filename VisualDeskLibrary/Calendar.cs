using System.Xml.Serialization;

namespace VisualDeskLibrary
{
    /// <summary>
    /// A timeline's calendar, read from greg.xml or plot.xml in the desk's folder. Months names the
    /// months (none gives the Gregorian names); a calendar without years shows no year.
    /// </summary>
    [XmlRoot("Calendar", Namespace = "", IsNullable = false)]
    public class Calendar
    {
        public DrawingTest.Appearance.calendertype CalendarType;
        public bool HasYears = true;
        public string[] Months;

        public string MonthName(int nMonth)
        {
            if (Months != null && nMonth >= 1 && nMonth <= Months.Length)
            {
                return Months[nMonth - 1];
            }
            return System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(nMonth);
        }
    }
}
