/*
 * Holds the saved settings of one note panel, such as position, size, caption, colors, linked
 * files, timeline and picture options, and pushes each change onto that panel's controls while a
 * NotePanel is attached through the parent field. Most setters store a private field first and
 * touch controls and set NotePanelNeedsSave only when parent is non-null, so values can be filled
 * in before a panel is attached. Colors are kept in pairs with int ARGB properties, because the
 * Color members are XmlIgnore and the ints are what gets serialized. File references go through
 * the virtual desktop's link table: File and Files keep link keys and translate between keys and
 * real paths, moving records out of an older link table file the first time they are read. Named
 * color schemes are read from .xma settings files, cached in the desktop's appearanceTable and
 * applied to the panel by appearanceTypeSet.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using CoreUtilities;
using Oblazo.Properties;
using Oblazo;
using namespaceLogs;
using VisualDeskLibrary;
using System.Collections;

namespace DrawingTest
{
    #region Appearance definition
    /// <summary>
    /// Serialized as a root element named Appearance with no XML namespace. XmlSerializer writes
    /// the public read/write properties and the public fields that are not XmlIgnore, so fields
    /// such as mSize, mOldSize, FileLinkID and FileLocation are saved too. Get-only members such as
    /// virtualDesktop and CaptionGenerated are not saved.
    /// </summary>
    [XmlRootAttribute("Appearance", Namespace = "", IsNullable = false)]
    public class Appearance
    {
        /// <summary>
        /// Every property tagged Browsable(IsIgnoreBrowsable) is hidden from a property grid
        /// because this value is false. That includes AppearanceType and BackgroundColor, even
        /// though they carry display names and descriptions.
        /// </summary>
        const bool IsIgnoreBrowsable = false;
        /// <summary>
        /// Category names that group the visible properties in a property grid. Ignore is used
        /// together with Browsable(false) for internal state.
        /// </summary>
        const string Ignore = "zIgnore";
        const string User = "Details";
        const string Timeline = "Timeline";
        const string Pictures = "Pictures";
        const string Appearances = "Appearance";
        /// <summary>
        /// Name given to the PictureBox that the File setter creates inside panel1 for picture
        /// notes.
        /// </summary>
        public const string PICTUREBOX_NAME = "pics";

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Field initializers such as the
        /// 100x50 size, "classic" and "0.5" supply the defaults before the stored values replace
        /// them.
        /// </summary>
        public Appearance()
        {
        }

        /// <summary>
        /// Creates a copy of another appearance by copying all of its fields
        /// </summary>
        /// <param name="source">The appearance to copy.</param>
        public Appearance(Appearance source)
        {
            // GetType() is the runtime type, and the flags take public and private instance
            // fields, so every backing field is copied and no property setter runs. No control is
            // updated and NotePanelNeedsSave is not set. The copy is shallow: parent, the arrays
            // and other references end up shared with source, so the copy drives the same panel.
            System.Reflection.FieldInfo[] fields = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            foreach (System.Reflection.FieldInfo field in fields)
            {
                field.SetValue(this, field.GetValue(source));
            }
        }

        #region mutators, many paired to private fields in order to properly make the control appearance changes at the same time

        #region Enums and private classes, structs
        /// <summary>
        /// Eight of these names, lower-cased, match the settings files that updateAppearance can
        /// extract: Classic, Modern, Fantasy, SciFi, Blue, Programmer, Note and Frame1. The
        /// AppearanceType property itself is a plain string.
        /// </summary>
        public enum appearanceType { Classic, Modern, Fantasy, SciFi, Blue, Programmer, Note, Frame1, Transparent, detailed, small }


        /// <summary>
        /// A two-color gradient that keeps each color as both a Color and an int ARGB value. Each
        /// setter updates its partner, so either form stays in step. For example, setting Color1 to
        /// Color.SkyBlue stores _Color1Int = -7876885 (0xFF87CEEB), and setting Color1Int back to
        /// that number rebuilds the same color. Only the int and mode properties are serialized.
        /// </summary>
        public struct structGradient
        {
            int _Color1Int;
            int _Color2Int;
            Color mColor1;

            public int Color1Int {
                get { return _Color1Int; }
                set { _Color1Int = value; Color1 = Color.FromArgb(value); }
                
            }
            [XmlIgnore]
            public Color Color1 {
                get { return mColor1; }
                set { mColor1 = value; _Color1Int = value.ToArgb(); }
            }

            Color mColor2;
            public int Color2Int {
                get { return _Color2Int; }
                set { _Color2Int = value; Color2 = Color.FromArgb(value); }
            }
            [XmlIgnore]
            public Color Color2 {
                get { return mColor2; }
                set { mColor2 = value; _Color2Int = value.ToArgb(); }
            }

            System.Drawing.Drawing2D.LinearGradientMode mGradientMode;
            public System.Drawing.Drawing2D.LinearGradientMode GradientMode {
                get { return mGradientMode; }
                set { mGradientMode = value; }
            }
        }

        /// <summary>
        /// Plot makes CalendarType load plot.xml and reset the start date. Gregorian, and any other
        /// value, loads greg.xml.
        /// </summary>
        public enum calendertype { Gregorian, Plot }
        /// <summary>
        /// The shapeMode setter reacts to Icon and Normal. Regular only stores the value and sets
        /// the save flag.
        /// </summary>
        public enum mode { Normal, Icon, Regular }
        public enum lockstate { None, Locked }
        /// <summary>
        /// The ShapeType setter gives Storyboard, ThumbnailBar, Picture and Timeline their own
        /// caption or docking side effects. The other values only store the value.
        /// </summary>
        public enum shapetype { Note, Picture, File, ThumbnailBar, Timeline, Circle, Label, IndexList, Link, Storyboard, Line, Oval, Square, TextItem, notes, rectangle, stars, subject, timeArrows, timeline }

        /// <summary>
        /// The ViewState setter hides Pinned panels and shows Normal and Temporary panels, bringing
        /// them to the front.
        /// </summary>
        public enum viewstate { Normal, Pinned, Temporary }
        #endregion

        #endregion


        #region Link stuff

        /// <summary>
        /// When true, the Text getter reports empty text, the Text setter makes the box read-only,
        /// and RefreshKeeperLinks loads content from the linked page file.
        /// </summary>
        bool bIsLink;
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public bool IsLink { get { return bIsLink; } set { bIsLink = value; } }

        #endregion


        #region Position and size

        /// <summary>
        /// The panel this object drives. While it is null, setters only store values. While it is
        /// set, almost every setter writes to its controls and marks it NotePanelNeedsSave.
        /// </summary>
        [XmlIgnore]
        public NotePanel parent;

        /// <summary>
        /// Public fields, so they are serialized along with the properties. MousePos and PanelPos
        /// expose the last two.
        /// </summary>
        public bool mResizing;
        public bool mDragging;
        public Point mMousePos;
        public Point mPanelPos;

        lockstate locked;
        /// <summary>
        /// Filled with the panel's size when shapeMode switches to Icon, just before the icon size
        /// is applied.
        /// </summary>
        public Size mOldSize;


        /// <summary>
        /// Result of the AbleToResize getter when the panel does not veto resizing.
        /// </summary>
        bool mAbleToResize = true;
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public bool AbleToResize {
            // A panel whose bAbleToResize is false forces false here, whatever the field holds.
            // For example, after AbleToResize = true on such a panel, the getter still returns
            // false. The setter only changes this object's own flag.
            get {
                if (parent != null)
                {
                    if (parent.bAbleToResize == false)
                    {
                        return false;
                    }
                }
                return mAbleToResize;
            }
            set { mAbleToResize = value; }
        }
        #endregion


        #region Timeline Splitter Settings
        int storyboard_SplitterSetting;
        #endregion


        #region View and size

        bool storyboard_ShowPreview;
        /// <summary>
        /// Default list view for storyboards until a stored value replaces it.
        /// </summary>
        View storyboard_ViewSetting = View.SmallIcon;
        Point mPosition;
        public int Storyboard_SplitterSetting {
            get { return storyboard_SplitterSetting; }
            set { storyboard_SplitterSetting = value; }
        }
        public bool Storyboard_ShowPreview {
            get { return storyboard_ShowPreview;}
            set { storyboard_ShowPreview = value; }
        }

        public View Storyboard_ViewSetting {
            get { return storyboard_ViewSetting; }
            set { storyboard_ViewSetting = value; }
        }
        /// <summary>
        /// Public backing field for mySize. The mySize setter only accepts sizes larger than 10x10.
        /// </summary>
        public Size mSize = new Size(100, 50);
        /// <summary>
        /// Size the panel takes in icon mode. The shapeMode setter applies it through myIconSize.
        /// </summary>
        Size mIconSize = new Size(50, 50);

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public Point MousePos {
            get { return mMousePos; }
            set { mMousePos = value; }
        }

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public Point PanelPos {
            get { return mPanelPos; }
            set { mPanelPos = value; }
        }


        /// <summary>
        /// Moves the attached panel to the stored point as well as recording it.
        /// </summary>
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public Point Position {
            get { return mPosition; }
            set
            {
                mPosition = value;

                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    parent.Left = mPosition.X;
                    parent.Top = mPosition.Y;
                }
            }
        }

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public Size mySize {
            get { return mSize; }
            set
            {
                // Both sides must exceed 10 or the value is dropped and mSize is kept. Even so,
                // the panel is still resized below from mSize. For example, Size(5, 200) leaves
                // mSize at 100x50 and sets the panel to 100x50.
                if (value.Height > 10 &&
                    value.Width > 10)
                {
                    mSize = value;
                }

                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    // When resizing is vetoed, the panel goes back to its base width and height
                    // rather than the stored size. The stored size is still kept for later.
                    if (AbleToResize)
                    {
                        if (mSize.Width > 10)
                        {
                            parent.Width = mSize.Width;
                        }
                        if (mSize.Height > 10)
                        {
                            parent.Height = mSize.Height;
                        }
                    }
                    else
                    {
                        parent.Width = parent.nBaseWidth;
                        parent.Height = parent.nBaseHeight;
                    }
                }

                

            }
        }

        /// <summary>
        /// Plain arrays for dates, icon indexes and captions. sFiles holds link-table keys, not
        /// file names, and the Files setter translates those keys back into names for the panel.
        /// </summary>
        string[] sDates;


        int[] sIcons;

        string[] sCaptions;

        string[] sFiles;

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public string[] Dates {
            get { return sDates; }
            set { sDates = value; }
        }

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public int[] Icons {
            get { return sIcons; }
            set { sIcons = value; }
        }

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public string[] Captions {
            get { return sCaptions; }
            set { sCaptions = value; }
        }

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public string[] Files
        {
            // Reading Files while attached can change the link table, so a serializer's read
            // during save may add and delete link records. A detached object returns the stored
            // keys unchanged. A panel with no reachable desktop also gets the stored keys, or
            // null.
            get
            {
                if (parent != null)
                {
                    #region Check validity of virtualDesktop
                    if (virtualDesktop == null)
                    {
                        if (sFiles != null)
                        {
                            namespaceLogs.Logs.LineF("The virtual desktop was blank for >{0}< caption. Returning sFiles for files", Caption);
                            return sFiles;
                        }
                        namespaceLogs.Logs.LineF("The virtual desktop and sFiles was blank for >{0}< caption. Returning null for files", Caption);
                        return null;
                    }
                    #endregion
                    #region Except for timelines, set all the LinkKeys properly upon retrieval
                    // Timeline notes keep sFiles exactly as set. Other notes rebuild their keys
                    // from the panel's current file list.
                    if (ShapeType != shapetype.Timeline)
                    {
                        #region  delete existing link keys if we have sFiles at the moment
                        if (sFiles != null)
                        {
                            // Only the counts are compared. For example, three stored keys and
                            // three panel files return the old keys even if one file name has
                            // changed. A different count deletes every old record and rebuilds the
                            // list.
                            if (parent.Files != null && parent.Files.Length == sFiles.Length)
                            {
                                //OK the lengths are the same. File names may or may not be.
                                namespaceLogs.Logs.LineF("Files.Get we have not changed the picutre panel, no need to delete and readd for Caption >{0}<", Caption);
                                return sFiles;
                            }
                            namespaceLogs.Logs.Line("Files.Get deleting existing links to rebuild link list");
                            foreach (string s in sFiles)
                            {
                                if (s != null && s != "")
                                {
                                    virtualDesktop.Links.DeleteLinkTableRecord(s);
                                }
                            }
                        }
                        #endregion
                        #region set up new files list from the parent's files
                        if (parent.Files != null)
                        {
                            string[] sFilesNew = new string[parent.Files.Length];
                            // Slots for null or empty panel entries stay "" rather than null, so
                            // each key keeps the index of its file.
                            for (int i = 0; i < sFilesNew.Length; i++) { sFilesNew[i] = ""; }

                            // j starts at -1 and is incremented before use, so it always equals
                            // the index of s in parent.Files.
                            int j = -1;
                            foreach (string s in parent.Files)
                            {
                                j++;
                                if (s != "" && s!=null)
                                {
                                    LinkTableRecord record = new LinkTableRecord();
                                    record.sFileName = s;
                                    record.linkType = LinkType.File;
                                    record.sKey = virtualDesktop.Links.AddLinkTableRecord(record);
                                    sFilesNew[j] = record.sKey;
                                }
                                
                            }
                            // Written once, after every new record has been added.
                            virtualDesktop.Links.Save();
                            sFiles = sFilesNew;
                        }  
                        #endregion
                    }
                    #endregion
                }

                return sFiles;
            }
            set
            {
                // A null assignment keeps the previous keys and leaves the panel untouched.
                if (value == null)
                {
                    namespaceLogs.Logs.LineF("Files.Set value for caption >{0}< was null, possible problem. Exiting without setting", Caption);
                    return;
                }

                #region set private value
                sFiles = value; 
                #endregion

                //setup parent
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;


                    #region Except if timeline, setup file names on parent
                    //except in case of timeline we need to get all the file name from the linktable
                    if (ShapeType != shapetype.Timeline)
                    {
                        if (value != null)
                        {
                            string[] sFileNames = new string[value.Length];
                            #region work with values in linktable getting file names

                            if (value != null)
                            {
                                int i = -1;
                                // Turns each key back into a file name. If the lookup throws for
                                // any reason, the key text itself is passed on as the name. For
                                // example, a key with no record appears on the panel as that
                                // literal string.
                                foreach (string s in value)
                                {
                                    i++;
                                    try
                                    {
                                        sFileNames[i] = virtualDesktop.Links.GetLinkTableRecord(s).sFileName;
                                    }
                                    catch (Exception)
                                    {
                                        sFileNames[i] = s;
                                    }
                                }
                            }
                            #endregion
                            #region setup file names on parent
                            // The panel receives names, while sFiles keeps the keys. This is the
                            // reverse of what the getter does.
                            parent.Files = sFileNames;
                            #endregion
                        }
                        else
                        {
                            namespaceLogs.Logs.Line("Files.Set setting parent files to null because value was null?");
                            parent.Files = null;
                        }
                    }
                    #endregion
                }
            }
        }



        bool bHideCaption;

        [Category(Appearances), DisplayName("Hide Caption"), Description("If true the caption will not be available. Only do this for picture notes. All other note types cannot be dragged without a caption bar.")]
        public bool HideCaption {
            get { return bHideCaption; }
            set
            {
                bHideCaption = value;
                if (parent != null)
                {
                    // Hides or shows the whole header panel, which holds the caption label and the
                    // pin box.
                    parent.panelHeader.Visible = !value;
                }
                
            }
        }

        /// <summary>
        /// FlashColor and FlashColorInt are a Color/ARGB pair like those in structGradient. Only
        /// the int form is serialized. Flash itself only stores the flag.
        /// </summary>
        protected int _FlashColorInt;
        Color mFlashCOlor;
        bool mFlash;
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public int FlashColorInt {
            get { return _FlashColorInt; }
            set { _FlashColorInt = value; FlashColor = Color.FromArgb(value); }
        }
        [Category(Appearances), DisplayName("Caption Flash Color"), XmlIgnore, Description("If Flash is true, this is the color that caption bar will change to when moused over")]
        public Color FlashColor {
            get { return mFlashCOlor; }
            set
            {
                mFlashCOlor = value; _FlashColorInt = value.ToArgb();
            }
        }

        [DisplayName("Caption Flash"), Description("If true whenever the mouse goes over the caption bar the caption bar will change color to the FlashColor"), Category(Appearances)]
        public bool Flash {
            get { return mFlash; }
            set { mFlash = value; }
        }

        //Sets the image of the picture box in this click
        string icon;

        [Category(Appearances), Description("If a proper file is indicated here whenever the note's Box Type is set to Icon this icon will appear. Type **default** to show the default icon, type **none** to have none. You will only see icons if in icon mode (right-click caption)")]
        [FileDialogFilter("Image files (*.*)|*.png;*.jpg")]
        [FileDialogPath("\\ShipIcons")]
        [Editor(typeof(UIFilenameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Icon {
            // The value is always stored, even when nothing is drawn. shapeMode reassigns Icon
            // when switching to Icon mode, so a stored icon is built at that point.
            get{return icon;}
            set
            {
                icon = value;

                #region If no icon make sure we don't have a boxed left over
                // The keyword "**none**" removes any header picture and stops here, whether or not
                // the note is in icon mode.
                if (value == "**none**")
                {
                    if (parent != null)
                    {
                        // Searches only direct children of the header, by the exact name
                        // "picture".
                        PictureBox picintHead = (PictureBox)GetControlIfItExists(parent.panelHeader, "picture");
                        if (picintHead != null)
                        {
                            picintHead.Dispose();
                        }
                    }
                    return;
                }
                #endregion

                ////non null icon
                if (parent != null)
                {
                    if (value != null)
                    {
                        if (value != "")
                        {
                            //we have an icon
                            //check first for icon mode is on

                            if (shapeMode == mode.Icon)
                            {
                                //check for icon file exists or its the key word **default**
                                if (System.IO.File.Exists(value) || value == "**default**")
                                {
                                    parent.NotePanelNeedsSave = true;
                                    // Any earlier header picture is disposed first, so that only
                                    // one control named "picture" exists.
                                    PictureBox px = (PictureBox)GetControlIfItExists(parent.panelHeader, "picture");
                                    if (px != null)
                                    {
                                        px.Dispose();
                                    }
                                    PictureBox pix = new PictureBox();

                                    // These handlers are taken from virtualDesktop, which is
                                    // resolved through the panel's grandparent control. The panel
                                    // must already sit inside a VirtualDesktop, or these lines
                                    // throw on the null desktop.
                                    pix.MouseMove += new MouseEventHandler(virtualDesktop.note_MouseMove);
                                    pix.MouseDown += new MouseEventHandler(virtualDesktop.note_MouseDown);
                                    pix.MouseUp += new MouseEventHandler(virtualDesktop.note_MouseUp);
                                    pix.MouseLeave += new EventHandler(virtualDesktop.picture_MouseLeave);
                                    pix.MouseEnter += new EventHandler(virtualDesktop.panel1_MouseEnter);
                            

                                    pix.Name = "picture";
                                    // Assigning Parent adds the PictureBox to the header's
                                    // Controls collection.
                                    pix.Parent = parent.panelHeader;

                                    //check for default use
                                    if (value == "**default**")
                                    {
                                        // Reads an embedded resource image. If the stream is
                                        // absent, the setter returns here, before the size, dock
                                        // and caption steps below.
                                        System.IO.Stream ms = parent.GetType().Assembly.GetManifestResourceStream("Oblazo.Resources.layout.png");
                                        if (ms != null)
                                        {
                                            Image img = Image.FromStream(ms);
                                            // The image is copied into a new Bitmap, so the
                                            // stream-based Image can be disposed and the stream
                                            // closed. A GDI+ image loaded from a stream otherwise
                                            // needs that stream kept open.
                                            pix.Image = new Bitmap(img);
                                            img.Dispose();
                                        }
                                        else
                                        {
                                            return;
                                        }
                                        ms.Close();
                                    }
                                    else
                                    {
                                        // Image.FromFile keeps the file locked until this image is
                                        // disposed.
                                        pix.Image = Image.FromFile(value);
                                    }


                                    pix.Height = 24;
                                    pix.Width = 32;
                                    pix.Cursor = Cursors.Hand;
                                    pix.Visible = true;
                                    pix.Dock = DockStyle.Left;
                                    // Docking is laid out from the back of the z-order. Sending
                                    // the picture back lets it take the left edge first, and the
                                    // caption label, brought to the front, fills what remains.
                                    pix.SendToBack();
                                    pix.SizeMode = PictureBoxSizeMode.StretchImage;
                                    parent.captionLabel.BringToFront();
                                    parent.captionLabel.Dock = DockStyle.Fill;
                                }
                            }
                        }
                    }
                }

            }
        }



        
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public Size myIconSize {
            get { return mIconSize; }
            // Unlike mySize, this setter has no minimum size and no AbleToResize check. The panel
            // always takes the icon size.
            set
            {
                mIconSize = value; 
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    parent.Width = mIconSize.Width;
                    parent.Height = mIconSize.Height;
                }
            }
        }
        #endregion




        /// <summary>
        /// Pass in a file, as a string, and this method will update the appearance of the gridSet according to all the settings
        /// available in that file. 
        /// </summary>
        /// <param name="sFile"></param>
        private void updateAppearance(string sFile)
        {
            VisualDeskLibrary.classAppearanceType apr;

            // Settings live in KeeperPath\settings as <name>.xma, with the name lower-cased for
            // the path only. The cache below uses the name as passed, so "Classic" and "classic"
            // are cached separately.
            string sFile2 = virtualDesktop.KeeperPath + "\\settings\\" + sFile.ToLower() + ".xma";

            // When the requested file is missing, all eight built-in scheme files are extracted
            // from embedded resources. The loop reassigns sFile and sFile2, so after it runs the
            // lookup below uses "blue" and its file. For example, AppearanceType = "Dark" with no
            // Dark file applies the blue scheme.
            if (!System.IO.File.Exists(sFile2))
            {
                #region create all files
                bool bFail = false;
                for (int i = 1; i <= 8; i++)
                {
                    switch (i)
                    {
                        case 1: sFile = "classic"; break;

                        case 2: sFile = "modern"; break;

                        case 3: sFile = "fantasy"; break;

                        case 4: sFile = "scifi"; break;

                        case 5: sFile = "programmer"; break;

                        case 6: sFile = "note"; break;

                        case 7: sFile = "frame1"; break;

                        case 8: sFile = "blue"; break;

                    }
                    sFile2 = virtualDesktop.KeeperPath + "\\settings\\" + sFile.ToLower() + ".xma";
                    bFail = CoreUtilities.General.CopyXMLFileFromEmbeddedResource(System.Reflection.Assembly.GetExecutingAssembly(), "Oblazo.Resources." + sFile.ToLower() + ".xma", sFile2);
                    // A false result from the copy shows an error naming the scheme, and the loop
                    // goes on with the remaining files.
                    if (!bFail)
                    {
                        NewMessage.Show(string.Format("Error: {0} not found", sFile));
                    }
                } 
                #endregion
            }

            apr = null;
            //first check the hash table;
            if (virtualDesktop.appearanceTable != null)
            {
                // A Hashtable indexer gives null for a missing key, so an uncached name falls
                // through to the file.
                apr = (VisualDeskLibrary.classAppearanceType)virtualDesktop.appearanceTable[sFile];
            }
            
            if (apr == null && System.IO.File.Exists(sFile2))
            {
                apr = (VisualDeskLibrary.classAppearanceType)CoreUtilities.General.DeSerialize(sFile2, typeof(VisualDeskLibrary.classAppearanceType));
                #region initalize hashtable if needed
                if (virtualDesktop.appearanceTable == null)
                {
                    //initalize
                    virtualDesktop.appearanceTable = new Hashtable();
                } 
                #endregion

                // A name is only added after the lookup came back null, so Add is not given a key
                // that is already cached.
                virtualDesktop.appearanceTable.Add(sFile, apr);
            }

            if (apr != null)
            {
                appearanceTypeSet(apr);
            }
            else { throw new Exception (string.Format("missing {0} appearance type", sFile)); }
            
        }

        string mAppearance = "classic";
        [Category(Appearances), Description("Choose from several color schemes for the notes."), DisplayName("Appearance Type"), Browsable(IsIgnoreBrowsable)]
        public string AppearanceType
        {
            get
            {
                return mAppearance;
            }
            set
            {
                // The name is stored even if loading it fails. While detached, nothing is loaded,
                // and the scheme is only applied once a later assignment happens with a parent.
                mAppearance = value;

                if (parent == null)
                {
                    return;
                }
                try
                {
                    parent.NotePanelNeedsSave = true;

                    #region Reset our pointers
                    VisualDeskLibrary.classAppearanceType ap = new VisualDeskLibrary.classAppearanceType();
                    structGradient gg = new structGradient();


                    gg.Color1 = Color.SkyBlue;
                    gg.Color2 = Color.WhiteSmoke;
                    gg.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                    // Clears any background image and padding left by the previous scheme.
                    // appearanceTypeSet adds them again only when the new scheme names an image.
                    RemoveImage();
                    #endregion

                    updateAppearance(value.ToString());

                }
                catch (Exception)
                {
                }
            }
        }




        Color mCaptionbackgroundcolor;
        protected int _BackgroundCaptioncolorInt;
        [XmlIgnore, Browsable(IsIgnoreBrowsable), Category(Appearances), Description("The color of the caption bar"), DisplayName("Caption Color")]
        public Color CaptionBackgroundColor
        {
            // While attached, the getter reports the label's live color instead of the field. A
            // color changed directly on the label therefore shows here and is what gets saved
            // through the int.
            get
            {
                if (parent != null)
                {
                    return parent.captionLabel.BackColor;
                }
                return mCaptionbackgroundcolor;
            }
            set
            {
                if (parent != null)
                {
                    // The caption label, pin box and header all take the same color, so the
                    // caption bar reads as one strip.
                    parent.captionLabel.BackColor = value;
                    parent.NotePanelNeedsSave = true;
                    parent.pinBox.BackColor = value;
                    parent.panelHeader.BackColor = value;
                }
                mCaptionbackgroundcolor = value; _BackgroundCaptioncolorInt = value.ToArgb();
            }
        }
        Color mPanelbackgroundcolor;
        protected int _BackgroundcolorInt;

        

        /// <summary>
        /// Serialized form of the caption color. Setting it goes through CaptionBackgroundColor, so
        /// the panel repaints when this is read from XML while attached.
        /// </summary>
        [Browsable(false), Category(Ignore)]
        public int BackgroundCaptionColorInt
        {
            get { return _BackgroundCaptioncolorInt; }
            set
            {
                _BackgroundCaptioncolorInt = value;
                CaptionBackgroundColor = Color.FromArgb(value);
            }
        }

        private structGradient timelineGradient;

        [XmlIgnore, Description("The color of the main part of the note"), Category(Appearances), DisplayName("Background Color"), Browsable(IsIgnoreBrowsable)]
        public Color BackgroundColor
        {
            // Unlike CaptionBackgroundColor, this always returns the stored field, not the panel's
            // live color.
            get
            {
                return mPanelbackgroundcolor;
            }
            set
            {
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    parent.panel1.BackColor = value;
                    // The rich text box is recolored too, because it covers panel1 and would
                    // otherwise keep its own background.
                    RichTextFull r = (RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                    if (r != null)
                    {
                        r.richText.BackColor = value;
                    }
                }
                mPanelbackgroundcolor = value; _BackgroundcolorInt = value.ToArgb();
            }
        }

        [Browsable(false), Category(Ignore)]
        public int BackgroundColorInt
        {
            get { return _BackgroundcolorInt; }
            set { _BackgroundcolorInt = value; BackgroundColor = Color.FromArgb(value); }
        }

        /// <summary>
        /// A struct, so the getter returns a copy. Changing Color1 on that copy does nothing;
        /// assign a whole struct to apply it. The setter refreshes the panel so the gradient is
        /// repainted. appearanceTypeSet writes the field directly and skips this refresh and the
        /// save flag.
        /// </summary>
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public structGradient TimelineGradient
        {
            get { return timelineGradient; }
            set
            {
                timelineGradient = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    parent.Refresh();
                }
            }
        }

        string mVersion = "0.5";
        [Browsable(false), Category(Ignore)]
        public string Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                mVersion = value;
            }
        }

        bool mIsBackground;//= false;
        [Description("Only one note can be set to background at a time. This will become the backmost note "), DisplayName("Is Background?"), Category(Pictures)]
        public bool IsBackground
        {
            get
            {
                return mIsBackground;
            }
            set
            {
                // Setting true fills the parent container and goes to the back, and an empty
                // caption becomes "Background". Setting false only removes the fill dock and does
                // not restore the earlier size or position.
                mIsBackground = value;

                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;


                    if (value == true)
                    {
                        parent.Dock = DockStyle.Fill;
                        parent.SendToBack();
                        if (this.Caption == "")
                        {
                            Caption = "Background";
                        }
                    }
                    else
                    {
                        parent.Dock = DockStyle.None;
                    }
                }
            }
        }

        string mText;
        [Browsable(false), Category(Ignore)]
        public string Text
        {
            get
            {
                // Linked notes report empty text, since their content is loaded from the linked
                // page by RefreshKeeperLinks.
                if (IsLink)
                {
                    return "";//skip out if this is linked content.
                }

                if (parent != null)
                {
                    RichTextFull ebox = (VisualDeskLibrary.RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                    if (ebox != null)
                    {
                        // While attached with a text box, the live RTF is returned and every
                        // "\r\n\0" sequence is stripped. Otherwise the last assigned string is
                        // returned.
                        string sFile = ebox.richText.Rtf;
                        sFile = sFile.Replace("\r\n\0", "");
                        return sFile;
                    }
                }
                return mText;
            }
            set
            {
                string sValue = value;
                mText = sValue;

                if (parent != null)
                {
                    RichTextFull ebox = (VisualDeskLibrary.RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                    if (ebox != null)
                    {
                        // RichTextBox.Rtf throws on input that is not RTF, so such input is shown
                        // as plain text instead. For example, "hello" ends up as Text. mText keeps
                        // the value as given either way.
                        try
                        {
                            ebox.richText.Rtf = sValue;
                        }
                        catch (Exception)
                        {
                            ebox.richText.Text = sValue;
                        }
                        if (IsLink)
                        {
                            ebox.richText.ReadOnly = true;
                        }
                        // Runs after the text is in place, on both the RTF and the plain path.
                        ebox.richText.ShowLinks();
                    }

                }

            }
        }

        [Description("If set to Locked, the note cannot be moved accidentally"), Category(User)]
        public lockstate Locked {
            get { return locked; }
            set
            {
                locked = value;

                if (parent != null)
                {
                    // Keeps the lock menu item's check mark and label in step. It reads "Unlock"
                    // while locked and "Lock" otherwise.
                    MenuItem mmi = parent.menuItem12;
                    if (mmi != null)
                    {
                        if (value == lockstate.Locked)
                        {
                            mmi.Checked = true;
                            mmi.Text = "Unlock";
                        }
                        else
                        {
                            mmi.Checked = false;
                            mmi.Text = "Lock";
                        }

                    }
                    
                    parent.NotePanelNeedsSave = true;
                }
            }
        }

        int mTabIndex;

        [Browsable(false), Category(Ignore)]
        public int TabIndex
        {
            get
            {
                // While attached, the panel's tab index wins and is copied into the field, so the
                // saved value follows the live control.
                if (parent != null)
                {
                    mTabIndex = parent.TabIndex;
                }
                return mTabIndex;
            }
            set
            {
                mTabIndex = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    parent.TabIndex = value;
                }
            }
        }

        int mPositionInTextBox;
        [Browsable(false), Category(Ignore)]
        public int PositionInTextBox
        {
            get
            {
                return mPositionInTextBox;
            }
            set
            {
                mPositionInTextBox = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                }
            }
        }

        /// <summary>
        /// Puts the caret at the saved PositionInTextBox, focuses the box and scrolls to the caret.
        /// A negative stored position makes the SelectionStart assignment throw.
        /// </summary>
        public void ScrollToPosition()
        {
            if (parent != null)
            {
                RichTextFull ebox = (VisualDeskLibrary.RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                if (ebox != null)
                {
                    ebox.richText.SelectionStart = PositionInTextBox;
                    ebox.richText.Focus();
                    ebox.richText.ScrollToCaret();

                }
            }
        }

        bool mLegacyProcess;

                /// <summary>
        /// Gets the legacy filename.
        /// </summary>
        /// <value>
        /// The legacylinktablefilename.
        /// </value>
        private string legacylinktablefilename
        {
            // Path of the older link table file in KeeperPath. Reading it needs a reachable
            // virtual desktop.
            get
            {
                return virtualDesktop.KeeperPath + "\\VisualDeskLinkTable.xml";
            }
        }
        #region Appearance mutators
        #region File and File icons
        #region Modes




        mode mshapeMode;





        [Category(User), DisplayName("Box Type"), Description("Normal. Functions as a normal note. Icon. Shows only the caption bar")]
        public mode shapeMode
        {
            get
            {
                return mshapeMode;
            }
            set
            {
                // Assigning the current mode returns at once, so repeated assignments do not redo
                // the layout or the save flag.
                if (value == mshapeMode)
                {
                    return;
                }

                mshapeMode = value;

                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;

                    // The field is set before these steps on purpose: the Icon setter below only
                    // builds the header picture when shapeMode is already Icon.
                    if (mshapeMode == mode.Icon)
                    {
                        mOldSize = parent.Size;
                        // Self-assignment runs the setter, which applies the stored icon size to
                        // the panel.
                        myIconSize = myIconSize;

                        #region Setup picturebox inside
                        parent.panelHeader.Dock = DockStyle.Fill;
                        parent.panellink.Dock = DockStyle.Bottom;
                        if (ShapeType == shapetype.Note)
                        {
                            RichTextFull ebox = (VisualDeskLibrary.RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                            if (ebox != null)
                            {
                                ebox.Visible = false;
                            }
                        }
                        parent.pinBox.Visible = false;
                        #endregion
                        // Self-assignment rebuilds the header picture from the stored icon now
                        // that the mode is Icon.
                        Icon = Icon;
                    }
                    

                    if (mshapeMode == mode.Normal)
                    {
                        PictureBox p = (PictureBox)GetControlIfItExists(parent.panelHeader, "picture");
                        if (p != null)
                        {
                            p.Dispose();
                            // A "**default**" icon is cleared on leaving icon mode, but only when
                            // a header picture existed. Other icon paths are kept for the next
                            // switch.
                            if (Icon == "**default**")
                            {
                                Icon = "";
                            }
                        }
                        parent.pinBox.Visible = true;
                        // The note's own resize flag is forced on so that mySize = mySize pushes
                        // the stored size back onto the panel, and then the flag is restored. A
                        // panel whose bAbleToResize is false still returns to its base size,
                        // because the getter checks that first.
                        bool __temp = AbleToResize;
                        AbleToResize = true;
                        mySize = mySize;
                        AbleToResize = __temp;
                        #region Bring '?' back to the front.
                        parent.BringToFront();
                        if (ShapeType == shapetype.Note)
                        {
                            RichTextFull ebox = (VisualDeskLibrary.RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                            if (ebox != null)
                            {
                                ebox.Visible = true;
                            }
                        }
                        #endregion

                        // Header and link panels go back to the top, undoing the Fill and Bottom
                        // docks set for icon mode.
                        parent.panelHeader.Dock = DockStyle.Top;
                        parent.panellink.Dock = DockStyle.Top;
                    }
                    
                }
            }
        }
        #endregion

        shapetype shapeType;
        [Browsable(false), Category(Ignore)]
        public shapetype ShapeType
        {
            get { return shapeType; }
            set
            {
                shapeType = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    switch (value)
                    {
                        case shapetype.Storyboard:
                            {
                                // A storyboard always takes the caption "Storyboard", replacing
                                // any caption already set. ThumbnailBar and Timeline only fill in
                                // an empty caption.
                                this.Caption = "Storyboard";
                                break;
                            }
                        case shapetype.ThumbnailBar:
                            {
                                if (this.Caption == "")
                                {
                                    this.Caption = string.Format(Resources.PicturePanelCaption, "");
                                }
                                break;
                            }
                        case shapetype.Picture:
                            {
                                // Picture notes lose their caption bar, which hides the whole
                                // header.
                                this.HideCaption = true;
                                break;
                            }
                        case shapetype.Timeline:
                            {
                                // A timeline panel docks to the top of its container.
                                parent.Dock = DockStyle.Top;
                                if (this.Caption == "")
                                {
                                    this.Caption = Timeline;
                                }
                                break;
                            }
                        case shapetype.Link:
                        case shapetype.Label:
                        case shapetype.File:
                        case shapetype.Circle:
                        case shapetype.IndexList:
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }







        string mstringdate = "";

        #region some public access helper functions
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public string dateString
        {
            get
            {
                return mstringdate;
            }
            set
            {
                mstringdate = value;
            }
        }


        /// <summary>
        /// Gets the virtual desktop.
        /// </summary>
        /// <value>
        /// The virtual desktop.
        /// </value>
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public VirtualDesktop virtualDesktop
        {
            // Resolved on every access as the panel's grandparent control, cast to VirtualDesktop,
            // and each access writes a log line. It is null when detached or not nested deeply
            // enough. A grandparent of any other type makes the cast throw.
            get
            {
                if (parent != null)
                {
                    if (parent.Parent != null)
                    {
                        if (parent.Parent.Parent != null)
                        {
                            namespaceLogs.Logs.LineF("Apearance.virtualDesktop text = {0} <<<<", ((VirtualDesktop)parent.Parent.Parent).AppTitle);
                            return (VirtualDesktop)parent.Parent.Parent;
                        }
                    }
                }
                return null;
            }
        }

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public NotePanel GetNotPanel
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Makes the date string to support the captiong
        /// </summary>
        /// <param name="nYear">The n year.</param>
        /// <param name="nMonth">The n month.</param>
        /// <param name="nDay">The n day.</param>
        public void makeDateString(int nYear, int nMonth, int nDay)
        {
            
            // The first statement reads parent, so a detached object throws here, and the later
            // null check does not protect it. Only a timeline whose calendar has years gets a date
            // string, formatted as year, month and day joined by spaces. For example, (12, 3, 7)
            // gives "12 3 7". A timeline without years keeps its previous string, and any other
            // panel gets "".
            if (this.parent.GetType() == typeof(NotePanelTimeline))
            {
                if (((NotePanelTimeline)this.parent).calendar.HasYears)
                {
                    this.mstringdate = nYear.ToString() + " " + nMonth.ToString() + " " + nDay.ToString();
                }
            }
            else
            {
                this.mstringdate = "";
            }
            if (parent != null)
            {
                // Pushes the combined caption to the desktop's list, so a list entry shows the
                // date prefix.
                virtualDesktop.UpdateListIndex(this.GUID, this.CaptionGenerated);
            }
        }


        /// <summary>
        /// Gets the caption generated.
        /// </summary>
        /// <value>
        /// The caption generated.
        /// </value>
        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public string CaptionGenerated
        {
            get
            {
                // The date string prefixes the caption when it is non-empty. For example,
                // dateString "12 3 7" and caption "Arrival" give "12 3 7 - Arrival".
                string ret = Caption;

                if (dateString != "")
                {
                    ret = dateString + " - " + Caption;
                }

                return ret;
            }
        }
        #endregion


        #region Add a link to another page
        string mLinkGUID;
        
        [Browsable(false)]
        public string linkGUID
        {
            get
            {
                return mLinkGUID;
            }
            set
            {
                mLinkGUID = value;
            }
        }
        
        /// <summary>
        /// Only acts on link notes with a File that exists. A file without an .xml extension
        /// replaces the text with a notice. Otherwise the page is deserialized, its name becomes
        /// the caption, its rich text is shown read-only and its GUID is stored in linkGUID.
        /// Reading File may itself update the link table, and the parent must be attached for the
        /// text box lookup.
        /// </summary>
        public void RefreshKeeperLinks()
        {
            if (IsLink == true)
            {
                namespaceLogs.Logs.LineF("-----------------------\r\nRefreshKeeperLInks --a ttempting reference and about to grab this.File {0} <<<<", this.File);
                if (this.File != "")
                {
                    if (System.IO.File.Exists(this.File))
                    {
                        System.IO.FileInfo f = new System.IO.FileInfo(this.File);
                        // The notice goes through the Text setter, which writes it into the box.
                        if (f.Extension.ToLower() != ".xml") { Text = "Unable to display this page type as a link."; return; }
                        f = null;

                        Oblazo.classPageMiddle page = (Oblazo.classPageMiddle)CoreUtilities.General.DeSerialize(this.File, typeof(Oblazo.classPageMiddle));
                        if (page != null)
                        {
                            Caption = page.Page;
                            RichTextFull box = (RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
                            if (box != null)
                            {
                                box.richText.Rtf = page.RichText;
                                box.richText.ReadOnly = true;
                                try
                                {
                                    box.richText.ShowLinks();
                                }
                                catch (Exception e)
                                {
                                    NewMessage.Show(e.ToString() + @"unable to show links on richtext");
                                }
                            }
                            this.linkGUID = page.GUID;
                        }
                        else
                        {
                            NewMessage.Show("ERROR import page null");
                        }
                    }
                    else
                    {
                        namespaceLogs.Logs.Line(string.Format("ERROR File filename={0} not found", File));
                    }
                }
                
            }

        }
        #endregion


        string mCaption = "";
        [Category(User), Description("The label to appear in the caption bar")]
        public string Caption
        {
            get
            {
                return mCaption;
            }
            set
            {
                // Updates the label and the desktop's list entry. When attached, the panel must
                // already sit inside a VirtualDesktop, because the grandparent is cast directly.
                mCaption = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    parent.captionLabel.Text = value;
                    ((VirtualDesktop)parent.Parent.Parent).UpdateListIndex(GUID, value);
                }
            }
        }

        /// <summary>
        /// Until LegacyProcessed is set, the key is first looked up in the older link table file. A
        /// record found there counts as legacy only if its type is not VDMemory, and then it is
        /// returned with bLegacy true. In every other case bLegacy is false and the record comes
        /// from the current table. The current-table lookup uses mFile; the File getter, which
        /// calls this method, passes mFile as sKey, so both lookups use the same key.
        /// </summary>
        private Oblazo.LinkTableRecord legacyGetLinkTableRecordWrapper(string sKey
                                                , out bool bLegacy
                                                )
        {
           #region LOgging entry
           namespaceLogs.Logs.Line("Entering legacyGetLinkTableRecordWrapper"); 
            #endregion

           if (!LegacyProcessed)
           {
               #region Get the full path of the link file in legacy mode
               string sLegacyFileName = legacylinktablefilename;
               #endregion

               #region LOgging entry to show we did look in legacy mode
               if (!System.IO.File.Exists(sLegacyFileName))
               {
                   namespaceLogs.Logs.LineF("legacyGetLinkTableRecordWrapper file = >>>> {0} <<< does not exist", sLegacyFileName);
               }
               else
               {
                   namespaceLogs.Logs.Line("alternative link table did exist.");
               }
               #endregion
               namespaceLogs.Logs.LineF("legacyGetLinkTableRecord is looking for skey = >>> {0} <<< in file {1} <<<", sKey, sLegacyFileName);

               #region Try to find legacy record
               LinkTableRecord ret = virtualDesktop.Links.LookupAlternateTable(sLegacyFileName, sKey);
               if (ret != null && ret.linkType != LinkType.VDMemory)
               {
                   #region Found, can we return
                   namespaceLogs.Logs.LineF("legacyGetLInkTableRecordWrapper FOUND! a legacy");
                   bLegacy = true;
                   return ret;
                   #endregion
               }
               bLegacy = false;
               namespaceLogs.Logs.LineF("LegacyGetLinkTableRecord the record was null.");
               #endregion
           }
           else
           {
               namespaceLogs.Logs.LineF("Legacy was marked true already for this appearance with skey > {0}<. Go look in new table", sKey);
               bLegacy = false;
           }
           return virtualDesktop.Links.GetLinkTableRecord(mFile);
        }
        

        
        [Browsable(false)]
        public bool LegacyProcessed
        {
            get
            {
                return mLegacyProcess;
            }
            // Stored and saved with the note. Once true, File stops consulting the older link
            // table file for this note.
            set
            {
                mLegacyProcess = value;
                if (parent != null)
                {
                    namespaceLogs.Logs.LineF("LegacyProcessed being set to >{0}<. If this is ever set to false, there's a problem", value.ToString());
                    parent.NotePanelNeedsSave = true;
                }
            }
        }

        /// <summary>
        /// mFile holds either a real file path or a link-table key in string form. FileLinkID holds
        /// that key as an int and is -1 while the note has no link record.
        /// </summary>
        string mFile = "";
        public int FileLinkID = -1;
        [Category(User), Description("Enter a file path here. Then from the right-click menu (off of the caption bar), you will load that file."), Editor(typeof(UIFilenameEditor), typeof(System.Drawing.Design.UITypeEditor)), FileDialogFilter("All files (*.*)|*.*"), FileDialogPath("\\")]
        public string File
        {
            get
            {
                string sFileFileName = "";

                try
                {
                    #region set return filename to the mfile regardless
                    //default return is the file. Mostly used for text and picture nodes.
                    namespaceLogs.Logs.LineF("----------------------------------\r\nAppearance.File in Get mFile = {0}", mFile);
                    #endregion

                    #region if mFile is a file, return it
                    // An mFile that names an existing file is returned as is, with no link-table
                    // work.
                    if (this.mFile != null && System.IO.File.Exists(this.mFile))
                    {
                        sFileFileName = this.mFile;
                        namespaceLogs.Logs.LineF("Appearance.File there was a valid filename {0}, just going to return that", mFile);
                    }
                    #endregion
                    else
                    {
                        #region this request is dealing with an actual filelinkID
                        // Otherwise mFile is treated as a link key. "", "-1" and a missing desktop
                        // or link table skip the lookup, and the getter returns "".
                        if (parent != null &&
                            mFile != null &&
                            mFile != "" &&
                            mFile != "-1" &&
                            virtualDesktop != null
                            && virtualDesktop.Links != null)
                        {
                            bool bLegacy = false;
                            LinkTableRecord record = legacyGetLinkTableRecordWrapper(mFile, out bLegacy);

                            #region Legacy code env - will be removed at some point.
                            // The first lookup that finds no legacy record marks the note as
                            // processed, so later reads go straight to the current table.
                            if (bLegacy == false)
                            {
                                namespaceLogs.Logs.Line("Because legacy was FALSE we set LegacyProcess to true so that we don't bother in the future");
                                LegacyProcessed = true;
                            }
                            if (bLegacy == true && record.linkType != LinkType.VDMemory)
                            {
                                namespaceLogs.Logs.LineF("Appearance.File for mFile = {0}, we have a legacy resource. We need to deal with that.", mFile);



                                if (record != null)
                                {
                                    // Moves the record: it is deleted from the older file and
                                    // added to the current table, which gives it a new key. Both
                                    // tables are saved, and the new key becomes FileLinkID.
                                    LinkTable legacyTable = new LinkTable(legacylinktablefilename);
                                    if (legacyTable != null)
                                    {
                                        legacyTable.DeleteLinkTableRecord(record.sKey);
                                        namespaceLogs.Logs.LineF("Deleting old record for sKey > {0}< from file > {1}< with data >{2}<", record.sKey, legacylinktablefilename, record.sFileName);
                                    }
                                    legacyTable.Save();

                                    legacyTable = null;

                                    //here is where we add the new
                                    string skey = virtualDesktop.Links.AddLinkTableRecord(record);
                                    namespaceLogs.Logs.LineF("Appearance.File Get Added legacy record skey >{0}< to new table with new key >{1}<", record.sKey, skey);
                                    record.sKey = skey;
                                    virtualDesktop.Links.Save();
                                    #region Set fileISNumber
                                    try
                                    {
                                        FileLinkID = int.Parse(skey);
                                    }
                                    catch (Exception e1)
                                    {
                                        NewMessage.Show(e1.ToString());
                                    }
                                    #endregion
                                    virtualDesktop.Legacy = true;

                                    LegacyProcessed = true;
                                    parent.NotePanelNeedsSave = true;
                                    // sFileFileName is still "" at this point. The setter's first
                                    // step sets mFile to the new key, and with an empty value it
                                    // keeps the record's file name and, for picture notes, loads
                                    // that file.
                                    File = sFileFileName;
                                }
                            }
                            #endregion
                            if (record != null)
                            {
                                sFileFileName = record.sFileName;
                            }
                        }
                        #endregion


                    }


                    namespaceLogs.Logs.LineF("Appearance.File Get returning sFilename = {0}", sFileFileName);
                    return sFileFileName;
                }
                catch (Exception e2)
                {
                    // Any exception during the lookup shows a message and returns the raw mFile,
                    // which may be a key rather than a path.
                    NewMessage.Show(string.Format("Exception when getting FILE in appearanceclass. Reverting to mFile ={0} sFileFilename = {1} because of {2}", mFile, sFileFileName, e2.ToString()));
                    return mFile;

                }
            }
            set
            {
                Oblazo.LinkTableRecord record = null;
                // Whatever is assigned, mFile first becomes the current link key, or "-1" when
                // there is none. The real path is stored in the link record, not in mFile.
                mFile = FileLinkID.ToString();
                namespaceLogs.Logs.LineF("----------------------------------\r\nAppearance.File set >>> {0} <<< FileLinkID value that has been passed in and our Set value is {0} <<<<", mFile, value);

                #region Link table work

                #region Check for Link file validity
                if (parent != null)
                {
                    // Without a record yet, a non-empty path creates one whose key becomes mFile
                    // and FileLinkID. This branch needs a reachable virtual desktop, since
                    // virtualDesktop is dereferenced without a null check. int.Parse requires the
                    // key to be numeric, or the setter throws.
                    if (FileLinkID == -1)
                    {
                        if (virtualDesktop.Links != null && value != "")
                        {
                            #region add new link file record
                            record = new LinkTableRecord();
                            record.sFileName = value;
                            record.sText = value;

                            mFile = virtualDesktop.Links.AddLinkTableRecord(record);
                            namespaceLogs.Logs.LineF("Appearance.File FileLinkID was = -1 so we add a new record for value = {0} and the new key is {1}", value, mFile);
                            FileLinkID = int.Parse(mFile);
                            virtualDesktop.Links.Save();
                            #endregion
                        }
                    }
                    else if (virtualDesktop.Links != null) //maybe already have that file name in place?
                    {
                        namespaceLogs.Logs.Line("virtualdesktop links is NOT Null. That's good.");
                        record = virtualDesktop.Links.GetLinkTableRecord(FileLinkID.ToString());
                        if (record != null)
                        {
                            #region maybe cahnged?
                            // An existing record is only rewritten for a new non-empty path. For
                            // example, with FileLinkID 7 pointing at "a.png", setting "b.png"
                            // updates record 7 and saves, while setting "" leaves record 7 as it
                            // is with mFile "7".
                            if (record.sFileName != value)
                            {
                                if (value != "")
                                {
                                    record.sText = value;
                                    record.sFileName = value;
                                    mFile = virtualDesktop.Links.SetLinkTableRecord(record.sKey, record).ToString();
                                    namespaceLogs.Logs.LineF("Appearance.File modifying {0} Key with new value for text {1}", mFile, value);
                                    FileLinkID = int.Parse(mFile);
                                    virtualDesktop.Links.Save();
                                }
                            }
                            #endregion
                            else
                            {
                                namespaceLogs.Logs.LineF("Appearance.File mkey = {0} just looking it up?", mFile);
                                mFile = record.sKey;
                                FileLinkID = int.Parse(mFile);
                            }
                        }
                        else { namespaceLogs.Logs.Line("warning Caption = >>>> " + Caption + @" <<<<<" + FileLinkID.ToString() + " did not exist"); }
                    }
                    else { namespaceLogs.Logs.Line("Appearance File Set -- the link table is null!"); }
                }
                else { namespaceLogs.Logs.Line(@"Appearance File Set parent was null"); }

                #endregion

                #endregion

                #region picture files


                //setup
                namespaceLogs.Logs.LineF("Appearance.File Set now we are in picture section. Value is {0} <<<<", value);
                string sPictureFile;
                sPictureFile = value;

                #region file link not found for file
                // An empty assignment on a note that has a record falls back to the record's
                // stored path for the picture.
                if (value == "" && //no assigned sfile passed in.
                    FileLinkID > -1 && //some positive file link index
                    record != null        //a filelinkrecord was found.
                    )
                {
                    namespaceLogs.Logs.LineF("APpearance.File Set settings sPictureFile{0} to record.sFileName = {1} <<<<. ", sPictureFile, record.sFileName);
                    sPictureFile = record.sFileName;
                }
                #endregion
                #region reuse passed in filenamae as file if it's correct
                // An mFile holding a real path takes priority over the value passed in.
                if (System.IO.File.Exists(this.mFile)) //this rarely does anything, because it is already this.mfile in many cases
                {
                    namespaceLogs.Logs.LineF("APpearance.File Set settings sPictureFile >>> {0}  <<< to mFile because mFile was a file", sPictureFile, mFile);
                    sPictureFile = mFile;
                }
                #endregion

                if (this.parent != null)
                {
                    this.parent.NotePanelNeedsSave = true;
                    if (this.ShapeType == shapetype.Picture)
                    {
                        // Picture notes only build a picture when the chosen path exists. Each
                        // call adds a new PictureBox filling panel1 and hands it to the panel as
                        // ImageControl.
                        if (System.IO.File.Exists(sPictureFile))
                        {
                            PictureBox pi = new PictureBox();
                            pi.Name = PICTUREBOX_NAME;
                            pi.Parent = parent.panel1;

                            pi.Visible = true;
                            pi.SizeMode = ImageSizeMode;
                            pi.Dock = DockStyle.Fill;



                            #region no picture file found setup so that we try to use whatever was stored to mFile
                            // If the chosen path is not a graphic but mFile names an existing
                            // graphic, the picture is loaded from mFile instead.
                            if (!General.IsGraphicFile(sPictureFile)
                                && System.IO.File.Exists(mFile)
                                && General.IsGraphicFile(this.mFile))
                            {
                                sPictureFile = mFile;
                            }
                            #endregion
                            try
                            {
                                // A load failure only shows a message. The empty PictureBox is
                                // still installed below.
                                pi.Image = Image.FromFile(sPictureFile);
                            }
                            catch (Exception)
                            {
                                NewMessage.Show(string.Format("Potential Error. Loading {0} ; {1} instead of a picture file?", sPictureFile, Caption));
                            }
                            parent.ImageControl = pi;
                            pi.ContextMenu = parent.contextMenu1;
                            pi.MouseEnter += new System.EventHandler(picture_MouseEnter);
                        }
                    }
                    #region import
                    else if (this.ShapeType == shapetype.File) //import the file
                    {
                        // File notes take the path as caption when they have none, then switch the
                        // panel to icon mode.
                        if (this.Caption == "")
                        {
                            this.Caption = sPictureFile;
                        }
                        
                        this.parent.SwapToIconMode();
                    }
                    #endregion
                }


                #endregion



            }
        }


        int nOrder;

        [Browsable(false), Category(Ignore)]
        public int Order
        {
            get
            {
                return nOrder;
            }
            set
            {
                nOrder = value;
                // Negative orders are clamped, so -3 is stored as 0.
                if (nOrder < 0)
                {
                    nOrder = 0;
                }
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                }
            }
        }

        string sTag = "none";
        [Browsable(false), Category(Ignore)]
        public string Tag
        {
            get
            {
                return sTag;
            }
            set
            {
                sTag = value;
            }
        }

        /// <summary>
        /// Directory that CalendarType loads plot.xml and greg.xml from.
        /// </summary>
        public string FileLocation;

        calendertype mCalendarType;

        [Category(Timeline), DisplayName("Calendar Type"), Description("Choose Gregorian or a custom calendar type for the selected timeline")]
        public calendertype CalendarType
        {
            get { return mCalendarType; }
            set
            {
                mCalendarType = value;
                #region adapt ssettings
                #region null connection and wrong type of panel
                // Only a timeline panel loads a calendar. For other panels, or when detached, only
                // the enum is stored.
                if (parent == null || parent.GetType() != typeof(NotePanelTimeline))
                {
                    return;
                }
                #endregion
                parent.NotePanelNeedsSave = true;
                NotePanelTimeline p = (NotePanelTimeline)parent;
                if (p == null)
                {
                    return;
                }
                #endregion
                try
                {
                    VisualDeskLibrary.Calendar c = new VisualDeskLibrary.Calendar();
                    c.CalendarType = value;
                    string source = FileLocation;
                    switch (value)
                    {
                        case calendertype.Plot:
                            {
                                // Plot calendars restart the timeline at 1 January of the plot
                                // default year before the calendar file is read.
                                timelineStartDate = new DateTime(NotePanelTimeline.PLOT_DEFAULT_YEAR, 1, 1);
                                source += "\\plot.xml";
                                break;
                            }
                        case calendertype.Gregorian:
                        default:
                            {
                                source += "\\greg.xml";
                                break;
                            }
                    }
                    #region load new calendar
                    // The calendar installed on the panel is the one read from the file. Any
                    // failure, such as a missing file, shows the exception text and leaves the
                    // panel's previous calendar in place.
                    XmlSerializer serializer = new XmlSerializer(typeof(VisualDeskLibrary.Calendar));
                    TextReader reader = new StreamReader(source);
                    c = (VisualDeskLibrary.Calendar)serializer.Deserialize(reader);
                    reader.Close();
                    #endregion
                    #region finish setup
                    p.calendar = c;
                    p.ResetTimeline();
                    parent.Refresh();
                    #endregion
                }
                catch (Exception ex)
                {
                    NewMessage.Show(ex.ToString());
                }
            }
        }

        DateTime timelineStart;

        [Category(Timeline), Description("Set what date the timeline is current looking at. This is also set by manipulating the timeline controls."), DisplayName("Timeline Start Date")]
        public DateTime timelineStartDate
        {
            get
            {
                return timelineStart;
            }
            set
            {
                timelineStart = value;

                // Only timeline notes push the date to the panel and redraw. The cast assumes a
                // timeline shape always has a NotePanelTimeline as its panel.
                if (shapeType == shapetype.Timeline && parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                        NotePanelTimeline tp = (NotePanelTimeline)parent;
                        tp.startDate = new NotePanelTimeline.newGenericDate(value);
                        tp.RefreshMe();

                }
            }
        }

        string sGUID = "";
        [Browsable(false), Category(Ignore)]
        public string GUID
        {
            get
            {
                // The first read of an empty GUID creates one and keeps it, so reading GUID on a
                // fresh object fixes its identity. Assigning "" makes the next read generate a
                // different one.
                if (sGUID == "")
                {
                    sGUID = Guid.NewGuid().ToString();
                }
                return sGUID;
            }
            set
            {
                sGUID = value;
            }
        }

        viewstate viewState;

        [Category(User), DisplayName("Visible State"), Description("Normal. Displayed. Pinned. Disappears. Temporary.  Usually only set by the timeline control. If a pinned note is made visible, it is set to temporary. Only one 'temporary' note can be visible at one time.")]
        public viewstate ViewState
        {
            get {
                    return viewState;
                }
            set
            {
                viewState = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;

                    switch (viewState)
                    {
                        // Pinned notes are hidden. Normal and Temporary notes are shown and raised
                        // above their siblings, and both are handled the same way here.
                        case viewstate.Pinned:
                            {
                                parent.Visible = false;
                                break;
                            }
                        case viewstate.Normal:
                            {
                                parent.Visible = true;
                                parent.BringToFront();
                                break;
                            }
                        case viewstate.Temporary:
                            {
                                parent.Visible = true;
                                parent.BringToFront();
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first direct child whose Name matches exactly, or null. Nested controls are
        /// not searched. Callers cast the result directly, so a child with that name but another
        /// type makes the cast throw.
        /// </summary>
        public static Control GetControlIfItExists(Panel panel, string sControlName)
        {
            foreach (Control c in panel.Controls)
            {
                if (c.Name == sControlName)
                {
                    return c;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Needs an attached parent. It also makes the panel visible, because appearanceTypeSet
        /// hides the panel while it loads an image.
        /// </summary>
        private void RemoveImage()
        {
            parent.Visible = true;
            parent.BackgroundImage = null;
            parent.Padding = new Padding(0, 0, 0, 0);
        }

        /// <summary>
        /// Appearances the type set.
        /// </summary>
        /// <param name="ap">The ap.</param>
        private void appearanceTypeSet(VisualDeskLibrary.classAppearanceType ap)
        {
            #region Set Important Flags
            // Colors go through CaptionBackgroundColor and BackgroundColor, so their int forms
            // stay in step and the save flag is set. Fonts and borders are written straight onto
            // the controls.
            parent.pinBox.BackColor = ap.captionBackground;
            parent.panelHeader.Height = ap.nHeaderHeight;
            parent.panelHeader.BorderStyle = ap.HeaderBorderStyle;
            parent.panel1.BorderStyle = ap.mainPanelBorderStyle;
            Font f = ap.captionFont;
            parent.captionLabel.Font = ap.captionFont;
            parent.captionLabel.ForeColor = ap.captionForeground;
            this.CaptionBackgroundColor = ap.captionBackground;
            this.BackgroundColor = ap.mainBackground;
            #endregion

            #region Text Box
            RichTextFull r = (RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
            if (r != null)
            {
                // A box with text has its font changed over the whole range through
                // FontChangeSafe. An empty box gets its Font property set directly.
                if (r.richText.Text.Length > 0)
                {
                    #region Patch. this method is weird, if there is not text it messes itup
                    r.richText.FontChangeSafe(r.richText, 0, r.richText.Text.Length, ap.textFont); 
                    #endregion
                }
                else
                {
                    r.richText.Font = ap.textFont;
                }
                r.richText.ForeColor = ap.textColor;
                r.richText.BorderStyle = ap.richTextBorderStyle;
            }
            #endregion

            #region if timeline, set some stuff
            // Timeline panels also take the day and month fonts, brushes, zoom-out color and
            // gradient from the scheme. The gradient is written to the field, so no refresh
            // happens here.
            if (shapeType == shapetype.Timeline)
            {
                NotePanelTimeline n = (NotePanelTimeline)parent;
                n.dayTextBrush = new SolidBrush(ap.textColor);
                n.dayTextFont = ap.dayFont;
                n.ZoomOutBackgroundColor = ap.timelineZoomOutPanelBackground;
                n.monthTextBrush = new SolidBrush(ap.monthFontColor);
                n.monthTextFont = ap.monthFont;
                timelineGradient = ap.timelineGradient;
            }

            #endregion
            // A null image clears any background image. An empty string does neither, but the
            // AppearanceType setter has already cleared the image before this runs.
            if (ap.Image == null) { RemoveImage(); }//lets assume if null, we clear that this  note has ever had a background image.
            #region Set image
            if (ap.Image != null && ap.Image != "")
            {

                // The padding keeps the note's controls inside the border of the background image.
                // The image is read from the desktop's ShipIcons folder, with the panel hidden
                // while it loads. A missing folder only shows a message.
                parent.Padding = new Padding(75, 30, 75, 35);
                if (Directory.Exists(virtualDesktop.FileLocation + @"\ShipIcons\"))
                {

                    //don't show until we're ready
                    parent.Visible = false;
                    parent.BackgroundImage = Image.FromFile(virtualDesktop.FileLocation + @"\ShipIcons\" + ap.Image);
                    parent.captionLabel.Dock = DockStyle.Bottom;
                    parent.Visible = true;

                }
                else { NewMessage.Show("ShipIcon directory does not exist"); }
            }
            #endregion
        }

        /// <summary>
        /// Attempts to use the format of this.appearanceType setting to load an uma into (basically just to be called at startup)
        /// </summary>
        /// <param name="nHeaderHeight"></param>
        /// <param name="HeaderBorderStyle"></param>
        /// <param name="mainPanelBorderStyle"></param>
        /// <param name="captionFont"></param>
        /// <param name="textFont">Editing Mode/</param>
        /// <param name="dayFont"></param>
        /// <param name="captionBackground"></param>
        /// <param name="captionForeground"></param>
        /// <param name="mainBackground"></param>
        /// <param name="textColor">Editor View, basically</param>
        /// <param name="timelineZoomOutPanelBackground"></param>
        /// <param name="richTextBorderStyle"></param>
        /// <param name="monthFontColor"></param>
        /// <param name="monthFont"></param>
        private void appearanceTypeGeneric(int nHeaderHeight
                                            , BorderStyle HeaderBorderStyle
                                            , BorderStyle mainPanelBorderStyle
            , Font captionFont
                                            , Font textFont
                                            , Font dayFont
                                            , Color captionBackground
                                            , Color captionForeground
                                            , Color mainBackground
                                            , Color textColor
                                            , Color timelineZoomOutPanelBackground
                                            , BorderStyle richTextBorderStyle
                                            , Color monthFontColor
                                            , Font monthFont
            , structGradient timelineGradient
            )
        {
            #region Set Important Flags
            // Same steps as appearanceTypeSet, but the values come from arguments instead of a
            // loaded scheme. The font is always set directly, and no background image is handled.
            parent.pinBox.BackColor = captionBackground;
            parent.panelHeader.Height = nHeaderHeight;
            parent.panelHeader.BorderStyle = HeaderBorderStyle;
            parent.panel1.BorderStyle = mainPanelBorderStyle;
            parent.captionLabel.Font = captionFont;
            parent.captionLabel.ForeColor = captionForeground;
            this.CaptionBackgroundColor = captionBackground;
            this.BackgroundColor = mainBackground;
            #endregion

            #region Text Box
            RichTextFull r = (RichTextFull)GetControlIfItExists(parent.panel1, "textbox");
            if (r != null)
            {
                r.richText.Font = textFont;
                r.richText.ForeColor = textColor;
                r.richText.BorderStyle = richTextBorderStyle;
            }
            #endregion

            #region if timeline, set some stuff
            if (shapeType == shapetype.Timeline)
            {
                NotePanelTimeline n = (NotePanelTimeline)parent;
                n.dayTextBrush = new SolidBrush(textColor);
                n.dayTextFont = dayFont;
                n.ZoomOutBackgroundColor = timelineZoomOutPanelBackground;
                n.monthTextBrush = new SolidBrush(monthFontColor);
                n.monthTextFont = monthFont;
                this.timelineGradient = timelineGradient;
            }

            #endregion
        }
        #region File paths and names
        #region Picture mode
        /// <summary>
        /// Used for new picture boxes, and returned while the panel has no image control.
        /// </summary>
        PictureBoxSizeMode imageMode = PictureBoxSizeMode.StretchImage;

        
        /// <summary>
        /// Gets the image mode.
        /// </summary>
        /// <value>
        /// The IMAGE mode.
        /// </value>
        [Category(Pictures), DisplayName("Image Size Mode"), Description("StretchImage (default). Will attempt to make the image fill the size of the note. Center. Centers the image in the note. Normal. Does not stretch the image")]
        public PictureBoxSizeMode ImageSizeMode
        {
            get
            {
                // While an image control exists, its live mode is reported instead of the field.
                if (parent != null)
                {
                    if (parent.ImageControl != null)
                    {
                        return parent.ImageControl.SizeMode;
                    }
                }
                return imageMode;
                
            }
            set
            {
                imageMode = value;

                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                    if (parent.ImageControl != null)
                    {
                        // AutoSize is stored but never pushed to the control. For example, setting
                        // AutoSize on a note that has a picture leaves the control's mode
                        // unchanged, and the getter then reports that mode rather than AutoSize.
                        if (imageMode != PictureBoxSizeMode.AutoSize)
                        {
                            parent.ImageControl.SizeMode = imageMode;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Timeline mode
        string mTimelineGUID;

        #region Timeline mode settings

        [Category(Ignore), Browsable(IsIgnoreBrowsable)]
        public string TimelineGUID
        {
            get
            {
                return mTimelineGUID;
            }
            set
            {
                mTimelineGUID = value;
                if (parent != null)
                {
                    parent.NotePanelNeedsSave = true;
                }
            }
        }

        bool mHideZoomOutPanel;

        [Category(Timeline), Description("Hides the 'month' panel."), DisplayName("Hide Zoomed Out Panel?")]
        public bool HideZoomOutPanel
        {
            get { return mHideZoomOutPanel; }
            set { 
                // Only a timeline panel is resized, and only when the value changes state. Hiding
                // halves the height with integer division and showing doubles it. For example, 401
                // becomes 200 and then 400. Setting the same value twice resizes once.
                if (parent != null && parent.GetType() == typeof(NotePanelTimeline))
                {
                    NotePanelTimeline p = ((NotePanelTimeline)parent);
                    if (p != null)
                    {
                        parent.NotePanelNeedsSave = true;
                        if (value && !mHideZoomOutPanel)
                        {//was false, now true, height/2
                            p.Height = p.Height / 2;
                        }
                        else if (!value && mHideZoomOutPanel)
                        {//was true, now false, height*2
                            p.Height = p.Height * 2;
                        }
                        p.panelZoomOut.Visible = !value;
                        p = null;
                        parent.Refresh();
                    }
                }
                // The flag is stored even when no timeline panel is attached. The panel height is
                // not adjusted later for it.
                mHideZoomOutPanel = value; }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Handles the MouseEnter event of the picture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picture_MouseEnter(object sender, EventArgs e)
        {
        }
    }
    #endregion
}
