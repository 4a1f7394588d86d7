/*
 * Models a project page that keeps a rights flag, a rewrite flag and a word count, and reports
 * itself as a project in the Writing group. Both constructors give these fields, bStarted and
 * PageType the same starting values, so even a page built from another note starts with rights
 * false, rewrite false and zero words. The attributes on the properties decide how a property grid
 * shows them: RetainRights as a yes/no field, Words as a plain number, and Rewrite not at all.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Oblazo
{
    /// <summary>
    /// Uses the same XML root element name, classPageNote, as the table, culture and visual pages,
    /// so the root name alone does not tell these page types apart.
    /// </summary>
    [XmlRootAttribute("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageProject : classPageMiddle
    {

        private bool bRetainRights;
        private int nWords;
        private bool bRewrite;

        public classPageProject()
        {
            bStarted = bRetainRights = false;
            PageType = _Header.pagetype.PROJECT;
            nWords = 0;
            bRewrite = false;
        }

        /// <summary>
        /// Whatever base(p) takes from p, the body below then resets the fields declared here, so
        /// rights, rewrite and word count are not carried over from p.
        /// </summary>
        public classPageProject(classPageNote p)
            : base(p)
        {
            bStarted = bRetainRights = false;
            PageType = _Header.pagetype.PROJECT;
            nWords = 0;
            bRewrite = false;
        }

        public override bool IsProject()
        {
            return true;
        }

        public override string Group()
        {
            return Header.Writing;
        }

        public override string Description()
        {
            return Header.ProjectDescription;
        }

        public override int Icon()
        {
            return 6;
        }

        #region GET AND SET

        /// <summary>
        /// YesNoTypeConverter sets how the grid shows and edits this bool.
        /// </summary>
        [TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter)), Description("If true this means you still hold the legal rights for this project"), Category("Project Details"), DisplayName("Retain Rights")]
        public bool RetainRights
        {
            get
            {
                return bRetainRights;
            }
            set
            {
                bRetainRights = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this flag out of the property grid, but it is still a public
        /// read/write property, so XmlSerializer still writes it.
        /// </summary>
        [Browsable(false), Category("Project Details"), TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter)), Description("Rewrite")]
        public bool Rewrite
        {
            get
            {
                return bRewrite;
            }
            set
            {
                bRewrite = value;
            }
        }

        [Category("Project Details"), Description("If this project is a story or novel, how long is it? When adding submissions to this project markets can be filtered out based on word length")]
        public int Words
        {
            get
            {
                return nWords;
            }
            set
            {
                try
                {
                    nWords = value;
                }
                catch (Exception e)
                {
                    nWords = 0;
                }
            }
        }
        #endregion
    }
}
