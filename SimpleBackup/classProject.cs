/*
 * Holds a project's exclusion setting as one string and loads a saved project from a file through
 * General.DeSerialize.
 */
using CoreUtilities;
using System;
using System.IO;
using System.Xml.Serialization;

namespace SimpleBackup {

    public class classProject {
        #region Member Variables

        private string mExcludeTheseFiles = "";

        #endregion Member Variables

        #region Constructor

        public classProject() {
        }

        #endregion Constructor

        #region Properties

        public string ExcludeTheseFiles {
            get => mExcludeTheseFiles;
            set => mExcludeTheseFiles = value;
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Throws when the file is missing; otherwise it casts whatever General.DeSerialize returns
        /// for the classProject type.
        /// </summary>
        public static classProject LoadProject(string sFile) {
            if (!File.Exists(sFile))
                throw new Exception(string.Format("{0} does not exist", sFile));
            return (classProject)General.DeSerialize(sFile, typeof(classProject));
        }

        #endregion Public Methods
    }
}
