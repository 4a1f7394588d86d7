using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using WriteThinker;
using System.Data.OleDb;
using System.Linq;

using RichTextBoxLinks;
using CoreUtilities;

namespace Oblazo
{
    [XmlRoot("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageNote
    {
        /// <summary>
        /// These names are passed to Category attributes, so they group the properties into
        /// sections of the property grid.
        /// </summary>
        protected const string GENERAL = "General";
        protected const string LOCATION = "Location";
        protected const string SEARCHFLAGS = "Search Flags";
        public const string PROJECTETAILS = "Project Details";


        #region Private Variables For All Page Types

        /// <summary>
        /// These are the backing fields that the properties below expose. Several getters derive or
        /// fill in values lazily instead of returning the raw field.
        /// </summary>
        protected string statusType;
        protected string sFileName;
        protected string sDirectory;
        protected string sPage;
        protected string sSection;
        protected string sGUID;
        protected string[] arrayKeywords;
        protected _Header.pagetype ptPageType;
        protected System.DateTime dtDate;
        protected bool bStarted;
        protected bool bHighPriority;
        protected bool bRetired;
        protected bool bLowPriority;
        protected int nHits;
        protected int nStars;
        private System.DateTime lastEdit;
        protected bool bFinished;
        protected string sSubType;
        protected _Header.devicetype dType;
        /// <summary>
        /// PositionKey is serialized like the other public properties but is hidden from the grid
        /// by Browsable(false).
        /// </summary>
        private int nPositionKey;
        protected string mMyPrintPage = Header.PrintTemplate;
        #endregion


        #region Setup

        /// <summary>
        /// setup() runs first, so any field not copied here keeps its default. Started, both
        /// priority flags, LastEdited and the print template are not copied, so the copy's priority
        /// depends only on the copied nStars. Keywords copies the array reference, so both pages
        /// share one keyword array and a DeleteKeyword on either shows in both. Reading p.GUID
        /// gives p a new GUID first if it had none.
        /// </summary>
        public classPageNote(classPageNote p)//Copy Constructor
        {
            setup();
            if (p != null)
            {
                this.DeviceType = p.DeviceType;
                this.PageType = p.PageType;
                this.GUID = p.GUID;
                this.sPage = p.sPage;
                this.Section = p.Section;
                this.Directory = p.Directory;
                this.Retired = p.Retired;
                this.PositionKey = p.PositionKey;
                this.sFileName = p.sFileName;
                this.SubType = p.SubType;
                this.Keywords = p.Keywords;
                this.bFinished = p.bFinished;
                this.Date = p.Date;
                this.statusType = p.statusType;
                this.nStars = p.nStars;
                this.nHits = p.nHits;
            }
        }
        /// <summary>
        /// Subclasses override these defaults: the Is* methods say what kind of page this is, and
        /// the Show* methods choose which editing panes appear. A plain note shows only the
        /// rich-text editor.
        /// </summary>
        public virtual bool IsTable() { return false; }

        public virtual bool IsProject() { return false; }
        public virtual bool HasGUIDColumn() { return false; } //only tables have this property


        public virtual bool IsImage() { return false; }
        public virtual bool IsQuestionAnswer() { return false; }

        public virtual bool ShowRichEdit() { return true; }
        public virtual bool ShowVisualDesk() { return false; }
        public virtual bool ShowRichEditPartial() { return false; }
        public virtual bool ShowImage() { return false; }
        public virtual bool ShowDataGrid() { return false; }
        public virtual bool ShowDataGridToolbar() { return false; }

        public virtual string Description() { return Header.NoteDescription; }
        public virtual string Group() { return Header.Writing; }
        /// <summary>
        /// This is an index into an icon list kept by the caller. An image page overrides it to 5.
        /// </summary>
        public virtual int Icon() { return 4; }

        /// <summary>
        /// The parameterless constructor is needed for XmlSerializer. It sets the defaults, and
        /// deserialization then overwrites them.
        /// </summary>
        public classPageNote() { setup(); }
        public void setup()
        {
            // PageType is set to NOTE here; subclass constructors run after this and replace it
            // with their own type.
            this.PageType = _Header.pagetype.NOTE;
            nStars = 0;
            // Hits starts at 1, not 0.
            nHits = 1;
            bHighPriority = false;
            bRetired = bFinished = false;
            this.Page = "";
            this.Section = "";
            dtDate = new System.DateTime();
            dtDate = System.DateTime.Now;
            sFileName = "";
            statusType = Header.StatusWriting;
            // Ten empty keyword slots. DeleteKeyword blanks slots rather than removing them, so
            // the array length stays fixed unless Keywords is replaced.
            arrayKeywords = new string[10];
            for (int i = 0; i < 10; i++)
            {
                arrayKeywords[i] = "";
            }
        }


        #endregion

        #region All Page Type Properties

        [Browsable(false)]
        [TypeConverter(typeof(EnumDescConverter))]
        public _Header.devicetype DeviceType
        {
            // An UNKNOWN device is turned into DEVICEA and stored, so after the first read the
            // field itself holds DEVICEA.
            get
            {
                if (dType == _Header.devicetype.UNKNOWN)
                    dType = _Header.devicetype.DEVICEA;
                return dType;
            }
            set { dType = value; }
        }

        [TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
        [Description("Set to true if work has begun on this page.")]
        [Category(PROJECTETAILS)]
        public bool Started
        {
            get { return bStarted; }
            set { bStarted = value; }
        }

        [Category(LOCATION)]
        [Description("The section where the pages will be stored")]
        [Browsable(false)]
        public string Section
        {
            get { return sSection; }
            set { sSection = value; }
        }

        [Category(GENERAL)]
        [ReadOnly(true)]
        [DisplayName("Filename")]
        [Description("This is the xml file that is used to store this page's information.")]
        public string FileName
        {
            get { return sFileName; }
            set { sFileName = value; }
        }

        [Category(GENERAL)]
        [DisplayName("Date, Last Edited")]
        [Description("This is the date of the last edit on this page")]
        public System.DateTime LastEdited
        {
            get { return lastEdit; }
            set { lastEdit = value; }
        }

        [Browsable(false)]
        [Category(LOCATION)]
        [Description("Directory")]
        public string Directory
        {
            get { return sDirectory; }
            // Leading '/' and '\' characters are stripped one at a time, so "\\notes/a" becomes
            // "notes/a". Separators inside the path are left alone, and null is stored as null.
            set
            {
                sDirectory = value;
                if (sDirectory != null)
                {
                    if (sDirectory != "")
                    {
                        while (sDirectory.Length > 0 && (sDirectory[0] == '/' || sDirectory[0] == '\\'))
                            sDirectory = sDirectory.Substring(1);
                    }
                }
            }
        }

        [Description("Subtype, used for catetgorization only")]
        [Category(SEARCHFLAGS)]
        [Browsable(false)]
        public string SubType { get { return sSubType; } set { sSubType = value; } }

        [Category(GENERAL)]
        [Description("Each page type has various fields to help organize specialized information. Refer to the help file for more details")]
        [DisplayName("Page Type")]
        [TypeConverter(typeof(EnumDescConverter))]
        [Browsable(false)]
        public _Header.pagetype PageType { get { return ptPageType; } set { ptPageType = value; } }

        [Category(PROJECTETAILS)]
        [TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
        [DisplayName("High Priority")]
        [Description("Set this to true to indicate that this is a page you may want to work on before others")]
        [Browsable(false)]
        public bool HighPriority
        {
            // This is derived from Stars. At 0 stars the stored flag is used, 5 stars always means
            // true, and any other count means false. The setter only takes effect while Stars is
            // 0, so once a star rating exists the flag cannot be changed directly.
            get
            {
                if (this.Stars == 0)
                    return bHighPriority;
                else
                    if (this.Stars == 5)
                        return true;
                    else
                        return false;
            }
            set
            {
                if (this.Stars == 0)
                    bHighPriority = value;
            }
        }


        [Browsable(false)]
        public int Stars
        {
            // Reading this has a side effect. When nStars is 0, an old high-priority flag is
            // turned into 5 stars, or an old low-priority flag into 1, and the result is stored.
            // If both flags are set, high priority wins. For example, nStars=0 with
            // bHighPriority=true returns 5 and leaves nStars at 5.
            get
            {
                if (nStars == 0)
                {
                    if (bHighPriority)
                        nStars = 5;
                    else
                        if (bLowPriority)
                        nStars = 1;
                }
                return nStars;
            }
            set { nStars = value; }
        }

        [Browsable(false)]
        public int Hits
        {
            get { return nHits; }
            // Values above 20000 are ignored without error and the old count stays. Setting 20001
            // leaves nHits unchanged, while 20000 is accepted.
            set
            {
                if (value <= 20000)
                    nHits = value;
            }
        }

        [Category(PROJECTETAILS)]
        [Description("Low Priority pages do not show up in most default queries. Use this to hide pages you don't refer to often")]
        [TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
        [DisplayName("Low Priority")]
        [Browsable(false)]
        public bool LowPriority
        {
            // This mirrors HighPriority: at 0 stars the stored flag is used, exactly 1 star means
            // true, and any other rating means false. The setter is ignored once a rating exists.
            get
            {
                if (this.Stars == 0)
                    return bLowPriority;
                else
                    if (this.Stars == 1)
                        return true;
                    else
                        return false;
            }
            set
            {
                if (this.Stars == 0)
                    bLowPriority = value;
            }
        }

        [TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
        [Description("Retired pages are hidden by most searches. Use it to mark pages that you are 'done' with")]
        [Category(PROJECTETAILS)]
        public bool Retired
        {
            get { return bRetired; }
            set { bRetired = value; }
        }
        /// <summary>
        /// This assigns a new GUID only when none is set and returns true when it did. The caller
        /// can use the result to tell whether the page changed and needs saving.
        /// </summary>
        public bool FixGUID()
        {
            if (sGUID == null || sGUID == "")
            {
                System.Guid NewGuid = System.Guid.NewGuid();
                sGUID = NewGuid.ToString();
                return true;
            }
            else
                return false;
        }
        [Browsable(false)]
        [Description("This is the GUID that was generated when the page was added to OneNote through this program")]
        [Category(LOCATION)]
        public string GUID
        {
            // A missing GUID is generated on first read, so the getter never returns null or
            // empty. Each page gets a GUID as soon as anything reads it.
            get
            {
                if (sGUID == null || sGUID == "")
                {
                    System.Guid NewGuid = System.Guid.NewGuid();
                    sGUID = NewGuid.ToString();
                }
                return sGUID;
            }
            set
            {
                // Null or empty values are ignored, so an existing GUID cannot be cleared through
                // this setter.
                if (value != null)
                    if (value != "")
                        sGUID = value;
            }
        }

        [Browsable(false)]
        public int PositionKey { get { return nPositionKey; } set { nPositionKey = value; } }

        [Category(GENERAL)]
        [DisplayName("Date Created")]
        [Description("This is the date when you created the page")]
        public System.DateTime Date
        {
            get { return dtDate; }
            // The cast does nothing, since value is already a DateTime.
            set { dtDate = (System.DateTime)value; }
        }


        [Category(SEARCHFLAGS)]
        [Browsable(false)]
        [Description("Keywords")]
        public string[] Keywords
        {
            get { return arrayKeywords; }
            set { arrayKeywords = value; }
        }

        [Category(PROJECTETAILS)]
        [TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
        [Description("Set this to true if this project is ready to be submitted for review.")]
        public bool Finished
        {
            get { return bFinished; }
            set { bFinished = value; }
        }


        [Browsable(false)]
        [Category(LOCATION)]
        [DisplayName("Page Name")]
        [Description("The page name must be unique.")]
        public string Page
        {
            get { return sPage; }
            set { sPage = value; }
        }


        [Browsable(false)]
        public virtual string MyPrintPage { get { return mMyPrintPage; } }

        #endregion

        #region Page Functions
        /// <summary>
        /// go through the arrayOfKeywords and make one match blank
        /// </summary>
        public void DeleteKeyword(string sKeyword)
        {
            for (int i = 0; i < this.Keywords.Length; i++)
            {
                if (Keywords[i] == sKeyword)
                {
                    Keywords[i] = "";
                }
            }
        }

        [Category(GENERAL)]
        [Description("Does this page need to rewritten or marked as unread? Setting this field makes later searches more productive")]
        [TypeConverter(typeof(StatusTypeListConverter))]
        public string StatusType
        {
            get { return statusType; }
            set { statusType = value; }
        }


        #endregion
    }

    //this is the middle section
    [XmlRoot("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageMiddle : classPageNote
    {

        #region All Page Types Variables

        /// <summary>
        /// RichText is a public field rather than a property. XmlSerializer still writes it, and
        /// WordCount and GetBrainstormText read it.
        /// </summary>
        public string RichText;
        protected string sSource;
        protected Color cColor = default(System.Drawing.Color);
        /// <summary>
        /// sStatus is distinct from the base StatusType: this is the free-text plan shown as
        /// Status.
        /// </summary>
        protected string sStatus; // What do you want to do with the page? This is a note to yourself

        #endregion

        public classPageMiddle() { }
        /// <summary>
        /// The middle-layer fields are copied only when p is more than a plain classPageNote. In
        /// that case p is cast to classPageMiddle, so a note becomes a richer page while keeping
        /// its common fields.
        /// </summary>
        public classPageMiddle(classPageNote p) : base(p)//Copy Constructor
        {
            //Middle   type:   Source  RichText  Color  sStatus
            if (p != null)
            {
                if (p.GetType() != typeof(classPageNote))
                {
                    this.sSource = ((classPageMiddle)p).Source;
                    this.RichText = ((classPageMiddle)p).RichText;
                    this.cColor = ((classPageMiddle)p).BackgroundColor;
                    this.sStatus = ((classPageMiddle)p).sStatus;
                    sendaway = ((classPageMiddle)p).sendaway;
                }
            }
        }

        #region All Page Types Properites
        /// <summary>
        /// Counting is left to RichTextBoxEx.WordCount, applied to the stored rich text.
        /// </summary>
        public virtual int WordCount() { return RichTextBoxEx.WordCount(RichText); }

        [Browsable(false)]
        [XmlIgnore]
        public virtual string GetBrainstormText { get { return RichText; } }

        [Description("Explain what your future plans for this page are")]
        [Category(GENERAL)]
        public string Status { get { return sStatus; } set { sStatus = value; } }

        [Description("The color for the page's background.")]
        [XmlIgnore]
        [Category(GENERAL)]
        [DisplayName("Background Color")]
        public Color BackgroundColor
        {
            get { return cColor; }
            set { cColor = value; }
        }
        /// <summary>
        /// This carries BackgroundColor through XML as an HTML colour string. ToHtml writes it on
        /// save and FromHtml reads it back on load, so a named colour such as Red round-trips as
        /// "Red".
        /// </summary>
        [Browsable(false)]
        public string StringColor
        {
            get { return System.Drawing.ColorTranslator.ToHtml(this.cColor); }
            set { cColor = ColorTranslator.FromHtml(value); }
        }

        [Description("This is where the research was found or what inspired the idea.")]
        [Category(GENERAL)]
        [DisplayName("Source")]
        public string Source { get { return sSource; } set { sSource = value; } }

        private string sendaway;
        [Description("Use this to supply directions for exporting text using the Tools|Advanced|Send Away feature. Writing the word batch here will run this page as a batch file")]
        [Category(GENERAL)]
        [DisplayName("Send/Export Text Command")]
        public string SendAway { get { return sendaway; } set { sendaway = value; } }

        #endregion

        /// <summary>
        /// The base returns null. Callers must handle null here unless a subclass overrides it.
        /// </summary>
        public virtual WriteThinker.CharacterInDialogClass[] GetArrayOfCharacters() { return null; }

    }

    #region Subclasses



    [XmlRoot("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageImage : classPageMiddle
    {
        #region page specific stuff
        /// <summary>
        /// mImage is a file path, checked with File.Exists in RefreshpictureBox. mStretch chooses
        /// the PictureBox size mode.
        /// </summary>
        private string mImage;
        private bool mStretch;
        private LinkTable imageLinkTable;
        /// <summary>
        /// This is the serialized form of the link table. SaveLinks fills it before saving, and the
        /// linkTable getter rebuilds the table from it after loading.
        /// </summary>
        public LinkTableRecord[] newArray = null;
        /// <summary>
        /// One hotspot button on the image. nLinkTableKey ties it to a link-table record, and -1
        /// marks an unused slot. The colour is stored as an HTML string so that it serializes.
        /// </summary>
        public struct structHotspots
        {
            public Point point;
            public int nLinkTableKey;
            public string sMouseOver;
            public string sButtonLabel;
            public string sColor;
        }
        private structHotspots[] arrayHotspots;

        public override bool IsImage() { return true; }
        public override bool ShowImage() { return true; }
        /// <summary>
        /// Image pages show the image pane in place of the rich-text editor, in full or in part.
        /// </summary>
        public override bool ShowRichEdit() { return false; }
        public override bool ShowRichEditPartial() { return false; }
        #endregion

        public classPageImage()
        {
            this.PageType = _Header.pagetype.IMAGE;
            // There are a fixed 100 hotspot slots, each marked free with key -1. AddHotspot
            // depends on that marker to find space.
            arrayHotspots = new structHotspots[100];
            for (int i = 0; i < 100; i++)
            {
                Hotspots[i].nLinkTableKey = -1;
            }
        }

        /// <summary>
        /// This chains to base(p) and not to the parameterless constructor, so the hotspot array is
        /// not pre-allocated. It is only copied when p is exactly a classPageImage. Copying
        /// Hotspots shares the array reference with the source page.
        /// </summary>
        public classPageImage(classPageNote p)
            : base(p)//Copy Constructor
        {
            this.PageType = _Header.pagetype.IMAGE;
            if (p != null)
            {
                if (p.GetType() == typeof(classPageImage))
                {
                    this.mImage = ((classPageImage)p).mImage;
                    this.mStretch = ((classPageImage)p).mStretch;
                    this.Hotspots = ((classPageImage)p).Hotspots;
                }
            }
            //only need this in the copy constructor I think
            if (Hotspots == null)
            {
                this.PageType = _Header.pagetype.IMAGE;
                arrayHotspots = new structHotspots[100];
                for (int i = 0; i < 100; i++)
                {
                    Hotspots[i].nLinkTableKey = -1;
                }
            }
        }

        public override string Group() { return Header.Organization; }
        public override string Description() { return Header.ImageDescription; }
        public override int Icon() { return 5; }


        #region newLinks
        /// <summary>
        /// The live link table is copied into newArray, the public field XmlSerializer writes. This
        /// should be called before saving so that link changes persist.
        /// </summary>
        public void SaveLinks()
        {
            this.newArray = this.linkTable.SetArray();
        }

        /// <summary>
        /// Only the first slot with a matching key is freed, by setting its key back to -1. The
        /// struct's other fields stay, but the slot counts as free.
        /// </summary>
        public void DeleteHotspot(int nKey)
        {
            for(int i = 0; i < arrayHotspots.Length; i++)
            {
                if (this.arrayHotspots[i].nLinkTableKey == nKey)
                {
                    arrayHotspots[i].nLinkTableKey = -1;
                    return;
                }
            }
        }

        /// <summary>
        /// The hotspot is built first, then stored in the first free slot (key -1). If all 100
        /// slots are taken it is still returned but not stored, so the caller gets no sign that the
        /// add failed.
        /// </summary>
        public structHotspots AddHotspot(Point point, string sMouseOver, string sButtonLabel, int nKeyValue, Color color)
        {
            structHotspots hotspot;
            hotspot = new structHotspots();
            hotspot.point = point;
            hotspot.sButtonLabel = sButtonLabel;
            hotspot.nLinkTableKey = nKeyValue;
            hotspot.sColor = System.Drawing.ColorTranslator.ToHtml(color);
            hotspot.sMouseOver = sMouseOver;
            for (int i = 0; i < 100; i++)
            {
                if (arrayHotspots[i].nLinkTableKey == -1)
                {
                    arrayHotspots[i] = hotspot;
                    return hotspot;
                }
            }
            return hotspot;
        }

        /// <summary>
        /// The lookup returns the first match. When nothing matches it returns a default struct
        /// with key 0, an empty point and null strings, so callers must check the key to tell a
        /// miss from a hit.
        /// </summary>
        public structHotspots FindHotspotByLinkTableKey(int nKey)
        {
            foreach (structHotspots hs in arrayHotspots)
                if (hs.nLinkTableKey == nKey)
                    return hs;
            structHotspots dummy = default(structHotspots);
            return dummy;
        }
        #endregion

        #region properties

        [Browsable(false)]
        public LinkTable linkTable
        {
            get
            {
                // The table is rebuilt from newArray whenever it is null or reports no entries. A
                // freshly deserialized page therefore gets its links back on first access, and an
                // emptied table is refilled from the last SaveLinks result on every read.
                if (imageLinkTable == null || imageLinkTable.Count() <= 0) // we did this instead of default constructor calling
                {
                    imageLinkTable = new LinkTable();
                    //this is how you pummp the linktable back into the page
                    imageLinkTable.SetArrayList(newArray);
                }
                return imageLinkTable;
            }
            set { imageLinkTable = value; }
        }

        [Browsable(false)]
        public structHotspots[] Hotspots
        {
            get { return arrayHotspots; }
            set { arrayHotspots = value; }
        }

        [Category("Image")]
        [DisplayName("Filename")]
        [Editor(typeof(propertyFileNameEditorImage), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Select the image file to display on this page.")]
        public string Image { get { return mImage; } set { mImage = value; } }

        [Category("Image")]
        [DisplayName("Stretch")]
        [Description("If true will stretch or shrink the image to fit the page size.")]
        public bool Stretch { get { return mStretch; } set { mStretch = value; } }

        #endregion

        /// <summary>
        /// When bDeleteHotspots is set, only Button controls are removed, iterating backwards so
        /// that removals do not shift the indices still to be visited. Other child controls stay.
        /// </summary>
        public void RefreshpictureBox(PictureBox pictureBox, bool bDeleteHotspots)
        {
            if (bDeleteHotspots)
            {
                for (int i = pictureBox.Controls.Count - 1; i >= 0; i--)
                    if (pictureBox.Controls[i].GetType() == typeof(Button)) //only taking out the hotspot buttons
                        pictureBox.Controls.Remove(pictureBox.Controls[i]);
            }
            // The previous image is kept so that it can be disposed after the swap and its GDI+
            // resources freed.
            System.Drawing.Image oldImage = pictureBox.Image;
            // A missing or unreadable path clears the image instead of raising an error. Stretch
            // is applied only when an image was loaded.
            if (File.Exists(this.Image))
            {
                pictureBox.Image = System.Drawing.Image.FromFile(this.Image);
                if (this.Stretch)
                {
                    pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                }
                else
                {
                    pictureBox.SizeMode = PictureBoxSizeMode.Normal;
                }
            }
            else
                pictureBox.Image = null;
            // The old image is disposed only if it was actually replaced, so the image still on
            // display is never disposed.
            if (oldImage != null && oldImage != pictureBox.Image)
                oldImage.Dispose();
        }


    }

    #endregion //Subclasses<!
}
