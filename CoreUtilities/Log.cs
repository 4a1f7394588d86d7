using System;
using System.IO;

namespace CoreUtilities
{
    public enum logType { INFO, ERROR }

    /// <summary>
    /// The program's own log file (namespaceLogs.Logs is the libraries' log). Each line is dated and
    /// also handed to SendLog. With logging off nothing is written.
    /// </summary>
    public class Log
    {
        public class CustomEventArgs : EventArgs
        {
            public readonly string Text;
            public CustomEventArgs(string text) { Text = text; }
        }

        public delegate void CustomEventHandler(object sender, CustomEventArgs e);

        public event CustomEventHandler SendLog;

        StreamWriter writer;

        /// <summary>
        /// bNewLog starts the file afresh instead of adding to it.
        /// </summary>
        public Log(string file, bool bNewLog, bool bLogging)
        {
            if (!bLogging) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            writer = new StreamWriter(file, !bNewLog);
            writer.AutoFlush = true;
        }

        public void ToLog(string s)
        {
            ToLog(s, logType.INFO, false);
        }

        /// <summary>
        /// bShow also shows the line to the user.
        /// </summary>
        public void ToLog(string s, logType type, bool bShow)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", DateTime.Now, type, s);
            if (writer != null) writer.WriteLine(line);
            if (SendLog != null) SendLog(this, new CustomEventArgs(line));
            if (bShow) NewMessage.Show(s);
        }

        public void CloseLog()
        {
            if (writer != null) writer.Close();
            writer = null;
        }
    }
}
