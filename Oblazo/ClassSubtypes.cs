using System;
using System.IO;
using CoreUtilities;

namespace Oblazo
{
    /// <summary>
    /// A list the user keeps (subtypes, keywords, archetypes), saved as BasePath\name.xml.
    /// </summary>
    public class ClassSubtypes
    {
        public static string BasePath = "";

        public string[] Subtypes = new string[0];

        /// <summary>
        /// The saved list, or an empty one when there is no file yet.
        /// </summary>
        public static ClassSubtypes LoadUserInfo(string name)
        {
            string file = Path.Combine(BasePath, name + ".xml");
            if (File.Exists(file))
                return (ClassSubtypes)General.DeSerialize(file, typeof(ClassSubtypes));
            return new ClassSubtypes();
        }

        public string[] getSubtypes() { return Subtypes; }

        public int IndexOf(string s) { return Array.IndexOf(Subtypes, s); }

        public void Add(string s)
        {
            Array.Resize(ref Subtypes, Subtypes.Length + 1);
            Subtypes[Subtypes.Length - 1] = s;
        }
    }
}
