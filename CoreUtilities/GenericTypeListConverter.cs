using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace CoreUtilities
{
    /// <summary>
    /// Offers the entries of a named list as the choices of a text property. The list is the file
    /// SettingsPath\FileName.xml, whose &lt;string&gt; elements are the entries (the form the
    /// program's subtype lists are saved in). A missing list gives no choices.
    /// </summary>
    public abstract class GenericTypeListConverter : StringConverter
    {
        protected virtual string FileName { get { return ""; } }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> entries = new List<string>();
            string file = Path.Combine(new Paths().SettingsPath, FileName + ".xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode node in doc.GetElementsByTagName("string")) entries.Add(node.InnerText);
            }
            return new StandardValuesCollection(entries);
        }
    }
}
