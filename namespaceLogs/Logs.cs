/*
 * Appends text lines to a log file kept in a per-application folder under the user's documents
 * directory. MyDocumentsData builds that folder path and creates the folder. NewLog is meant to
 * run first: it sets the enabled state and deletes any earlier log. Line then appends each entry
 * to the log. The disabled flag is static state shared by all callers and is switched by NewLog,
 * DisableLog and EnableLog. LineF and the three-argument Line format their input and pass it to
 * the single-string Line.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;


namespace namespaceLogs
{
    public static class Logs
    {

        public static string AppName()
        {
            return namespacePaths.class_Paths.GetApplicationName();
        }

        public static string MyDocumentsData()
        {

            string w0 = namespacePaths.class_Paths.MyDocuments();
            // If the application name contains "keeper" in any letter case, its folder sits
            // directly under documents. Any other name is nested under VELVARA_DEBUG_APPS, so a
            // name of "Tool" gives documents\VELVARA_DEBUG_APPS\Tool\.
            if (namespacePaths.class_Paths.GetApplicationName().ToLower().IndexOf("keeper") == -1)
            {

                w0 = Path.Combine(w0, "VELVARA_DEBUG_APPS");
                if (!Directory.Exists(w0))
                {
                    Directory.CreateDirectory(w0);
                }

            }

            w0 = Path.Combine(w0, AppName());

            CheckAndCreateDirectory(w0);

            // The trailing backslash lets callers add LogName by plain string concatenation.
            return w0 + "\\";

        }


        public static void CheckAndCreateDirectory(string sDir)
        {
            if (!Directory.Exists(sDir))
            {
                Directory.CreateDirectory(sDir);
            }
        }


        public static string LogName = "applicationlog.txt";
        static bool disabled = false;

        public static void NewLog()
        {
            NewLog(false);
        }
        /// <summary>
        /// Passing true turns logging off and leaves any existing log file in place. Passing false
        /// deletes the old log, so the session starts with an empty file.
        /// </summary>
        public static void NewLog(bool bDisabled)
        {
            disabled = bDisabled;

            if (!disabled)
            {
                CheckAndCreateDirectory(MyDocumentsData());
                if (System.IO.File.Exists(MyDocumentsData() + LogName))
                {
                    System.IO.File.Delete(MyDocumentsData() + LogName);
                }
            }
        }

        public static void DisableLog()
        {
            disabled = true;
        }
        public static void EnableLog()
        {
            disabled = false;
        }


        public static string LineF(string s, params object[] arg0)
        {
            // A null format string writes nothing and returns "". Otherwise the formatted text is
            // both logged and returned.
            if (s != null)
            {
                string str = string.Format(s, arg0);
                Line(str);
                return str;
            }
            else
                return "";


        }




        public static void Line(string s, string s2, string s3)
        {

            Line(string.Format("{0}, {1}, {2}", s, s2, s3));

        }


        public static void Line(string s)
        {

            if (!disabled)
            {
                if (namespacePaths.class_Paths.MyDocuments() == null)
                    Debug.Assert(false);

                if (!Directory.Exists(MyDocumentsData()))
                {
                    throw new Exception("You must call NewLog before using the logging system.");
                }

                TextWriter oStreamWriter = null;

                // An existing log is opened in append mode; otherwise a new file is created. Write
                // failures inside the try blocks are caught and ignored.
                if (System.IO.File.Exists(MyDocumentsData() + LogName))
                {
                    try
                    {
                        // The writer is opened and closed for every line, so each entry reaches
                        // the file before the method returns.
                        oStreamWriter = new StreamWriter(MyDocumentsData() + LogName, true);
                        oStreamWriter.WriteLine(s);
                        oStreamWriter.Close();
                        Console.WriteLine(s);
                    }
                    catch (Exception)
                    {
                        if (oStreamWriter != null)
                            oStreamWriter.Close();
                        //ignore; so we don't crash if a permissions problem occurs!
                    }


                }
                else
                {
                    oStreamWriter = new StreamWriter(MyDocumentsData() + LogName);
                    try
                    {
                        oStreamWriter.WriteLine(s);
                        oStreamWriter.Close();
                    }
                    catch (Exception)
                    {
                        oStreamWriter.Close();
                        //ignore; so we don't crash if a permissions problem occurs!
                    }
                }
            }
        }

    }
}
//end namespace
