using System;
using System.IO;
using namespacePaths;

namespace CoreUtilities
{
    /// <summary>
    /// Every data folder and file of the program. DataPath is MyDocuments\Keeper\Data, or the
    /// folder given with "override folder" on the command line (set OverridePathForUSBDrive first).
    /// The folders the start and the first page need are made by the constructor.
    /// </summary>
    public class Paths
    {
        public static string OverridePathForUSBDrive = "";

        public static string WebPath_TraitsFile { get { return Oblazo.Properties.Settings.Default.TraitsFile; } }

        static string Data
        {
            get { return OverridePathForUSBDrive != "" ? OverridePathForUSBDrive : Path.Combine(class_Paths.MyDocuments(), "Keeper", "Data"); }
        }

        /// <summary>
        /// The folder holding DataPath: MyDocuments\Keeper.
        /// </summary>
        public static string CORE_PATH
        {
            get { return Path.GetDirectoryName(Path.GetFullPath(Data).TrimEnd(Path.DirectorySeparatorChar)) ?? Data; }
        }

        public string DataPath, SettingsPath, PagePath, QueryPath, SubmissionPath, TemplatePath, ExportPath, BackupPath;
        public string LinkTablePath, HistoryPath, TextFilter, LayoutPath, LogPath;
        public string RandomWords_Female, RandomWords_Male, RandomWords_Last, RandomWords_Any;

        public Paths()
        {
            DataPath = Data;
            SettingsPath = Path.Combine(DataPath, "settings");
            PagePath = Path.Combine(DataPath, "pages");
            // Callers add a query name straight after it.
            QueryPath = Path.Combine(DataPath, "queries") + Path.DirectorySeparatorChar;
            SubmissionPath = Path.Combine(DataPath, "submissions");
            TemplatePath = Path.Combine(DataPath, "templates");
            ExportPath = Path.Combine(DataPath, "export");
            // Outside DataPath, since a backup copies all of DataPath.
            BackupPath = Path.Combine(CORE_PATH, "Backup");
            LinkTablePath = Path.Combine(DataPath, "linktable.xml");
            HistoryPath = Path.Combine(SettingsPath, "history.xml");
            TextFilter = Path.Combine(SettingsPath, "textfilter.xml");
            LayoutPath = Path.Combine(SettingsPath, "layout.xml");
            LogPath = Path.Combine(DataPath, "keeperlog.txt");
            RandomWords_Female = Path.Combine(SettingsPath, "randomfemale.xml");
            RandomWords_Male = Path.Combine(SettingsPath, "randommale.xml");
            RandomWords_Last = Path.Combine(SettingsPath, "randomlast.xml");
            RandomWords_Any = Path.Combine(SettingsPath, "randomany.xml");
            foreach (string folder in new string[] { SettingsPath, PagePath, QueryPath, SubmissionPath, TemplatePath })
                Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The page folder of a device (a _Header.devicetype), made if missing, ending in a
        /// separator since callers add the file name straight after it.
        /// </summary>
        public string PagePathComplete(Enum device)
        {
            string folder = Path.Combine(PagePath, device.ToString());
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
