/*
 * Hosts a scrollable Canvas panel of note panels (notes, links, labels, pictures, timelines,
 * storyboards) and lets the user add them from the toolbar, the Canvas right-click menu or drag
 * and drop. Notes are moved and resized by shared mouse handlers, and their settings are saved to
 * or loaded from XML arrays of Appearance. AddShape builds each panel, copies saved settings
 * through LoadScrapbookSetAppearance, lists it in the index and hooks the mouse handlers.
 * NewCanvas must run before any note is added, because it creates the properties, options and
 * index panels that most methods dereference. Link actions go to the hosting form through events
 * such as VDLinkClicked and AddLink.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Net;

using VisualDeskLibrary;

using CoreUtilities;
using Oblazo;

using GroupEm;
using Logs = namespaceLogs.Logs;
namespace DrawingTest
{
	/// <summary>
	/// The code assumes a Form parent. SetFormTitle writes Parent.Text, the About handler casts
	/// Parent to Form, NewCanvas reads Parent.Bottom, and the capture button changes
	/// ParentForm.ParentForm.WindowState. Hosting it elsewhere makes those paths throw.
	/// </summary>
	public class VirtualDesktop : System.Windows.Forms.UserControl
	{
        #region Setup new stuff
        /// <summary>
        /// Name given to the RichTextFull that AddShape puts inside a Note's panel1. Every lookup
        /// through Appearance.GetControlIfItExists(np.panel1, RichTextControlName) depends on this
        /// value. That covers CleanupWhenLeave, drag-drop pasting, AddRemoteNote and the character
        /// and pitch templates, so it must match the name set in AddShape.
        /// </summary>
        public const string RichTextControlName = "textbox";
        const string sSalute = "fisher.ggg";
        /// <summary>
        /// Marker that toolInternalLink_Click puts in front of a link-table GUID when inserting an
        /// inline link. OnInlineLinkClicked tests for it to decide whether a clicked link opens a
        /// note here or is passed to InlineLinkClicked.
        /// </summary>
        const string STICKITCODE = "st1ck1tcode";
        /// <summary>
        /// Used in two ways. It is the Tag of the three system panels, so NewCanvas keeps them,
        /// AddShape leaves them out of the index and the save loops store their control Size. It is
        /// also an sFile value that makes AddShape give the new panel this Tag.
        /// </summary>
        public const string IGNORE_ME_TAG = "ignore";
        /// <summary>
        /// TAG_INDEX, TAG_PROPERTY and TAG_OPTION are Appearance.Tag values that mark the index,
        /// properties and options panels in a saved array. Both loaders restore such entries into
        /// the existing panels instead of creating new notes through AddShape.
        /// </summary>
        public const string TAG_INDEX = "index";
        public const string TAG_PROPERTY = "property";
        public const string TAG_OPTION = "option";

        /// <summary>
        /// Prefix for the parent form's caption, which SetFormTitle builds as AppTitle + " - " +
        /// file name when not embedded.
        /// </summary>
        public string AppTitle = "VisualDesk";

        public Hashtable appearanceTable;
        private System.Windows.Forms.Panel panel1;
        // New option for keeper linking that is loaded from the LoadScrapbook function
        public LinkTable Links;
        /// <summary>
        /// Must be assigned before the first Note is created. AddShape throws when it is null and
        /// gives it to each new rich text box that has no menu of its own.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip contextMenu;

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.Panel Canvas;
        /// <summary>
        /// Source for the Canvas "Paste Note" item. menuItem1_Click copies its fields into a fresh
        /// Appearance, so changes made to Copy after the paste do not reach the pasted note.
        /// </summary>
        public Appearance Copy;
        /// <summary>
        /// Properties panel created once by NewCanvas. Its grid.SelectedObject is the current
        /// selection, which SetTooltip writes and GetSelectedNote reads.
        /// </summary>
        private VisualDeskLibrary.NotePanelPanelProperties Global_TooltipPanel;
        /// <summary>
        /// Index panel created by NewCanvas. AddShape adds a caption/GUID entry for every panel not
        /// tagged IGNORE_ME_TAG, and UpdateListIndex renames entries.
        /// </summary>
        private VisualDeskLibrary.NotePanelListOfNotes notes;
        /// <summary>
        /// Log writes to the status label only once this is non-null, which happens the first time
        /// ShowStatusBar is set.
        /// </summary>
        public System.Windows.Forms.StatusStrip global_statusbar;
        /// <summary>
        /// Context menu of the Canvas. SetTooltip also gives it to the picture box of a selected
        /// background panel.
        /// </summary>
        private System.Windows.Forms.ContextMenu pasteMenu;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusText;
        private System.Windows.Forms.ToolStripButton buttonAddNote;
        private System.Windows.Forms.ToolStripButton addTimeline;
        private System.Windows.Forms.ToolStripButton addPicPanel;
        private System.Windows.Forms.ToolStripButton addLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton bIndex;
        private System.Windows.Forms.ToolStripButton buttonOptions;
        private System.Windows.Forms.ToolStripButton buttonProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton buttonNew;
        private System.Windows.Forms.ToolStripButton buttonSaveAs;
        private System.Windows.Forms.ToolStripButton buttonOpen;
        private System.Windows.Forms.ToolStripButton buttonSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton buttonAbout;
        private System.Windows.Forms.ToolStripButton buttonHelp;
        private System.Windows.Forms.Panel helpPanel;
        private System.Windows.Forms.RichTextBox richHelp;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ToolStripButton toolAddLink;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.ToolStripButton toolInternalLink;
        private System.Windows.Forms.ToolStripButton bButtonCapture;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private MenuItem menuItem10;
        /// <summary>
        /// Options panel created by NewCanvas. IsFish reads its property object, and AddShape takes
        /// the default note type from it when that object exists.
        /// </summary>
        public NotePanelOptions global_options;
        /// <summary>
        /// Set by note_LinkClicked from the rich text's shift state just before VDLinkClicked is
        /// raised, so a handler can read it during the call.
        /// </summary>
        public bool bShiftClicked;
        /// <summary>
        /// getRichText returns this while the control has focus, and toolInternalLink_Click inserts
        /// the link into its selection.
        /// </summary>
        public RichTextBoxLinks.RichTextBoxEx ActiveRichText;
        /// <summary>
        /// getRichText falls back to this only when called with bIgnoreFocus true and the control
        /// lacks focus or ActiveRichText is null.
        /// </summary>
        public RichTextBoxLinks.RichTextBoxEx BookmarkRichText;
        /// <summary>
        /// Last file name recorded by SetFormTitle. bSave_Click saves to it, and an empty value
        /// means no name has been chosen, so the user is told to pick one. NewCanvas sets it back
        /// to empty.
        /// </summary>
        private string Global_File = "";
        /// <summary>
        /// Empty in standalone use. SetKeeper fills it, and then Load derives FileLocation from it,
        /// the character and pitch menus load templates under it, and the capture button stores
        /// images beside it.
        /// </summary>
        public string KeeperPath = "";
        private Icon icon;

        public VirtualDesktop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handed to the rich text box of each Note created after it is set.
        /// </summary>
        public Icon Icons
        {
            set { icon = value; }
            get { return icon; }
        }

        private bool mAllowFullUse; // if user logs in successfully then we show extra menus
        /// <summary>
        /// When true, IsFish returns true without consulting the options panel.
        /// </summary>
        public bool AllowFullUse
        {
            set { mAllowFullUse = value; }
            get { return mAllowFullUse; }
        }

        /// <summary>
        /// Result is true when AllowFullUse is set. Otherwise it is true only if the options panel
        /// has a property object and Lockbox.Floodgates returns true for its FishCode, and false
        /// when that object is null. global_options must already exist (NewCanvas creates it), or
        /// this throws. Load disables New, Save and Add Label when the result is false.
        /// </summary>
        public bool IsFish
        {
            get
            {
                // if not set by property file as public version then get demo mode. the code for it gets set when form opens

                bool bIsFish = false;
                if (this.AllowFullUse == true) { return true; } //this is called AllowFullUse right now, but should be IsFish or Is Allowed Full Use, and if full use then  it just goes right through this without needing a login
                if (global_options.property != null)
                {
                    if (Lockbox.Floodgates(global_options.property.FishCode) == true)
                    {
                        bIsFish = true;
                    }
                }
                return bIsFish;
            }
        }
        private bool mShowStatusBar;
        /// <summary>
        /// The setter stores the flag and points global_statusbar at statusStrip1 whatever the
        /// value. From the first assignment on, Log writes to the status label even after
        /// ShowStatusBar is set to false.
        /// </summary>
        public bool ShowStatusBar
        {
            set
            {
                mShowStatusBar = value;
                // if no statusbar we get errors If DOESN'T like this, but global might be getting erased if someone raises and drops it on the screen?
                global_statusbar = statusStrip1;
            }
            get
            {
                return mShowStatusBar;
            }
        }
        private string mFileLocation;
        /// <summary>
        /// The setter also makes the value the starting folder of both file dialogs. The getter
        /// only logs a warning when nothing was set and still returns null. AddShape copies the
        /// value into every new appearance, and drag-drop and capture derive folders from it.
        /// </summary>
        public string FileLocation
        {
            set
            {
                mFileLocation = value;
                openFileDialog1.InitialDirectory = value;
                saveFileDialog1.InitialDirectory = value;

            }
            get
            {
                if (mFileLocation == null)
                {
                    Log("file location not set make sure you have the file location being set in the main form before other ops");
                }
                return mFileLocation;
            }
        }

        /// <summary>
        /// Messages sent before global_statusbar is set are dropped.
        /// </summary>
        public void Log(string s)
        {
            if (global_statusbar != null)
            {
                this.statusText.Text = s;
            }
        }

        bool mLegacy;
        public bool Legacy
        {
            set { mLegacy = value; }
            get { return mLegacy; }
        }
        #endregion
        #region Events
        /// <summary>
        /// The three events below are added to each new Note's rich text in AddShape with +=. That
        /// copies the subscribers present at that moment, so a handler added to VirtualDesktop
        /// later does not reach notes that already exist.
        /// </summary>
        public event RichBoxLinks.FormAddNewWord.AddToGrammarList addToGrammarList;
        public event RichBoxLinks.FormAddNewWord.PickLink pickLink;

        public event RichTextBoxLinks.RichTextBoxEx.GetUniqueGUIDName getUniqueGUIDName;

        /// <summary>
        /// Lets a note's rich text ask the host for character data: richText_getCharacters calls
        /// OnGetCharacters, which raises this.
        /// </summary>
        public delegate WriteThinker.CharacterInDialogClass[] GetCharacters();
        public event GetCharacters getCharacters;

        /// <summary>
        /// Returns null when no host has subscribed, so callers of richText_getCharacters must
        /// accept null.
        /// </summary>
        protected virtual WriteThinker.CharacterInDialogClass[] OnGetCharacters()
        {
            if (getCharacters != null)
            {
                return getCharacters();
            }
            return null;
        }

        #region Property for NeedsSave
        private bool mNeedsSave;
        /// <summary>
        /// The setter always logs and raises PageNeedsSave, including when the value is false or
        /// unchanged. Subscribers therefore also hear the reset to false after save, load or new.
        /// Dragging sets it on every mouse move, so the event fires often during a drag.
        /// </summary>
        public bool NeedsSave
        {
            set
            {
                mNeedsSave = value;
                Logs.LineF("VirtualDesktop Needs save set to >{0}<", value.ToString());
                OnPageNeedsSave();
            }
            get
            {
                return mNeedsSave;
            }

        }
        #endregion
        #region Events
        public virtual event CustomEventHandler PrintSelected;
        /// <summary>
        /// Raised by groupEms1_PrintSelected with the RTF that TurnSelectedIntoText builds from the
        /// storyboard's selected notes. Nothing happens when no handler is attached.
        /// </summary>
        public void OnPrintSelected(string sText)
        {
            if (PrintSelected != null)
            {
                PrintSelected(sText);
            }
        }

        public virtual event CustomEventHandler ExportSelected;
        /// <summary>
        /// Same pattern as OnPrintSelected, raised by groupEms1_ExportSelected with the combined
        /// RTF.
        /// </summary>
        public void OnExportSelected(string sText)
        {
            if (ExportSelected != null)
            {
                ExportSelected(sText);
            }
        }

        #endregion
        #region Event watchfor page(scrapbook) saving
        /// <summary>
        /// Event triggered when user clicks "note properties" etc.
        /// help for this page... why do we need a second way of doing this 
        ///  - i think because of what i did to the context menu
        /// </summary>
        public virtual event CustomEventHandler PageNeedsSave;
        /// <summary>
        /// Passes this control as the sender, so a host can tell which desk changed.
        /// </summary>
        public void OnPageNeedsSave()
        {
            if (PageNeedsSave != null)
            {
                PageNeedsSave(this);
            }
        }
        #endregion

        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #region mouse eventy stuff deleteme

        /// <summary>
        /// Maps a control that raised a mouse event to the NotePanel that owns it by walking a
        /// fixed number of Parent links. A Label goes up three levels, the panel named panelHeader
        /// two, any other Panel one. A PictureBox named "picture" goes up three levels, any other
        /// goes to its parent panel's parent. Types are compared exactly, so subclasses of these
        /// controls return null. A different nesting makes the NotePanel cast throw.
        /// </summary>
        private NotePanel getObjectsNotePanel(object sender)
        {
            // why not pass the parent to begin with?
            NotePanel dp = null;

            if (sender.GetType() == typeof(System.Windows.Forms.Label))
            {
                Label l = sender as Label;
                dp = (NotePanel)l.Parent.Parent.Parent;

                return dp;
            }
            if (sender.GetType() == typeof(System.Windows.Forms.Panel))
            {
                Panel l = sender as Panel;
                // note i had to sort of cheat with header panel see designer for notepanel (parent line)
                if (l.Name == "panelHeader")
                {
                    dp = (NotePanel)l.Parent.Parent;
                }
                else
                {
                    dp = (NotePanel)l.Parent;
                }
                return dp;
            }
            if (sender.GetType() == typeof(System.Windows.Forms.PictureBox))
            {
                if (((PictureBox)sender).Name == "picture")
                {
                    dp = (NotePanel)((PictureBox)sender).Parent.Parent.Parent;
                }
                else
                {
                    Panel p = (sender as PictureBox).Parent as Panel;
                    dp = (NotePanel)p.Parent;
                }
                return dp;
            }
            return null;
        }

        /// <summary>
        /// Handles a press on any part of a note hooked by SetupMouseHandles. Shift on a note that
        /// has a "pics" picture box starts a copy drag of its appearance. Otherwise an unlocked
        /// note starts resizing if note_MouseMove last marked the pointer as inside a resize zone,
        /// or starts moving. It relies on note_MouseMove having set AbleToResize during the hover
        /// that came before the click.
        /// </summary>
        public void note_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            NotePanel dp = getObjectsNotePanel(sender);
            if (dp == null)
            {
                return;
            }

            // COPY CODE FO CLICK THROUGH PANEL - SEND TO STORYBOARD SELECTED DRAG TO NOTE SCREEN
            if (Control.ModifierKeys == Keys.Shift)
            {
                PictureBox pb = (PictureBox)Appearance.GetControlIfItExists(dp.panel1, "pics");
                if (pb != null)
                {
                    // The dragged object is the Appearance itself; groupEms1_DragNote receives
                    // such an appearance and adds its File to the storyboard list.
                    DoDragDrop(dp.appearance, DragDropEffects.Copy);
                    return;
                }
            }

            if (dp.appearance.Locked == Appearance.lockstate.Locked)
            {
                return;
            }

            if (dp.appearance.AbleToResize)
            {
                dp.appearance.mResizing = true;
            }
            else
            {
                // Press position and panel location are kept in screen and Canvas terms.
                // note_MouseMove then moves the note by the pointer's screen offset even though
                // the control under the pointer moves with the note.
                dp.appearance.mMousePos = dp.PointToScreen(new Point(e.X, e.Y));
                dp.appearance.mPanelPos = dp.Location;
                dp.appearance.mDragging = true;
                // System panels tagged IGNORE_ME_TAG can be dragged but are never made the
                // property grid's selection.
                if (dp.Tag.ToString() != IGNORE_ME_TAG)
                {
                    SetTooltip(dp.appearance);
                }
            }
            dp = null; // viril and not sure this is even helping? 
        }

        /// <summary>
        /// Ends any move or resize by clearing both flags; a locked note returns before they are
        /// cleared.
        /// </summary>
        public void note_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Mono sends the right button's up after the caption menu's Delete Note disposed the note.
            if (((Control)sender).IsDisposed) { return; }
            NotePanel dp = getObjectsNotePanel(sender);
            if (dp == null) { return; }

            if (dp.appearance.Locked == Appearance.lockstate.Locked)
            {
                return;
            }

            dp.appearance.mDragging = false;
            dp.appearance.mResizing = false;

        }
        #region properties
        /// <summary>
        /// Returns null when the grid has no selection. The null is only logged, so callers must
        /// check it.
        /// </summary>
        public Appearance GetSelectedNote()
        {
            if (Global_TooltipPanel.grid.SelectedObject == null)
            {
                Logs.Line("GetSelectedNote,", "selected note was null", "");
            }
            return (Appearance)Global_TooltipPanel.grid.SelectedObject;
        }
        #endregion
        /// <summary>
        /// Makes the appearance the property grid's selection and brings its note to the front.
        /// Calling it again with the same appearance does nothing. The note gets no selection
        /// border: a new BorderStyle makes Mono recreate the note's windows, and its text then
        /// loses the focus and its formatting.
        /// </summary>
        public void SetTooltip(Appearance appearance)
        {
            // The check compares references, so selecting the note already shown costs nothing.
            // text_TextChanged and findBar_MouseDown call this on every keystroke and click.
            if (appearance != Global_TooltipPanel.grid.SelectedObject)
            {
                Global_TooltipPanel.grid.SelectedObject = appearance;

                // 5/9/2007, part one - sometimes label is out of synch with selected object, this will take care of that
                string s = appearance.Caption;
                // A null or empty caption leaves the label text as it was, so it can still name
                // the previously selected note.
                if (s != null && s != "")
                {
                    Global_TooltipPanel.captionLabel.Text = string.Format("'{0}' Properties", s);
                }

                // Background panels are never brought to the front, so they stay behind the other
                // notes.
                if (appearance.IsBackground == false)
                {

                    appearance.parent.BringToFront(); // << didn't I do this above?
                    if (appearance.ShapeType == Appearance.shapetype.Picture)
                    {
                        appearance.parent.Refresh(); // probably not necessary, here for debugging right now

                    }
                }
                else
                {
                    // PASTE OPTION - FOR WHEN YOU FIRST Turn ON THE STORYBOARD - DONT THINK THIS IS EVER CALLED, BUT JUST IN CASE
                    if (appearance.GetNotPanel != null)
                    {
                        PictureBox pb = (PictureBox)Appearance.GetControlIfItExists(appearance.GetNotPanel.panel1, "pics");
                        if (pb != null)
                        {
                            pb.ContextMenu = pasteMenu;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Hover mode runs while neither dragging nor resizing and only picks the cursor and
        /// AbleToResize. e.X and e.Y are relative to the control that raised the event, which may
        /// be the caption label or picture box rather than the note itself.
        /// </summary>
        public void note_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            NotePanel dp = getObjectsNotePanel(sender);

            if (dp == null) { return; }
            // Docked panels are neither moved nor resized, and their hover state is not updated.
            if (dp.Dock != DockStyle.None)
            {
                return;
            }
            if (dp.appearance.Locked == Appearance.lockstate.Locked) { return; }

            if (dp.appearance.mDragging == false && dp.appearance.mResizing == false)
            {

                Point mousePos = dp.PointToScreen(new Point(e.X, e.Y));
                // Three zones compared with the note's size: the bottom-right corner within 25
                // pixels, a 15-pixel band around the bottom edge, and a 20-pixel band around the
                // right edge. For a 200x150 note, (180,130) is the corner because 155 and 205
                // reach the limits. (50,140) is the bottom band since 140 is at least 135, and
                // (185,20) is the right band since 185 is at least 180.
                if (e.Y + 25 >= dp.Height && e.X + 25 >= dp.Width)
                {
                    dp.appearance.AbleToResize = true;
                    if (dp.appearance.AbleToResize)
                    {
                        this.Cursor = Cursors.SizeAll;
                    }
                }
                else if (e.Y >= dp.Height - 15 && e.Y <= dp.Height + 15)
                {
                    dp.appearance.AbleToResize = true;
                    if (dp.appearance.AbleToResize)
                    {
                        this.Cursor = Cursors.SizeAll;
                    }

                }
                else if (e.X >= dp.Width - 20 && e.X <= dp.Width + 20)
                {
                    dp.appearance.AbleToResize = true;
                    if (dp.appearance.AbleToResize)
                    {
                        this.Cursor = Cursors.SizeAll;
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    dp.appearance.AbleToResize = false;
                }
                return;
            }
            int nx, ny;
            // During a resize the new size is the pointer position within the sender, with each
            // side clamped to at least 10. A pointer at (5,300) gives 10x300. Icon-mode notes
            // change myIconSize and other notes change mySize.
            if (dp.appearance.mResizing)
            {
                this.NeedsSave = true;
                nx = e.X;
                ny = e.Y;
                if (nx < 10) { nx = 10; }
                if (ny < 10) { ny = 10; }

                if (dp.appearance.shapeMode == Appearance.mode.Icon)
                {
                    dp.appearance.myIconSize = new Size(nx, ny);
                }
                else
                {
                    dp.appearance.mySize = new Size(nx, ny);
                }
            }
            else
            {
                // The new position is the panel position at the press plus the pointer's screen
                // movement. With mPanelPos (100,80), mMousePos (400,300) and the pointer now at
                // (430,290), the note moves to (130,70).
                NeedsSave = true;
                Point mousePos = dp.PointToScreen(new Point(e.X, e.Y));

                Point OldPanel = dp.appearance.mPanelPos;
                Point OldMouse = dp.appearance.mMousePos;

                int NewX, NewY;
                NewX = OldPanel.X + (mousePos.X - OldMouse.X);
                NewY = OldPanel.Y + (mousePos.Y - OldMouse.Y);

                // A move that would put the top edge at or above 0 is ignored for that event, so
                // notes cannot be dragged above the Canvas; X may still go negative.
                if (NewY <= 0)
                {
                    return;
                }

                dp.appearance.Position = new Point(NewX, NewY);
            }
        }
        public void picture_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        public void panel1_MouseEnter(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region Propertygrid Tooltip Panel
        private void AdjustToolTipbox()
        {
        }
        #endregion

        /// <summary>
        /// The short overloads fill in the position (50,50 by default), no saved appearance and an
        /// empty caption, then call the six-argument AddShape.
        /// </summary>
        public NotePanel AddShape(Appearance.shapetype shape, string sFile)
        {
            return AddShape(shape, sFile, 50, 50, null, "");
        }
        public NotePanel AddShape(Appearance.shapetype shape, string sFile, int x, int y)
        {
            return AddShape(shape, sFile, x, y, null, "");
        }
        public NotePanel AddShape(Appearance.shapetype shape, string sFile, int x, int y, Appearance appearance)
        {
            return AddShape(shape, sFile, x, y, appearance, "");
        }
        /// <summary>
        /// Calls CleanupFindBar on the rich text of every note on the Canvas. The `is` test
        /// includes NotePanel subclasses, and panels without a rich text box are skipped.
        /// </summary>
        public void CleanupWhenLeave()
        {
            // this got all fucked up because i was setting the event to the original richbox, which wasn't interacting.. d'oh!! (see in RichBoxLinks, FindBar)

            foreach (System.Windows.Forms.Control c in Canvas.Controls)
            {
                if (c is NotePanel)
                {
                    NotePanel np = (NotePanel)c;
                    RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(np.panel1, RichTextControlName);
                    if (rt != null)
                    {
                        rt.richText.CleanupFindBar();
                    }
                }
            }
        }
        /// <summary>
        /// Creates and wires one panel. With a saved appearance (a reload) the shape comes from it
        /// and its fields are copied in after the defaults below, so saved values win. Without one,
        /// the panel is new and placed at x,y. Each call sets NeedsSave to true, which is why
        /// loaders reset it afterwards. The panel is hidden while it is built and shown near the
        /// end unless its ViewState is Pinned.
        /// </summary>
        public NotePanel AddShape(Appearance.shapetype shape, string sFile, int x, int y, Appearance appearance, string sCaption)
        {
            this.NeedsSave = true;
            NotePanel dp = null;
            if (appearance != null)
            {
                shape = appearance.ShapeType;
            }
            if (shape == Appearance.shapetype.IndexList)
            {
                dp = new NotePanelListOfNotes();
            }
            // Timelines get FileLocation and a Gregorian calendar right away; on reload the saved
            // CalendarType replaces this when the appearance is copied.
            if (shape == Appearance.shapetype.Timeline)
            {
                dp = new NotePanelTimeline();
                dp.appearance.FileLocation = this.FileLocation; /*it don't work without it*/
                dp.appearance.CalendarType = Appearance.calendertype.Gregorian;
            }
            else if (shape == Appearance.shapetype.Circle)
            {
                dp = new NotePanelFrame();
            }
            else if (shape == Appearance.shapetype.ThumbnailBar)
            {
                dp = new NotePanelPicturePicker();
            }
            else if (shape == Appearance.shapetype.Storyboard)
            {
                dp = new NotePanelStoryboard();
                dp.Width = 250;
            }
            else
            {
                dp = new NotePanel();
            }

            // LINK CODE STARTS HERE
            if (shape == Appearance.shapetype.Link)
            {
                Logs.LineF("----------------\r\nshape == Appearance.shapetype.LInk");
                dp.appearance.ShapeType = Appearance.shapetype.Note;
                shape = Appearance.shapetype.Note;
                dp.appearance.IsLink = true;
                if (sFile != null && sCaption != null)
                {
                    Logs.LineF("For note >{0}< we have a Link type  >{1}<", sCaption, sFile);
                }
            }



            dp.appearance.FileLocation = FileLocation;
            if (sFile == IGNORE_ME_TAG)
            {
                dp.Tag = IGNORE_ME_TAG;
            }

            // The panel is parented to the Canvas before positioning and before the rich text box
            // is added.
            dp.Parent = this.Canvas;

            // if it's a new form, not a reload, then we initialize the size etc.
            if (appearance == null)
            {
                Logs.Line("adding a new note, not a reload from file");
                dp.appearance.LegacyProcessed = true;
                dp.appearance.shapeMode = Appearance.mode.Normal;
                dp.appearance.ShapeType = shape;

                dp.Left = x;
                dp.Top = y;

                dp.appearance.Order = 5;
                dp.appearance.Position = new Point(x, y);
                if (dp.appearance.AbleToResize)
                {
                    dp.appearance.mySize = new Size(dp.Width, dp.Height);
                }
            }
            else
            {
                Logs.LineF("We are loading from a file for Page>{0}<", sCurrentPageName);
                // On reload a non-empty saved File replaces the sFile argument, so the caller's
                // empty string does not clear it.
                if (appearance.File != "")
                {
                    sFile = appearance.File;
                    Logs.LineF("For caption >{0}< we are setting sFile = appearance.File >{1}<", sCaption, sFile);
                }
                dp.appearance.ShapeType = shape;
            }

            // The panel is hidden here and made visible at the ViewState check after the saved
            // settings are copied, so it is not shown in a half-set state.
            dp.Visible = false;
            dp.BringToFront();


            if (sFile != null && sFile != "")
            {
                dp.appearance.File = sFile;
                Logs.LineF("AddShape setting File to >{0}<", sFile);
            }

            // On reload the saved timelineStartDate and mySize overwrite these starting values at
            // the copy step.
            if (shape == Appearance.shapetype.Timeline)
            {
                dp.appearance.timelineStartDate = System.DateTime.Today;
                dp.Height = 200;
                dp.appearance.mSize.Height = 175;
            }

            // Builds the note's editor: forwards the host events, hooks mouse-down selection,
            // text-change tracking and link clicks, and sets up the read-only mode for links and
            // the context menu.
            if (shape == Appearance.shapetype.Note)
            {
                RichTextFull rf = new RichTextFull();
                rf.richText.getCharacters += new RichTextBoxLinks.RichTextBoxEx.GetCharacters(richText_getCharacters);
                rf.richText.addToGrammarList += this.addToGrammarList;
                rf.richText.pickLink += this.pickLink;
                rf.richText.getUniqueGUIDName += this.getUniqueGUIDName;

                rf.richText.Icons = this.Icons;
                // If hooking mouse-down fails, a message is shown and the note is still created;
                // clicking its text then does not select it.
                try
                {
                    rf.richText.MouseDown += new MouseEventHandler(findBar_MouseDown);

                }
                catch (Exception)
                {
                    NewMessage.Show("ERROR", "Assigning richtext mousedown failed");
                }

                rf.Name = RichTextControlName;

                rf.Visible = true;
                rf.Parent = dp.panel1;
                rf.Dock = DockStyle.Fill;
                rf.richText.ShortcutsEnabled = true;
                rf.BringToFront(); //(35215) moved this up here so standard bring to top routines can come first
                // new code for plots, storyboards is being abstracted

                rf.richText.TextChanged += new EventHandler(text_TextChanged);
                // setup inline links
                rf.richText.LinkClicked += new LinkClickedEventHandler(richText_LinkClicked);

                if (dp.appearance.IsLink)
                {
                    rf.richText.ReadOnly = true;
                }

                // When this throws, the partly built panel has already been added to the Canvas
                // and stays there hidden.
                if (this.contextMenu == null)
                {
                    throw new Exception("virtual desktop context menu was null, this needs to be set when keeper setup");
                }

                if (rf.richText.ContextMenuStrip == null) { rf.richText.ContextMenuStrip = this.contextMenu; } // set it to this if it's not already set

            } // shape note

            // Labels keep their own appearance type. Other panels take the options default, or
            // "classic" when the options panel has no property object. On reload the saved
            // AppearanceType replaces either.
            if (shape != Appearance.shapetype.Label)
            {
                if (global_options.property != null)
                {
                    dp.appearance.AppearanceType = global_options.property.DefaultNoteType.ToString();
                }
                else
                {
                    dp.appearance.AppearanceType = "classic";
                }
            }
            if (appearance != null) //227218 moved here - trying to nail down hard to reproduce storyboard bug where it reloads wrong list of notes later
            {
                // Must come after the defaults above and before the storyboard setup and index
                // entry, because those read the restored GUID, view settings and caption.
                dp.appearance = LoadScrapbookSetAppearance(dp.appearance, appearance);
            }

            if (dp.appearance.ViewState != Appearance.viewstate.Pinned)
            {
                dp.Visible = true; // very good place for this
            }
            // The storyboard list is given the link table and this panel's GUID as its source.
            // After the copy step that GUID is the saved one, so a reloaded storyboard finds its
            // own items. Saved view style, preview and splitter settings are then reapplied; a
            // splitter value of 0 or less is ignored.
            if (shape == Appearance.shapetype.Storyboard)
            {
                (dp as NotePanelStoryboard).groupEms1.linkTable = this.Links; // dp.LinkTable; (USED TO BE SET IN DESIGNER)
                (dp as NotePanelStoryboard).groupEms1.Source = dp.appearance.GUID;

                (dp as NotePanelStoryboard).groupEms1.ClickItem += new groupEms.CustomEventHandler(groupEms1_ClickItem);
                (dp as NotePanelStoryboard).groupEms1.AddItemFromMenu += new groupEms.CustomEventHandler(groupEms1_AddItemFromMenu);
                (dp as NotePanelStoryboard).groupEms1.PrintSelected += new groupEms.CustomEventHandler(groupEms1_PrintSelected);
                (dp as NotePanelStoryboard).groupEms1.NeedSave += new groupEms.CustomEventHandler(groupEms1_NeedSave);
                (dp as NotePanelStoryboard).groupEms1.ExportSelected += new groupEms.CustomEventHandler(groupEms1_ExportSelected);
                (dp as NotePanelStoryboard).groupEms1.DragNote += new groupEms.CustomEventHandler2(groupEms1_DragNote);
                (dp as NotePanelStoryboard).groupEms1.GetNoteForGroupEmPreview += new groupEms.CustomEventHandler(groupEms1_GetNoteForGroupEmPreview);
                (dp as NotePanelStoryboard).groupEms1.listView.MouseDown += new MouseEventHandler(findBar_MouseDown);


                (dp as NotePanelStoryboard).groupEms1.ViewStyle = dp.appearance.Storyboard_ViewSetting;
                if (dp.appearance.Storyboard_ShowPreview == true)
                {
                    (dp as NotePanelStoryboard).groupEms1.ShowPreview();
                }
                if (dp.appearance.Storyboard_SplitterSetting > 0)
                {
                    (dp as NotePanelStoryboard).groupEms1.SplitterPosition = dp.appearance.Storyboard_SplitterSetting;
                }

            }


            // end new code for plots
            SetTooltip(dp.appearance); // this will call tooltip.. initialize will set it @takeover

            // Index entries use the generated caption, or "Note" when it is empty, and are keyed
            // by GUID; GetPanelByGUID and IndexListDoubleClick later depend on that key.
            if (dp.Tag.ToString() != IGNORE_ME_TAG)
            {
                string caption = dp.appearance.CaptionGenerated;
                if (caption == "") caption = "Note";
                notes.AddNoteToList(caption, dp.appearance.GUID, dp.appearance.ShapeType.ToString());
            }
            // add new keeper-style link here
            dp.appearance.RefreshKeeperLinks();


            //setup link with handler
            if (dp.appearance.IsLink)
            {
                dp.panellink.Visible = true;
                dp.LinkClicked += new NotePanel.CustomEventHandler(note_LinkClicked);
            }

            // The caption argument fills only an empty caption, so a reloaded or pasted caption is
            // kept.
            if (sCaption != "" && dp.appearance.Caption == "")
            {
                dp.appearance.Caption = sCaption;
            }

            // Without these handlers the panel could not be selected, moved or resized.
            SetupMouseHandles(dp);

            // Background panels go to the back after all BringToFront calls, so they stay behind
            // the other notes.
            if (dp.appearance.IsBackground == true)
            {
                // need to do it last
                dp.SendToBack();
            }
            return dp;
        }
        /// <summary>
        /// Selects the note whose rich text or storyboard list was clicked. It first resolves the
        /// sender's grandparent and, if that gives null, the control four levels up. If both fail,
        /// reading np.appearance throws, and that exception and any cast failure are only logged.
        /// </summary>
        private void findBar_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                NotePanel np = getObjectsNotePanel((sender as Control).Parent.Parent);
                if (np == null)
                {
                    np = getObjectsNotePanel((sender as Control).Parent.Parent.Parent.Parent);
                }

                if (np.appearance != null)
                {
                    SetTooltip(np.appearance); // always set this
                }
            }
            catch (Exception)
            {
                Logs.Line("findbar_Mosuedown", "Mousedown on RichEdit will change focus to this note", "This time it failed for some reason.");
            }

        }

        /// <summary>
        /// Relays a note's request for character data to OnGetCharacters, which may return null.
        /// </summary>
        WriteThinker.CharacterInDialogClass[] richText_getCharacters()
        {
            return OnGetCharacters();
        }

        /// <summary>
        /// Always returns an empty string; the export text travels through ExportSelected instead.
        /// </summary>
        private string groupEms1_ExportSelected(object sender)
        {
            string sPrintText = TurnSelectedIntoText(sender);
            if (sPrintText != null)
            {
                OnExportSelected(sPrintText); // do this since we need to get to VirtualDesktop level to call a public sub
            }
            return "";
        }

        /// <summary>
        /// Expects a string[] of note GUIDs from the storyboard and returns one RTF document with
        /// each found note's text in array order. Empty GUIDs and GUIDs with no note are skipped,
        /// and a null sender returns null. Each note is copied and pasted through a scratch
        /// RichTextBox, so the clipboard ends up holding the last note's text.
        /// </summary>
        private string TurnSelectedIntoText(object oSender)
        {
            if (oSender != null)
            {
                // sender is string[] of all GUIDS in listview, time to start printing
                string[] sNoteArray = (string[])oSender;
                string sText = "";
                // try and copy in order with a second panel, but do it all in RTF since we want copyfacility in RTF only
                RichTextBox rtbparent = new RichTextBox();
                foreach (string sGuidNote in sNoteArray)
                {
                    if (sGuidNote != null && sGuidNote != "")
                    {
                        NotePanel n = GetPanelByGUID(sGuidNote);
                        if (n != null)
                        {
                            RichTextBox rtbChild = new RichTextBox();
                            rtbChild.Rtf = n.appearance.Text;

                            // Mono's SelectAll selects nothing after Rtf is set.
                            rtbChild.Select(0, rtbChild.TextLength);
                            rtbChild.Copy();
                            // Moving the caret to the end makes each paste append after the
                            // previous note.
                            rtbparent.SelectionStart = rtbparent.Text.Length;
                            rtbparent.Paste();
                        }
                    }
                }
                sText = rtbparent.Rtf;

                rtbparent = null;
                return sText;

            }
            return null;


        }

        /// <summary>
        /// Always returns an empty string; the combined RTF is handed to PrintSelected when the
        /// sender was not null.
        /// </summary>
        private string groupEms1_PrintSelected(object sender)
        {
            // sender is string[] of all GUIDS in listview, time to start printing
            string sPrintText = TurnSelectedIntoText(sender);

            if (sPrintText != null)
            {
                OnPrintSelected(sPrintText); // do this since we need to get to VirtualDesktop level to call a public sub
            }


            return "";
        }
        /// <summary>
        /// Receives the appearance dragged from note_MouseDown and the storyboard that accepted it.
        /// It adds the appearance's File with type 1, using "Picture" as caption when the note has
        /// none.
        /// </summary>
        private string groupEms1_DragNote(object oAppearance, object oSender)
        {
            Appearance a = (Appearance)oAppearance;
            string sCaption = a.Caption;
            if (sCaption == null || sCaption == "") { sCaption = "Picture"; }

            GroupEm.groupEms g = (GroupEm.groupEms)oSender;
            g.AddItem(sCaption, a.File, 1);

            return "";

        }
        /// <summary>
        /// Returns the RTF to preview for a GUID. A link note reads a classPageMiddle from its file
        /// and uses its RichText; any other note uses its own Text. The result is "" when the GUID,
        /// note or file is missing.
        /// </summary>
        private string groupEms1_GetNoteForGroupEmPreview(object oSender)
        {
            string sRichText = "";
            string s = oSender.ToString();
            if (s != null && s != "")
            {
                NotePanel n = GetPanelByGUID(s);
                if (n != null)
                {
                    if (n.appearance.IsLink)
                    {
                        if (File.Exists(n.appearance.File))
                        {
                            classPageMiddle cpm = (classPageMiddle)General.DeSerialize(n.appearance.File,
                                typeof(classPageMiddle));
                            if (cpm != null)
                            {
                                sRichText = cpm.RichText;
                            }
                        }
                    }
                    else
                    {
                        sRichText = n.appearance.Text;
                    }
                }
            }

            return sRichText;
        }

        /// <summary>
        /// Shows the note picker with an extra external-link button. OK adds the chosen note, as
        /// its file path with type 1 for pictures or its GUID with type 0 for other notes. Yes asks
        /// the host through OnAddLink and adds type 2 with the link GUID, captioned with the page
        /// name read from the file or "Link". These are the values groupEms1_ClickItem tests in
        /// nBookmarkKey.
        /// </summary>
        private string groupEms1_AddItemFromMenu(object sender)
        {
            fLinkPicker flp = new fLinkPicker();

            flp.listnotes.Items.AddRange(notes.listBox1.Items);
            flp.listnotes.DataSource = notes.listBox1.DataSource;
            flp.listnotes.ValueMember = "sTag";
            flp.listnotes.DisplayMember = "FancyCaption";
            flp.bExternalLink.Visible = true;
            DialogResult result = flp.ShowDialog();

            if (result == DialogResult.OK)
            {
                string sDisplayText = ((General.Listitem)flp.listnotes.SelectedItem).FancyCaption;
                // SelectedValue is the item's sTag because ValueMember was set to it above; for
                // index items that is the note GUID.
                string sTag = flp.listnotes.SelectedValue.ToString();

                NotePanel np = GetPanelByGUID(sTag);
                if (np != null)
                {
                    // see main form - adding a picture in from the picture picker
                    if (np.appearance.ShapeType == Appearance.shapetype.Picture)
                    {
                        string sPath = np.appearance.File;

                        (sender as groupEms).AddItem(sDisplayText, sPath, 1);
                    }
                    else
                    {
                        (sender as groupEms).AddItem(sDisplayText, sTag, 0);
                    }
                }
            }
            else if (result == DialogResult.Yes) // external link, two-liner from main form
            {
                // An empty file name from the host means the user cancelled, so nothing is added.
                twostring t = OnAddLink();

                if (t.sFilename != "")
                {
                    string sText = "Link"; //bugid = 100416 . 
                    if (File.Exists(t.sFilename))
                    {
                        classPageNote cpn = (classPageNote)General.DeSerialize(t.sFilename, typeof(classPageNote));
                        sText = cpn.Page;
                    }
                    string sGUID = t.sGUID;
                    (sender as groupEms).AddItem(sText, sGUID, 2);
                }
            }
            return "";
            // not much to see, this is the two-linker I have created in the main form, so that I can pass it back to the groupEmse to insert the link.
        }

        /// <summary>
        /// Acts on a clicked storyboard item by nBookmarkKey. 0 opens the note whose GUID is in
        /// sFileName, 1 opens sFileName as a document, and 2 stores it in linkGUID and raises
        /// VDLinkClicked so the host can read the GUID. Any other value does nothing.
        /// </summary>
        private string groupEms1_ClickItem(object sender)
        {
            // from ClickItem in groupEms,             
            if (((LinkTableRecord)sender).nBookmarkKey == 0) // note in VirtualDesktop
            {
                string sGUIDForNote = ((LinkTableRecord)sender).sFileName;
                this.OpenNoteWindow(sGUIDForNote, null, 0, 0);
            }
            else if (((LinkTableRecord)sender).nBookmarkKey == 1) // external
            {
                General.OpenDocument(((LinkTableRecord)sender).sFileName, "");
            }
            else if (((LinkTableRecord)sender).nBookmarkKey == 2) // link to page
            {
                linkGUID = ((LinkTableRecord)sender).sFileName;
                //  @ opening page in keeper - we need to go ahead and have the option to make the link instead of opening it
                OnVDLinkClicked(); // calls keeper and share to open the persons desk

            }

            return "";
        }

        private string groupEms1_NeedSave(object sender)
        {
            NeedsSave = true;
            return "";
        }

        /// <summary>
        /// Every link click goes to OnInlineLinkClicked, which separates links to notes here from
        /// other links.
        /// </summary>
        private void richText_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            OnInlineLinkClicked(e.LinkText);
        }
        /// <summary>
        /// Copies the listed fields from appearance into noteappearance and returns noteappearance
        /// itself. Fields not on this list keep the target's values, so a new Appearance field that
        /// must survive save, load or paste has to be added here. The GUID is copied too, so a
        /// pasted note shares its source's GUID.
        /// </summary>
        public Appearance LoadScrapbookSetAppearance(Appearance noteappearance, Appearance appearance)
        {
            // let's do all the variables here, don't forget about when we add to this - not element for element (loaded settings so they don't get overwritten)
            noteappearance.IsBackground = appearance.IsBackground;
            noteappearance.ShapeType = appearance.ShapeType;
            noteappearance.AppearanceType = appearance.AppearanceType;

            noteappearance.Storyboard_ShowPreview = appearance.Storyboard_ShowPreview;
            noteappearance.Storyboard_SplitterSetting = appearance.Storyboard_SplitterSetting;
            noteappearance.Storyboard_ViewSetting = appearance.Storyboard_ViewSetting;

            noteappearance.myIconSize = appearance.myIconSize;
            noteappearance.Position = appearance.Position; // x and y for it
            noteappearance.mySize = appearance.mySize;
            noteappearance.shapeMode = appearance.shapeMode;
            noteappearance.Text = appearance.Text;
            noteappearance.BackgroundColorInt = appearance.BackgroundColorInt;
            noteappearance.Locked = appearance.Locked;
            noteappearance.Caption = appearance.Caption;
            noteappearance.BackgroundCaptionColorInt = appearance.BackgroundCaptionColorInt;
            noteappearance.ImageSizeMode = appearance.ImageSizeMode;
            noteappearance.TabIndex = appearance.TabIndex;
            noteappearance.Files = appearance.Files;
            noteappearance.Icons = appearance.Icons;
            noteappearance.Dates = appearance.Dates;
            noteappearance.Captions = appearance.Captions;
            noteappearance.Icon = appearance.Icon;
            noteappearance.GUID = appearance.GUID; // for collection/galleries - not useful for remote
            noteappearance.ViewState = appearance.ViewState;
            noteappearance.HideZoomOutPanel = appearance.HideZoomOutPanel;
            noteappearance.CalendarType = appearance.CalendarType;
            noteappearance.TimelineGradient = appearance.TimelineGradient;
            noteappearance.PositionInTextBox = appearance.PositionInTextBox;
            // Called right after PositionInTextBox is copied, so the scroll uses the restored
            // position.
            noteappearance.ScrollToPosition();
            noteappearance.TimelineGUID = appearance.TimelineGUID;
            noteappearance.Order = appearance.Order;
            noteappearance.dateString = appearance.dateString;
            noteappearance.Flash = appearance.Flash;
            noteappearance.FlashColorInt = appearance.FlashColorInt;
            noteappearance.Tag = appearance.Tag;
            noteappearance.FileLinkID = appearance.FileLinkID;
            noteappearance.File = appearance.File;
            noteappearance.timelineStartDate = appearance.timelineStartDate;
            noteappearance.HideCaption = appearance.HideCaption;
            noteappearance.LegacyProcessed = appearance.LegacyProcessed;
            noteappearance.IsLink = appearance.IsLink;
            return noteappearance;
        }
        /// <summary>
        /// Attaches the five drag handlers to panel1, captionLabel, panelHeader and, if present,
        /// the "pics" picture box, which also gets double-click. Each sender must be one that
        /// getObjectsNotePanel can resolve. Every call adds another set of subscriptions, so a
        /// panel should pass through here once.
        /// </summary>
        public void SetupMouseHandles(NotePanel note)
        {
            note.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.note_MouseMove);
            note.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.note_MouseDown);
            note.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.note_MouseUp);
            note.panel1.MouseLeave += new System.EventHandler(this.picture_MouseLeave);
            note.panel1.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);


            note.captionLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.note_MouseMove);
            note.captionLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.note_MouseDown);
            note.captionLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.note_MouseUp);
            note.captionLabel.MouseLeave += new System.EventHandler(this.picture_MouseLeave);
            note.captionLabel.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);

            note.panelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.note_MouseMove);
            note.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.note_MouseDown);
            note.panelHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.note_MouseUp);
            note.panelHeader.MouseLeave += new System.EventHandler(this.picture_MouseLeave);
            note.panelHeader.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);

            PictureBox pb = (PictureBox)Appearance.GetControlIfItExists(note.panel1, "pics");
            if (pb != null)
            {
                pb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.note_MouseMove);
                pb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.note_MouseDown);
                pb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.note_MouseUp);
                pb.MouseLeave += new System.EventHandler(this.picture_MouseLeave);
                pb.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
                pb.DoubleClick += new EventHandler(notep_DoubleClick);
            }
            pb = null;

        }

        /// <summary>
        /// Double-clicking the picture acts like double-clicking the caption.
        /// </summary>
        private void notep_DoubleClick(object sender, EventArgs e)
        {
            NotePanel np = getObjectsNotePanel(sender);
            np.captionLabel_DoubleClick(sender, e);
        }

        /// <summary>
        /// Designer layout. panel1 with the toolbar is docked at the top and the Canvas fills the
        /// rest, with drop enabled, pasteMenu as its menu, and the hidden help panel and status
        /// strip inside it. The code below shows which handler each toolbar button and menu item
        /// calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonAddNote = new System.Windows.Forms.ToolStripButton();
            this.addTimeline = new System.Windows.Forms.ToolStripButton();
            this.addPicPanel = new System.Windows.Forms.ToolStripButton();
            this.addLabel = new System.Windows.Forms.ToolStripButton();
            this.toolAddLink = new System.Windows.Forms.ToolStripButton();
            this.toolInternalLink = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bIndex = new System.Windows.Forms.ToolStripButton();
            this.buttonOptions = new System.Windows.Forms.ToolStripButton();
            this.buttonProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonNew = new System.Windows.Forms.ToolStripButton();
            this.buttonOpen = new System.Windows.Forms.ToolStripButton();
            this.buttonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.buttonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonAbout = new System.Windows.Forms.ToolStripButton();
            this.buttonHelp = new System.Windows.Forms.ToolStripButton();
            this.bButtonCapture = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Canvas = new System.Windows.Forms.Panel();
            this.pasteMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.helpPanel = new System.Windows.Forms.Panel();
            this.richHelp = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.Canvas.SuspendLayout();
            this.helpPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 23);
            this.panel1.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonAddNote,
            this.addTimeline,
            this.addPicPanel,
            this.addLabel,
            this.toolAddLink,
            this.toolInternalLink,
            this.toolStripSeparator1,
            this.bIndex,
            this.buttonOptions,
            this.buttonProperties,
            this.toolStripSeparator2,
            this.buttonNew,
            this.buttonOpen,
            this.buttonSaveAs,
            this.buttonSave,
            this.toolStripSeparator3,
            this.buttonAbout,
            this.buttonHelp,
            this.bButtonCapture});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(742, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 16;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // buttonAddNote
            // 
            this.buttonAddNote.Image = global::Oblazo.Properties.Resources.basket_add;
            this.buttonAddNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAddNote.Name = "buttonAddNote";
            this.buttonAddNote.Size = new System.Drawing.Size(78, 22);
            this.buttonAddNote.Text = "Add Note";
            this.buttonAddNote.Click += new System.EventHandler(this.button1_Click);
            // 
            // addTimeline
            // 
            this.addTimeline.Image = global::Oblazo.Properties.Resources.calendar;
            this.addTimeline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTimeline.Name = "addTimeline";
            this.addTimeline.Size = new System.Drawing.Size(98, 22);
            this.addTimeline.Text = "Add Timeline";
            this.addTimeline.Click += new System.EventHandler(this.button3_Click);
            // 
            // addPicPanel
            // 
            this.addPicPanel.Image = global::Oblazo.Properties.Resources.picture_add;
            this.addPicPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addPicPanel.Name = "addPicPanel";
            this.addPicPanel.Size = new System.Drawing.Size(85, 22);
            this.addPicPanel.Text = "Storyboard";
            this.addPicPanel.ToolTipText = "This is a customizable panel to organize notes in various ways. Useful for managi" +
    "ng larger projects or images.";
            this.addPicPanel.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // addLabel
            // 
            this.addLabel.Image = global::Oblazo.Properties.Resources.text_lowercase;
            this.addLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addLabel.Name = "addLabel";
            this.addLabel.Size = new System.Drawing.Size(80, 22);
            this.addLabel.Text = "Add Label";
            this.addLabel.Click += new System.EventHandler(this.bLabel_Click);
            // 
            // toolAddLink
            // 
            this.toolAddLink.Image = global::Oblazo.Properties.Resources.link;
            this.toolAddLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAddLink.Name = "toolAddLink";
            this.toolAddLink.Size = new System.Drawing.Size(117, 22);
            this.toolAddLink.Text = "Add Link to Page";
            this.toolAddLink.Visible = false;
            this.toolAddLink.Click += new System.EventHandler(this.toolAddLink_Click);
            // 
            // toolInternalLink
            // 
            this.toolInternalLink.Image = global::Oblazo.Properties.Resources.link_add;
            this.toolInternalLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInternalLink.Name = "toolInternalLink";
            this.toolInternalLink.Size = new System.Drawing.Size(81, 22);
            this.toolInternalLink.Text = "Insert Link";
            this.toolInternalLink.Click += new System.EventHandler(this.toolInternalLink_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bIndex
            // 
            this.bIndex.Image = global::Oblazo.Properties.Resources.table;
            this.bIndex.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bIndex.Name = "bIndex";
            this.bIndex.Size = new System.Drawing.Size(79, 22);
            this.bIndex.Text = "MiniIndex";
            this.bIndex.Click += new System.EventHandler(this.bToggleIndex_Click);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Image = global::Oblazo.Properties.Resources.server_go;
            this.buttonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(69, 22);
            this.buttonOptions.Text = "Options";
            this.buttonOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // buttonProperties
            // 
            this.buttonProperties.Image = global::Oblazo.Properties.Resources.film;
            this.buttonProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(91, 22);
            this.buttonProperties.Text = "Note Details";
            this.buttonProperties.Click += new System.EventHandler(this.bProperties_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonNew
            // 
            this.buttonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonNew.Image = global::Oblazo.Properties.Resources.folder_delete;
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(23, 22);
            this.buttonNew.Text = "toolStripButton1";
            this.buttonNew.ToolTipText = "New Desk";
            this.buttonNew.Click += new System.EventHandler(this.button5_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonOpen.Image = global::Oblazo.Properties.Resources.folder_feed;
            this.buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(23, 20);
            this.buttonOpen.Text = "toolStripButton1";
            this.buttonOpen.ToolTipText = "Open";
            this.buttonOpen.Click += new System.EventHandler(this.loadfile_Click);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveAs.Image = global::Oblazo.Properties.Resources.disk;
            this.buttonSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(23, 20);
            this.buttonSaveAs.Text = "toolStripButton1";
            this.buttonSaveAs.ToolTipText = "Save As";
            this.buttonSaveAs.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSave.Image = global::Oblazo.Properties.Resources.disk_multiple;
            this.buttonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(23, 20);
            this.buttonSave.Text = "toolStripButton1";
            this.buttonSave.ToolTipText = "Save";
            this.buttonSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonAbout
            // 
            this.buttonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAbout.Image = global::Oblazo.Properties.Resources.information;
            this.buttonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(23, 20);
            this.buttonAbout.Text = "About VisualDesk";
            this.buttonAbout.Click += new System.EventHandler(this.button6_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonHelp.Image = global::Oblazo.Properties.Resources.help;
            this.buttonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(23, 20);
            this.buttonHelp.Text = "Quick Help";
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // bButtonCapture
            // 
            this.bButtonCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bButtonCapture.Image = global::Oblazo.Properties.Resources.camera;
            this.bButtonCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bButtonCapture.Name = "bButtonCapture";
            this.bButtonCapture.Size = new System.Drawing.Size(23, 20);
            this.bButtonCapture.Text = "Capture Screen Area";
            this.bButtonCapture.Click += new System.EventHandler(this.bButtonCapture_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "sap";
            this.saveFileDialog1.Filter = "Visual Desk File (*.sap)|*.sap";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "sap";
            this.openFileDialog1.Filter = "Visual Desk File (*.sap)|*.sap";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // Canvas
            // 
            this.Canvas.AllowDrop = true;
            this.Canvas.AutoScroll = true;
            this.Canvas.BackColor = System.Drawing.SystemColors.Desktop;
            this.Canvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Canvas.ContextMenu = this.pasteMenu;
            this.Canvas.Controls.Add(this.helpPanel);
            this.Canvas.Controls.Add(this.statusStrip1);
            this.Canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Canvas.Location = new System.Drawing.Point(0, 23);
            this.Canvas.Name = "Canvas";
            this.Canvas.Size = new System.Drawing.Size(744, 497);
            this.Canvas.TabIndex = 4;
            this.Canvas.DragDrop += new System.Windows.Forms.DragEventHandler(this.VirtualDesktop_DragDrop);
            this.Canvas.DragEnter += new System.Windows.Forms.DragEventHandler(this.VirtualDesktop_DragEnter);
            // 
            // pasteMenu
            // 
            this.pasteMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem1,
            this.menuItem3,
            this.menuItem2});
            this.pasteMenu.Popup += new System.EventHandler(this.pasteMenu_Popup);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 0;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem9,
            this.menuItem6,
            this.menuItem7,
            this.menuItem10,
            this.menuItem8});
            this.menuItem4.Text = "Add";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 0;
            this.menuItem5.Text = "Note";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 2;
            this.menuItem6.Text = "Label";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "Paste Note";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "Toggle Toolbar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // helpPanel
            // 
            this.helpPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpPanel.Controls.Add(this.richHelp);
            this.helpPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpPanel.Location = new System.Drawing.Point(338, 0);
            this.helpPanel.Name = "helpPanel";
            this.helpPanel.Size = new System.Drawing.Size(404, 473);
            this.helpPanel.TabIndex = 5;
            this.helpPanel.Visible = false;
            // 
            // richHelp
            // 
            this.richHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richHelp.Location = new System.Drawing.Point(0, 0);
            this.richHelp.Name = "richHelp";
            this.richHelp.Size = new System.Drawing.Size(402, 471);
            this.richHelp.TabIndex = 0;
            this.richHelp.Text = global::Oblazo.Header.Blank;
            this.richHelp.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richHelp_LinkClicked);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 473);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(742, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusText
            // 
            this.statusText.Name = "statusText";
            this.statusText.Size = new System.Drawing.Size(118, 17);
            this.statusText.Text = "toolStripStatusLabel1";
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 3;
            this.menuItem7.Text = "Timeline";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 5;
            this.menuItem8.Text = "Storyboard";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "Character";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 4;
            this.menuItem10.Text = "Pitch";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // VirtualDesktop
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.Canvas);
            this.Controls.Add(this.panel1);
            this.Name = "VirtualDesktop";
            this.Size = new System.Drawing.Size(744, 520);
            this.Load += new System.EventHandler(this.VirtualDesktop_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VirtualDesktop_KeyUp);
            this.Resize += new System.EventHandler(this.VirtualDesktop_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VirtualDesktop_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.Canvas.ResumeLayout(false);
            this.Canvas.PerformLayout();
            this.helpPanel.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Accepts dropped files, RTF or text, and browser URLs with every effect allowed. Any
        /// other data leaves the effect at None, so the drop is refused.
        /// </summary>
        private void VirtualDesktop_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                Logs.Line("DragEnter entered for VirtaulDesktopCanvas");
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
                {
                    // filedrop first
                    e.Effect = DragDropEffects.All;
                }
                else if (e.Data.GetDataPresent(DataFormats.Rtf, false) == true || e.Data.GetDataPresent(DataFormats.Text) == true)
                {
                    // or dragging internal - returning true broke the properties/options window
                    e.Effect = DragDropEffects.All;
                }
                else if (e.Data.GetDataPresent("UniformResourceLocatorW") == true)
                {
                    e.Effect = DragDropEffects.All; // this lets us drag and drop web site URLs
                }
            }
            catch (Exception err)
            {
                NewMessage.Show(err.ToString());
            }
        }

        /// <summary>
        /// The drop point is converted from screen to Canvas coordinates and used for every note
        /// created. A URL drop is handled first and returns. Otherwise dropped files become picture
        /// or file notes, or dropped RTF or text becomes a new note.
        /// </summary>
        private void VirtualDesktop_DragDrop(object sender, DragEventArgs e)
        {
            //  bugid=270782 - trying to downloadfile method for drag/drop from IE
            try
            {
                Point p = Canvas.PointToClient(new Point(e.X, e.Y));
                int x = p.X;
                int y = p.Y;
                try
                {
                    // For a URL drop, images are copied into a Files folder under the parent of
                    // FileLocation, created if missing, and shown as a picture note. If anything
                    // here throws, the message is shown and handling continues with the file, RTF
                    // and text cases below.
                    if (e.Data.GetDataPresent("UniformResourceLocatorW") == true)
                    {
                        Logs.Line("DragDrop - URL present");
                        this.Cursor = Cursors.WaitCursor;
                        string[] dragArray =
                            e.Data.GetData(DataFormats.FileDrop) as string[];
                        string location = FileLocation;
                        DirectoryInfo di2 = new DirectoryInfo(location);
                        location = di2.Parent.FullName;
                        string sFileDir = Path.Combine(location, "Files") + Path.DirectorySeparatorChar;
                        if (Directory.Exists(sFileDir) == false)
                        {
                            Directory.CreateDirectory(sFileDir);
                        }

                        string sFile = "";
                        // IE passes  string pointing to URL, we need whole string (attempt to download that, bugid = 180470)
                        if (dragArray == null)
                        {
                            // With no file list, the dropped text is taken as the URL, and a
                            // graphic URL is downloaded into the Files folder.
                            string s = e.Data.GetData(DataFormats.Text).ToString();
                            // i wonder if it can pick up the URL as text
                            Logs.LineF("dragdrop filenames was. Attempting to copy url >{0}<", s);
                            try
                            {
                                if (General.IsGraphicFile(s))
                                {

                                    // note this doesn't trigger now, we have a webclient that is copying it
                                    WebClient Client = new WebClient();
                                    // The file name is the text from the last '/' on, with '&',
                                    // '?' and '/' replaced by '_'. For example, "/pic.jpg?s=2"
                                    // becomes "_pic.jpg_s=2". A file already present under that
                                    // name is not downloaded again.
                                    int n = s.LastIndexOf('/');

                                    sFile = sFileDir + s.Substring(n, s.Length - n);
                                    sFile = sFile.Replace("&", "_");
                                    sFile = sFile.Replace("?", "_");
                                    sFile = sFile.Replace("/", "_");

                                    if (File.Exists(sFile) == false)
                                    {
                                        Client.DownloadFile(s, sFile);
                                        Logs.LineF("dragdrop download success for url >{0}< to file >{1}<", s, sFile);
                                    }
                                    Client = null;

                                }
                            }
                            catch (Exception err)
                            {
                                NewMessage.Show("DragDrop " + err.ToString());
                            }
                        }
                        else
                        {
                            sFile = dragArray[0];
                            Logs.LineF("dragdrop accepting file >{0}<", sFile);
                        }
                        if (sFile != null && sFile != "")
                        {
                            // let's copy it to accessible location
                            try
                            {
                                // what would really be a good fix for this is to display it temporarily as a file note.
                                if (General.IsGraphicFile(sFile))
                                {
                                    Logs.LineF("DragDrop - URL present - is dragdrop for file >{0}<", sFile);
                                    FileInfo fi = new FileInfo(sFile);

                                    // A file already in the Files folder under the same name is
                                    // not copied again; the note points at the copy.
                                    if (File.Exists(sFileDir + fi.Name) == false)
                                    {
                                        File.Copy(sFile, sFileDir + fi.Name);
                                    }
                                    this.AddShape(Appearance.shapetype.Picture, sFileDir + fi.Name, x, y);
                                }
                            }
                            catch (Exception err)
                            {
                                NewMessage.Show("Drag Drop + " + err.ToString());
                            }
                        }

                        this.Cursor = Cursors.Default;
                        return;


                    }
                }
                catch (Exception err)
                {
                    Logs.Line("Virtual Desktop Drag Drop", "Drag Failed", err.ToString());
                    NewMessage.Show("To drag/drop content from Internet Explorer when using Vista you must run Internet Explorer in Admin Mode (right-click option on start menu)");
                }


                // Each dropped file becomes its own note at the same drop point, so several files
                // stack on top of each other. A failure on one file is shown and the rest are
                // still added.
                string[] sFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (sFiles != null)
                {
                    // if it's a picture, add that shape, otherwise add a rich text note
                    this.Cursor = Cursors.WaitCursor;
                    foreach (string sFile in sFiles)
                    {
                        try
                        {
                            if (IsGraphicFile(sFile) == true)
                            {
                                Logs.Line("DragDrop - Desktop present - isgraphicfile");
                                this.AddShape(Appearance.shapetype.Picture, sFile, x, y);
                            }
                            else
                            {
                                this.AddShape(Appearance.shapetype.File, sFile, x, y);
                            }
                        }
                        catch (Exception err)
                        {
                            NewMessage.Show(err.ToString());
                        }
                    }
                }
                else if (e.Data.GetDataPresent(DataFormats.Rtf)) // OR A QUOTE...(html not checking yetx
                {
                    // if it's rtf, let's set it to the 
                    NotePanel np = this.AddShape(Appearance.shapetype.Note, "", x, y);
                    np.appearance.Caption = "Notes";
                    RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(np.panel1, RichTextControlName);
                    if (rt != null)
                    {
                        if (e.Data.GetData(DataFormats.Rtf) != null)
                        {
                            Logs.Line("DragDrop - Desktop - RTF");
                            // Dropped RTF or text reaches the new note by way of the clipboard,
                            // replacing whatever the clipboard held.
                            Clipboard.SetData(DataFormats.Rtf, e.Data.GetData(DataFormats.Rtf));
                            rt.richText.Paste();
                        }
                    }
                }
                else if (e.Data.GetDataPresent(DataFormats.Text)) // Text
                {

                    NotePanel np = this.AddShape(Appearance.shapetype.Note, "", x, y);
                    np.appearance.Caption = "Notes";
                    RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(np.panel1, RichTextControlName);
                    if (rt != null)
                    {
                        if (e.Data.GetData(DataFormats.Text) != null)
                        {
                            Logs.Line("DragDrop - Desktop - Text");
                            Clipboard.SetData(DataFormats.Text, e.Data.GetData(DataFormats.Text));
                            rt.richText.Paste();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                NewMessage.Show(err.ToString());
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds a Note at (100,50). Empty text makes it paste RTF from the clipboard when the
        /// clipboard has RTF.
        /// </summary>
        public void AddRemoteNote(string sCaption)
        {
            AddRemoteNote(sCaption, false, Appearance.shapetype.Note, 100, 50, "", "classic", false, "");
        }
        #region remoteAddInLink
        /// <summary>
        /// Same as the Add Link button, but the link file comes from the caller instead of the
        /// AddLink event.
        /// </summary>
        public void AddRemoteNoteLink(string sFileName)
        {
            NotePanel f = AddShape(Appearance.shapetype.Link, sFileName);
            Logs.LineF("----------------------------------\r\naddlinkclick adding link to filename >{0}<", sFileName);
            f.appearance.RefreshKeeperLinks();
        }
        #endregion
        /// <summary>
        /// For pictures, sCaption is used as the image file path, a picture note is placed at
        /// (10,10) and the other arguments are ignored. Labels come from AddLabel in icon mode.
        /// Other shapes use sLink as the file, and a non-empty link gets a 120x30 icon size.
        /// Caption and appearance type are set afterwards, so they replace AddLabel's "modern". A
        /// non-empty sText is set as plain text; an empty one pastes clipboard RTF when present.
        /// </summary>
        public void AddRemoteNote(string sCaption, bool bIsPicture, Appearance.shapetype shapetype, int nX, int nY, string sText, string appearanceType, bool bSceneTimeline, string sLink)
        {
            if (bIsPicture)
            {
                AddShape(Appearance.shapetype.Picture, sCaption, 10, 10);
                return;
            }



            NotePanel dp = null;
            if (shapetype == Appearance.shapetype.Label)
            {
                dp = this.AddLabel(nX, nY);
                dp.appearance.shapeMode = Appearance.mode.Icon;
            }
            else
            {
                if (sLink == null)
                {
                    sLink = "";
                }
                dp = AddShape(shapetype, sLink, nX, nY);
                if (sLink != "")
                {
                    dp.appearance.myIconSize = new Size(120, 30);
                }
            }

            dp.appearance.Caption = sCaption;

            dp.appearance.AppearanceType = appearanceType;
            // bSceneTimeline switches only timelines to the Plot calendar; other shapes ignore it.
            if (dp.appearance.ShapeType == Appearance.shapetype.Timeline)
            {
                if (bSceneTimeline == true)
                {
                    dp.appearance.CalendarType = Appearance.calendertype.Plot;
                }
            }



            RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(dp.panel1, RichTextControlName);
            if (rt != null)
            {
                // if we are passing plain text
                if (sText != "")
                {
                    rt.richText.Text = sText;
                    return;
                }

                if (sText == null) // for testing
                {
                    return;
                }
                // otherwise default to paste command
                if (Clipboard.GetData(DataFormats.Rtf) != null)
                {
                    rt.richText.Paste();
                }
            }
        }
        #region New code for clickthrough internal WTF, doing it by passing the appearance and reading it
        /// <summary>
        /// Reads linkGUID and the shift state from the clicked note, then raises VDLinkClicked so
        /// the host can act on them. It returns linkGUID. A sender that is not an Appearance sets
        /// "error2", and a null sender leaves the previous value.
        /// </summary>
        private string note_LinkClicked(object sender)
        {
            if (sender != null)
            {
                if (sender is Appearance)
                {
                    linkGUID = ((Appearance)sender).linkGUID;
                    RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(((Appearance)sender).parent.panel1, RichTextControlName);
                    if (rt != null)
                    {
                        this.bShiftClicked = rt.bShiftKeyPressed;
                    }
                }
                else
                {
                    linkGUID = "error2";
                }
            }

            OnVDLinkClicked();
            return linkGUID;
        }
        #endregion
        #region OLD:Turned off, new clickthrough INTERNAL

        /* note_LinkClicked for local links
         * This will grab the link from the note that calls it, which is stored in that panel 
         */
        public bool IsKeeper = false;
        /// <summary>
        /// Shared slot from which VDLinkClicked handlers read the target. note_LinkClicked and
        /// groupEms1_ClickItem set it just before raising the event; it starts as "error1".
        /// </summary>
        public string linkGUID = "error1";
        /// <summary>
        /// Set by LoadScrapbookFromArray and written to AddShape's reload log line.
        /// </summary>
        public string sCurrentPageName = "";

        #endregion

        /// <summary>
        /// Thin static wrapper so the drop code can call General.IsGraphicFile by a short name.
        /// </summary>
        static public bool IsGraphicFile(string sFile)
        {
            return General.IsGraphicFile(sFile);

        } // method IsGraphic File

        private void VirtualDesktop_Resize(object sender, System.EventArgs e)
        {
            AdjustToolTipbox();
        }

        private void VirtualDesktop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Adds a Note at the default (50,50).
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            AddShape(Appearance.shapetype.Note, "");
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            AddShape(Appearance.shapetype.Circle, "");
        }

        private void drawingPanel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        private void drawingPanel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        private void drawingPanel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        private void AddTimeline()
        {
            AddShape(Appearance.shapetype.Timeline, "");
        }
        /// <summary>
        /// Places the storyboard at the pointer at the moment the menu item is clicked, which is
        /// over the menu item rather than where the menu was opened.
        /// </summary>
        private void AddStoryboard()
        {
            Point p = MouseIsHere;
            AddShape(Appearance.shapetype.Storyboard, "", p.X, p.Y);
        }
        /// <summary>
        /// Creates a Note and loads templates\stickycharacter.rtf under KeeperPath into it.
        /// LoadFile throws when the template is missing, and the note stays on the Canvas.
        /// </summary>
        private void AddCharacter()
        {
            Point p = MouseIsHere;
            NotePanel np = AddShape(Appearance.shapetype.Note, "", p.X, p.Y);
            RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(np.panel1, RichTextControlName);
            rt.richText.LoadFile(System.IO.Path.Combine(this.KeeperPath, "templates\\stickycharacter.rtf"));

        }
        /// <summary>
        /// Same as AddCharacter but loads templates\stickyplot.rtf.
        /// </summary>
        public void AddPitch()
        {
            Point p = MouseIsHere;
            NotePanel np = AddShape(Appearance.shapetype.Note, "", p.X, p.Y);
            RichTextFull rt = (RichTextFull)Appearance.GetControlIfItExists(np.panel1, RichTextControlName);
            rt.richText.LoadFile(System.IO.Path.Combine(this.KeeperPath, "templates\\stickyplot.rtf"));

        }
        private void button3_Click(object sender, System.EventArgs e)
        {
            AddTimeline();
        }

        private void drawingPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Save As; a cancelled dialog saves nothing.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SaveScrapbook(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Builds the array that is saved, without writing a file. The array is as long as
        /// Canvas.Controls.Count, and only panels of the exact listed types fill slots, so slots
        /// for other controls such as the help panel and status strip stay null. Loaders skip
        /// nulls. The array is then sorted by Order; if sorting throws, the message is shown and
        /// the array comes back unsorted.
        /// </summary>
        public Appearance[] SaveSetupArray()
        {
            Appearance[] objectArray = new Appearance[this.Canvas.Controls.Count];
            int nLocalCount = -1; // start at 0, object array always starts at 0

            Appearance app;
            foreach (System.Windows.Forms.Control c in this.Canvas.Controls)
            {
                if (c.GetType() == typeof(NotePanelTimeline) ||
                    c.GetType() == typeof(NotePanel) ||
                    c.GetType() == typeof(NotePanelPicturePicker) ||
                    c.GetType() == typeof(VisualDeskLibrary.NotePanelListOfNotes) ||
                    c.GetType() == typeof(NotePanelCircle) ||
                    c.GetType() == typeof(VisualDeskLibrary.NotePanelPanelProperties) ||
                    c.GetType() == typeof(VisualDeskLibrary.NotePanelOptions) ||
                    c.GetType() == typeof(NotePanelStoryboard))
                {
                    nLocalCount++;
                    app = ((NotePanel)c).appearance;
                    ((NotePanel)c).SetPosition();
                    // Stores the live size for system panels, which the loaders apply back through
                    // mySize.
                    if (c.Tag.ToString() == IGNORE_ME_TAG)
                    {
                        app.mSize = c.Size;
                    }

                    // should be in the funtion
                    if (app.ShapeType == Appearance.shapetype.Storyboard)
                    {
                        app.Storyboard_ViewSetting = (app.GetNotPanel as NotePanelStoryboard).groupEms1.ViewStyle;
                        app.Storyboard_ShowPreview = (app.GetNotPanel as NotePanelStoryboard).groupEms1.IsPreview;
                        app.Storyboard_SplitterSetting = (app.GetNotPanel as NotePanelStoryboard).groupEms1.SplitterPosition;
                    }

                    objectArray[nLocalCount] = app; // wrap
                }
            }

            // we need to assign the controls to the objectArray, sort it, then save it
            CompareClass comp = new CompareClass(CompareField.Order);

            try
            {
                Array.Sort(objectArray, comp);
            }
            catch (Exception err)
            {
                CoreUtilities.NewMessage.Show(err.ToString());
            }
            comp = null;


            return objectArray;
        }//end saveSetup

        /// <summary>
        /// Writes the same kind of array as SaveSetupArray to sFile as XML, replacing any existing
        /// file, then clears NeedsSave. Only the storyboard ViewStyle is refreshed here; preview
        /// and splitter values are written as they were last stored in the appearance. The title
        /// and Global_File are updated before writing.
        /// </summary>
        public void SaveScrapbook(string sFile)
        {
            // see also SaveToArray function
            this.Cursor = Cursors.WaitCursor;

            Log("Saving...");
            SetFormTitle(sFile);
            Appearance[] objectArray = new Appearance[this.Canvas.Controls.Count];
            int nLocalCount = -1; // start at 0, object array always starts at 0

            Appearance app;
            foreach (System.Windows.Forms.Control c in this.Canvas.Controls)
            {
                if (c.GetType() == typeof(NotePanelTimeline) ||
                    c.GetType() == typeof(NotePanel) ||
                    c.GetType() == typeof(NotePanelPicturePicker) ||
                    c.GetType() == typeof(VisualDeskLibrary.NotePanelListOfNotes) ||
                    c.GetType() == typeof(NotePanelCircle) ||
                    c.GetType() == typeof(VisualDeskLibrary.NotePanelPanelProperties) ||
                    c.GetType() == typeof(VisualDeskLibrary.NotePanelOptions) ||
                    c.GetType() == typeof(NotePanelStoryboard))
                {

                    nLocalCount++;
                    app = ((NotePanel)c).appearance;
                    ((NotePanel)c).SetPosition();
                    if (c.Tag.ToString() == IGNORE_ME_TAG)
                    {
                        app.mSize = c.Size;
                    }
                    if (app.ShapeType == Appearance.shapetype.Storyboard)
                    {
                        app.Storyboard_ViewSetting = (app.GetNotPanel as NotePanelStoryboard).groupEms1.ViewStyle;
                    }

                    objectArray[nLocalCount] = app; // wrap
                }
            }

            // we need to assign the controls to the objectArray, sort it, then save it
            CompareClass comp = new CompareClass(CompareField.Order);

            try
            {
                Array.Sort(objectArray, comp);
            }
            catch (Exception err)
            {
                NewMessage.Show(err.ToString());
            }
            comp = null;


            XmlSerializer s = new XmlSerializer(objectArray.GetType());
            TextWriter w = new StreamWriter(sFile);
            s.Serialize(w, objectArray);
            w.Close();
            this.NeedsSave = false;
            Log("Saved");
            this.Cursor = Cursors.Default;
        }// endsavebutton

        /// <summary>
        /// In standalone use the parent's caption shows the file, which requires a Parent.
        /// Global_File is always updated, which bSave_Click depends on.
        /// </summary>
        private void SetFormTitle(string sFile)
        {
            if (IsKeeper == false)
            {
                this.Parent.Text = AppTitle + " - " + sFile;
            }
            Global_File = sFile;
        }
        public string LinkTableFile
        {

            // Reading this property always throws.
            get
            {
                throw new Exception("Keeper is the only way to use Visual Desk now.");

            }
        }
        #region when we are Loading from a list of objects - new feature - if we already have the objects, we don't need
        // to read from serialized file
        public void LoadScrapbookFromArray(Appearance[] arrayObjects, string sPageNameForSource)
        {
            // Both arguments must be non-null. The notes are added to whatever is already on the
            // Canvas, since nothing here removes existing panels.
            if (sPageNameForSource == null)
            {
                // the reason we need this is to call LoadScrapbookSetAppearance with the parameter -
                // this is to allow us to find note (Global links) based on the FileLinkID of internal links 
                // when reading notes read from a file, and was passing in the file name of the page.

                // when local - we often are not in page level but things need to cross levels to lookup,
                // so these aren't really working, ignore for now
                // problem - the filename isn't set for the new model single serialize->xml
                throw new Exception("LoadScrapbookFromArray sPageNameForSource was null");
            }

            if (arrayObjects == null)
            {
                throw new Exception("LoadScrapbookFromArray arrayObjects was null");
            }
            this.Cursor = Cursors.WaitCursor;
            sCurrentPageName = sPageNameForSource;

            // sFileForSource must be set at the same time as this, or we may get a bug (where virtualDesktop page reload can be crossed when not directly loading it)
            // had to move this COMMENT to this point because wherever here, I need CurrentPageName to be set for this to work
            Logs.LineF("Page = {0} I passed this in hoping to use it for reciprocal links but it was never used (see DEV - LINKS). Keeping it for logging.", sPageNameForSource);
            // The Canvas stays hidden while the notes are added and is shown again after the loop.
            Canvas.Visible = false;

            SetFormTitle("This used?");
            RichBoxLinks.progressForm pf = new RichBoxLinks.progressForm(arrayObjects.Length, "Loading File");
            pf.StartPosition = FormStartPosition.CenterScreen;
            pf.Show();

            // Entries tagged for the index, options or properties panel restore the existing
            // panel's appearance and size. Every other non-null entry is rebuilt through AddShape,
            // where the saved ShapeType replaces the Note argument.
            foreach (Appearance app in arrayObjects)
            {
                pf.progressBar.PerformStep();
                if (app != null)
                {
                    if (app.Tag.ToString() == TAG_INDEX)
                    {
                        notes.appearance = LoadScrapbookSetAppearance(notes.appearance, app);
                        notes.Size = notes.appearance.mySize;
                    }
                    else if (app.Tag.ToString() == TAG_OPTION)
                    {
                        global_options.appearance = LoadScrapbookSetAppearance(global_options.appearance, app);
                        global_options.Size = app.mySize;
                    }
                    else if (app.Tag.ToString() == TAG_PROPERTY)
                    {
                        Global_TooltipPanel.appearance = LoadScrapbookSetAppearance(Global_TooltipPanel.appearance, app);
                        Global_TooltipPanel.Size = app.mySize;
                    }
                    else
                    {
                        // A note that fails to build is reported and skipped, so the remaining
                        // notes still load.
                        try
                        {
                            // load scrapbook from array
                            this.AddShape(Appearance.shapetype.Note, "", 0, 0, app);
                        }
                        catch (Exception err)
                        {
                            // see bugid 252006 for why this is happening
                            NewMessage.Show(string.Format("{0} was unable to be displayed. It may have consumed too much memory. {1}", app.Caption, err.ToString()));
                        }

                    }
                }// end if it's !null
            }
            pf.Close();
            Canvas.Visible = true;
            this.Cursor = Cursors.Default;
            // Runs last so the system panels end above the loaded notes.
            this.BringSystemWindowsToFront();
        }
        #endregion
        // This is how we load the desktop from a Save As *.sap
        private void LoadScrapbook(string sFile)
        {
            // Same restore loop as LoadScrapbookFromArray, but it reads the array from an XML file
            // and lacks the per-note try. An exception from a note or from deserializing leaves
            // the method while the Canvas is still hidden.
            this.Cursor = Cursors.WaitCursor;
            Canvas.Visible = false;
            SetFormTitle(sFile);

            XmlSerializer s = new XmlSerializer(typeof(Appearance[]));
            TextReader r = new StreamReader(sFile);
            Appearance[] objectArray = (Appearance[])s.Deserialize(r);
            r.Close();
            RichBoxLinks.progressForm pf = new RichBoxLinks.progressForm(objectArray.Length, "Loading File");
            pf.StartPosition = FormStartPosition.CenterScreen;
            pf.Show();

            foreach (Appearance app in objectArray)
            {
                pf.progressBar.PerformStep();
                if (app != null)
                {
                    if (app.Tag.ToString() == TAG_INDEX)
                    {
                        notes.appearance = LoadScrapbookSetAppearance(notes.appearance, app);
                        notes.Size = notes.appearance.mySize;
                    }
                    else if (app.Tag.ToString() == TAG_OPTION)
                    {
                        global_options.appearance = LoadScrapbookSetAppearance(global_options.appearance, app);
                        global_options.Size = app.mySize;
                    }
                    else if (app.Tag.ToString() == TAG_PROPERTY)
                    {
                        Global_TooltipPanel.appearance = LoadScrapbookSetAppearance(Global_TooltipPanel.appearance, app);
                        Global_TooltipPanel.Size = app.mySize;
                    }
                    else
                    {
                        this.AddShape(Appearance.shapetype.Note, "", 0, 0, app);

                    }
                }// end if it's !null
            }
            pf.Close();
            Canvas.Visible = true;
            this.Cursor = Cursors.Default;
            this.BringSystemWindowsToFront();
        }

        /// <summary>
        /// Order matters: each call puts its panel on top, so the index ends frontmost, then
        /// options, then properties.
        /// </summary>
        public void BringSystemWindowsToFront()
        {
            Global_TooltipPanel.BringToFront();
            global_options.BringToFront();
            notes.BringToFront();
        }
        /// <summary>
        /// Asks before discarding unsaved work, clears the Canvas and loads the chosen file.
        /// NeedsSave is reset at the end because every AddShape during the load set it to true.
        /// </summary>
        private void loadfile_Click(object sender, System.EventArgs e)
        {
            bool bContinue = true;
            if (NeedsSave == true)
            {
                if (NewMessage.Show("Confirmation", "You will lose all unsaved changes? Continue?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    bContinue = true;
                }
                else
                {
                    bContinue = false;
                }
            }
            if (bContinue == true)
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    NewCanvas("from Load");
                    LoadScrapbook(openFileDialog1.FileName);
                    this.BringSystemWindowsToFront();
                    NeedsSave = false;
                }
            }
        }

        /// <summary>
        /// Switches the desk to embedded use: a link table is required, the file buttons are
        /// hidden, the Add Link button is shown, and KeeperPath and FileLocation are both set to
        /// sPath. bCork stretches a cork image over the Canvas. Load only derives FileLocation from
        /// KeeperPath when SetKeeper has run before it.
        /// </summary>
        public void SetKeeper(string sPath, bool bCork, LinkTable linktable)
        {
            if (linktable == null)
            {
                throw new Exception("SetKeeper linktable passed in was null.");
            }
            // I wonder if I could slip the keeper to the back?

            Links = linktable;
            // hide save save as; you cant right now due to lack of table and appropriate menu?
            this.buttonSave.Visible = false;
            this.buttonHelp.Visible = false;
            this.buttonSaveAs.Visible = false;
            this.buttonOpen.Visible = false;
            this.buttonNew.Visible = false;
            this.buttonAbout.Visible = false;
            IsKeeper = true;
            this.KeeperPath = sPath;
            this.FileLocation = sPath;
            this.toolAddLink.Visible = true;
            toolStripSeparator3.Visible = false;

            if (bCork == true)
            {
                this.Canvas.BackgroundImage = global::Oblazo.Properties.Resources.corksource5;
                this.Canvas.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
        public void ImportFromFile()
        {
            bool bAbort = false;
            if (this.NeedsSave == true)
            {
                if (NewMessage.Show("Confirmation", "You will lose all unsaved changes? Continue?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    bAbort = true;
                }
            }
            if (bAbort == false)
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // we want to get the desk's linktable

                    // we want to get the selected linktable
                    if (IsKeeper)
                    {
                        // When embedded, the link table file next to the imported page is copied
                        // into KeeperPath. An existing link table at the destination is
                        // replaced.
                        FileInfo fio = new FileInfo(openFileDialog1.FileName);
                        // Importing "D:\desk\page.sap" copies "D:\desk\VisualDeskLinkTable.xml",
                        // if present, to KeeperPath + "\VisualDeskLinkTable.xml" before the page
                        // is loaded.
                        string sPath = fio.DirectoryName;
                        string sPathImport = sPath + "\\VisualDeskLinkTable.xml";
                        fio = new FileInfo(sPathImport);
                        string sPathDestination = this.KeeperPath + "\\VisualDeskLinkTable.xml";
                        if (File.Exists(sPathImport) == true)
                        {
                            fio.CopyTo(sPathDestination, true);
                        }
                    }

                    this.NewCanvas("from ImportFromFile");
                    LoadScrapbook(openFileDialog1.FileName);
                    this.BringSystemWindowsToFront();
                    NeedsSave = false;
                }
            }
        }

        /// <summary>
        /// Keeps the system panels above the notes after a property edit.
        /// </summary>
        private void propertyAppearance_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.BringSystemWindowsToFront();
        }

        private void bPaste_Click(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// Bottom of the usable Canvas area: Canvas.Bottom minus the status strip height and 30
        /// more. With the designer sizes (top 23, height 497, status strip 22) that is 520 - 22 -
        /// 30 = 468. NewCanvas uses it to put the system panels along the bottom.
        /// </summary>
        public int CanvasBottom
        {
            get
            {
                int n = Canvas.Bottom;
                if (this.statusStrip1 != null)
                {
                    n = n - statusStrip1.Height - 30;
                }
                return n;
            }
        }
        /// <summary>
        /// Clears the index and removes every Canvas control whose Tag is set and not
        /// IGNORE_ME_TAG. Controls with a null Tag, such as the help panel and status strip, stay.
        /// The first call also creates the three system panels; later calls reuse them. The loop
        /// runs from the last index down so removing a control does not skip the next one.
        /// </summary>
        public void NewCanvas(string sDebugWhy)
        {
            SetFormTitle("");
            Log("");

            if (notes != null)
            {
                notes.Clear();
            }
            // Wack all tooltips;
            for (int n = this.Canvas.Controls.Count - 1; n >= 0; n--)
            {
                if (Canvas.Controls[n].Tag != null)
                {
                    if (Canvas.Controls[n].Tag.ToString() != IGNORE_ME_TAG)
                    {

                        Canvas.Controls.Remove(Canvas.Controls[n]);

                    }
                }
            }

            // Each system panel gets IGNORE_ME_TAG on the control, so it survives clearing, and
            // its own Tag value on the appearance, so saved files restore it. Properties starts
            // visible in Normal state, while options and index start hidden and Pinned.
            if (Global_TooltipPanel == null)
            {
                // NOTE PANEL PROPERTIES
                Global_TooltipPanel = new VisualDeskLibrary.NotePanelPanelProperties();
                SetupMouseHandles(Global_TooltipPanel);


                Global_TooltipPanel.Parent = Canvas;
                Global_TooltipPanel.Left = 1;
                Global_TooltipPanel.Top = CanvasBottom - Global_TooltipPanel.Height;
                Global_TooltipPanel.BringToFront();
                Global_TooltipPanel.Visible = true;
                Global_TooltipPanel.Tag = IGNORE_ME_TAG;
                Global_TooltipPanel.appearance.Tag = TAG_PROPERTY;
                Global_TooltipPanel.pinBox.Visible = false;
                Global_TooltipPanel.appearance.AppearanceType = "classic"; // this will matter when openign in demo mode
                Global_TooltipPanel.appearance.Caption = Global_TooltipPanel.captionLabel.Text;
                Global_TooltipPanel.appearance.ViewState = Appearance.viewstate.Normal;
                Global_TooltipPanel.appearance.mySize = new Size(325, 250);
                // Reads Parent.Bottom, so the first call needs a parent.
                Global_TooltipPanel.appearance.Position = new Point(Global_TooltipPanel.Left, this.Parent.Bottom - 325);
                // NOTE PANEL OPTIOONS

                global_options = new VisualDeskLibrary.NotePanelOptions();
                SetupMouseHandles(global_options);


                global_options.Parent = Canvas;
                global_options.Left = 120;
                global_options.Top = CanvasBottom - global_options.Height;
                global_options.BringToFront();
                global_options.Visible = false;
                global_options.Tag = IGNORE_ME_TAG;
                global_options.pinBox.Visible = false;
                global_options.appearance.Tag = TAG_OPTION;
                global_options.appearance.AppearanceType = "classic";
                global_options.appearance.Caption = global_options.captionLabel.Text;
                global_options.appearance.ViewState = Appearance.viewstate.Pinned;
                global_options.appearance.Position = new Point(global_options.Left, global_options.Top);
                global_options.appearance.mySize = global_options.Size;
                // NOTE LISTING - NOTES INDEX
                notes = new VisualDeskLibrary.NotePanelListOfNotes();
                SetupMouseHandles(notes);

                notes.Parent = this.Canvas;

                notes.Left = 1;
                notes.Top = CanvasBottom - notes.Height;
                notes.BringToFront();
                notes.Visible = false;
                notes.Tag = IGNORE_ME_TAG;
                notes.listBox1.DoubleClick += new EventHandler(IndexListDoubleClick);
                notes.appearance.AppearanceType = "classic";
                notes.pinBox.Visible = false;
                notes.appearance.Tag = TAG_INDEX;
                notes.appearance.Caption = notes.captionLabel.Text;
                notes.appearance.ViewState = Appearance.viewstate.Pinned;
                notes.appearance.Position = new Point(notes.Left, notes.Top);
                notes.appearance.mySize = notes.Size; // why not calculate here,too?

                Canvas.Visible = false;
                Canvas.Visible = true;
            }

            // With the selection cleared, SetTooltip's reference check lets the next appearance
            // through even if it is the same object as before.
            Global_TooltipPanel.grid.SelectedObject = null; // this happens but the shrunken notes are still in there so it doesn't matter

            NeedsSave = false;

        }

        /// <summary>
        /// Opens the note whose GUID is the selected item's sTag. The caller passed is the index
        /// panel (the list box's grandparent), which is not a timeline, so OpenNoteWindow skips its
        /// timeline handling.
        /// </summary>
        public void IndexListDoubleClick(object oSender, EventArgs args)
        {
            ListBox lb = (ListBox)oSender;
            if (lb.SelectedItem != null)
            {
                General.Listitem li = (General.Listitem)lb.SelectedItem;
                if (li != null)
                {
                    string sGUID = li.sTag;
                    OpenNoteWindow(sGUID, (NotePanel)lb.Parent.Parent, 0, 0);
                }
            }
        }
        /// <summary>
        /// Renames the first index entry whose sTag equals sGUID by removing it and adding it again
        /// with the new caption. The DataSource is detached before the removal. If no entry
        /// matches, the list is unchanged.
        /// </summary>
        public void UpdateListIndex(string sGUID, string sNewCaption)
        {
            if (notes != null)
            {
                General.Listitem li = null;
                for (int n = 0; n < notes.listBox1.Items.Count; n++)
                {
                    li = (General.Listitem)notes.listBox1.Items[n];
                    if (li != null)
                    {
                        if (li.sTag == sGUID)
                        {
                            // this is so infuriating!! I can't figure out why_ I need to erase the whole thing
                            notes.listBox1.DataSource = null;

                            notes.Remove(sGUID);

                            notes.AddNoteToList(sNewCaption, sGUID, notes.appearance.ShapeType.ToString());
                            li = null;
                            return;
                        }
                    }
                    li = null;
                }

            }
        }
        /// <summary>
        /// New desk. With unsaved changes it clears only when the user answers Yes; otherwise it
        /// clears right away.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            if (this.NeedsSave == true)
            {
                if (NewMessage.Show(Oblazo.Properties.Resources.Confirmation, Oblazo.Properties.Resources.SaveConfirmation, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    NewCanvas("button5 new button click");
                }
            }
            else
            {
                NewCanvas("button5 new button click");
            }


        }

        /// <summary>
        /// Any edit marks the desk dirty and selects the edited note. The cast assumes the rich
        /// text sits three levels below its NotePanel, as AddShape builds it.
        /// </summary>
        private void text_TextChanged(object sender, System.EventArgs e)
        {
            NeedsSave = true;
            NotePanel np = (NotePanel)(sender as RichTextBox).Parent.Parent.Parent;
            if (np != null)
            {
                SetTooltip(np.appearance);
            }
        }

        /// <summary>
        /// Runs only with a parent. FileLocation becomes the startup folder, or KeeperPath plus a
        /// separator when embedded. The status bar is turned on. NewCanvas runs when there is no
        /// index yet or it is empty, so a desk filled before Load is kept. When IsFish is false,
        /// New, Save and Add Label are disabled. Any exception is shown instead of stopping the
        /// load.
        /// </summary>
        private void VirtualDesktop_Load(object sender, System.EventArgs e)
        {
            try
            {
                SetFormTitle("");
                if (this.Parent != null)
                {
                    this.Parent.BackColor = Canvas.BackColor;

                    if (this.KeeperPath == "")
                    {
                        FileLocation = System.Windows.Forms.Application.StartupPath;
                    }

                    else
                    {
                        FileLocation = this.KeeperPath + "\\";
                    }
                    this.ShowStatusBar = true;
                    if (notes != null)
                    {
                        if (notes.listBox1 != null && notes.listBox1.Items != null && notes.listBox1.Items.Count <= 0)
                        {
                            NewCanvas("VirtualDesktop_Load");
                        }
                    }
                    else
                    {
                        NewCanvas("VirtualDesktop_Load");
                    }
                    this.statusText.Text = "";
                    if (IsFish == false)
                    {
                        buttonNew.Enabled = buttonSave.Enabled = addLabel.Enabled = false;
                    }
                }
                else
                {
                    Logs.Line("VirtualDesktop Load parent was null.");
                }



            }
            catch (Exception err)
            {
                NewMessage.Show("Virtual Desktop exception OnLoad " + err.ToString());
            }
        }
        /// <summary>
        /// Saves to the last named file; Save As or a load must have named one first.
        /// </summary>
        public void bSave_Click(object sender, System.EventArgs e)
        {

            if (Global_File != "")
            {
                SaveScrapbook(Global_File);
            }
            else
            {
                NewMessage.Show("Please select a save name first.");
            }

        }

        /// <summary>
        /// Storyboard button; adds at the default (50,50).
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            AddShape(Appearance.shapetype.Storyboard, "");
        }

        /// <summary>
        /// Returns the first direct Canvas child whose type is NotePanel or a direct subclass of it
        /// with the given GUID, or null. Deeper subclasses are not matched, and since pasted notes
        /// share their source's GUID, the earlier control wins.
        /// </summary>
        public NotePanel GetPanelByGUID(string sGUID)
        {
            foreach (System.Windows.Forms.Control c in Canvas.Controls)
            {
                if (c.GetType() == typeof(NotePanel) ||
                    c.GetType().BaseType == typeof(NotePanel))
                {
                    if (((NotePanel)(c)).appearance.GUID == sGUID)
                    {
                        return (NotePanel)c;
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// open note window and move it to point X,Y
        /// </summary>
        /// <param name="sGUID"></param>
        /// <param name="caller"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public void OpenNoteWindow(string sGUID, NotePanel caller, int X, int Y)
        {
            OpenNoteWindow(sGUID, caller, X, Y, true);
        }
        /// <summary>
        /// X or Y of 0 keeps the note's current coordinate, so 0 cannot be requested as a position.
        /// A Pinned note becomes Temporary, non-background notes come to the front, and the note
        /// flashes and becomes the selection. A missing GUID shows a message.
        /// </summary>
        public void OpenNoteWindow(string sGUID, NotePanel caller, int X, int Y, bool bClosepanelOverride) // our second note version? also why not create a newnote Y nonote
        {
            NotePanel np = GetPanelByGUID(sGUID);
            if (np != null)
            {
                // dragged code to save position during drags:) HEY THIS IS AWESOME!!
                if (Y != 0)
                {
                    np.Top = Y;
                }
                if (X != 0)
                {
                    np.Left = X;
                }

                if (np.appearance.ViewState == Appearance.viewstate.Pinned)
                {
                    np.appearance.ViewState = Appearance.viewstate.Temporary;
                }
                // this works, except we need to send "background" to the back after anyway.
                if (np.appearance.IsBackground == true)
                {
                    // so basically if we bring it to the front, do nothing, any other time we can do this.


                }
                else
                {
                    np.BringToFront();
                }// this is cool - sending them to the back is buggy though search on "background" in this file
                np.GuiFlash();   // wish I had more time to work on the animation
                SetTooltip(np.appearance);
                if (caller != null)	// not worth calling this for no caller since only used here
                {
                    // When a timeline opens notes one after another, the note it opened before is
                    // pinned again if still Temporary. For example, opening A then B from the same
                    // timeline puts A back to Pinned and remembers B. Passing false for
                    // bClosepanelOverride skips this.
                    if (caller.GetType() == typeof(NotePanelTimeline))
                    {
                        if (bClosepanelOverride == true) // it's false if we still want to move along in the timeline using : or ; keys
                        {
                            // srs.. close this feature - it will override any "temporary" notes that we have explicitly opened, not helpful
                            NotePanelTimeline npt = (NotePanelTimeline)caller;
                            if (npt != null)
                            {
                                if (npt.lastOpenNote != null && npt.lastOpenNote != np)
                                {
                                    if (npt.lastOpenNote.appearance.ViewState == Appearance.viewstate.Temporary)
                                    {
                                        npt.lastOpenNote.appearance.ViewState = Appearance.viewstate.Pinned;
                                    }
                                }
                                npt.lastOpenNote = np;
                            }
                        }
                    }
                }


            }
            else
            {
                NewMessage.Show("Unable to find the note with this GUID - " + sGUID);
            }

        }


        private void bLabel_Click(object sender, System.EventArgs e)
        {
            AddLabel(50, 50);
        }

        /// <summary>
        /// Labels start as 150x75 icons in the "modern" style with a placeholder caption, which
        /// AddShape applies because a new label's caption is empty.
        /// </summary>
        private NotePanel AddLabel(int x, int y)
        {
            NotePanel dp = AddShape(Appearance.shapetype.Label, "", x, y, null, "<Right-Click|Properties to edit this label>");
            // sets the label with an position
            dp.appearance.shapeMode = Appearance.mode.Icon;
            dp.appearance.myIconSize = new Size(150, 75);
            dp.appearance.AppearanceType = "modern";
            NeedsSave = true;
            return dp;
        }


        /// <summary>
        /// The index, options and properties buttons toggle their panel by setting ViewState from
        /// its current visibility: Normal when hidden, Pinned when shown.
        /// </summary>
        private void bToggleIndex_Click(object sender, EventArgs e)
        {
            if (notes.Visible == false)
            {
                notes.appearance.ViewState = Appearance.viewstate.Normal;
            }
            else
            {
                notes.appearance.ViewState = Appearance.viewstate.Pinned;
            }

        }

        private void bOptions_Click(object sender, EventArgs e)
        {
            if (global_options.Visible == false)
            {
                global_options.appearance.ViewState = Appearance.viewstate.Normal;
            }
            else
            {
                global_options.appearance.ViewState = Appearance.viewstate.Pinned;
            }
        }

        private void bProperties_Click(object sender, EventArgs e)
        {
            if (Global_TooltipPanel.Visible == false)
            {
                Global_TooltipPanel.appearance.ViewState = Appearance.viewstate.Normal;
            }
            else
            {
                Global_TooltipPanel.appearance.ViewState = Appearance.viewstate.Pinned;
            }
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }




        /// <summary>
        /// Throws if the parent is not a Form, because its icon is borrowed.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            fFancyAboutBox f = new fFancyAboutBox();
            f.SetupBox("VisualDesk", string.Format("Version {0} Copyright 2007-2008 Dana Whitfield",
               Application.ProductVersion.ToString()),
               "www.notedesk.example",
               Color.LightYellow,
               Color.LightYellow,
               Color.LightYellow,
               Color.Black, Color.Black, Color.Black, Color.Navy, false);
            f.Icon = ((Form)this.Parent).Icon;
            Cursor = Cursors.Default;

            f.ShowDialog();

        }

        private void pasteMenu_Popup(object sender, EventArgs e)
        {
            if (sender is NotePanelTimeline)
            {
                NewMessage.Show("This should not appear for a timelinepanel");


            }

        }

        /// <summary>
        /// The x,y given to AddShape are ignored because an appearance is passed. The note is
        /// placed by the Position set here, the pointer in Canvas coordinates, since AddShape
        /// copies it from the appearance.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (Copy != null)
            {
                Appearance a = new Appearance();
                a = LoadScrapbookSetAppearance(a, Copy);
                Point p = this.Canvas.PointToClient(Control.MousePosition);
                a.Position = new Point(p.X, p.Y);
                AddShape(Appearance.shapetype.Note, "", Control.MousePosition.X, Control.MousePosition.Y, a);
            }
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        #region Help and docu - old

        /// <summary>
        /// Each time the panel opens, the help RTF is reloaded from the embedded resource; if the
        /// resource is missing, a message is shown and the panel stays hidden.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (helpPanel.Visible == false)
            {
                // this is local resource
                Assembly myAssembly = Assembly.GetExecutingAssembly();

                string s = "VisualDeskLibrary.Resources.visualdesk.rtf";
                Stream myStream = myAssembly.GetManifestResourceStream(s);
                if (myStream == null)
                {
                    NewMessage.Show("Help file not found");
                    return;
                }
                richHelp.LoadFile(myStream, RichTextBoxStreamType.RichText);
                helpPanel.Visible = true;
                helpPanel.BringToFront();
            }
            else
            {
                helpPanel.Visible = false;
            }
        }

        #endregion

        #region Rich text box calls..
        public RichTextBox getRichText()
        {
            return getRichText(false);
        }

        /// <summary>
        /// Returns ActiveRichText while this control contains the focus. Otherwise it returns
        /// BookmarkRichText only when bIgnoreFocus is true, and null in every other case.
        /// </summary>
        public RichTextBox getRichText(bool bIgnoreFocus)
        {
            // this is handled by active rich text, bookmarked richtext is used when they click on a note to go to, but we
            // should go to the actual edit box to paste
            if (this.ContainsFocus == true && ActiveRichText != null)
            {
                return ActiveRichText;
            }
            else
            {
                if (bIgnoreFocus == true && BookmarkRichText != null)
                {
                    return BookmarkRichText;
                }
            }
            return null;

        }
        #endregion

        /// <summary>
        /// Shows or hides the top toolbar strip.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            if (panel1.Visible == false)
            {
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
        }

        private void VirtualDesktop_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void VirtualDesktop_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// The host supplies the page file through AddLink; an empty file name means cancel. The
        /// link note appears at the default position.
        /// </summary>
        private void toolAddLink_Click(object sender, EventArgs e)
        {
            twostring t = OnAddLink();
            if (t.sFilename != "")
            {
                NotePanel np = AddShape(Appearance.shapetype.Link, t.sFilename);
                Logs.LineF("----------------------------------\r\naddlinkclick adding link to filename >{0}<", t.sFilename);
                np.appearance.RefreshKeeperLinks();
            }
        }

        #region Events
        /// <summary>
        /// Handler shape shared by VDLinkClicked and events from the library; the string returned
        /// goes back to the raiser.
        /// </summary>
        public delegate string CustomEventHandler(object sender);
        public virtual event CustomEventHandler VDLinkClicked;
        /// <summary>
        /// Returns the handler's string, or "" when nobody subscribed. With several subscribers
        /// only the last one's return value comes back.
        /// </summary>
        public string OnVDLinkClicked()
        {

            if (VDLinkClicked != null)
            {
                return VDLinkClicked(this); // call the event
            }
            return "";
        }
        public delegate void CustomEventInlineLink(string sender);
        public virtual event CustomEventInlineLink InlineLinkClicked;
        /// <summary>
        /// A link without the STICKITCODE marker goes to InlineLinkClicked unchanged. With the
        /// marker, it is removed, the rest is passed through RichTextBoxEx.Parse and looked up in
        /// Links. The matching record's sFileName, a note GUID, is then opened. Links must be set
        /// by SetKeeper, and an unknown record does nothing.
        /// </summary>
        public void OnInlineLinkClicked(string sLink)
        {
            // let's see if it's a sticky!! this is an internal link with our special code in it
            if (sLink.IndexOf(STICKITCODE) == -1)
            {
                if (InlineLinkClicked != null)
                {
                    InlineLinkClicked(sLink); // call the event
                }
            }
            else
            {
                string slink = sLink.Replace(STICKITCODE, "").Trim();
                // let's open this note window here from the global virtualdesk
                RichTextBoxLinks.RichTextBoxEx r = new RichTextBoxLinks.RichTextBoxEx();
                slink = r.Parse(slink);
                r = null;
                LinkTableRecord g = this.Links.GetLinkTableRecord(slink);
                if (g != null)
                {
                    this.OpenNoteWindow(g.sFileName, null, 0, 0);
                }
            }
        }
        #endregion
        public delegate twostring CustomEventHandler2(object sender);

        public virtual event CustomEventHandler2 AddLink;
        /// <summary>
        /// With no subscriber this returns an empty file name and a null sGUID; callers test
        /// sFilename to detect that.
        /// </summary>
        public twostring OnAddLink()
        {

            if (AddLink != null)
            {
                return AddLink(this); // call the event
            }
            twostring x = new twostring();
            x.sFilename = "";
            return x;
        }
        /// <summary>
        /// Used as a helper struct to return a filename and GUID since AddLink are..
        /// </summary>
        public struct twostring
        {
            /// <summary>
            /// sFilename is the linked page file and sGUID its link GUID; groupEms1_AddItemFromMenu
            /// uses both, toolAddLink_Click only the file.
            /// </summary>
            public string sFilename;
            public string sGUID;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void richHelp_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text is handed to the system shell to open.
            Process.Start(e.LinkText);
        }
        /// <summary>
        /// Gets the mouse position from the canvas that we are on.
        /// </summary>
        private Point MouseIsHere
        {
            get
            {
                // Converts the current pointer position into Canvas client coordinates, the same
                // space used for note positions.
                return Canvas.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            }
        }


        /// <summary>
        /// New notes from the menu carry a caption that explains how to edit them.
        /// </summary>
        private void menuItem5_Click(object sender, EventArgs e)
        {
            Point p = MouseIsHere;
            AddShape(Appearance.shapetype.Note, "", p.X, p.Y,
                null,
                "Right-click and select |Properties| to change caption or |Minimize| to turn note into an icon");
        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            Point p =
                Canvas.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            AddLabel(p.X, p.Y);
        }
        /// <summary>
        /// Needs a focused note's rich text with selected text. Without ActiveRichText a message is
        /// shown; an empty selection does nothing. On OK a link record whose file name and text are
        /// the chosen note's GUID is added and the table saved. The selection becomes a link to
        /// STICKITCODE plus the returned record GUID, which OnInlineLinkClicked later resolves back
        /// to the note.
        /// </summary>
        private void toolInternalLink_Click(object sender, EventArgs e)
        {
            if (ActiveRichText != null)
            {
                if (ActiveRichText.SelectedText != "")
                {

                    fLinkPicker flp = new fLinkPicker();

                    flp.listnotes.Items.AddRange(notes.listBox1.Items);
                    flp.listnotes.DataSource = notes.listBox1.DataSource;
                    flp.listnotes.ValueMember = "sTag";
                    flp.listnotes.DisplayMember = "FancyCaption";
                    DialogResult result = flp.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        string sTag = flp.listnotes.SelectedValue.ToString();
                        LinkTableRecord ltr = new LinkTableRecord();
                        ltr.sFileName =   sTag; // guid
                        ltr.sText = sTag;// Right now it's just the GUID
                        string sGUID = Links.AddLinkTableRecord(ltr);
                        Links.Save();
                        ActiveRichText.InsertLink(ActiveRichText.SelectedText, STICKITCODE + sGUID, ActiveRichText.SelectionStart);
                    }
                }
            }
            else
            {
                NewMessage.Show("To create an inline link you need to be working in the text field of a note and have some text highlighted. Currently there is a bug where you cannot put links on the first line of text.");
            }
        }

        /// <summary>
        /// Captured images go into a Files folder beside KeeperPath, or beside FileLocation when
        /// not embedded, and both folders are created if missing. The grandparent form is minimized
        /// during the capture and restored to its earlier state afterwards. A saved image becomes a
        /// picture note at (5,5) sized to the image.
        /// </summary>
        private void bButtonCapture_Click(object sender, EventArgs e)
        {
            // no keeper open - these lines are wrong, setting the file to strange location
            string location = new DirectoryInfo(this.KeeperPath == "" ? this.FileLocation : this.KeeperPath).Parent.FullName;
            if (Directory.Exists(location) == false)
            {
                Directory.CreateDirectory(location);
            }

            string sFileDir = Path.Combine(location, "Files") + Path.DirectorySeparatorChar;
            if (Directory.Exists(sFileDir) == false)
            {
                Directory.CreateDirectory(sFileDir);
            }


            capturer.fCapture fc = new capturer.fCapture(sFileDir, "capture", true);
            FormWindowState previous = this.ParentForm.ParentForm.WindowState;
            this.ParentForm.ParentForm.WindowState = FormWindowState.Minimized;

            if (fc.ShowDialog() == DialogResult.OK)
            {
                string sImage = fc.sLastImage;
                Image f = Image.FromFile(sImage);
                NotePanel np = this.AddShape(Appearance.shapetype.Picture, sImage, 5, 5);
                np.appearance.mySize = new Size(f.Width, f.Height);
                f = null;
            }
            this.ParentForm.ParentForm.WindowState = previous;
        }

        /// <summary>
        /// The four Canvas menu handlers below pass to AddCharacter, AddTimeline, AddStoryboard and
        /// AddPitch; all but AddTimeline use the pointer position.
        /// </summary>
        private void menuItem9_Click(object sender, EventArgs e)
        {
            this.AddCharacter();
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            this.AddTimeline();
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            this.AddStoryboard();
        }

        private void menuItem10_Click(object sender, EventArgs e)
        {
            AddPitch();
        }
    }
}
