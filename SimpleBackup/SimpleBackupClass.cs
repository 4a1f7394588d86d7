/*
 * Keeps versioned copies of files under a root folder, with one subfolder per project. Each source
 * path is mapped to a GUID in index.dat, a binary-serialized Hashtable, and every copy is named
 * GUID_timestamp_originalname inside the project folder. UpdateInArchive assigns the GUID on first
 * use and copies the file unless it matches the latest listed copy by size and write time.
 * GetListOfVersionsForFile finds a file's copies by that GUID prefix. The index is read back
 * through a binder that admits only a few built-in types.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CoreUtilities;
using interfaceTester;
using namespaceLogs;

namespace SimpleBackup {
    public class SimpleBackupClass {
        #region Member Variables

        public string PathToProjects {
            get => mPathToProjects;
            set => mPathToProjects = value;
        }

        private string mPathToProjects = "";
        private string mProject;

        #endregion Member Variables

        /// <summary>
        /// Both values are validated before touching the disk, so an empty path or project throws
        /// before any directory is created. Only the root folder is created here; the project
        /// subfolder waits for the first call that needs it.
        /// </summary>
        public SimpleBackupClass(string sPath, string sProject) {
            mPathToProjects = sPath;
            mProject = sProject;
            _Verify();
            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);
        }

        private void _Verify() {
            if (mPathToProjects == null || mPathToProjects == "")
                throw new Exception("SimpleBackup: mPathToProjects must be set before using SimpleBackup");

            if (mProject == null || mProject == "")
                throw new Exception("SimpleBackup: mProject must be set before using SimpleBackup");
        }

        /// <summary>
        /// Returns an empty list when the file has no index entry. Otherwise each file whose name
        /// starts with the GUID becomes one entry, with the full path as tag and the timestamp text
        /// as item.
        /// </summary>
        public ArrayList GetListOfVersionsForFile(string sFile) {
            ArrayList alVersions = new ArrayList();
            string sProjectFolder = Path.Combine(mPathToProjects, GetWorkingDirectory());
            string sIndex = Path.Combine(sProjectFolder, "index.dat");

            string sHashKey = GetHashTableValueFromKey(sIndex, sFile);
            if (sHashKey != null) {
                FileInfo fi = new FileInfo(sFile);
                string sFilename = string.Format("{0}*.*", sHashKey);
                string[] fileList = Directory.GetFiles(sProjectFolder, sFilename);
                foreach (string sFileEntry in fileList) {
                    simpleListStorage lsStorage = new simpleListStorage();
                    lsStorage.sTag = sFileEntry;
                    string sDatePart = new FileInfo(sFileEntry).Name;
                    // A GUID's string form is 36 characters followed by an underscore, so the
                    // timestamp starts at index 37. The pattern yyyy_MM_dd_HH_mm_ss is 19
                    // characters long, so this keeps only the timestamp and drops both the GUID
                    // and the original file name.
                    sDatePart = sDatePart.Substring(37, 19);
                    lsStorage.sItem = sDatePart;
                    alVersions.Add(lsStorage);
                }
            }
            return alVersions;
        }

        /// <summary>
        /// Creates the project subfolder on demand and returns only the project name, which callers
        /// combine with the root.
        /// </summary>
        private string GetWorkingDirectory() {
            // Check to see if folder has already been created
            if (!Directory.Exists(Path.Combine(PathToProjects, mProject)))
                Directory.CreateDirectory(Path.Combine(PathToProjects, mProject));
            return mProject;
        }

        /// <summary>
        /// Reads the whole index on every call. Returns null when the index file does not exist or
        /// the path is not a key. Keys are the path strings exactly as callers passed them, so two
        /// spellings of one path get separate entries.
        /// </summary>
        private string GetHashTableValueFromKey(string sHashTable, string sFileKey) {
            string sHashKeyForFile = null;
            if (File.Exists(sHashTable)) {
                Hashtable ht = LoadHashtable(sHashTable);
                if (ht == null) {
                    throw new Exception("UpdateInArchive - Hashtable was null but exists!");
                }
                if (ht.Contains(sFileKey)) {
                    sHashKeyForFile = (string)ht[sFileKey];
                }
                ht = null;
            }
            return sHashKeyForFile;
        }

        /// <summary>
        /// Returns false when the source is missing or matches the newest listed copy, and true
        /// otherwise.
        /// </summary>
        public bool UpdateInArchive(string sFile) {
            if (!File.Exists(sFile)) {
                Logs.LineF("{0} does not exist", sFile);
                return false;
            }
            string sActiveFolder = GetWorkingDirectory();
            string sProjectFolder = Path.Combine(mPathToProjects, sActiveFolder);
            bool bSaveHashTable = true;
            string sIndex = Path.Combine(sProjectFolder, "index.dat");

            FileInfo fi = new FileInfo(sFile);
            bool bUpdateHashTable = false;
            string sHashKeyForFile = "";
            sHashKeyForFile = GetHashTableValueFromKey(sIndex, sFile);
            if (sHashKeyForFile != null) {
                bUpdateHashTable = true;
            }
            // A first-time file gets a fresh GUID, which is written to the index before any copy
            // is made. Adding a new file therefore rewrites the whole index.
            if (!bUpdateHashTable) {
                // Create a new hash key and assign it to the file
                sHashKeyForFile = Guid.NewGuid().ToString();
                Hashtable ht = LoadHashtable(sIndex);
                if (ht == null) {
                    ht = new Hashtable();
                }
                ht.Add(sFile, sHashKeyForFile);
                SaveHashtable(sIndex, ht);
                ht = null;
            }

            string sELFileBackup;
            // The timestamp has one-second resolution, so a second call within the same second
            // finds this name already present and copies nothing.
            sELFileBackup = Path.Combine(sProjectFolder, sHashKeyForFile + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_" + fi.Name);
            if (!File.Exists(sELFileBackup)) {
                string sFilename = string.Format("{0}*.*", sHashKeyForFile);
                string[] fileList = Directory.GetFiles(sProjectFolder, sFilename);
                if (fileList != null && fileList.Length > 0) {
                    // Treats the last entry of the directory listing as the latest copy and
                    // compares only size and last-write time, not contents.
                    string sFilenameBuild = fileList[fileList.Length - 1];
                    FileInfo fiAfterEncryption = new FileInfo(sFilenameBuild);
                    if (fi.Length == fiAfterEncryption.Length && fi.LastWriteTime == fiAfterEncryption.LastWriteTime) {
                        Logs.LineF("Update in archive file {0} was identical to file already in archive. Not updating.", fi.Name);
                        bSaveHashTable = false;
                    }
                }

                if (bSaveHashTable) {
                    File.Copy(sFile, sELFileBackup);
                }
            }
            fi = null;
            return bSaveHashTable;
        }

        /// <summary>
        /// A missing file yields an empty table. A stream that fails deserialization, including one
        /// holding a type the binder rejects, is logged to the console and the exception is
        /// rethrown. The stream is closed in every case.
        /// </summary>
        public Hashtable LoadHashtable(string sFile) {
            Hashtable ht = new Hashtable();
            if (!File.Exists(sFile)) {
                return new Hashtable();
            }
            FileStream fs = new FileStream(sFile, FileMode.Open);
            try {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new HashtableOnlyBinder();
                ht = (Hashtable)formatter.Deserialize(fs);
            }
            catch (System.Runtime.Serialization.SerializationException e) {
                Console.WriteLine("Failed to deserialize. Reason: " + e.Message);
                throw;
            }
            finally {
                fs.Close();
            }
            return ht;
        }

        /// <summary>
        /// FileMode.Create creates or truncates the file, so the saved table replaces the whole
        /// index.
        /// </summary>
        public void SaveHashtable(string sFile, Hashtable table) {
            FileStream fs = new FileStream(sFile, FileMode.Create);

            // Construct a BinaryFormatter and use it to serialize the data to the stream.
            BinaryFormatter formatter = new BinaryFormatter();
            try {
                formatter.Serialize(fs, table);
            }
            catch (System.Runtime.Serialization.SerializationException e) {
                Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
            finally {
                fs.Close();
            }
        }

        public void AddDirectory(string sDirectory) {
        }

        // Only lets the index's own types through when reading it back.
        private sealed class HashtableOnlyBinder : SerializationBinder {
            /// <summary>
            /// Any type name outside these five throws, which aborts deserialization of the index.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                switch (typeName) {
                    case "System.Collections.Hashtable":
                        return typeof(Hashtable);
                    case "System.String":
                        return typeof(string);
                    case "System.Object":
                        return typeof(object);
                    case "System.Object[]":
                        return typeof(object[]);
                    case "System.String[]":
                        return typeof(string[]);
                }
                throw new SerializationException(string.Format("Type {0} is not allowed in the index.", typeName));
            }
        }
    }
}
