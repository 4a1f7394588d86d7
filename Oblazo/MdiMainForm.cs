/*
 * Shows and edits one page at a time from the shared page index. The page list is bound to a
 * DataView over Main.data.pageIndex, the current page object sits in propertyGrid1, and its text
 * is in a rich text box. Navigation runs through the four-argument GoToPage. It saves the page
 * being left with TestSaves, records it in history, and loads the new page from Data.GoToPage. It
 * then hands that page to update_AfterGoingToAPage and scrolls to a character position. Unsaved
 * state lives in bPageSaved and bSubmissionSaved, and TestSaves serializes the page and refreshes
 * the index when PageSaved is false. Loading the form restores the last notebook and section from
 * UserInfo, and closing it stores them back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections;

using messageCenterTool;
using namespaceLogs;

using WriteThinker;
using HistorySystem;
using System.Data;
using Oblazo.Properties;
using CoreUtilities;
using RichTextBoxLinks;
using Incentives;
using RichBoxLinks;
using DrawingTest;


namespace Oblazo
{
	public partial class MdiMainForm : fMdiBase
	{
        #region variables

        public ArrayList Images;

        private bool bControlKeyPressed;
        private bool bShiftKeyPressed;
        
        /// <summary>
        /// Bound in mdi_Load to thisFormsView with DisplayMember "Name", so each item is a
        /// DataRowView of the page index.
        /// </summary>
        private System.Windows.Forms.ListBox listTOC;
        private System.Windows.Forms.ToolStrip toolStripFormatting;
        private System.Windows.Forms.ToolStripButton buttonFirst;
        private System.Windows.Forms.ToolStripButton buttonPrev;
        private System.Windows.Forms.ToolStripButton buttonNext;
        private System.Windows.Forms.ToolStripButton buttonLast;
        /// <summary>
        /// Its SelectedObject is the current page object; Page, PageSaved and TestSaves all read it
        /// from here.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propertyGrid1;

        /// <summary>
        /// Created in mdi_Load over Main.data.pageIndex. Its ListChanged event rewrites the page
        /// count label, so it must exist before update_RefreshPageCount or TestSaves touch it.
        /// </summary>
        private DataView thisFormsView;
        
        #region Dialog Variables
        private bool GLOBAL_UpdatingSubmissionList = false;
        private bool GLOBAL_UpdateAfterGoingToAPage = false;
        private bool GLOBAL_AddPageLinkDrowDown = false;
        private bool GLOBAL_UPDATINGCOMBOSIZE = false;
        /// <summary>
        /// Reentrancy guard for GoToPage: a call made while it is true does nothing, and every exit
        /// path of GoToPage sets it back to false.
        /// </summary>
        private bool bool_GoToPage = false;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabObject;
        private System.Windows.Forms.ToolStripButton buttonHideIndex;
        /// <summary>
        /// Its items are written to Main.paths.TextFilter when the form closes and read back in
        /// GoToPageAfterLoading.
        /// </summary>
        private System.Windows.Forms.ComboBox comboTextFilter;
        private System.Windows.Forms.ComboBox comboNotebook;
        private System.Windows.Forms.ToolStripButton buttonRandom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label labelSubtype;
        private System.Windows.Forms.ComboBox comboPageType;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Filled from the history file; GoToPageAfterLoading takes its last entry as the first
        /// page to show.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox comboHistory;
        public System.Windows.Forms.ComboBox comboSubtype;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelQuery;
        private System.Windows.Forms.ComboBox comboAdvanced;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonEditQueries;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ContextMenuStrip contextRichText;
        private System.Windows.Forms.ToolStripMenuItem contextCreateLink;
        private System.Windows.Forms.ToolStripComboBox contextPageCombo;
        private System.Windows.Forms.ToolStripMenuItem contextWebLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextFileLinkToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openLinkFile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolStripButton buttonAddPage;
        private System.Windows.Forms.ToolStripButton buttonDeletePage;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.ContextMenuStrip contextImage;
        private System.Windows.Forms.ToolStripMenuItem addHotspotToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem advancedLinkingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ContextMenu contextHotspot;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ToolStrip toolStripLinks;
        public System.Windows.Forms.ComboBox comboKeyword;
        private System.Windows.Forms.ToolStripMenuItem insertQuickBookmarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Panel panelBookmark;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ToolStripButton buttonHome;
        private CopyPasteContextMenu copyPasteContextMenu1;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;

        private System.Windows.Forms.ToolStrip toolStripFormat;
        private System.Windows.Forms.ToolStripButton buttonBold;
        private System.Windows.Forms.ToolStripButton buttonItalic;
        private System.Windows.Forms.ToolStripButton buttonUnderline;
        private System.Windows.Forms.ToolStripButton buttonStrikeout;
        private System.Windows.Forms.ToolStripButton bEditName;
        private System.Windows.Forms.ComboBox comboTextSearchType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton buttonLeft;
        private System.Windows.Forms.ToolStripButton buttonCenter;
        private System.Windows.Forms.ToolStripButton buttonRight;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton buttonHeading1;
        private System.Windows.Forms.ToolStripButton buttonHeading2;
        private System.Windows.Forms.ToolStripButton buttonHeading3;
        private System.Windows.Forms.ToolStripButton buttonHeading4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton bNoFormatting;

        private System.Windows.Forms.Panel panelPieces;
        private CoreUtilities.tablePanel table;
        private System.Windows.Forms.ToolStripButton buttonBookmark;
        private Bookmarkpanel bookmarkpanel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.Label labelCount;

        private System.Windows.Forms.Panel panelIndex;
        private System.Windows.Forms.Panel panelIndexUpper;
        private System.Windows.Forms.Panel panelSide;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelBook2;
        private System.Windows.Forms.Splitter splitter2;

        private System.Windows.Forms.ToolStrip toolStrip2;
        
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox comboDevice;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Panel panelDivider2;
        private System.Windows.Forms.Panel panelDivider1;
        private System.Windows.Forms.Panel panelSearch;

        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel labelFilter;

        private System.Windows.Forms.Label labelRetired;
        /// <summary>
        /// TestSaves reads Text and Rtf from this box and records the caret position as a bookmark
        /// when it is visible.
        /// </summary>
        public RichTextBoxEx richText;
        
        private System.Windows.Forms.ToolStripDropDownButton buttonBackColor;
        private System.Windows.Forms.ToolStripMenuItem backgroundColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem sectionTitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exampleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackLineToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem highlightToolStripMenuItem;

        private System.Windows.Forms.ToolStripDropDownButton buttonRandomCharacter;
        private System.Windows.Forms.ToolStripMenuItem generatePersonalityToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.LinkLabel linkReset;

        private System.Windows.Forms.ToolStripButton toolViewCycle;
        private System.Windows.Forms.ToolStripButton bEditKeyword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox comboNotebookEdit;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox comboSectionEdit;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox comboSubtypeEdit;
        private System.Windows.Forms.ToolStripMenuItem blackSectionTitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripPagesLinkLabel;
        private System.Windows.Forms.ToolStripButton bZoom;

        private System.Windows.Forms.LinkLabel linkDetails;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Label detaillabel;

        /// <summary>
        /// TestSaves searches this panel, including nested controls, for a control named
        /// "VisualDesk" to collect a visual page's objects.
        /// </summary>
        public Panel panelPageTextOrOther;
        private TabPage tabNewSubmission;
        /// <summary>
        /// Its PageSave flag feeds the PageSaved getter for market pages, and its Save result
        /// counts as a save in TestSaves.
        /// </summary>
        private SubmissionMainControl submissionMainControl1;
        public TabPage tabs;
        private Button bTriggerTextSearch;
        private Panel panelTextSearch;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem fullScreenEditorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripDropDownButton bNewBullets;
        private ToolStripMenuItem normalBulletToolStripMenuItem;
        private ToolStripMenuItem numberBulletToolStripMenuItem;
        private ToolStripMenuItem lookupWordToolStripMenuItem;
        private ToolStripMenuItem pasteToMatchToolStripMenuItem;
        private ToolStripMenuItem showEditbarToolStripMenuItem;
        private Panel panel2;
        private Label labelSection;
        private ComboBox comboSection;
        private Panel panel1;
        private Label label1;
        private Panel panelHoursSpent;
        private Label labelHoursSpent;
        private Label labelHoursSpentCaption;
        private Label labelFinishedOn;
        private Label labelFinishedOnCaption;
        private TextBox textBoxClues;
        private Label label3;
        private Button buttonJumpWeb;
        private ToolStripButton toolStripButtonFont;
        #endregion

        #region Notebook/Section

        /// <summary>
        /// Plain wrapper over bSubmissionSaved with no side effects, unlike PageSaved.
        /// </summary>
        private bool SubmissionSaved
        {
            get { return bSubmissionSaved; }
            set
            {
                bSubmissionSaved = value;
            }
        }
        
        /// <summary>
        /// The getter can report unsaved even when bPageSaved is true. That happens when the
        /// selected object is a table whose own PageSaved is false, or a classPageMarket whose
        /// submission control reports PageSave false. The setter also keeps the caption marker and
        /// the status bar in step with the flag.
        /// </summary>
        public override bool PageSaved
        {
            get
            {
                    if (propertyGrid1.SelectedObject != null)
                    {
                        // Page is the same object as propertyGrid1.SelectedObject. IsTable decides
                        // whether that object may be read as a classPageTable.
                        if (((classPageNote)Page).IsTable())
                        {
                            bool pagesaved = ((classPageTable)propertyGrid1.SelectedObject).PageSaved;
                            // Only a false result returns early; a true table result falls through
                            // so bPageSaved still decides.
                            if (pagesaved == false)
                                return pagesaved;
                        }
                        if (propertyGrid1.SelectedObject.GetType() == typeof(classPageMarket))
                        {
                            if (submissionMainControl1.PageSave == false)
                            {
                                return false;
                            }
                        }

                    }

                return bPageSaved;
            }
            set 
            {
                if (value == false)
                {
                    if (Main.toolStripWikiLabel.BackgroundImage != English.weather_sun)
                    {
                        Main.toolStripWikiLabel.BackgroundImage = English.weather_sun;
                    }

                    // Checking for an existing asterisk keeps the marker from being appended
                    // twice. It also means the NO_SAVE status is sent only when the caption
                    // changes from clean to dirty.
                    if (this.Text.IndexOf("*") < 0)
                    {
                        Caption = this.Text + "*";
                        Main.UpdateStatusBar(fMain.statusbarStatus.NO_SAVE);
                    }
                }
                else
                {
                    // Replace removes all asterisks from the caption text.
                    if (this.Text.IndexOf("*") >= 0)
                        Caption = this.Text.Replace("*", "");
                }
                
                // Stored after the caption update so the getter reflects the new state.
                bPageSaved = value;
            }
        }
        
        #endregion

        /// <summary>
        /// Returns true whenever the executable's path contains "debug" in any letter case, for
        /// example a path under bin\Debug.
        /// </summary>
        public static bool IsDesignMode()
        {
            if (Application.ExecutablePath.ToLower().IndexOf("debug") != -1)
                return true;

            return false;
        }

        /// <summary>
        /// The setter re-appends the debug suffix after every change. With a window text of "Notes
        /// ((DEBUG MODE))", setting Caption to Text + "*" first gives "Notes ((DEBUG MODE))*". The
        /// suffix is then stripped to "Notes*" and re-added as "Notes* ((DEBUG MODE))", so the
        /// suffix never stacks.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
                if (IsDesignMode())
                {
                    this.Text = this.Text.Replace(" ((DEBUG MODE))", "");
                    this.Text = this.Text + " ((DEBUG MODE))";
                }
            }
        }

        #endregion

        #region vars
        private bool bInvalid = false;
        #endregion





        private int Soberance = 75;
        /// <summary>
        /// Created in mdi_Load from Main.paths.HistoryPath. AddHistory and GoToPageAfterLoading
        /// dereference it, so they depend on the form having loaded.
        /// </summary>
        private HistorySystem.History history = null;

        private string
            SUBMISSION = English.Submissions, 
            DESTINATION = English.Destinations;
        /// <summary>
        /// These strings are the items of comboTextSearchType. listBox1_DoubleClick compares the
        /// combo's text with SearchTypeText to decide whether to open the find window.
        /// </summary>
        public string
            SearchTypeName = English.ByPageName,
            SearchTypeSource = English.BySource,
            SearchTypeText = English.ByText;
        
        /// <summary>
        /// Both flags start false; mdi_Load and GoToPageAfterLoading set them true once the form is
        /// filled.
        /// </summary>
        private bool bSubmissionSaved = false;
        private bool bPageSaved = false;
        
        public MdiMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the box's callback events to this form, so the box can ask for the page's
        /// characters, a link target, a grammar word addition and a version file name. The same
        /// method can hook any RichTextBoxEx, not just richText.
        /// </summary>
        private void SetupHooksForRichText(RichTextBoxEx box)
        {
            box.getCharacters += new RichTextBoxEx.GetCharacters(richText_getCharacters);
            box.pickLink += new FormAddNewWord.PickLink(richText_pickLink);
            box.addToGrammarList += new FormAddNewWord.AddToGrammarList(richText_addToGrammarList);
            box.getUniqueGUIDName += new RichTextBoxEx.GetUniqueGUIDName(box_getUniqueGUIDName);

            //this line allows the right click menus to be the correct app icon
            box.Icons = this.Icon;
        }

        /// <summary>
        /// Points the box's version folder at DataPath\Versions, creating the folder if it is
        /// missing, and returns the page GUID. For a CompoundTable page, the selected note's GUID
        /// and caption are appended. A page GUID "a1" with note GUID "b2" gives "a1_b2", and the
        /// caption becomes "Page - Note".
        /// </summary>
        private string box_getUniqueGUIDName(RichTextBoxEx box, out string sCaption)
        {
            box.PathToVersions = Path.Combine(Main.paths.DataPath, "Versions");
            if (Directory.Exists(box.PathToVersions) == false)
                Directory.CreateDirectory(box.PathToVersions);

            sCaption = ((Oblazo.classPageNote)Page).Page;

            string sGuid = ((Oblazo.classPageNote)Page).GUID;
            if (((Oblazo.classPageNote)Page).PageType == _Header.pagetype.CompoundTable)
            {
                sGuid = sGuid + "_" + page_Visual.GetSelectedNote().GUID;
                sCaption = sCaption + " - " + page_Visual.GetSelectedNote().Caption;
            }
            
            return sGuid;
        }

        /// <summary>
        /// The order matters. The saved flags are set before binding, and the view must exist
        /// before the list is bound and the combos refilled. History must be created before
        /// anything uses it. Notebook and Section are restored last so their setters see filled
        /// combos.
        /// </summary>
        private void mdi_Load(object sender, EventArgs e)
        {
            toolStrip2.Visible = true;

            comboTextSearchType.Items.Add(SearchTypeName);
            comboTextSearchType.Items.Add(SearchTypeSource);
            comboTextSearchType.Items.Add(SearchTypeText);
            comboTextSearchType.Text = SearchTypeName;


            SetupHooksForRichText(this.richText);
            submissionMainControl1.ContextMenuHookup(copyPasteContextMenu1);
            
            SubmissionSaved = true;
            // Goes through the PageSaved setter, which strips any asterisk from the caption.
            PageSaved = true;

            AddMenu();
            CoreUtilities.General.Assert(Main.data.pageIndex != null, English.SeriousIndexError);
            thisFormsView = new DataView(Main.data.pageIndex);
            // Every change to the view, including a new RowFilter, rewrites labelCount with the
            // filtered row count.
            thisFormsView.ListChanged += delegate { update_RefreshPageCount(); };

            listTOC.BeginUpdate();
            // DisplayMember is set before DataSource inside BeginUpdate/EndUpdate, so the list is
            // drawn once with names rather than row type text.
            listTOC.DisplayMember = "Name";
            listTOC.DataSource = thisFormsView;
            listTOC.EndUpdate();

            update_RefreshTableOfContentsComboBoxes();

            history = new History(Main.paths.HistoryPath);
            
			string lastNotebook = UserInfo.LoadUserInfo().LastNotebook;
			// Section is restored only when a non-blank notebook was restored, because a section
			// belongs to a notebook.
			if (lastNotebook != null && lastNotebook != English.BlankString)
            {
				this.Notebook = lastNotebook;
                string lastSection = UserInfo.LoadUserInfo().LastSection;
                if (lastSection != null && lastSection != English.BlankString)
                    this.Section = lastSection;
            }

			UpdateViewBasedOnMenu();

        }

        /// <summary>
        /// GetType is compared exactly, so the word is added only when getRichText returns a
        /// RichTextBoxEx itself.
        /// </summary>
        private void richText_addToGrammarList(string sWord)
        {
            if (getRichText().GetType() == typeof(RichTextBoxEx))
                ((RichTextBoxEx)getRichText()).AddWordToGrammarList(sWord);
        }

        /// <summary>
        /// Returns an empty string when the linking dialog is not confirmed with OK, otherwise the
        /// dialog's sFileName.
        /// </summary>
        private string richText_pickLink()
        {
            string sPath = "";
            fAdvancedLinking f = new fAdvancedLinking();
            f.SetVisualDesk();
            FillComboWithPages(f.comboPages);
            if (f.ShowDialog() == DialogResult.OK)
            {
                sPath = f.sFileName;
            }
            return sPath;
        }

        private CharacterInDialogClass[] richText_getCharacters()
        {
            return Page.GetArrayOfCharacters();
        }

        /// <summary>
        /// The last entry of comboHistory, read before the combo is reloaded below, becomes its
        /// text. With no entries, _CORE_HandleUserInterfaceAction(0) runs instead. The history
        /// combo and the text filter list are then refilled, and both saved flags are reset so
        /// loading leaves no unsaved marker.
        /// </summary>
        public override void GoToPageAfterLoading()
        {
            string sFirstPageName = "";
            
            if (comboHistory.Items.Count > 0)
                sFirstPageName = comboHistory.Items[comboHistory.Items.Count-1].ToString();
            
            if (sFirstPageName != null && sFirstPageName != "")
            {
                comboHistory.Text = sFirstPageName;
            }
            else
            {
                _CORE_HandleUserInterfaceAction(0);
            }

            comboHistory.Items.Clear();
            string[] aPageNames = history.GetPageNamesForComboList();
            if (aPageNames != null)
            {
                comboHistory.Items.AddRange(aPageNames);
                aPageNames = null;
            }
            
            // Restores the filter list that mdi_FormClosed serialized; when the file is absent the
            // list stays as it is.
            if (System.IO.File.Exists(Main.paths.TextFilter))
                comboTextFilter.Items.AddRange((object[])CoreUtilities.General.DeSerialize(Main.paths.TextFilter, typeof(object[])));

            SubmissionSaved = true;
            PageSaved = true;
        }

        /// <summary>
        /// Reports the caret offset of the rich text box returned by getRichText(true).
        /// </summary>
        public override int LinePosition()
        {
            int iPosText = getRichText(true).SelectionStart;
            return iPosText;
        }

        /// <summary>
        /// Returns null when the grid has no selection. Any other selected object is cast to
        /// classPageMiddle.
        /// </summary>
        public override classPageMiddle Page
        {
            get
            {
                if (propertyGrid1.SelectedObject == null)
                    return null;
                return (classPageMiddle)propertyGrid1.SelectedObject;
            }
        }

        ///<summary>
        /// When user changes the table of contents we must update these combo boxes
        ///</summary>
        public override void update_RefreshTableOfContentsComboBoxes()
        {
            // The current texts are captured first because clearing and refilling the combos
            // resets their selections. After refilling, those texts are put back so the window
            // shows the same notebook, section, subtype and device.
            base.update_RefreshTableOfContentsComboBoxes();
            string notebook = Notebook, section = Section, notebookEdit = comboNotebookEdit.Text, subtypeEdit = comboSubtypeEdit.Text, device = comboDevice.Text;

            Oblazo.Layout l = new Oblazo.Layout();
            l = Oblazo.Layout.LoadLayout();

            comboNotebook.Items.Clear();
            comboNotebook.Items.AddRange(l.Notebooks);

            comboNotebookEdit.Items.Clear();
            comboNotebookEdit.Items.AddRange(l.Notebooks);

            // Fill new comboboxes
            ClassSubtypes subtype = new ClassSubtypes();
            subtype = ClassSubtypes.LoadUserInfo("subtypes");
            comboSubtype.Items.Clear();
            comboSubtype.Items.AddRange(subtype.getSubtypes());
            // The filter combo gets an English.All2 entry to match every subtype, while the edit
            // combo gets a blank entry for pages with no subtype.
            comboSubtype.Items.Add(English.All2);
            comboSubtypeEdit.Items.Clear();
            comboSubtypeEdit.Items.AddRange(subtype.getSubtypes());
            comboSubtypeEdit.Items.Add(English.BlankString);
            comboPageType.Items.Clear();
            comboPageType.Items.AddRange(CoreUtilities.EnumDescConverter.GetEnumAsStringArray(typeof(_Header.pagetype)));
            comboDevice.Items.Clear();
            comboDevice.Items.AddRange(CoreUtilities.EnumDescConverter.GetEnumAsStringArray(typeof(_Header.devicetype)));
            comboAdvanced.Items.Clear();
            // The first entry stands for no stored query. Each file in Main.paths.QueryPath then
            // adds its name passed through RemoveExtension.
            comboAdvanced.Items.Add("Simple Queries Only");
            System.IO.FileInfo
                queryInfo;
            string f, fileName;
            foreach (string file in System.IO.Directory.GetFiles(Main.paths.QueryPath))
            {
                queryInfo = new System.IO.FileInfo(file);
                fileName = CoreUtilities.General.RemoveExtension(queryInfo.Name);
                f = fileName;
                comboAdvanced.Items.Add(f);

            }

            comboAdvanced.Text = "Simple Queries Only";

            // Refilled after Options, the window shows what it showed, and the page is not changed.
            GLOBAL_UpdateAfterGoingToAPage = true;
            comboNotebookEdit.Text = notebookEdit;
            comboSubtypeEdit.Text = subtypeEdit;
            comboDevice.Text = device;
            GLOBAL_UpdateAfterGoingToAPage = false;
            // Notebook and Section are set after the flag is cleared again, so their setters run
            // with GLOBAL_UpdateAfterGoingToAPage false.
            Notebook = notebook;
            Section = section;
        }
        
        /// <summary>
        /// With 12 rows passing the current filter this gives "(12 " + English.Pages + ")". Count
        /// follows RowFilter, not the full table.
        /// </summary>
        public string DataViewCount
        {
            get
            {
                return "(" + thisFormsView.Count.ToString() + " " + English.Pages + ")";
            }
        }
        
        ///<summary>
        /// Current count of items in the layout view. Add Remove's of user submissions will alter the number and thus the data view and needs to be updated
        ///</summary>
        public void update_RefreshPageCount()
        {
            labelCount.Refresh();
            labelCount.Text = English.Index + DataViewCount;
        }

        ///<summary>
        /// Clean up when we are done
        ///</summary>
        private void mdi_FormClosed(object sender, FormClosedEventArgs e)
        {
            // TestSaves runs before the notebook and section are stored, so pending edits reach
            // disk first.
            TestSaves();
            // The notebook and section shown are kept here, as fMain has no child left at its close.
            UserInfo info = UserInfo.LoadUserInfo();
            info.LastNotebook = Notebook;
            info.LastSection = Section;
            UserInfo.SaveUserInfo(info);

            // The filter list is written only when it has items, so an empty list leaves the
            // previous file in place.
            if (comboTextFilter.Items.Count > 0)
                CoreUtilities.General.Serialize(CoreUtilities.General.SerializeConverter(comboTextFilter.Items), Main.paths.TextFilter);
        }

        ///<summary>
        /// Save all changes to page
        ///</summary>
        public override void TestSaves()
        {
            // result records whether anything was saved in this call. When it is true, other MDI
            // windows are told to refresh the page's GUID at the end.
            var result = false;
			
            Main.Cursor = Cursors.WaitCursor;

			base.TestSaves();

                if (submissionMainControl1.Save() == true)
                {
                    result = true;
                    ToLog("Saving a submission because the saved state was false");
                }

                // While the text is shown, the caret position is stored as the page's default
                // bookmark, labelled with the page name plus "_Default". A new row's key is the
                // Bookmarks row count.
                if (richText.Visible)
                {
                    classPageMiddle page = (classPageMiddle)propertyGrid1.SelectedObject;
                    if (page != null)
                    {
                        Bookmark bookmark = new Bookmark();
                        bookmark.Label = ((classPageNote)page).Page + "_Default";
                        bookmark.Key = Program.AppMainForm.data.Bookmarks.Rows.Count;
                        bookmark.Position = richText.SelectionStart;
                        bookmark.Guid = ((classPageNote)page).GUID;
                        // A positive PositionKey that finds its row reuses that key, and the old
                        // row is removed so the new one replaces it. A key of zero or less takes
                        // the new key and marks the page unsaved so the key is written below. For
                        // example, with 5 rows and a PositionKey of 0 the page gets key 5. A
                        // positive key with no row is only logged, and a row with the row count as
                        // key is still added.
                        DataRow BookmarkRow = Program.AppMainForm.data.Bookmarks.Rows.Find(((classPageNote)page).PositionKey);
                        if (BookmarkRow != null && ((classPageNote)page).PositionKey > 0)
                        {
                            bookmark.Key = ((classPageNote)page).PositionKey;
                            Program.AppMainForm.data.Bookmarks.Rows.Remove(BookmarkRow);
                        }
                        else if (((classPageNote)page).PositionKey <= 0)
                        {
                            ((classPageNote)page).PositionKey = bookmark.Key;
                            // Setting PageSaved to false here makes the save block below run in
                            // this same call.
                            PageSaved = false;
                        }
                        else
                        {
                            ToLog("TestSaves -- bookmark row not valid but KEY IS ! " + ((classPageNote)page).PositionKey);
                        }

                        Program.AppMainForm.data.Bookmarks.Rows.Add(bookmark.Type,
                                                                    bookmark.Position, bookmark.Guid, bookmark.Key, bookmark.Label, bookmark.Category);
                    }
                }




			
            if (PageSaved == false)
            {
                // A page with no name is given a generated unique name so it has a file name and
                // index entry.
                if (((classPageNote)Page).Page == null || ((classPageNote)Page).Page == "")
                {
                    Logs.Line("We have a blank page name!");
                    ((classPageNote)Page).Page = GenerateUniquePageName("BlankPageName");
                }
                Main.UpdateStatusBar(fMain.statusbarStatus.SAVING);
                
                classPageMiddle page = (classPageMiddle)propertyGrid1.SelectedObject;
                
                ((classPageNote)page).LastEdited = DateTime.Today;
                CoreUtilities.General.Assert(page != null, "No valid path");
                string textPath = fMain.FixPageFileName(((classPageNote)page).FileName, ((classPageNote)page).DeviceType);
                
                ToLog("Saving a page " + ((classPageNote)page).FileName + " because the saved state was false");
                // When the box is empty, the page object is serialized to a .backup file before
                // RichText is overwritten. The backup therefore still holds the page's previous
                // text.
                if (richText.Text == null || richText.Text == "")
                {
                    string backupFile = textPath + ".backup";
                    ToLog("the text was blank so we have saved a backup file at " + backupFile);
                    CoreUtilities.General.Serialize(page, backupFile);
                }
                page.RichText = richText.Rtf;
                var doRestart = false;

                if (((classPageNote)page).ShowVisualDesk())
                {
                    
                    // Find with true searches nested controls. The array is checked for length and
                    // exact VirtualDesktop type before the cast.
                    var vdesk = panelPageTextOrOther.Controls.Find("VisualDesk",true);
                    if (vdesk != null && vdesk.Length>0 &&  vdesk[0] != null && vdesk[0].GetType() == typeof(VirtualDesktop))
                    {
                        ((classPageVisual)page).arrayObjects = ((VirtualDesktop)vdesk[0]).SaveSetupArray();
                        Logs.LineF("************************<r<n Saving a stickitpage for page >{0}<",((Oblazo.classPageNote)this.Page).Page);
                        // For a legacy desk, the link table is rebuilt from LinkTablePath and
                        // given to the desk. The user is then offered a restart; an exception is
                        // shown as a message instead of stopping the save.
                        if (((VirtualDesktop)vdesk[0]).Legacy)
                        {
                            Logs.LineF("Found legacy resources on page >{0}< going to make the teable rebuild", ((Oblazo.classPageNote)this.Page).Page);
                            //the user has a legacy page resource, so we need to save the page AND generate the table save info.
                            try
                            {
                                Main.data.linkTable = null;
                                Main.data.linkTable = new LinkTable(Program.AppMainForm.paths.LinkTablePath);
                                ((VirtualDesktop)vdesk[0]).Links = Main.data.linkTable;
                                
                                if (NewMessage.Show(English.Caution, string.Format("We have converted this page into the new link system. It is strongly recommended you close {0} and restart. Do you want to close it now (all of your work has been saved)", English.Title),System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                    doRestart = true;
                            }
                            catch (Exception ex)
                            {
                                NewMessage.Show(ex.ToString());
                            }
                        }
                    }
                }
                // Serialized after RichText and any visual desk objects are set, so the file holds
                // the current state.
                CoreUtilities.General.Serialize(page, textPath);
                // When the user chose to restart, the method returns right after Application.Exit.
                // The page table update, list refresh and cursor reset below are skipped.
                if (doRestart == true)
                {
                    try
                    {
                        Logs.Line("User choose to do a shutdown after a Legacy Link conversion");
                        if (Program.AppMainForm != null)
                        {
                            Application.Exit();
                            return;
                        }
                    }
                    catch (Exception) { }
                }


                Program.AppMainForm.data.UpdatePageTable(page, true);

                listTOC.BeginUpdate();
                // Clearing RowFilter and setting it back makes the view re-evaluate every row
                // against the updated page table. The saved page then moves into or out of the
                // filtered list.
                string ss = thisFormsView.RowFilter;
                thisFormsView.RowFilter = "";
                thisFormsView.RowFilter = ss;
                listTOC.EndUpdate();

                // Refreshing the view can change the list selection, so the current page is
                // selected again.
                SelectedCurrentPageInToc();

                PageSaved = true;
                Main.toolStripWikiLabel.BackgroundImage = English.weather_sun;
                Main.UpdateStatusBar(fMain.statusbarStatus.SAVED);
                result = true;
            }
              

            if (result)
            {
                // Other MDI windows showing the same page GUID are told to refresh after a page or
                // submission save.
                Main.UpdateRefreshOtherMdiWindows(((Oblazo.classPageNote)Page).GUID, this);
                result = false;
            }
            
            Main.Cursor = Cursors.Default;
        }
       
        private void ToLog(string s)
        {
            Main.log.ToLog(s);
        }

        /// <summary>
        /// Returns the Name column of the selected row, "_Default" when that name is empty, and
        /// null when nothing is selected.
        /// </summary>
        private string GetCurrentListBoxName()
        {
            if (listTOC.SelectedItem != null)
            {
                DataRowView drv = (DataRowView)listTOC.SelectedItem;
                string name = drv.Row["Name"].ToString();
                drv = null;
                if (name == null || name == "")
                    name = "_Default";
                return name;
            }

            return null;
        }

        ///<summary>
        /// When double clicking we open the selected page
        ///</summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listTOC.SelectedItem != null)
            {
                string name = GetCurrentListBoxName();
                GoToPage(name);
                
                if (comboTextSearchType.Text == this.SearchTypeText && comboTextFilter.Text != null && comboTextFilter.Text != English.BlankString)
                {
                    if (getRichText().GetType() == typeof(RichTextBoxEx))
                        ((RichTextBoxEx)getRichText()).ShowFindWindow(comboTextFilter.Text);
                }
            }
        }

        #region Misc Methods
        /// <summary>
        /// GoToPage calls this before loading the new page, so the entry recorded is the page being
        /// left. The history combo is then rebuilt from the history file.
        /// </summary>
        private void AddHistory()
        {
            if (Page != null)
            {
                history.AddItem(((classPageNote)Page).FileName, ((classPageNote)Page).Page);
                string[] aPageNames = history.GetPageNamesForComboList();
                if (aPageNames != null)
                {
                    comboHistory.Items.Clear();
                    comboHistory.Items.AddRange(aPageNames);
                    aPageNames = null;
                }
            }
            else
                ToLog("AddHistory:: GoToPage oldpage was invalid");
        }
        public void DoSpellCheck()
        {
            richText.doSpellCheck(richText, 10);
        }
        #endregion

        ///<summary>
        /// Old GoToPage function that redirects to the NEW GoToPage but then the 4th param = null but newGoToPage param is -1
        ///</summary>
        public void GoToPage(string sPage)
        {
            GoToPage(sPage, -1, false,null);
        }

        ///<summary>
        /// New GoToPage that does it all
        ///</summary>
        public override void GoToPage(string sPage, int nCharacterPosition, bool bAdding)
        {
            GoToPage(sPage, nCharacterPosition, bAdding, null);
        }



        /// <summary>
        /// A page is reloaded only when the name differs from the current page or bAdding is true.
        /// Otherwise the call just scrolls to the position and counts a hit.
        /// </summary>
        public override void GoToPage(string sPage, int nCharacterPosition, bool bAdding, string sBookmark)
        {
            if (bool_GoToPage == false)
            {
                listTOC.BeginUpdate();
                bool_GoToPage = true;

                Cursor = Cursors.WaitCursor;

                classPageMiddle oldpage = (classPageMiddle)propertyGrid1.SelectedObject;
                
                string oldpagename = "";
                // A blank name undoes the wait cursor, list update and guard before falling back
                // to _CORE_HandleUserInterfaceAction(0).
                if (sPage == null || sPage == "")
                {
                    ToLog("Error. No valid page name passed in");
                    listTOC.EndUpdate();
                    Cursor = Cursors.Default;
                    bool_GoToPage = false;
                    _CORE_HandleUserInterfaceAction(0);
                    return;
                }

                
                {
                    if (oldpage != null)
                    {
                        oldpagename = ((classPageNote)oldpage).Page;
                    }
                    if (oldpagename != sPage || (bAdding))
                    {
                        TestSaves();
                        AddHistory();

                        // A null result means no page could be loaded for that name. The guard,
                        // cursor and list update are undone here because the method returns early.
                        classPageMiddle page = Data.GoToPage(sPage);
                        if (page == null)
                        {
                            ToLog(string.Format("Page {0} was null. Jumping out of GoToPage", sPage));
                            listTOC.EndUpdate();
                            Cursor = Cursors.Default;
                            bool_GoToPage = false;
                            // The first page is shown instead, unless it is the page that failed.
                            if (listTOC.Items.Count > 0 && ((DataRowView)listTOC.Items[0])["Name"].ToString() != sPage)
                                _CORE_HandleUserInterfaceAction(0);
                            return;
                        }
                        {
                            // Both flags are set true before and after update_AfterGoingToAPage,
                            // so the newly loaded page starts as saved even if loading it marks a
                            // change.
                            PageSaved = true;
                            SubmissionSaved = true;
                        }
                        update_AfterGoingToAPage(page);
                        PageSaved = true;
                        SubmissionSaved = true;

                        // When FixGUID reports a change, the page is marked unsaved so the next
                        // TestSaves writes the corrected GUID.
                        if (((classPageNote)page).FixGUID() == true)
                        {
                            PageSaved = false;
                        }
                    }

                    if (getRichText(true).Visible)
                    {
                        // Only the first and last occurrences of the bookmark text are compared,
                        // and the one nearer nCharacterPosition wins. With position 500, a first
                        // match at 100 and a last at 450, right is 400 and left is 50, so 450 is
                        // used. Equal distances pick the last occurrence.
                        if (sBookmark != null)
                        {
                            int ipos = getRichText(true).Text.IndexOf(sBookmark, StringComparison.CurrentCultureIgnoreCase);
                            if (ipos > -1)
                            {
                                int ipos2 = getRichText(true).Text.LastIndexOf(sBookmark, StringComparison.CurrentCultureIgnoreCase);
                                int right = Math.Abs(nCharacterPosition - ipos);
                                int left = Math.Abs(nCharacterPosition - ipos2);

                                if (right < left)
                                    nCharacterPosition = ipos;
                                else
                                    nCharacterPosition = ipos2;
                            }
                        }

                        // Called even when the page was not reloaded, so a repeat call to the same
                        // page still moves the caret.
                        Main.ScrollToPosition(getRichText(true), Page, nCharacterPosition);
                    }

                    Cursor = Cursors.Default;
                    try
                    {
                        // EndUpdate is wrapped because it can throw while the form is closing; the
                        // failure is only logged.
                        listTOC.EndUpdate();
                    }
                    catch (Exception)
                    {
                        if (Main.log != null)
                            Main.log.ToLog("exception when listToc.EndUpdate() upon closing?");
                    }

                    // Hits grows on every call that gets this far, including calls for the page
                    // already shown.
                    if (Page != null)
                        ((classPageNote)Page).Hits++;
                }

                bool_GoToPage = false;
            }
        }

        /// <summary>
        /// Passes an empty string as the second argument of the two-argument overload.
        /// </summary>
        public override void update_AfterGoingToAPage(classPageMiddle inlinePage)
        {
            update_AfterGoingToAPage(inlinePage,"");
        }

        /// <summary>
        /// Releases the rich text find bar and, when a visual page is present, lets it clean up
        /// before it is left.
        /// </summary>
        public void Cleanup()
        {
			richText.CleanupFindBar();
			
      if (page_Visual != null)
				page_Visual.CleanupWhenLeave();
      
        }

        /// <summary>
        /// Returns the RGB colour (64, 64, 0).
        /// </summary>
        private System.Drawing.Color defaultVisualDeskColor()
        {
            return Color.FromArgb(64, 64, 0);
        }
    }
}
