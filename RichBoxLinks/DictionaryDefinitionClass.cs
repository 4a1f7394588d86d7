/*
 * Keeps a list of word definitions that is saved as XML, with words split across three files by
 * first letter. Lookups search the loaded list first. If the word is not found, they load
 * UserDictionary.xml from the same folder and search that too. With bAddToUserList, edits are
 * written to that user dictionary instead. CurrentFile is not serialized, so it must be set after
 * each load before Path, GetEntry or ModifyEntry will work.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using namespaceLogs;

namespace RichBoxLinks
{
    // Represents a dictionary definition
    [System.Xml.Serialization.XmlRoot("Definitions"), System.Xml.Serialization.XmlInclude(typeof(RichBoxLinks.DictionaryDefinitionClassIndividual))]
    public class DictionaryDefinitionClass
    {
        /// <summary>
        /// Exposed through DoNotUseEntries for XML serialization; the XmlInclude on the class lets
        /// the serializer handle DictionaryDefinitionClassIndividual items in this untyped list.
        /// </summary>
        private ArrayList entries = null;

        public void Dispose()
        {
            // Any call after this that touches entries throws NullReferenceException.
            entries = null;
        }

        /// <summary>
        /// Marked XmlIgnore, so it is empty after deserializing; callers set it from the path they
        /// loaded.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]string currentfile = "";
        [System.Xml.Serialization.XmlIgnore]
        public string CurrentFile
        {
            get { return currentfile; }
            set { currentfile = value; }
        }

        /// <summary>
        /// Picks the file by the word's first letter: A–F give ADictionary.xml, G–R give
        /// GDictionary.xml, S–Z give SDictionary.xml. For example, "hello" starts with 'h' and maps
        /// to GDictionary.xml in _Path.
        /// </summary>
        static public string FileName(string sWord, string _Path)
        {
            if (_Path == "") throw new Exception("Path must be defined");
            string sName = "ADictionary.xml";
            // An empty sWord throws IndexOutOfRangeException here, and a null sWord throws
            // NullReferenceException.
            switch (sWord[0])
            {
                case 'A':
                case 'a':
                case 'B':
                case 'b':
                case 'C':
                case 'c':
                case 'D':
                case 'd':
                case 'E':
                case 'e':
                case 'F':
                case 'f':
                    sName = "ADictionary.xml";
                    break;
                case 'G':
                case 'g':
                case 'H':
                case 'h':
                case 'I':
                case 'i':
                case 'J':
                case 'j':
                case 'K':
                case 'k':
                case 'L':
                case 'l':
                case 'M':
                case 'm':
                case 'N':
                case 'n':
                case 'O':
                case 'o':
                case 'P':
                case 'p':
                case 'Q':
                case 'q':
                case 'R':
                case 'r':
                    sName = "GDictionary.xml";
                    break;
                case 'S':
                case 's':
                case 'T':
                case 't':
                case 'U':
                case 'u':
                case 'V':
                case 'v':
                case 'W':
                case 'w':
                case 'X':
                case 'x':
                case 'Y':
                case 'y':
                case 'Z':
                case 'z':
                    sName = "SDictionary.xml";
                    break;
                // Digits, punctuation and non-ASCII letters fall through and keep the
                // ADictionary.xml default.
                default:
                    break;
            }
            return System.IO.Path.Combine(_Path, sName);
        }
        
        public DictionaryDefinitionClass()
        {
            entries = new ArrayList();
        }

        public ArrayList DoNotUseEntries
        {
            get { return entries; }
            set { entries = value; }
        }

        
        // Adds a new entry to the dictionary
        void AddEntry(DictionaryDefinitionClassIndividual newEntry)
        {
            entries.Add(newEntry);
        }

        // Modifies an existing dictionary entry.
        public void ModifyEntry(DictionaryDefinitionClassIndividual existingEntry, bool bAddToUserList)
        {
            // This overload always saves, because it passes bSave as true.
            ModifyEntry(existingEntry, true, bAddToUserList);
        }

        public void ModifyEntry(DictionaryDefinitionClassIndividual existingEntry, bool bSave, bool bAddToUserList)
        {
            if (!bAddToUserList)
            {
                // IndexOf matches with Equals, so whether an edit replaces an entry or adds a new
                // one depends on how DictionaryDefinitionClassIndividual defines equality.
                int indexOfRequiredEntry = entries.IndexOf(existingEntry);

                if (indexOfRequiredEntry > -1)
                {
                    entries[indexOfRequiredEntry] = existingEntry;
                }
                else
                {
                    AddEntry(existingEntry);
                }

                // By this point the entry has already changed in memory, so this throw leaves the
                // list modified but not written to disk.
                if (CurrentFile == "") throw new Exception("Save: no file set");
                if (bSave) CoreUtilities.General.Serialize(this, CurrentFile);
                Logs.Line("ModifyEntry", CurrentFile, "Saved");
            }
            else
            {
                Logs.Line("ModifyEntry", CurrentFile, "Doing a second look");
                // First see if it exists in userdictionary
                DictionaryDefinitionClass UD = (DictionaryDefinitionClass)CoreUtilities.General.DeSerialize(System.IO.Path.Combine(this.Path, "UserDictionary.xml"), typeof(DictionaryDefinitionClass));
                if (UD == null) throw new Exception("In modify entry UserDictionary.xml does not exist. Remember speakerrules.xml needs to not be present for extraction of all dictionary files.");
                UD.CurrentFile = System.IO.Path.Combine(this.Path, "UserDictionary.xml");
                // Passing false makes the user dictionary store the entry in itself, which stops
                // the call from going through this branch again.
                UD.ModifyEntry(existingEntry, bSave, false);
                UD = null;
            }
        }

        public void Save()
        {
            // Always throws. Saving is done only by ModifyEntry through
            // CoreUtilities.General.Serialize.
            throw new Exception("disabled... was only used to import big dictionaries");
        }

          // returns null if it cannot be found
        public DictionaryDefinitionClassIndividual GetEntry(string word)
        {
            if (word == null || word == "")
            {
                throw new Exception(string.Format("Invalid word {0} passed in", word));
            }
            // This probe carries only the word, so the lookup can find a stored entry only if
            // equality is decided by the word alone.
            DictionaryDefinitionClassIndividual requiredEntry = new DictionaryDefinitionClassIndividual(word, "", "", "");
            int indexOfRequiredEntry = entries.IndexOf(requiredEntry);
            if (indexOfRequiredEntry > -1)
            {
                requiredEntry = null;
                return (DictionaryDefinitionClassIndividual)entries[indexOfRequiredEntry];
            }
     
            // Check against the userdefined entry list
            if (CurrentFile.IndexOf("UserDictionary") == -1)
            {
                DictionaryDefinitionClass UD = new DictionaryDefinitionClass();
                if (CurrentFile == "") throw new Exception("current file was not set");
                UD = (DictionaryDefinitionClass)CoreUtilities.General.DeSerialize(System.IO.Path.Combine(this.Path, "UserDictionary.xml"), typeof(DictionaryDefinitionClass));
                if (UD == null) throw new Exception("UserDictionary.xml did not exist or deserialize correctly");
                UD.CurrentFile = System.IO.Path.Combine(this.Path, "UserDictionary.xml");
                // The entry comes from a copy just loaded from disk, so changing it does not
                // update the file until ModifyEntry saves it.
                requiredEntry = UD.GetEntry(word);
                if (requiredEntry != null)
                {      
                    return requiredEntry;
                }
                UD = null;
            }
            return null;
        }

        public string Path
        {
            get
            {
                // For example, a CurrentFile of dict/GDictionary.xml gives the full path of its
                // dict folder. An empty CurrentFile throws instead.
                if (CurrentFile == null || CurrentFile == "") throw new Exception("current file does not exist in Path");
                FileInfo fi = new FileInfo(CurrentFile);
                string sPath = fi.Directory.FullName;
                fi = null;
                return sPath;
            }
        }

    }
}
