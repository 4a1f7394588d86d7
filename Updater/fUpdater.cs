/*
 * Checks an installed application against a version published online, optionally replaces its
 * files, and then launches it. Everything runs synchronously from the form's Load handler, which
 * closes the form at the end so the updater exits. The local version comes from the first line of
 * Current\manifest.txt. The online manifest is downloaded into Download, and its later lines
 * become the list of files to fetch, stored in the shared settings object. That list must be
 * filled by GetOnlineVersion before RunUpdate or PromptAndUpdateAndRun read it. Every path is
 * built from CORE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.IO;
using namespaceLogs;

namespace Updater
{
    public partial class fUpdater : Form
    {
        /// <summary>
        /// Stays null until fUpdater_Load creates it, so CORE and every method that reads settings
        /// work only after Load has started.
        /// </summary>
        ApplicationSettings settings = null;

        /// <summary>
        /// Holds a manifest version number or a negative code: -2 means the manifest is missing or
        /// unreadable, -1 means it is empty or lists no files, and -3 means downloading the online
        /// manifest threw.
        /// </summary>
        int mCurrentVersion = 0;
        int mOnlineVersion = 0;

        

        public fUpdater()
        {
            InitializeComponent();



            
        }

        public int CurrentVersion
        {
            get
            {
                return mCurrentVersion;
            }
            set
            {
                mCurrentVersion = value;
            }
        }

        public int OnlineVersion
        {
            get
            {
                return mOnlineVersion;
            }
            set
            {
                mOnlineVersion = value;
            }
        }

        /// <summary>
        /// CheckCurrentVersion
        /// Goal: check if the application needs to be updated
        /// </summary>
        private void CheckCurrentVersion()
        {
            // Both folders are created if they are absent, so Current exists before the allow.txt
            // check.
            CheckDirectory(CORE);
            CheckDirectory(CORE + "\\Current");

            if (!File.Exists(CORE + "\\Current\\allow.txt"))
            {
                LogIt("allow.txt does not exist. No update check.");
                // If allow.txt doesn't exist in a folder, I should not update that folder.
                RunApplication();
                return;
            }
            


            CurrentVersion = GetCurrentVersion();
            OnlineVersion = GetOnlineVersion();

            // A missing or broken local manifest yields -2, so any valid online version wins; for
            // example, online 5 > current -2 leads to the prompt. An online code of -2 or -3 loses
            // to any valid local version, so the installed copy just runs.
            if (OnlineVersion > CurrentVersion)
            {
                LogIt("ONLINE VERSION newer THAN CURRENT VERSION");
                PromptAndUpdateAndRun();
            }
            else
            {
                LogIt("CURRENT VERSION most recent");

                // Run the app.
                RunApplication();
            }
        }

        private void PromptAndUpdateAndRun()
        {

            // Cancel matches neither branch below, so nothing is updated or started, and Load then
            // closes the form.
            DialogResult result = MessageBox.Show("There is a newer version available. Do you want to update? Answering No will run your current version", "Do you want to update?", MessageBoxButtons.YesNoCancel);

            if (result == DialogResult.Yes)
            {
                bool bUpdate = RunUpdate();
                if (!bUpdate)
                {
                    LogIt("URGENT ---> Update failed when downloading files. Running original version");
                }
                else
                {
                    string sLocalFile = "";
                    string sCurrentFile = "";
                    string sBackupFile = "";

                    // Current Files --- copy files to a version folder and place the correct manifest.txt in the CVersion folder
                    CheckDirectory(CORE + "\\" + CurrentVersion.ToString());
                    // Only files named in the online manifest are touched, and files in Current
                    // that are not on the list stay in place. Each listed file is backed up if
                    // present, then deleted. The deletion runs even when the copy threw, because
                    // the catch is empty.
                    foreach (string s in settings.DownloadFiles)
                    {
                        sLocalFile = s;
                        sCurrentFile = CORE + "\\Current\\" + sLocalFile;
                        sBackupFile = CORE + "\\" + CurrentVersion.ToString() + "\\" + sLocalFile;

                        try
                        {
                            if (File.Exists(sCurrentFile))
                            {
                                File.Copy(sCurrentFile, sBackupFile, true);
                                LogIt(string.Format("COPIED {0} to {1}", sCurrentFile, sBackupFile));
                            }
                        }
                        catch (Exception)
                        {
                        }

                        if (File.Exists(sCurrentFile))
                        {
                            File.Delete(sCurrentFile);
                            LogIt("DELETED " + sCurrentFile);
                        }
                    }

                    // Moves each downloaded file into Current. The copy does not overwrite, and it
                    // relies on the first loop having deleted the target.
                    foreach (string s in settings.DownloadFiles)
                    {
                        sLocalFile = s;
                        sCurrentFile = CORE + "\\Download\\" + sLocalFile;
                        sBackupFile = CORE + "\\Current\\" + sLocalFile;

                        File.Copy(sCurrentFile, sBackupFile);
                        LogIt(string.Format("COPIED {0} to {1}", sCurrentFile, sBackupFile));

                        File.Delete(sCurrentFile);
                        LogIt("DELETED FROM DOWNLOAD " + sCurrentFile);
                    }
                    

                }
                // Runs whether or not the download succeeded; on failure, Current is left
                // untouched, so the old version starts.
                RunApplication();
            }

            if (result == DialogResult.No)
            {
                LogIt("User choose not to update");
                RunApplication();
            }
        }

        private bool RunUpdate()
        {
            LogIt("nothing in runupdate yet");
            bool bReadyToUpdate = false;

            WebClient client = new WebClient();

            CheckDirectory(CORE + "\\Download");

            // DownloadFiles stays null unless GetOnlineVersion parsed a manifest with at least one
            // entry inside the Download folder.
            if (settings.DownloadFiles == null)
            {
                LogIt("DOWNLOAD FAILED NO FILE LIST");
                return false;
            }

            // The bar advances before each download starts. With 4 files it shows 1/4 as the first
            // begins and is full as the last begins.
            progressBar1.Maximum = settings.DownloadFiles.Length;

            string sLocalFile;
            foreach (string s in settings.DownloadFiles)
            {
                sLocalFile = s;

                try
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();//sometimes the bar will not update unless i call this
                    // The remote address is DownloadRoot plus the entry, and the local target is
                    // Download plus the same entry. A failure only shows the exception text, and
                    // the loop continues; the pass below decides the outcome.
                    client.DownloadFile(settings.DownloadRoot + sLocalFile, CORE + "\\Download\\" + sLocalFile);
                    LogIt("DOWNLOADED " + sLocalFile);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }

            // The result is true only if every listed file now exists in Download. The loop stops
            // at the first missing file and returns false.
            foreach (string s in settings.DownloadFiles)
            {
                sLocalFile = s;

                if (File.Exists(CORE + "\\Download\\" + sLocalFile))
                {
                    LogIt("VERIFIED " + sLocalFile);
                    bReadyToUpdate = true;
                }
                else
                {
                    LogIt("DOWNLOAD FAILED " + sLocalFile);
                    bReadyToUpdate = false;
                    break;
                }
            }



            client = null;
            return bReadyToUpdate;
        }

        private string ApplicationToRun
        {
            get
            {
                return CORE + "\\Current\\" + settings.EXE;
            }
        }

        private string DownloadManifest
        {
            get
            {
                return CORE + "\\Download\\manifest.txt";
            }
        }

        private void RunApplication()
        {
            if (File.Exists(ApplicationToRun))
            {
                // Paths are built with backslashes and converted to the platform separator. The
                // working directory is set to Current so the launched program resolves relative
                // files there.
                ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo(ApplicationToRun.Replace('\\', Path.DirectorySeparatorChar));
                procInfo.WorkingDirectory = (CORE + "\\Current\\").Replace('\\', Path.DirectorySeparatorChar);
                Process.Start(procInfo);
                LogIt("Application exists. Running.");
            }
            else
            {
                // When OnlineVersion is -3 (the online manifest download threw), the method stops
                // after the message. Otherwise it re-enters PromptAndUpdateAndRun, which can call
                // back here after updating.
                LogIt("SERIOUS ERROR. APPLICATION DOES NOT EXIST. Prompt for update");
                MessageBox.Show("You currently don't have any version of this application available.");
                // If I failed to get online manifiest.
                if (OnlineVersion != -3)
                {
                    // If Onlinemanifest is intact then prompt to download.
                    PromptAndUpdateAndRun();
                }
            }
        }

        protected void LogIt(string s)
        {
            Logs.Line(s);
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders, so a nested path like
        /// CORE is made in one call.
        /// </summary>
        protected void CheckDirectory(string sDir)
        {
            if (Directory.Exists(sDir))
            {
                LogIt(string.Format("EXISTS ---> {0}", sDir));
            }
            else
            {
                LogIt(string.Format("DOES NOT EXIST ---> {0}", sDir));
                LogIt(string.Format("CREATING ---> {0}", sDir));
                Directory.CreateDirectory(sDir);
            }
        }

        private string CORE
        {
            get
            {
                // The result is the user's Personal (Documents) folder joined with APP_NAME, by
                // default Documents\Keeper\Data\Exe.
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "\\" + settings.APP_NAME;
            }
        }

        private int GetCurrentVersion()
        {
            LogIt(CORE);

            CheckDirectory(CORE);
            CheckDirectory(CORE + "\\Current");

            int iVersion = 0;

            if (File.Exists(CORE + "\\Current\\manifest.txt"))
            {
                // Passing false reads only the version line, so the local manifest never changes
                // settings.DownloadFiles.
                iVersion = ReadVersionFromManifestFile(CORE + "\\Current\\manifest.txt", false);

                // An empty manifest (-1) and a non-numeric first line (-2) are both reported as
                // -2.
                if (iVersion == -1 || iVersion == -2)
                {
                    LogIt(string.Format("ERROR IN MANIFEST NO VERSION # ERROR CODE {0}", iVersion.ToString()));
                    return -2;
                }
                else
                {
                    LogIt(string.Format("VERSION OF CURRENT = {0}", iVersion.ToString()));
                    return iVersion;
                }
            }
            else
            {
                LogIt("WARNING ---> Manifest for current version did not exist. Update required.");
                return -2;
            }
        }

        /// <summary>
        /// Returns the integer on the first line. When bBuildFileList is true, it also stores the
        /// remaining lines as settings.DownloadFiles, keeping only entries that resolve inside
        /// CORE\Download. For example, a manifest of "12", "a.dll", "..\b.dll" returns 12 with the
        /// list ["a.dll"].
        /// </summary>
        private int ReadVersionFromManifestFile(string sFile, bool bBuildFileList)
        {
            StreamReader sr = new StreamReader(sFile);

            string s = "";
            int line = 1;
            ArrayList arDownloadList = new ArrayList();
            string sVersion = "";

            // The loop reads once past the last line. The null that ReadLine then returns ends it,
            // and the null check below keeps that value out of the list.
            while (s != null)
            {
                s = sr.ReadLine();

                if (line == 1)
                    sVersion = s;

                if (line > 1 && bBuildFileList)
                {
                    if (s != null)
                    {
                        if (IsInsideFolder(CORE + "\\Download", s))
                            arDownloadList.Add(s);
                        else
                            LogIt("IGNORED MANIFEST ENTRY OUTSIDE APPLICATION FOLDER " + s);
                    }
                }

                // When only the version is wanted, the loop stops after the first line.
                if (!bBuildFileList)
                    break;

                line++;
            }
            sr.Close();
            sr = null;
            // An empty file list returns -1 before the version is parsed, even when the first line
            // is a valid number.
            if (bBuildFileList)
            {
                if (arDownloadList != null && arDownloadList.Count > 0)
                {
                    // checking the details pane is not enough, i have to set the actuall object in memory.
                    settings.DownloadFiles = new string[arDownloadList.Count];
                    arDownloadList.CopyTo(settings.DownloadFiles);
                }
                else
                {
                    if (arDownloadList.Count == 0)
                    {
                        MessageBox.Show("There were no files to download. Please try again later. Resuming previous version.");
                        return -1;
                    }
                }
            }

            // sVersion is null only when the file is empty, which gives -1. int.Parse accepts
            // surrounding whitespace, so " 12" gives 12, while "v12" falls to -2.
            if (sVersion != null)
            {
                int iVersion = -2;
                try
                {
                    iVersion = int.Parse(sVersion);
                }
                catch (Exception)
                {
                    iVersion = -2;
                }
                return iVersion;
            }
            return -1;
        }

        /// <summary>
        /// GetOnlineVersion
        /// Gets the version number associated with the website hosting the newest version.
        /// </summary>
        /// <returns></returns>
        public int GetOnlineVersion()
        {
            
            int iVersion = 0;
            WebClient client = new WebClient();

            CheckDirectory(CORE + "\\Download");

            try
            {
                // The manifest parse also runs inside this try, so an exception from either the
                // download or ReadVersionFromManifestFile returns -3.
                client.DownloadFile(settings.OnlineManifest, DownloadManifest);

                if (File.Exists(DownloadManifest))
                {
                    LogIt("MANIFEST DOWNLOADED");
                    iVersion = ReadVersionFromManifestFile(DownloadManifest, true);

                    if (iVersion == -1 || iVersion == -2)
                    {
                        LogIt(string.Format("ERROR IN DOWNLOAD MANIFEST NO VERSION # ERROR CODE {0}", iVersion.ToString()));
                        return -2;
                    }
                    else
                    {
                        LogIt(string.Format("VERSION OF DOWNLOAD MANIFEST = {0}", iVersion.ToString()));
                    }
                }
                else
                {
                    // In this case iVersion stays 0, and 0 is returned.
                    LogIt("UNABLE TO DOWNLOAD MANIFEST");
                }
                client = null;
            }
            catch (Exception)
            {
                return -3;
            }

            return iVersion;
        }

        private bool IsInsideFolder(string sBase, string sName)
        {
            try
            {
                // A separator is appended to the root so a sibling folder such as Download2 cannot
                // pass the prefix test. GetFullPath resolves ".." before the comparison, so
                // "sub\a.dll" passes and "..\a.dll" fails. If sName is rooted, Path.Combine
                // returns sName itself, so an absolute path elsewhere also fails. An invalid path
                // throws and counts as outside.
                string sRoot = Path.GetFullPath(sBase).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string sFull = Path.GetFullPath(Path.Combine(sRoot, sName));
                return sFull.StartsWith(sRoot, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected void CreateLog()
        {
            Logs.NewLog(true);
        }

        /// <summary>
        /// Making the form visible and refreshing the label paints the status before the blocking
        /// check runs on the UI thread. Close ends Application.Run, so the updater exits after
        /// starting the application.
        /// </summary>
        private void fUpdater_Load(object sender, EventArgs e)
        {
            CreateLog();

            settings = new ApplicationSettings();
            this.Cursor = Cursors.WaitCursor;
            this.Visible = true;
            label1.Refresh();
            CheckCurrentVersion();
            this.Cursor = Cursors.Default;

            this.Close();
        }
    }

    /// <summary>
    /// Holds the update settings. The manifest address is UpdateServer plus "manifest.txt", files
    /// are fetched relative to UpdateServer, and DownloadFiles stays null until an online manifest
    /// has been parsed.
    /// </summary>
    public class ApplicationSettings
    {
        //* To update
        // change the version of all files --- project properties alternative, right click --> appname --> set as startup project --> application tab --> assembly information
        string mAPP_NAME = "Keeper\\Data\\Exe";
        string mEXE = "keeper.exe";

        string mdownloadmanifest = Properties.Settings.Default.UpdateServer + "manifest.txt";
        string mdownloadroot = Properties.Settings.Default.UpdateServer;
        string[] mdownloadfiles = null;

        public ApplicationSettings()
        {
        }

        public string DownloadRoot
        {
            get
            {
                return mdownloadroot;
            }
            set
            {
                mdownloadroot = value;
            }
        }

        public string[] DownloadFiles
        {
            get
            {
                return mdownloadfiles;
            }
            set
            {
                mdownloadfiles = value;
            }
        }

        public string OnlineManifest
        {
            get
            {
                return mdownloadmanifest;
            }
            set
            {
                mdownloadmanifest = value;
            }
        }

        public string APP_NAME
        {
            get
            {
                return mAPP_NAME;
            }
            set
            {
                mAPP_NAME = value;
            }
        }

        public string EXE
        {
            get
            {
                return mEXE;
            }
            set
            {
                mEXE = value;
            }
        }
    }
}
