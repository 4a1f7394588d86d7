using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Incentives
{
    public static class path
    {
        public static string DataDirectory = "";
    }

    /// <summary>
    /// The dated log of what the user does, kept in DataDirectory\events.xml: each row holds a date,
    /// an event code, a text (usually a page name), a second text and two numbers (the first is the
    /// minutes spent). Code 4 marks a page finished.
    /// </summary>
    public static class EventTable
    {
        public const string F_DATA = "Data";
        const string F_DATE = "Date", F_CODE = "Code", F_EXTRA = "Extra", F_MINUTES = "Minutes", F_NUMBER = "Number";
        const int FINISHED = 4;

        static string FileName { get { return Path.Combine(path.DataDirectory, "events.xml"); } }

        static DataTable Load()
        {
            DataTable table = new DataTable("Events");
            if (File.Exists(FileName))
            {
                table.ReadXml(FileName);
                return table;
            }
            table.Columns.Add(F_DATE, typeof(DateTime));
            table.Columns.Add(F_CODE, typeof(int));
            table.Columns.Add(F_DATA, typeof(string));
            table.Columns.Add(F_EXTRA, typeof(string));
            table.Columns.Add(F_MINUTES, typeof(int));
            table.Columns.Add(F_NUMBER, typeof(int));
            return table;
        }

        public static void Add(string data, string extra)
        {
            Add(data, extra, 0, 0, 0);
        }

        public static void Add(string data, string extra, int minutes, int number, int code)
        {
            Add(data, extra, minutes, number, code, DateTime.Now, null);
        }

        public static void Add(string data, string extra, int minutes, int number, int code, DateTime date, object unused)
        {
            DataTable table = Load();
            table.Rows.Add(date, code, data, extra, minutes, number);
            table.WriteXml(FileName, XmlWriteMode.WriteSchema);
        }

        static DataRow Find(DataTable table, DateTime date, int code)
        {
            foreach (DataRow row in table.Rows)
            {
                if ((int)row[F_CODE] == code && ((DateTime)row[F_DATE]).Date == date.Date) return row;
            }
            return null;
        }

        /// <summary>
        /// The row of that day with that code; null when there is none.
        /// </summary>
        public static DataRow getRow(DateTime date, int code)
        {
            return Find(Load(), date, code);
        }

        /// <summary>
        /// Replaces the texts and numbers of the row of that day with that code.
        /// </summary>
        public static void UpdateRow(string data, string extra, int minutes, int number, int code, DateTime date)
        {
            DataTable table = Load();
            DataRow row = Find(table, date, code);
            if (row == null) return;
            row[F_DATA] = data;
            row[F_EXTRA] = extra;
            row[F_MINUTES] = minutes;
            row[F_NUMBER] = number;
            table.WriteXml(FileName, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Adds up the minutes of the rows whose text is one of the aliases, and gives the date the
        /// last of them was marked finished (finished is left as it is when none was).
        /// </summary>
        public static void GetAliasInformation(ArrayList aliases, ref int minutes, ref DateTime finished)
        {
            foreach (DataRow row in Load().Rows)
            {
                if (!aliases.Contains(row[F_DATA].ToString())) continue;
                minutes += (int)row[F_MINUTES];
                if ((int)row[F_CODE] == FINISHED) finished = (DateTime)row[F_DATE];
            }
        }

        /// <summary>
        /// The rows of that day as text for a mail body, one "code data extra minutes" a line.
        /// </summary>
        public static string GetDataAsTextString(DateTime date)
        {
            string s = "";
            foreach (DataRow row in Load().Rows)
            {
                if (((DateTime)row[F_DATE]).Date == date.Date)
                    s += string.Format("%0A {0} {1} {2} {3}", row[F_CODE], row[F_DATA], row[F_EXTRA], row[F_MINUTES]);
            }
            return s;
        }
    }
}
