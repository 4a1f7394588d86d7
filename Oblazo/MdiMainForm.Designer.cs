using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CoreUtilities;
using RichBoxLinks;
using RichTextBoxLinks;
using Oblazo;

namespace Oblazo {
public partial class MdiMainForm : fMdiBase
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiMainForm));
        this.listTOC = new System.Windows.Forms.ListBox();
        this.toolStripFormatting = new System.Windows.Forms.ToolStrip();
        this.buttonHideIndex = new System.Windows.Forms.ToolStripButton();
        this.buttonBookmark = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.buttonFirst = new System.Windows.Forms.ToolStripButton();
        this.buttonPrev = new System.Windows.Forms.ToolStripButton();
        this.buttonNext = new System.Windows.Forms.ToolStripButton();
        this.buttonLast = new System.Windows.Forms.ToolStripButton();
        this.buttonRandom = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.buttonAddPage = new System.Windows.Forms.ToolStripButton();
        this.buttonDeletePage = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.bEditName = new System.Windows.Forms.ToolStripButton();
        this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
        this.comboHistory = new System.Windows.Forms.ToolStripComboBox();
        this.buttonHome = new System.Windows.Forms.ToolStripButton();
        this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
        this.comboNotebook = new System.Windows.Forms.ComboBox();
        this.comboTextSearchType = new System.Windows.Forms.ComboBox();
        this.labelCount = new System.Windows.Forms.Label();
        this.comboTextFilter = new System.Windows.Forms.ComboBox();
        this.panelQuery = new System.Windows.Forms.Panel();
        this.panel4 = new System.Windows.Forms.Panel();
        this.comboAdvanced = new System.Windows.Forms.ComboBox();
        this.buttonEditQueries = new System.Windows.Forms.Button();
        this.label6 = new System.Windows.Forms.Label();
        this.comboKeyword = new System.Windows.Forms.ComboBox();
        this.label5 = new System.Windows.Forms.Label();
        this.comboPageType = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.comboSubtype = new System.Windows.Forms.ComboBox();
        this.labelSubtype = new System.Windows.Forms.Label();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabs = new System.Windows.Forms.TabPage();
        this.panelPageTextOrOther = new System.Windows.Forms.Panel();
        this.richText = new RichTextBoxLinks.RichTextBoxEx();
        this.contextRichText = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.insertQuickBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.contextCreateLink = new System.Windows.Forms.ToolStripMenuItem();
        this.contextPageCombo = new System.Windows.Forms.ToolStripComboBox();
        this.contextFileLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextWebLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.advancedLinkingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
        this.lookupWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showEditbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pasteToMatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
        this.fullScreenEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.panelPieces = new System.Windows.Forms.Panel();
        this.table = new CoreUtilities.tablePanel();
        this.pictureBox = new System.Windows.Forms.PictureBox();
        this.contextImage = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.addHotspotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripFormat = new System.Windows.Forms.ToolStrip();
        this.buttonBold = new System.Windows.Forms.ToolStripButton();
        this.buttonItalic = new System.Windows.Forms.ToolStripButton();
        this.buttonUnderline = new System.Windows.Forms.ToolStripButton();
        this.buttonStrikeout = new System.Windows.Forms.ToolStripButton();
        this.bNewBullets = new System.Windows.Forms.ToolStripDropDownButton();
        this.normalBulletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.numberBulletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripButtonFont = new System.Windows.Forms.ToolStripButton();
        this.buttonBackColor = new System.Windows.Forms.ToolStripDropDownButton();
        this.backgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
        this.sectionTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.blackSectionTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.linkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.highlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.blackLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        this.buttonLeft = new System.Windows.Forms.ToolStripButton();
        this.buttonCenter = new System.Windows.Forms.ToolStripButton();
        this.buttonRight = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        this.buttonHeading1 = new System.Windows.Forms.ToolStripButton();
        this.buttonHeading2 = new System.Windows.Forms.ToolStripButton();
        this.buttonHeading3 = new System.Windows.Forms.ToolStripButton();
        this.buttonHeading4 = new System.Windows.Forms.ToolStripButton();
        this.bNoFormatting = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
        this.buttonRandomCharacter = new System.Windows.Forms.ToolStripDropDownButton();
        this.generatePersonalityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolViewCycle = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
        this.bEditKeyword = new System.Windows.Forms.ToolStripButton();
        this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
        this.comboNotebookEdit = new System.Windows.Forms.ToolStripComboBox();
        this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
        this.comboSectionEdit = new System.Windows.Forms.ToolStripComboBox();
        this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
        this.comboSubtypeEdit = new System.Windows.Forms.ToolStripComboBox();
        this.bZoom = new System.Windows.Forms.ToolStripButton();
        this.tabObject = new System.Windows.Forms.TabPage();
        this.toolStripLinks = new System.Windows.Forms.ToolStrip();
        this.toolStripPagesLinkLabel = new System.Windows.Forms.ToolStripLabel();
        this.panelHoursSpent = new System.Windows.Forms.Panel();
        this.buttonJumpWeb = new System.Windows.Forms.Button();
        this.textBoxClues = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.labelFinishedOn = new System.Windows.Forms.Label();
        this.labelFinishedOnCaption = new System.Windows.Forms.Label();
        this.labelHoursSpent = new System.Windows.Forms.Label();
        this.labelHoursSpentCaption = new System.Windows.Forms.Label();
        this.toolStrip2 = new System.Windows.Forms.ToolStrip();
        this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
        this.comboDevice = new System.Windows.Forms.ToolStripComboBox();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.tabNewSubmission = new System.Windows.Forms.TabPage();
        this.submissionMainControl1 = new SubmissionMainControl();
        this.panelBookmark = new System.Windows.Forms.Panel();
        this.panelDivider1 = new System.Windows.Forms.Panel();
        this.bookmarkpanel1 = new Bookmarkpanel();
        this.label7 = new System.Windows.Forms.Label();
        this.openLinkFile = new System.Windows.Forms.OpenFileDialog();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.linkLabel1 = new System.Windows.Forms.LinkLabel();
        this.labelFilter = new System.Windows.Forms.LinkLabel();
        this.linkReset = new System.Windows.Forms.LinkLabel();
        this.linkDetails = new System.Windows.Forms.LinkLabel();
        this.detaillabel = new System.Windows.Forms.Label();
        this.bTriggerTextSearch = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.comboSection = new System.Windows.Forms.ComboBox();
        this.labelSection = new System.Windows.Forms.Label();
        this.contextHotspot = new System.Windows.Forms.ContextMenu();
        this.menuItem1 = new System.Windows.Forms.MenuItem();
        this.menuItem2 = new System.Windows.Forms.MenuItem();
        this.panelIndex = new System.Windows.Forms.Panel();
        this.panelIndexUpper = new System.Windows.Forms.Panel();
        this.panelDetails = new System.Windows.Forms.Panel();
        this.panelSearch = new System.Windows.Forms.Panel();
        this.panelTextSearch = new System.Windows.Forms.Panel();
        this.label11 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.panelDivider2 = new System.Windows.Forms.Panel();
        this.panel2 = new System.Windows.Forms.Panel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.panelSide = new System.Windows.Forms.Panel();
        this.splitter1 = new System.Windows.Forms.Splitter();
        this.panelBook2 = new System.Windows.Forms.Panel();
        this.splitter2 = new System.Windows.Forms.Splitter();
        this.labelRetired = new System.Windows.Forms.Label();
        this.copyPasteContextMenu1 = new RichBoxLinks.CopyPasteContextMenu();
        this.toolStripFormatting.SuspendLayout();
        this.panelQuery.SuspendLayout();
        this.panel4.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabs.SuspendLayout();
        this.panelPageTextOrOther.SuspendLayout();
        this.contextRichText.SuspendLayout();
        this.panelPieces.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
        this.contextImage.SuspendLayout();
        this.toolStripFormat.SuspendLayout();
        this.tabObject.SuspendLayout();
        this.toolStripLinks.SuspendLayout();
        this.panelHoursSpent.SuspendLayout();
        this.toolStrip2.SuspendLayout();
        this.tabNewSubmission.SuspendLayout();
        this.panelBookmark.SuspendLayout();
        this.panelIndex.SuspendLayout();
        this.panelIndexUpper.SuspendLayout();
        this.panelDetails.SuspendLayout();
        this.panelSearch.SuspendLayout();
        this.panelTextSearch.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panelSide.SuspendLayout();
        this.panelBook2.SuspendLayout();
        this.SuspendLayout();
        // 
        // listTOC
        // 
        this.listTOC.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listTOC.FormattingEnabled = true;
        this.listTOC.Location = new System.Drawing.Point(0, 68);
        this.listTOC.Name = "listTOC";
        this.listTOC.Size = new System.Drawing.Size(157, 134);
        this.listTOC.Sorted = true;
        this.listTOC.TabIndex = 9;
        this.toolTip1.SetToolTip(this.listTOC, "This is the list of pages, filtered by Notebook, Section, Search Options & Filter" +
        " Options");
        this.listTOC.SelectedIndexChanged += new System.EventHandler(this.listTOC_SelectedIndexChanged);
        this.listTOC.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
        this.listTOC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listTOC_MouseDown);
        // 
        // toolStripFormatting
        // 
        this.toolStripFormatting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.buttonHideIndex,
        this.buttonBookmark,
        this.toolStripSeparator3,
        this.buttonFirst,
        this.buttonPrev,
        this.buttonNext,
        this.buttonLast,
        this.buttonRandom,
        this.toolStripSeparator4,
        this.buttonAddPage,
        this.buttonDeletePage,
        this.toolStripSeparator1,
        this.bEditName,
        this.toolStripLabel5,
        this.comboHistory,
        this.buttonHome});
        this.toolStripFormatting.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        this.toolStripFormatting.Location = new System.Drawing.Point(0, 13);
        this.toolStripFormatting.Name = "toolStripFormatting";
        this.toolStripFormatting.Size = new System.Drawing.Size(1009, 23);
        this.toolStripFormatting.TabIndex = 13;
        this.toolStripFormatting.Text = "toolStrip1";
        // 
        // buttonHideIndex
        // 
        this.buttonHideIndex.Checked = true;
        this.buttonHideIndex.CheckOnClick = true;
        this.buttonHideIndex.CheckState = System.Windows.Forms.CheckState.Checked;
        this.buttonHideIndex.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.buttonHideIndex.Image = English.accept;
        this.buttonHideIndex.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonHideIndex.Name = "buttonHideIndex";
        this.buttonHideIndex.Size = new System.Drawing.Size(23, 20);
        this.buttonHideIndex.Tag = "24";
        this.buttonHideIndex.Text = "Index";
        this.buttonHideIndex.ToolTipText = "Toggle whether the Table of Contents is visible";
        this.buttonHideIndex.Click += new System.EventHandler(this.buttonHideIndex_Click);
        // 
        // buttonBookmark
        // 
        this.buttonBookmark.CheckOnClick = true;
        this.buttonBookmark.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.buttonBookmark.Image = English.book_link;
        this.buttonBookmark.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonBookmark.Name = "buttonBookmark";
        this.buttonBookmark.Size = new System.Drawing.Size(23, 20);
        this.buttonBookmark.Text = "Bookmark";
        this.buttonBookmark.ToolTipText = "Toggle whether the bookmark panel  is visible";
        this.buttonBookmark.Click += new System.EventHandler(this.toolStripButton1_Click_2);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
        // 
        // buttonFirst
        // 
        this.buttonFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonFirst.Image = ((System.Drawing.Image)(resources.GetObject("buttonFirst.Image")));
        this.buttonFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonFirst.Name = "buttonFirst";
        this.buttonFirst.Size = new System.Drawing.Size(23, 20);
        this.buttonFirst.Tag = "0";
        this.buttonFirst.Text = "First Page";
        this.buttonFirst.ToolTipText = "Go to first page";
        this.buttonFirst.Click += new System.EventHandler(this.toolStripButton1_Click);
        // 
        // buttonPrev
        // 
        this.buttonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
        this.buttonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonPrev.Name = "buttonPrev";
        this.buttonPrev.Size = new System.Drawing.Size(23, 20);
        this.buttonPrev.Tag = "1";
        this.buttonPrev.Text = "Previous Page";
        this.buttonPrev.ToolTipText = "Go to previous page";
        this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
        // 
        // buttonNext
        // 
        this.buttonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
        this.buttonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonNext.Name = "buttonNext";
        this.buttonNext.Size = new System.Drawing.Size(23, 20);
        this.buttonNext.Tag = "2";
        this.buttonNext.Text = "Next Page";
        this.buttonNext.ToolTipText = "Go to next page";
        this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
        // 
        // buttonLast
        // 
        this.buttonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonLast.Image = ((System.Drawing.Image)(resources.GetObject("buttonLast.Image")));
        this.buttonLast.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonLast.Name = "buttonLast";
        this.buttonLast.Size = new System.Drawing.Size(23, 20);
        this.buttonLast.Tag = "3";
        this.buttonLast.Text = "Last Page";
        this.buttonLast.ToolTipText = "Go to last page";
        this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
        // 
        // buttonRandom
        // 
        this.buttonRandom.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.buttonRandom.Image = ((System.Drawing.Image)(resources.GetObject("buttonRandom.Image")));
        this.buttonRandom.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonRandom.Name = "buttonRandom";
        this.buttonRandom.Size = new System.Drawing.Size(23, 20);
        this.buttonRandom.Text = "Random Page";
        this.buttonRandom.ToolTipText = "Random Page";
        this.buttonRandom.Click += new System.EventHandler(this.buttonRandom_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
        // 
        // buttonAddPage
        // 
        this.buttonAddPage.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserMode;
        this.buttonAddPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddPage.Image")));
        this.buttonAddPage.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonAddPage.Name = "buttonAddPage";
        this.buttonAddPage.Size = new System.Drawing.Size(23, 20);
        this.buttonAddPage.Text = "Add Page";
        this.buttonAddPage.ToolTipText = "Add page";
        this.buttonAddPage.Click += new System.EventHandler(this.buttonAddPage_Click);
        // 
        // buttonDeletePage
        // 
        this.buttonDeletePage.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserMode;
        this.buttonDeletePage.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeletePage.Image")));
        this.buttonDeletePage.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonDeletePage.Name = "buttonDeletePage";
        this.buttonDeletePage.Size = new System.Drawing.Size(23, 20);
        this.buttonDeletePage.Text = "Delete Page";
        this.buttonDeletePage.ToolTipText = "Delete page";
        this.buttonDeletePage.Click += new System.EventHandler(this.buttonDeletePage_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
        // 
        // bEditName
        // 
        this.bEditName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bEditName.Image = English.application_form_edit;
        this.bEditName.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bEditName.Name = "bEditName";
        this.bEditName.Size = new System.Drawing.Size(23, 20);
        this.bEditName.Text = "Edit Page";
        this.bEditName.ToolTipText = "Edit this page\'s name";
        this.bEditName.Visible = false;
        this.bEditName.Click += new System.EventHandler(this.buttonEditName_Click);
        // 
        // toolStripLabel5
        // 
        this.toolStripLabel5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.toolStripLabel5.Name = "toolStripLabel5";
        this.toolStripLabel5.Size = new System.Drawing.Size(45, 15);
        this.toolStripLabel5.Text = "History";
        // 
        // comboHistory
        // 
        this.comboHistory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboHistory.MaxDropDownItems = 15;
        this.comboHistory.Name = "comboHistory";
        this.comboHistory.Size = new System.Drawing.Size(125, 23);
        this.comboHistory.ToolTipText = "This list shows recent pages";
        this.comboHistory.SelectedIndexChanged += new System.EventHandler(this.comboHistory_SelectedIndexChanged);
        this.comboHistory.Click += new System.EventHandler(this.comboHistory_Click);
        // 
        // buttonHome
        // 
        this.buttonHome.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.buttonHome.Image = English.house_go;
        this.buttonHome.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonHome.Name = "buttonHome";
        this.buttonHome.Size = new System.Drawing.Size(23, 20);
        this.buttonHome.Text = "Home";
        this.buttonHome.ToolTipText = "Jump to home page";
        this.buttonHome.Click += new System.EventHandler(this.buttonSearch_Click);
        // 
        // propertyGrid1
        // 
        this.propertyGrid1.BackColor = System.Drawing.Color.NavajoWhite;
        this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Left;
        this.propertyGrid1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.propertyGrid1.HelpBackColor = System.Drawing.Color.SteelBlue;
        this.propertyGrid1.HelpForeColor = System.Drawing.Color.White;
        this.propertyGrid1.LineColor = System.Drawing.SystemColors.GradientInactiveCaption;
        this.propertyGrid1.Location = new System.Drawing.Point(3, 38);
        this.propertyGrid1.Name = "propertyGrid1";
        this.propertyGrid1.Size = new System.Drawing.Size(436, 519);
        this.propertyGrid1.TabIndex = 15;
        this.propertyGrid1.ToolbarVisible = false;
        this.propertyGrid1.ViewBackColor = System.Drawing.Color.White;
        this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
        // 
        // comboNotebook
        // 
        this.comboNotebook.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboNotebook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboNotebook.FormattingEnabled = true;
        this.comboNotebook.Items.AddRange(new object[] {
        "All",
        "Writing"});
        this.comboNotebook.Location = new System.Drawing.Point(22, 0);
        this.comboNotebook.Name = "comboNotebook";
        this.comboNotebook.Size = new System.Drawing.Size(135, 21);
        this.comboNotebook.Sorted = true;
        this.comboNotebook.TabIndex = 14;
        this.toolTip1.SetToolTip(this.comboNotebook, "After choosing a notebook, select a section");
        this.comboNotebook.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_TextChanged);
        // 
        // comboTextSearchType
        // 
        this.comboTextSearchType.Dock = System.Windows.Forms.DockStyle.Top;
        this.comboTextSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboTextSearchType.FormattingEnabled = true;
        this.comboTextSearchType.Location = new System.Drawing.Point(0, 13);
        this.comboTextSearchType.Name = "comboTextSearchType";
        this.comboTextSearchType.Size = new System.Drawing.Size(157, 21);
        this.comboTextSearchType.TabIndex = 28;
        this.toolTip1.SetToolTip(this.comboTextSearchType, "Search for text in...");
        this.comboTextSearchType.SelectedIndexChanged += new System.EventHandler(this.comboTextSearchType_SelectedIndexChanged);
        // 
        // labelCount
        // 
        this.labelCount.AutoSize = true;
        this.labelCount.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.labelCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelCount.Location = new System.Drawing.Point(0, 0);
        this.labelCount.Name = "labelCount";
        this.labelCount.Size = new System.Drawing.Size(67, 13);
        this.labelCount.TabIndex = 29;
        this.labelCount.Text = "labelCount";
        this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // comboTextFilter
        // 
        this.comboTextFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboTextFilter.FormattingEnabled = true;
        this.comboTextFilter.Location = new System.Drawing.Point(0, 0);
        this.comboTextFilter.Name = "comboTextFilter";
        this.comboTextFilter.Size = new System.Drawing.Size(135, 21);
        this.comboTextFilter.TabIndex = 13;
        this.toolTip1.SetToolTip(this.comboTextFilter, "Filter pages by name (example: \"the*\" would show pages that start with the)");
        this.comboTextFilter.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_SelectedIndexChanged);
        this.comboTextFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboTextFilter_KeyUp);
        // 
        // panelQuery
        // 
        this.panelQuery.Controls.Add(this.panel4);
        this.panelQuery.Controls.Add(this.label6);
        this.panelQuery.Controls.Add(this.comboKeyword);
        this.panelQuery.Controls.Add(this.label5);
        this.panelQuery.Controls.Add(this.comboPageType);
        this.panelQuery.Controls.Add(this.label2);
        this.panelQuery.Controls.Add(this.comboSubtype);
        this.panelQuery.Controls.Add(this.labelSubtype);
        this.panelQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelQuery.Location = new System.Drawing.Point(0, 430);
        this.panelQuery.Name = "panelQuery";
        this.panelQuery.Size = new System.Drawing.Size(157, 141);
        this.panelQuery.TabIndex = 26;
        this.panelQuery.Visible = false;
        // 
        // panel4
        // 
        this.panel4.Controls.Add(this.comboAdvanced);
        this.panel4.Controls.Add(this.buttonEditQueries);
        this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel4.Location = new System.Drawing.Point(0, 115);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(157, 23);
        this.panel4.TabIndex = 29;
        // 
        // comboAdvanced
        // 
        this.comboAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboAdvanced.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboAdvanced.FormattingEnabled = true;
        this.comboAdvanced.Location = new System.Drawing.Point(0, 0);
        this.comboAdvanced.MaxDropDownItems = 16;
        this.comboAdvanced.Name = "comboAdvanced";
        this.comboAdvanced.Size = new System.Drawing.Size(132, 21);
        this.comboAdvanced.TabIndex = 26;
        this.comboAdvanced.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_TextChanged);
        // 
        // buttonEditQueries
        // 
        this.buttonEditQueries.Dock = System.Windows.Forms.DockStyle.Right;
        this.buttonEditQueries.Location = new System.Drawing.Point(132, 0);
        this.buttonEditQueries.Name = "buttonEditQueries";
        this.buttonEditQueries.Size = new System.Drawing.Size(25, 23);
        this.buttonEditQueries.TabIndex = 28;
        this.buttonEditQueries.Text = "...";
        this.toolTip1.SetToolTip(this.buttonEditQueries, "Create or edit queries");
        this.buttonEditQueries.UseVisualStyleBackColor = true;
        this.buttonEditQueries.Click += new System.EventHandler(this.buttonEditQueries_Click);
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Dock = System.Windows.Forms.DockStyle.Top;
        this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label6.Location = new System.Drawing.Point(0, 102);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(95, 13);
        this.label6.TabIndex = 27;
        this.label6.Text = "Advanced Queries";
        // 
        // comboKeyword
        // 
        this.comboKeyword.Dock = System.Windows.Forms.DockStyle.Top;
        this.comboKeyword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboKeyword.FormattingEnabled = true;
        this.comboKeyword.Items.AddRange(new object[] {
        "All",
        "Writing"});
        this.comboKeyword.Location = new System.Drawing.Point(0, 81);
        this.comboKeyword.Name = "comboKeyword";
        this.comboKeyword.Size = new System.Drawing.Size(157, 21);
        this.comboKeyword.Sorted = true;
        this.comboKeyword.TabIndex = 22;
        this.comboKeyword.Tag = "crap";
        this.comboKeyword.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_TextChanged);
        this.comboKeyword.DropDown += new System.EventHandler(this.comboKeyword_DropDown);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Dock = System.Windows.Forms.DockStyle.Top;
        this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label5.Location = new System.Drawing.Point(0, 68);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(48, 13);
        this.label5.TabIndex = 23;
        this.label5.Tag = "textSection";
        this.label5.Text = "Keyword";
        // 
        // comboPageType
        // 
        this.comboPageType.Dock = System.Windows.Forms.DockStyle.Top;
        this.comboPageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboPageType.FormattingEnabled = true;
        this.comboPageType.Items.AddRange(new object[] {
        "All",
        "Writing"});
        this.comboPageType.Location = new System.Drawing.Point(0, 47);
        this.comboPageType.Name = "comboPageType";
        this.comboPageType.Size = new System.Drawing.Size(157, 21);
        this.comboPageType.Sorted = true;
        this.comboPageType.TabIndex = 20;
        this.comboPageType.Tag = "crap";
        this.comboPageType.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_TextChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Dock = System.Windows.Forms.DockStyle.Top;
        this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label2.Location = new System.Drawing.Point(0, 34);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(59, 13);
        this.label2.TabIndex = 21;
        this.label2.Tag = "textSection";
        this.label2.Text = "Page Type";
        // 
        // comboSubtype
        // 
        this.comboSubtype.Dock = System.Windows.Forms.DockStyle.Top;
        this.comboSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboSubtype.FormattingEnabled = true;
        this.comboSubtype.Items.AddRange(new object[] {
        "All",
        "Writing"});
        this.comboSubtype.Location = new System.Drawing.Point(0, 13);
        this.comboSubtype.Name = "comboSubtype";
        this.comboSubtype.Size = new System.Drawing.Size(157, 21);
        this.comboSubtype.Sorted = true;
        this.comboSubtype.TabIndex = 18;
        this.comboSubtype.Tag = "crap";
        this.comboSubtype.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_TextChanged);
        // 
        // labelSubtype
        // 
        this.labelSubtype.AutoSize = true;
        this.labelSubtype.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelSubtype.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelSubtype.Location = new System.Drawing.Point(0, 0);
        this.labelSubtype.Name = "labelSubtype";
        this.labelSubtype.Size = new System.Drawing.Size(46, 13);
        this.labelSubtype.TabIndex = 19;
        this.labelSubtype.Tag = "textSection";
        this.labelSubtype.Text = "Subtype";
        // 
        // tabControl1
        // 
        this.tabControl1.AllowDrop = true;
        this.tabControl1.Controls.Add(this.tabs);
        this.tabControl1.Controls.Add(this.tabObject);
        this.tabControl1.Controls.Add(this.tabNewSubmission);
        this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl1.Location = new System.Drawing.Point(0, 36);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(698, 586);
        this.tabControl1.TabIndex = 0;
        this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
        this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
        // 
        // tabs
        // 
        this.tabs.Controls.Add(this.panelPageTextOrOther);
        this.tabs.Controls.Add(this.toolStripFormat);
        this.tabs.Location = new System.Drawing.Point(4, 22);
        this.tabs.Name = "tabs";
        this.tabs.Padding = new System.Windows.Forms.Padding(3);
        this.tabs.Size = new System.Drawing.Size(690, 560);
        this.tabs.TabIndex = 0;
        this.tabs.Tag = "tabNotes";
        this.tabs.Text = "Page";
        this.tabs.UseVisualStyleBackColor = true;
        // 
        // panelPageTextOrOther
        // 
        this.panelPageTextOrOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelPageTextOrOther.Controls.Add(this.richText);
        this.panelPageTextOrOther.Controls.Add(this.panelPieces);
        this.panelPageTextOrOther.Controls.Add(this.pictureBox);
        this.panelPageTextOrOther.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelPageTextOrOther.Location = new System.Drawing.Point(3, 49);
        this.panelPageTextOrOther.Name = "panelPageTextOrOther";
        this.panelPageTextOrOther.Size = new System.Drawing.Size(684, 508);
        this.panelPageTextOrOther.TabIndex = 3;
        // 
        // richText
        // 
        this.richText.AcceptsTab = true;
        this.richText.AllowDrop = true;
        this.richText.BulletIndent = 30;
        this.richText.BulletStyle = ((RichTextBoxLinks.RichTextBoxEx.AdvRichTextBulletStyle)((RichTextBoxLinks.RichTextBoxEx.AdvRichTextBulletStyle.Bullet | RichTextBoxLinks.RichTextBoxEx.AdvRichTextBulletStyle.Numbered)));
        this.richText.BulletType = RichTextBoxLinks.RichTextBoxEx.AdvRichTextBulletType.Dash;
        this.richText.ContextMenuStrip = this.contextRichText;
        this.richText.EnableAutoDragDrop = true;
        this.richText.HideSelection = false;
        this.richText.Icons = null;
        this.richText.Location = new System.Drawing.Point(650, 331);
        this.richText.Name = "richText";
        this.richText.PageNumbersForFirstPage = false;
        this.richText.pagepos = RichTextBoxLinks.RichTextBoxEx.PageNumPrintPosition.Right;
        this.richText.ShowSelectionMargin = true;
        this.richText.Size = new System.Drawing.Size(1, 1);
        this.richText.TabIndex = 0;
        this.richText.Text = " ";
        this.richText.CursorChanged += new System.EventHandler(this.richText_CursorChanged);
        this.richText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richText_KeyDown);
        this.richText.SelectionChanged += new System.EventHandler(this.richText_SelectionChanged);
        this.richText.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richText_LinkClicked);
        this.richText.CursorPositionChanged += new System.EventHandler(this.richText_CursorPositionChanged);
        this.richText.VisibleChanged += new System.EventHandler(this.richText_VisibleChanged);
        this.richText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richText_KeyUp);
        this.richText.TextChanged += new System.EventHandler(this.richText_TextChanged);
        // 
        // contextRichText
        // 
        this.contextRichText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.insertQuickBookmarkToolStripMenuItem,
        this.toolStripSeparator6,
        this.contextCreateLink,
        this.contextPageCombo,
        this.contextFileLinkToolStripMenuItem,
        this.contextWebLinkToolStripMenuItem,
        this.advancedLinkingToolStripMenuItem,
        this.toolStripSeparator18,
        this.lookupWordToolStripMenuItem,
        this.showEditbarToolStripMenuItem,
        this.toolStripSeparator5,
        this.undoToolStripMenuItem,
        this.toolStripSeparator7,
        this.cutToolStripMenuItem,
        this.copyToolStripMenuItem,
        this.pasteToolStripMenuItem,
        this.pasteToMatchToolStripMenuItem,
        this.toolStripSeparator8,
        this.selectAllToolStripMenuItem,
        this.toolStripSeparator17,
        this.fullScreenEditorToolStripMenuItem});
        this.contextRichText.Name = "contextRichText";
        this.contextRichText.Size = new System.Drawing.Size(195, 375);
        this.contextRichText.Opening += new System.ComponentModel.CancelEventHandler(this.contextRichText_Opening);
        // 
        // insertQuickBookmarkToolStripMenuItem
        // 
        this.insertQuickBookmarkToolStripMenuItem.Name = "insertQuickBookmarkToolStripMenuItem";
        this.insertQuickBookmarkToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.insertQuickBookmarkToolStripMenuItem.Text = "Insert Quick Bookmark";
        this.insertQuickBookmarkToolStripMenuItem.Click += new System.EventHandler(this.insertQuickBookmarkToolStripMenuItem_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(191, 6);
        // 
        // contextCreateLink
        // 
        this.contextCreateLink.Name = "contextCreateLink";
        this.contextCreateLink.Size = new System.Drawing.Size(194, 22);
        this.contextCreateLink.Text = "Create Link";
        this.contextCreateLink.Click += new System.EventHandler(this.contextCreateLink_Click);
        // 
        // contextPageCombo
        // 
        this.contextPageCombo.Name = "contextPageCombo";
        this.contextPageCombo.Size = new System.Drawing.Size(121, 23);
        this.contextPageCombo.SelectedIndexChanged += new System.EventHandler(this.contextPageCombo_SelectedIndexChanged);
        this.contextPageCombo.DropDown += new System.EventHandler(this.contextPageCombo_DropDown);
        // 
        // contextFileLinkToolStripMenuItem
        // 
        this.contextFileLinkToolStripMenuItem.Name = "contextFileLinkToolStripMenuItem";
        this.contextFileLinkToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.contextFileLinkToolStripMenuItem.Text = "Create File Link";
        this.contextFileLinkToolStripMenuItem.Click += new System.EventHandler(this.contextFileLinkToolStripMenuItem_Click);
        // 
        // contextWebLinkToolStripMenuItem
        // 
        this.contextWebLinkToolStripMenuItem.Name = "contextWebLinkToolStripMenuItem";
        this.contextWebLinkToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.contextWebLinkToolStripMenuItem.Text = "Create Web Link";
        this.contextWebLinkToolStripMenuItem.Click += new System.EventHandler(this.contextWebLinkToolStripMenuItem_Click);
        // 
        // advancedLinkingToolStripMenuItem
        // 
        this.advancedLinkingToolStripMenuItem.Name = "advancedLinkingToolStripMenuItem";
        this.advancedLinkingToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.advancedLinkingToolStripMenuItem.Text = "Advanced Linking";
        this.advancedLinkingToolStripMenuItem.Click += new System.EventHandler(this.advancedLinkingToolStripMenuItem_Click);
        // 
        // toolStripSeparator18
        // 
        this.toolStripSeparator18.Name = "toolStripSeparator18";
        this.toolStripSeparator18.Size = new System.Drawing.Size(191, 6);
        // 
        // lookupWordToolStripMenuItem
        // 
        this.lookupWordToolStripMenuItem.Name = "lookupWordToolStripMenuItem";
        this.lookupWordToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.lookupWordToolStripMenuItem.Text = "Lookup Word";
        this.lookupWordToolStripMenuItem.Click += new System.EventHandler(this.lookupWordToolStripMenuItem_Click);
        // 
        // showEditbarToolStripMenuItem
        // 
        this.showEditbarToolStripMenuItem.Name = "showEditbarToolStripMenuItem";
        this.showEditbarToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.showEditbarToolStripMenuItem.Text = "Show Editbar";
        this.showEditbarToolStripMenuItem.ToolTipText = "Displays a bar at the bottom of the note with a variety of editing functions suc" +
        "h as spellchecking";
        this.showEditbarToolStripMenuItem.Click += new System.EventHandler(this.showEditbarToolStripMenuItem_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(191, 6);
        // 
        // undoToolStripMenuItem
        // 
        this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
        this.undoToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.undoToolStripMenuItem.Text = "Undo";
        this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(191, 6);
        // 
        // cutToolStripMenuItem
        // 
        this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
        this.cutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.cutToolStripMenuItem.Text = "Cut";
        this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
        // 
        // copyToolStripMenuItem
        // 
        this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
        this.copyToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.copyToolStripMenuItem.Text = "Copy";
        this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
        // 
        // pasteToolStripMenuItem
        // 
        this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
        this.pasteToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.pasteToolStripMenuItem.Text = "Paste";
        this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
        // 
        // pasteToMatchToolStripMenuItem
        // 
        this.pasteToMatchToolStripMenuItem.Name = "pasteToMatchToolStripMenuItem";
        this.pasteToMatchToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.pasteToMatchToolStripMenuItem.Text = "Paste To Match";
        this.pasteToMatchToolStripMenuItem.ToolTipText = "Pastes the text to match existing formatting";
        this.pasteToMatchToolStripMenuItem.Click += new System.EventHandler(this.pasteToMatchToolStripMenuItem_Click);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(191, 6);
        // 
        // selectAllToolStripMenuItem
        // 
        this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
        this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.selectAllToolStripMenuItem.Text = "Select All";
        this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
        // 
        // toolStripSeparator17
        // 
        this.toolStripSeparator17.Name = "toolStripSeparator17";
        this.toolStripSeparator17.Size = new System.Drawing.Size(191, 6);
        // 
        // fullScreenEditorToolStripMenuItem
        // 
        this.fullScreenEditorToolStripMenuItem.Name = "fullScreenEditorToolStripMenuItem";
        this.fullScreenEditorToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.fullScreenEditorToolStripMenuItem.Text = "Full Screen Editor";
        this.fullScreenEditorToolStripMenuItem.ToolTipText = "Lets you write in a full screen environment. No distractions!";
        this.fullScreenEditorToolStripMenuItem.Click += new System.EventHandler(this.fullScreenEditorToolStripMenuItem_Click);
        // 
        // panelPieces
        // 
        this.panelPieces.Controls.Add(this.table);
        this.panelPieces.Location = new System.Drawing.Point(130, 29);
        this.panelPieces.Name = "panelPieces";
        this.panelPieces.Size = new System.Drawing.Size(361, 382);
        this.panelPieces.TabIndex = 2;
        this.panelPieces.Visible = false;
        // 
        // table
        // 
        this.table.AutoSize = true;
        this.table.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.table.HideToolbar = false;
        this.table.Location = new System.Drawing.Point(24, 16);
        this.table.Name = "table";
        this.table.Size = new System.Drawing.Size(316, 233);
        this.table.TabIndex = 3;
        // 
        // pictureBox
        // 
        this.pictureBox.ContextMenuStrip = this.contextImage;
        this.pictureBox.Location = new System.Drawing.Point(65, 43);
        this.pictureBox.Name = "pictureBox";
        this.pictureBox.Size = new System.Drawing.Size(649, 485);
        this.pictureBox.TabIndex = 1;
        this.pictureBox.TabStop = false;
        this.pictureBox.Visible = false;
        // 
        // contextImage
        // 
        this.contextImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addHotspotToolStripMenuItem});
        this.contextImage.Name = "contextImage";
        this.contextImage.Size = new System.Drawing.Size(143, 26);
        // 
        // addHotspotToolStripMenuItem
        // 
        this.addHotspotToolStripMenuItem.Name = "addHotspotToolStripMenuItem";
        this.addHotspotToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
        this.addHotspotToolStripMenuItem.Text = "Add Hotspot";
        this.addHotspotToolStripMenuItem.Click += new System.EventHandler(this.addHotspotToolStripMenuItem_Click);
        // 
        // toolStripFormat
        // 
        this.toolStripFormat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.buttonBold,
        this.buttonItalic,
        this.buttonUnderline,
        this.buttonStrikeout,
        this.bNewBullets,
        this.toolStripButtonFont,
        this.buttonBackColor,
        this.toolStripSeparator9,
        this.buttonLeft,
        this.buttonCenter,
        this.buttonRight,
        this.toolStripSeparator11,
        this.buttonHeading1,
        this.buttonHeading2,
        this.buttonHeading3,
        this.buttonHeading4,
        this.bNoFormatting,
        this.toolStripSeparator12,
        this.buttonRandomCharacter,
        this.toolStripDropDownButton1,
        this.toolViewCycle,
        this.toolStripSeparator16,
        this.bEditKeyword,
        this.toolStripLabel3,
        this.comboNotebookEdit,
        this.toolStripLabel4,
        this.comboSectionEdit,
        this.toolStripLabel1,
        this.comboSubtypeEdit,
        this.bZoom});
        this.toolStripFormat.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        this.toolStripFormat.Location = new System.Drawing.Point(3, 3);
        this.toolStripFormat.Name = "toolStripFormat";
        this.toolStripFormat.Size = new System.Drawing.Size(684, 46);
        this.toolStripFormat.TabIndex = 2;
        this.toolStripFormat.Text = "toolStrip1";
        this.toolStripFormat.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripFormat_ItemClicked);
        // 
        // buttonBold
        // 
        this.buttonBold.CheckOnClick = true;
        this.buttonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonBold.Image = ((System.Drawing.Image)(resources.GetObject("buttonBold.Image")));
        this.buttonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonBold.Name = "buttonBold";
        this.buttonBold.Size = new System.Drawing.Size(23, 20);
        this.buttonBold.Tag = "format";
        this.buttonBold.Text = "toolStripButton1";
        this.buttonBold.ToolTipText = "Toggles whether the selected text is bold";
        this.buttonBold.Click += new System.EventHandler(this.buttonBold_Click);
        // 
        // buttonItalic
        // 
        this.buttonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonItalic.Image = ((System.Drawing.Image)(resources.GetObject("buttonItalic.Image")));
        this.buttonItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonItalic.Name = "buttonItalic";
        this.buttonItalic.Size = new System.Drawing.Size(23, 20);
        this.buttonItalic.Tag = "format";
        this.buttonItalic.Text = "toolStripButton1";
        this.buttonItalic.ToolTipText = "Toggles whether the selected text is italic";
        this.buttonItalic.Click += new System.EventHandler(this.buttonItalic_Click);
        // 
        // buttonUnderline
        // 
        this.buttonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonUnderline.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnderline.Image")));
        this.buttonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonUnderline.Name = "buttonUnderline";
        this.buttonUnderline.Size = new System.Drawing.Size(23, 20);
        this.buttonUnderline.Tag = "format";
        this.buttonUnderline.Text = "toolStripButton1";
        this.buttonUnderline.ToolTipText = "Toggles whether the selected text is underlined";
        this.buttonUnderline.Click += new System.EventHandler(this.buttonUnderline_Click);
        // 
        // buttonStrikeout
        // 
        this.buttonStrikeout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonStrikeout.Image = ((System.Drawing.Image)(resources.GetObject("buttonStrikeout.Image")));
        this.buttonStrikeout.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonStrikeout.Name = "buttonStrikeout";
        this.buttonStrikeout.Size = new System.Drawing.Size(23, 20);
        this.buttonStrikeout.Tag = "format";
        this.buttonStrikeout.Text = "toolStripButton1";
        this.buttonStrikeout.ToolTipText = "Toggles whether the selected text is struck-out";
        this.buttonStrikeout.Click += new System.EventHandler(this.buttonStrikeout_Click);
        // 
        // bNewBullets
        // 
        this.bNewBullets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bNewBullets.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.normalBulletToolStripMenuItem,
        this.numberBulletToolStripMenuItem});
        this.bNewBullets.Image = global::Oblazo.Properties.Resources.text_list_bullets;
        this.bNewBullets.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bNewBullets.Name = "bNewBullets";
        this.bNewBullets.Size = new System.Drawing.Size(29, 20);
        this.bNewBullets.Text = "toolStripDropDownButton2";
        this.bNewBullets.ToolTipText = "Choose Bullet Type";
        // 
        // normalBulletToolStripMenuItem
        // 
        this.normalBulletToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.normalBulletToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.normalBulletToolStripMenuItem.Image = global::Oblazo.Properties.Resources.bullet_black;
        this.normalBulletToolStripMenuItem.Name = "normalBulletToolStripMenuItem";
        this.normalBulletToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
        this.normalBulletToolStripMenuItem.Text = "Normal Bullet";
        this.normalBulletToolStripMenuItem.ToolTipText = "Plain Bullets";
        this.normalBulletToolStripMenuItem.Click += new System.EventHandler(this.normalBulletToolStripMenuItem_Click);
        // 
        // numberBulletToolStripMenuItem
        // 
        this.numberBulletToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.numberBulletToolStripMenuItem.Image = global::Oblazo.Properties.Resources.text_list_numbers;
        this.numberBulletToolStripMenuItem.Name = "numberBulletToolStripMenuItem";
        this.numberBulletToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
        this.numberBulletToolStripMenuItem.Text = "Number Bullet";
        this.numberBulletToolStripMenuItem.ToolTipText = "Number Bullets";
        this.numberBulletToolStripMenuItem.Click += new System.EventHandler(this.numberBulletToolStripMenuItem_Click);
        // 
        // toolStripButtonFont
        // 
        this.toolStripButtonFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonFont.Image = global::Oblazo.Properties.Resources.text_uppercase;
        this.toolStripButtonFont.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonFont.Name = "toolStripButtonFont";
        this.toolStripButtonFont.Size = new System.Drawing.Size(23, 20);
        this.toolStripButtonFont.Text = "toolStripButton1";
        this.toolStripButtonFont.ToolTipText = "Change Font";
        this.toolStripButtonFont.Click += new System.EventHandler(this.toolStripButtonFont_Click);
        // 
        // buttonBackColor
        // 
        this.buttonBackColor.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.buttonBackColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.backgroundColorToolStripMenuItem,
        this.toolStripSeparator13,
        this.sectionTitleToolStripMenuItem,
        this.blackSectionTitleToolStripMenuItem,
        this.exampleToolStripMenuItem,
        this.linkToolStripMenuItem,
        this.highlightToolStripMenuItem,
        this.toolStripSeparator2,
        this.blackLineToolStripMenuItem});
        this.buttonBackColor.Image = English.color_swatch;
        this.buttonBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonBackColor.Name = "buttonBackColor";
        this.buttonBackColor.Size = new System.Drawing.Size(29, 20);
        this.buttonBackColor.Tag = "format";
        this.buttonBackColor.Text = "Highlighting";
        this.buttonBackColor.ToolTipText = "Changes the background color of the selected text";
        this.buttonBackColor.Click += new System.EventHandler(this.buttonBackColor_Click);
        // 
        // backgroundColorToolStripMenuItem
        // 
        this.backgroundColorToolStripMenuItem.Name = "backgroundColorToolStripMenuItem";
        this.backgroundColorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.backgroundColorToolStripMenuItem.Text = "Background Color";
        this.backgroundColorToolStripMenuItem.Click += new System.EventHandler(this.backgroundColorToolStripMenuItem_Click);
        // 
        // toolStripSeparator13
        // 
        this.toolStripSeparator13.Name = "toolStripSeparator13";
        this.toolStripSeparator13.Size = new System.Drawing.Size(167, 6);
        // 
        // sectionTitleToolStripMenuItem
        // 
        this.sectionTitleToolStripMenuItem.Name = "sectionTitleToolStripMenuItem";
        this.sectionTitleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.sectionTitleToolStripMenuItem.Text = "Section Title";
        this.sectionTitleToolStripMenuItem.Click += new System.EventHandler(this.sectionTitleToolStripMenuItem_Click);
        // 
        // blackSectionTitleToolStripMenuItem
        // 
        this.blackSectionTitleToolStripMenuItem.Name = "blackSectionTitleToolStripMenuItem";
        this.blackSectionTitleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.blackSectionTitleToolStripMenuItem.Text = "Black Section Title";
        this.blackSectionTitleToolStripMenuItem.Click += new System.EventHandler(this.blackSectionTitleToolStripMenuItem_Click);
        // 
        // exampleToolStripMenuItem
        // 
        this.exampleToolStripMenuItem.Name = "exampleToolStripMenuItem";
        this.exampleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.exampleToolStripMenuItem.Text = "Example";
        this.exampleToolStripMenuItem.Click += new System.EventHandler(this.exampleToolStripMenuItem_Click);
        // 
        // linkToolStripMenuItem
        // 
        this.linkToolStripMenuItem.Name = "linkToolStripMenuItem";
        this.linkToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.linkToolStripMenuItem.Text = "Link";
        this.linkToolStripMenuItem.Click += new System.EventHandler(this.linkToolStripMenuItem_Click);
        // 
        // highlightToolStripMenuItem
        // 
        this.highlightToolStripMenuItem.Name = "highlightToolStripMenuItem";
        this.highlightToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.highlightToolStripMenuItem.Text = "Highlight";
        this.highlightToolStripMenuItem.Click += new System.EventHandler(this.highlightToolStripMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
        // 
        // blackLineToolStripMenuItem
        // 
        this.blackLineToolStripMenuItem.Name = "blackLineToolStripMenuItem";
        this.blackLineToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
        this.blackLineToolStripMenuItem.Text = "Black Line";
        this.blackLineToolStripMenuItem.Click += new System.EventHandler(this.blackLineToolStripMenuItem_Click);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new System.Drawing.Size(6, 23);
        // 
        // buttonLeft
        // 
        this.buttonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Image")));
        this.buttonLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonLeft.Name = "buttonLeft";
        this.buttonLeft.Size = new System.Drawing.Size(23, 20);
        this.buttonLeft.Tag = "format";
        this.buttonLeft.Text = "toolStripButton1";
        this.buttonLeft.ToolTipText = "Left justify text";
        this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
        // 
        // buttonCenter
        // 
        this.buttonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonCenter.Image = ((System.Drawing.Image)(resources.GetObject("buttonCenter.Image")));
        this.buttonCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonCenter.Name = "buttonCenter";
        this.buttonCenter.Size = new System.Drawing.Size(23, 20);
        this.buttonCenter.Tag = "format";
        this.buttonCenter.Text = "toolStripButton1";
        this.buttonCenter.ToolTipText = "Center text";
        this.buttonCenter.Click += new System.EventHandler(this.buttonCenter_Click);
        // 
        // buttonRight
        // 
        this.buttonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonRight.Image")));
        this.buttonRight.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonRight.Name = "buttonRight";
        this.buttonRight.Size = new System.Drawing.Size(23, 20);
        this.buttonRight.Tag = "format";
        this.buttonRight.Text = "toolStripButton1";
        this.buttonRight.ToolTipText = "Right justify text";
        this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
        // 
        // toolStripSeparator11
        // 
        this.toolStripSeparator11.Name = "toolStripSeparator11";
        this.toolStripSeparator11.Size = new System.Drawing.Size(6, 23);
        // 
        // buttonHeading1
        // 
        this.buttonHeading1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonHeading1.Image = ((System.Drawing.Image)(resources.GetObject("buttonHeading1.Image")));
        this.buttonHeading1.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonHeading1.Name = "buttonHeading1";
        this.buttonHeading1.Size = new System.Drawing.Size(23, 20);
        this.buttonHeading1.Tag = "format";
        this.buttonHeading1.Text = "toolStripButton2";
        this.buttonHeading1.ToolTipText = "Apply the Heading 1 style defined in Options";
        this.buttonHeading1.Click += new System.EventHandler(this.buttonHeading1_Click);
        // 
        // buttonHeading2
        // 
        this.buttonHeading2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonHeading2.Image = ((System.Drawing.Image)(resources.GetObject("buttonHeading2.Image")));
        this.buttonHeading2.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonHeading2.Name = "buttonHeading2";
        this.buttonHeading2.Size = new System.Drawing.Size(23, 20);
        this.buttonHeading2.Tag = "format";
        this.buttonHeading2.Text = "toolStripButton2";
        this.buttonHeading2.ToolTipText = "Apply the Heading 2 style defined in Options";
        this.buttonHeading2.Click += new System.EventHandler(this.buttonHeading2_Click);
        // 
        // buttonHeading3
        // 
        this.buttonHeading3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonHeading3.Image = ((System.Drawing.Image)(resources.GetObject("buttonHeading3.Image")));
        this.buttonHeading3.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonHeading3.Name = "buttonHeading3";
        this.buttonHeading3.Size = new System.Drawing.Size(23, 20);
        this.buttonHeading3.Tag = "format";
        this.buttonHeading3.Text = "toolStripButton3";
        this.buttonHeading3.ToolTipText = "Apply the Heading 3 style defined in Options";
        this.buttonHeading3.Click += new System.EventHandler(this.buttonHeading3_Click);
        // 
        // buttonHeading4
        // 
        this.buttonHeading4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.buttonHeading4.Image = ((System.Drawing.Image)(resources.GetObject("buttonHeading4.Image")));
        this.buttonHeading4.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonHeading4.Name = "buttonHeading4";
        this.buttonHeading4.Size = new System.Drawing.Size(23, 20);
        this.buttonHeading4.Tag = "format";
        this.buttonHeading4.Text = "toolStripButton4";
        this.buttonHeading4.ToolTipText = "Apply the Heading 4 style defined in Options";
        this.buttonHeading4.Click += new System.EventHandler(this.buttonHeading4_Click);
        // 
        // bNoFormatting
        // 
        this.bNoFormatting.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.bNoFormatting.Image = English.text_dropcaps;
        this.bNoFormatting.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bNoFormatting.Name = "bNoFormatting";
        this.bNoFormatting.Size = new System.Drawing.Size(23, 20);
        this.bNoFormatting.Text = "Set text to default formatting";
        this.bNoFormatting.ToolTipText = "Set to default font";
        this.bNoFormatting.Click += new System.EventHandler(this.bNoFormatting_Click);
        // 
        // toolStripSeparator12
        // 
        this.toolStripSeparator12.Name = "toolStripSeparator12";
        this.toolStripSeparator12.Size = new System.Drawing.Size(6, 23);
        // 
        // buttonRandomCharacter
        // 
        this.buttonRandomCharacter.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.buttonRandomCharacter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.generatePersonalityToolStripMenuItem});
        this.buttonRandomCharacter.Image = English.user_red;
        this.buttonRandomCharacter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.buttonRandomCharacter.Name = "buttonRandomCharacter";
        this.buttonRandomCharacter.Size = new System.Drawing.Size(29, 20);
        this.buttonRandomCharacter.Text = "Randomize Character";
        this.buttonRandomCharacter.ToolTipText = "Generate random character";
        this.buttonRandomCharacter.Click += new System.EventHandler(this.buttonRandomCharacter_Click);
        // 
        // generatePersonalityToolStripMenuItem
        // 
        this.generatePersonalityToolStripMenuItem.Name = "generatePersonalityToolStripMenuItem";
        this.generatePersonalityToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
        this.generatePersonalityToolStripMenuItem.Text = "Generate Personality";
        this.generatePersonalityToolStripMenuItem.Click += new System.EventHandler(this.generatePersonalityToolStripMenuItem_Click);
        // 
        // toolStripDropDownButton1
        // 
        this.toolStripDropDownButton1.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem1,
        this.toolStripSeparator15,
        this.toolStripMenuItem2,
        this.toolStripMenuItem3,
        this.toolStripMenuItem4,
        this.toolStripMenuItem5});
        this.toolStripDropDownButton1.Image = English.link2;
        this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
        this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 20);
        this.toolStripDropDownButton1.Text = "Linking";
        this.toolStripDropDownButton1.ToolTipText = "Various linking options";
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
        this.toolStripMenuItem1.Text = "Insert Quick Bookmark";
        this.toolStripMenuItem1.Click += new System.EventHandler(this.insertQuickBookmarkToolStripMenuItem_Click);
        // 
        // toolStripSeparator15
        // 
        this.toolStripSeparator15.Name = "toolStripSeparator15";
        this.toolStripSeparator15.Size = new System.Drawing.Size(191, 6);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.Size = new System.Drawing.Size(194, 22);
        this.toolStripMenuItem2.Text = "Create Link";
        this.toolStripMenuItem2.Click += new System.EventHandler(this.contextCreateLink_Click);
        // 
        // toolStripMenuItem3
        // 
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.Size = new System.Drawing.Size(194, 22);
        this.toolStripMenuItem3.Text = "Create File Link";
        this.toolStripMenuItem3.Click += new System.EventHandler(this.contextFileLinkToolStripMenuItem_Click);
        // 
        // toolStripMenuItem4
        // 
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Size = new System.Drawing.Size(194, 22);
        this.toolStripMenuItem4.Text = "Create Web Link";
        this.toolStripMenuItem4.Click += new System.EventHandler(this.contextWebLinkToolStripMenuItem_Click);
        // 
        // toolStripMenuItem5
        // 
        this.toolStripMenuItem5.Name = "toolStripMenuItem5";
        this.toolStripMenuItem5.Size = new System.Drawing.Size(194, 22);
        this.toolStripMenuItem5.Text = "Advanced Linking";
        this.toolStripMenuItem5.Click += new System.EventHandler(this.advancedLinkingToolStripMenuItem_Click);
        // 
        // toolViewCycle
        // 
        this.toolViewCycle.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.toolViewCycle.Enabled = false;
        this.toolViewCycle.Image = English.pictures;
        this.toolViewCycle.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolViewCycle.Name = "toolViewCycle";
        this.toolViewCycle.Size = new System.Drawing.Size(23, 20);
        this.toolViewCycle.Text = "Cycle Views";
        this.toolViewCycle.ToolTipText = "Cycle through various view options";
        this.toolViewCycle.Click += new System.EventHandler(this.toolViewCycle_Click);
        // 
        // toolStripSeparator16
        // 
        this.toolStripSeparator16.Name = "toolStripSeparator16";
        this.toolStripSeparator16.Size = new System.Drawing.Size(6, 23);
        // 
        // bEditKeyword
        // 
        this.bEditKeyword.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.bEditKeyword.Image = English.key_add;
        this.bEditKeyword.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bEditKeyword.Name = "bEditKeyword";
        this.bEditKeyword.Size = new System.Drawing.Size(23, 20);
        this.bEditKeyword.Text = "Add Keyword";
        this.bEditKeyword.ToolTipText = "Add keywords to this page. Keywords help you find pages after they have been adde" +
        "d.";
        this.bEditKeyword.Click += new System.EventHandler(this.buttonEditKeywords_Click);
        // 
        // toolStripLabel3
        // 
        this.toolStripLabel3.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.toolStripLabel3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.toolStripLabel3.Image = global::Oblazo.Properties.Resources.book_open;
        this.toolStripLabel3.Name = "toolStripLabel3";
        this.toolStripLabel3.Size = new System.Drawing.Size(16, 16);
        this.toolStripLabel3.Text = "Notebook";
        this.toolStripLabel3.ToolTipText = "Select Notebook";
        // 
        // comboNotebookEdit
        // 
        this.comboNotebookEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboNotebookEdit.MaxDropDownItems = 15;
        this.comboNotebookEdit.Name = "comboNotebookEdit";
        this.comboNotebookEdit.Size = new System.Drawing.Size(100, 23);
        this.comboNotebookEdit.Sorted = true;
        this.comboNotebookEdit.SelectedIndexChanged += new System.EventHandler(this.comboNotebookEdit_SelectedIndexChanged);
        // 
        // toolStripLabel4
        // 
        this.toolStripLabel4.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.toolStripLabel4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.toolStripLabel4.Image = global::Oblazo.Properties.Resources.folder;
        this.toolStripLabel4.Name = "toolStripLabel4";
        this.toolStripLabel4.Size = new System.Drawing.Size(16, 16);
        this.toolStripLabel4.Text = "Section";
        this.toolStripLabel4.ToolTipText = "Select Section";
        // 
        // comboSectionEdit
        // 
        this.comboSectionEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboSectionEdit.MaxDropDownItems = 15;
        this.comboSectionEdit.Name = "comboSectionEdit";
        this.comboSectionEdit.Size = new System.Drawing.Size(100, 23);
        this.comboSectionEdit.Sorted = true;
        this.comboSectionEdit.SelectedIndexChanged += new System.EventHandler(this.comboSectionEdit_SelectedIndexChanged);
        // 
        // toolStripLabel1
        // 
        this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.toolStripLabel1.Name = "toolStripLabel1";
        this.toolStripLabel1.Size = new System.Drawing.Size(50, 15);
        this.toolStripLabel1.Text = "Subtype";
        // 
        // comboSubtypeEdit
        // 
        this.comboSubtypeEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboSubtypeEdit.MaxDropDownItems = 15;
        this.comboSubtypeEdit.Name = "comboSubtypeEdit";
        this.comboSubtypeEdit.Size = new System.Drawing.Size(100, 23);
        this.comboSubtypeEdit.SelectedIndexChanged += new System.EventHandler(this.comboSubtypeEdit_SelectedIndexChanged);
        // 
        // bZoom
        // 
        this.bZoom.DisplayStyle = global::Oblazo.Properties.Settings.Default.UserModeAll;
        this.bZoom.Image = English.zoom;
        this.bZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bZoom.Name = "bZoom";
        this.bZoom.Size = new System.Drawing.Size(23, 20);
        this.bZoom.Text = "Toggle different zoom levels";
        this.bZoom.Click += new System.EventHandler(this.bZoom_Click);
        // 
        // tabObject
        // 
        this.tabObject.Controls.Add(this.toolStripLinks);
        this.tabObject.Controls.Add(this.panelHoursSpent);
        this.tabObject.Controls.Add(this.propertyGrid1);
        this.tabObject.Controls.Add(this.toolStrip2);
        this.tabObject.Controls.Add(this.groupBox2);
        this.tabObject.Location = new System.Drawing.Point(4, 22);
        this.tabObject.Name = "tabObject";
        this.tabObject.Padding = new System.Windows.Forms.Padding(3);
        this.tabObject.Size = new System.Drawing.Size(690, 560);
        this.tabObject.TabIndex = 1;
        this.tabObject.Tag = "tabObject";
        this.tabObject.Text = "Details";
        this.tabObject.UseVisualStyleBackColor = true;
        // 
        // toolStripLinks
        // 
        this.toolStripLinks.AutoSize = false;
        this.toolStripLinks.Dock = System.Windows.Forms.DockStyle.Fill;
        this.toolStripLinks.ImageScalingSize = new System.Drawing.Size(48, 48);
        this.toolStripLinks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripPagesLinkLabel});
        this.toolStripLinks.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        this.toolStripLinks.Location = new System.Drawing.Point(439, 181);
        this.toolStripLinks.Name = "toolStripLinks";
        this.toolStripLinks.ShowItemToolTips = false;
        this.toolStripLinks.Size = new System.Drawing.Size(248, 376);
        this.toolStripLinks.TabIndex = 0;
        this.toolStripLinks.Text = "toolStrip1";
        // 
        // toolStripPagesLinkLabel
        // 
        this.toolStripPagesLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.toolStripPagesLinkLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.toolStripPagesLinkLabel.Name = "toolStripPagesLinkLabel";
        this.toolStripPagesLinkLabel.Size = new System.Drawing.Size(148, 13);
        this.toolStripPagesLinkLabel.Text = "Pages linked to this page";
        // 
        // panelHoursSpent
        // 
        this.panelHoursSpent.Controls.Add(this.buttonJumpWeb);
        this.panelHoursSpent.Controls.Add(this.textBoxClues);
        this.panelHoursSpent.Controls.Add(this.label3);
        this.panelHoursSpent.Controls.Add(this.labelFinishedOn);
        this.panelHoursSpent.Controls.Add(this.labelFinishedOnCaption);
        this.panelHoursSpent.Controls.Add(this.labelHoursSpent);
        this.panelHoursSpent.Controls.Add(this.labelHoursSpentCaption);
        this.panelHoursSpent.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHoursSpent.Location = new System.Drawing.Point(439, 38);
        this.panelHoursSpent.Name = "panelHoursSpent";
        this.panelHoursSpent.Size = new System.Drawing.Size(248, 143);
        this.panelHoursSpent.TabIndex = 20;
        // 
        // buttonJumpWeb
        // 
        this.buttonJumpWeb.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.buttonJumpWeb.Location = new System.Drawing.Point(0, 120);
        this.buttonJumpWeb.Name = "buttonJumpWeb";
        this.buttonJumpWeb.Size = new System.Drawing.Size(248, 23);
        this.buttonJumpWeb.TabIndex = 6;
        this.buttonJumpWeb.Text = "Jump to Webpage";
        this.buttonJumpWeb.UseVisualStyleBackColor = true;
        this.buttonJumpWeb.Click += new System.EventHandler(this.buttonJump_Click);
        // 
        // textBoxClues
        // 
        this.textBoxClues.Enabled = false;
        this.textBoxClues.Location = new System.Drawing.Point(94, 60);
        this.textBoxClues.Name = "textBoxClues";
        this.textBoxClues.Size = new System.Drawing.Size(136, 20);
        this.textBoxClues.TabIndex = 5;
        this.toolTip1.SetToolTip(this.textBoxClues, "Enter list of clues in \'Source\' to match the \'On\' field from the Dashboard (i.e.," +
        " Fun Facts, Facts of Fun, Fun)");
        // 
        // label3
        // 
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label3.Location = new System.Drawing.Point(6, 61);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(53, 23);
        this.label3.TabIndex = 4;
        this.label3.Text = "Clues";
        // 
        // labelFinishedOn
        // 
        this.labelFinishedOn.AutoSize = true;
        this.labelFinishedOn.Location = new System.Drawing.Point(91, 31);
        this.labelFinishedOn.Name = "labelFinishedOn";
        this.labelFinishedOn.Size = new System.Drawing.Size(13, 13);
        this.labelFinishedOn.TabIndex = 3;
        this.labelFinishedOn.Text = "0";
        // 
        // labelFinishedOnCaption
        // 
        this.labelFinishedOnCaption.AutoSize = true;
        this.labelFinishedOnCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelFinishedOnCaption.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelFinishedOnCaption.Location = new System.Drawing.Point(6, 31);
        this.labelFinishedOnCaption.Name = "labelFinishedOnCaption";
        this.labelFinishedOnCaption.Size = new System.Drawing.Size(74, 13);
        this.labelFinishedOnCaption.TabIndex = 2;
        this.labelFinishedOnCaption.Text = "Finished On";
        // 
        // labelHoursSpent
        // 
        this.labelHoursSpent.AutoSize = true;
        this.labelHoursSpent.Location = new System.Drawing.Point(91, 8);
        this.labelHoursSpent.Name = "labelHoursSpent";
        this.labelHoursSpent.Size = new System.Drawing.Size(13, 13);
        this.labelHoursSpent.TabIndex = 1;
        this.labelHoursSpent.Text = "0";
        // 
        // labelHoursSpentCaption
        // 
        this.labelHoursSpentCaption.AutoSize = true;
        this.labelHoursSpentCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelHoursSpentCaption.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelHoursSpentCaption.Location = new System.Drawing.Point(6, 8);
        this.labelHoursSpentCaption.Name = "labelHoursSpentCaption";
        this.labelHoursSpentCaption.Size = new System.Drawing.Size(71, 13);
        this.labelHoursSpentCaption.TabIndex = 0;
        this.labelHoursSpentCaption.Text = "Time Spent";
        // 
        // toolStrip2
        // 
        this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripLabel2,
        this.comboDevice});
        this.toolStrip2.Location = new System.Drawing.Point(3, 13);
        this.toolStrip2.Name = "toolStrip2";
        this.toolStrip2.Size = new System.Drawing.Size(684, 25);
        this.toolStrip2.TabIndex = 19;
        this.toolStrip2.Text = "toolStrip2";
        // 
        // toolStripLabel2
        // 
        this.toolStripLabel2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.toolStripLabel2.Name = "toolStripLabel2";
        this.toolStripLabel2.Size = new System.Drawing.Size(42, 22);
        this.toolStripLabel2.Text = "Device";
        // 
        // comboDevice
        // 
        this.comboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboDevice.MaxDropDownItems = 15;
        this.comboDevice.Name = "comboDevice";
        this.comboDevice.Size = new System.Drawing.Size(100, 25);
        this.comboDevice.ToolTipText = "Only advanced users should set this. Please refer to Help for more details";
        this.comboDevice.SelectedIndexChanged += new System.EventHandler(this.comboDevice_SelectedIndexChanged);
        // 
        // groupBox2
        // 
        this.groupBox2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
        this.groupBox2.Location = new System.Drawing.Point(3, 3);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(684, 10);
        this.groupBox2.TabIndex = 18;
        this.groupBox2.TabStop = false;
        // 
        // tabNewSubmission
        // 
        this.tabNewSubmission.Controls.Add(this.submissionMainControl1);
        this.tabNewSubmission.Location = new System.Drawing.Point(4, 22);
        this.tabNewSubmission.Name = "tabNewSubmission";
        this.tabNewSubmission.Padding = new System.Windows.Forms.Padding(3);
        this.tabNewSubmission.Size = new System.Drawing.Size(690, 560);
        this.tabNewSubmission.TabIndex = 3;
        this.tabNewSubmission.Tag = "tabNewSubmission";
        this.tabNewSubmission.Text = "Submissions";
        this.tabNewSubmission.UseVisualStyleBackColor = true;
        // 
        // submissionMainControl1
        // 
        this.submissionMainControl1.AutoScroll = true;
        this.submissionMainControl1.BackColor = System.Drawing.Color.Black;
        this.submissionMainControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.submissionMainControl1.Location = new System.Drawing.Point(3, 3);
        this.submissionMainControl1.Name = "submissionMainControl1";
        this.submissionMainControl1.PageSave = true;
        this.submissionMainControl1.Size = new System.Drawing.Size(684, 554);
        this.submissionMainControl1.TabIndex = 0;
        this.submissionMainControl1.Load += new System.EventHandler(this.submissionMainControl1_Load);
        // 
        // panelBookmark
        // 
        this.panelBookmark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelBookmark.Controls.Add(this.panelDivider1);
        this.panelBookmark.Controls.Add(this.bookmarkpanel1);
        this.panelBookmark.Controls.Add(this.label7);
        this.panelBookmark.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelBookmark.Location = new System.Drawing.Point(0, 0);
        this.panelBookmark.Name = "panelBookmark";
        this.panelBookmark.Size = new System.Drawing.Size(136, 584);
        this.panelBookmark.TabIndex = 1;
        // 
        // panelDivider1
        // 
        this.panelDivider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelDivider1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelDivider1.Location = new System.Drawing.Point(0, 13);
        this.panelDivider1.Name = "panelDivider1";
        this.panelDivider1.Size = new System.Drawing.Size(134, 1);
        this.panelDivider1.TabIndex = 32;
        // 
        // bookmarkpanel1
        // 
        this.bookmarkpanel1.backListColor = System.Drawing.SystemColors.Window;
        this.bookmarkpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.bookmarkpanel1.foreListColor = System.Drawing.SystemColors.WindowText;
        this.bookmarkpanel1.Location = new System.Drawing.Point(0, 13);
        this.bookmarkpanel1.Name = "bookmarkpanel1";
        this.bookmarkpanel1.Size = new System.Drawing.Size(134, 569);
        this.bookmarkpanel1.TabIndex = 0;
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Dock = System.Windows.Forms.DockStyle.Top;
        this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label7.Location = new System.Drawing.Point(0, 0);
        this.label7.Margin = new System.Windows.Forms.Padding(3);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(69, 13);
        this.label7.TabIndex = 1;
        this.label7.Text = "Bookmarks";
        this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // openLinkFile
        // 
        this.openLinkFile.Filter = "All Files (*.*)|*.*";
        // 
        // toolTip1
        // 
        this.toolTip1.IsBalloon = true;
        this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
        this.toolTip1.ToolTipTitle = "Tip";
        this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
        // 
        // linkLabel1
        // 
        this.linkLabel1.AutoSize = true;
        this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.linkLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.linkLabel1.LinkColor = System.Drawing.SystemColors.ActiveCaption;
        this.linkLabel1.Location = new System.Drawing.Point(0, 331);
        this.linkLabel1.Name = "linkLabel1";
        this.linkLabel1.Size = new System.Drawing.Size(80, 13);
        this.linkLabel1.TabIndex = 33;
        this.linkLabel1.TabStop = true;
        this.linkLabel1.Text = "Search Options";
        this.toolTip1.SetToolTip(this.linkLabel1, "Expand this option to choose options to search across all pages for specific text" +
        "");
        this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
        // 
        // labelFilter
        // 
        this.labelFilter.AutoSize = true;
        this.labelFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.labelFilter.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelFilter.LinkColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelFilter.Location = new System.Drawing.Point(0, 417);
        this.labelFilter.Name = "labelFilter";
        this.labelFilter.Size = new System.Drawing.Size(68, 13);
        this.labelFilter.TabIndex = 34;
        this.labelFilter.TabStop = true;
        this.labelFilter.Text = "Filter Options";
        this.toolTip1.SetToolTip(this.labelFilter, "Expand this option to filter the list of pages in the list box (above)");
        this.labelFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.buttonToggleQuery_Click);
        // 
        // linkReset
        // 
        this.linkReset.AutoSize = true;
        this.linkReset.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.linkReset.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.linkReset.LinkColor = System.Drawing.SystemColors.ActiveCaption;
        this.linkReset.Location = new System.Drawing.Point(0, 571);
        this.linkReset.Name = "linkReset";
        this.linkReset.Size = new System.Drawing.Size(60, 13);
        this.linkReset.TabIndex = 37;
        this.linkReset.TabStop = true;
        this.linkReset.Text = "Reset Filter";
        this.toolTip1.SetToolTip(this.linkReset, "Click this to reset all search and filter options");
        this.linkReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReset_LinkClicked);
        // 
        // linkDetails
        // 
        this.linkDetails.AutoSize = true;
        this.linkDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.linkDetails.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.linkDetails.LinkColor = System.Drawing.SystemColors.ActiveCaption;
        this.linkDetails.Location = new System.Drawing.Point(0, 208);
        this.linkDetails.Name = "linkDetails";
        this.linkDetails.Size = new System.Drawing.Size(69, 13);
        this.linkDetails.TabIndex = 36;
        this.linkDetails.TabStop = true;
        this.linkDetails.Text = "Show Details";
        this.toolTip1.SetToolTip(this.linkDetails, "Expand this option to choose options to search across all pages for specific text" +
        "");
        this.linkDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDetails_LinkClicked);
        // 
        // detaillabel
        // 
        this.detaillabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.detaillabel.Location = new System.Drawing.Point(0, 0);
        this.detaillabel.Name = "detaillabel";
        this.detaillabel.Size = new System.Drawing.Size(157, 110);
        this.detaillabel.TabIndex = 32;
        this.toolTip1.SetToolTip(this.detaillabel, "Detailed description");
        // 
        // bTriggerTextSearch
        // 
        this.bTriggerTextSearch.Dock = System.Windows.Forms.DockStyle.Right;
        this.bTriggerTextSearch.Image = global::Oblazo.Properties.Resources.application_go;
        this.bTriggerTextSearch.Location = new System.Drawing.Point(135, 0);
        this.bTriggerTextSearch.Name = "bTriggerTextSearch";
        this.bTriggerTextSearch.Size = new System.Drawing.Size(22, 23);
        this.bTriggerTextSearch.TabIndex = 33;
        this.toolTip1.SetToolTip(this.bTriggerTextSearch, "Refresh List");
        this.bTriggerTextSearch.UseVisualStyleBackColor = true;
        this.bTriggerTextSearch.Click += new System.EventHandler(this.bTriggerTextSearch_Click);
        // 
        // label1
        // 
        this.label1.Dock = System.Windows.Forms.DockStyle.Left;
        this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label1.Image = global::Oblazo.Properties.Resources.book_open;
        this.label1.Location = new System.Drawing.Point(0, 0);
        this.label1.Name = "label1";
        this.label1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.label1.Size = new System.Drawing.Size(22, 24);
        this.label1.TabIndex = 16;
        this.label1.Tag = "labelNotebook";
        this.label1.Text = "   ";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip1.SetToolTip(this.label1, "Notebook");
        // 
        // comboSection
        // 
        this.comboSection.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboSection.Enabled = false;
        this.comboSection.FormattingEnabled = true;
        this.comboSection.Items.AddRange(new object[] {
        "All",
        "Writing"});
        this.comboSection.Location = new System.Drawing.Point(46, 0);
        this.comboSection.Name = "comboSection";
        this.comboSection.Size = new System.Drawing.Size(111, 21);
        this.comboSection.Sorted = true;
        this.comboSection.TabIndex = 16;
        this.toolTip1.SetToolTip(this.comboSection, "Notebooks contain sections. Each section contains a group of pages");
        this.comboSection.SelectedIndexChanged += new System.EventHandler(this.comboTextFilter_TextChanged);
        // 
        // labelSection
        // 
        this.labelSection.Dock = System.Windows.Forms.DockStyle.Left;
        this.labelSection.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.labelSection.Image = global::Oblazo.Properties.Resources.folder;
        this.labelSection.Location = new System.Drawing.Point(0, 0);
        this.labelSection.Name = "labelSection";
        this.labelSection.Size = new System.Drawing.Size(46, 30);
        this.labelSection.TabIndex = 18;
        this.labelSection.Tag = "textSection";
        this.labelSection.Text = "     ";
        this.toolTip1.SetToolTip(this.labelSection, "Section");
        // 
        // contextHotspot
        // 
        this.contextHotspot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.menuItem1,
        this.menuItem2});
        this.contextHotspot.Popup += new System.EventHandler(this.contextHotspot_Popup);
        // 
        // menuItem1
        // 
        this.menuItem1.Index = 0;
        this.menuItem1.Text = "Delete Link";
        this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
        // 
        // menuItem2
        // 
        this.menuItem2.Index = 1;
        this.menuItem2.Text = "Edit Link";
        this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
        // 
        // panelIndex
        // 
        this.panelIndex.Controls.Add(this.panelIndexUpper);
        this.panelIndex.Controls.Add(this.panelQuery);
        this.panelIndex.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelIndex.Location = new System.Drawing.Point(0, 0);
        this.panelIndex.Name = "panelIndex";
        this.panelIndex.Size = new System.Drawing.Size(157, 571);
        this.panelIndex.TabIndex = 0;
        // 
        // panelIndexUpper
        // 
        this.panelIndexUpper.Controls.Add(this.listTOC);
        this.panelIndexUpper.Controls.Add(this.linkDetails);
        this.panelIndexUpper.Controls.Add(this.panelDetails);
        this.panelIndexUpper.Controls.Add(this.linkLabel1);
        this.panelIndexUpper.Controls.Add(this.panelSearch);
        this.panelIndexUpper.Controls.Add(this.panelDivider2);
        this.panelIndexUpper.Controls.Add(this.labelFilter);
        this.panelIndexUpper.Controls.Add(this.panel2);
        this.panelIndexUpper.Controls.Add(this.panel1);
        this.panelIndexUpper.Controls.Add(this.labelCount);
        this.panelIndexUpper.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelIndexUpper.Location = new System.Drawing.Point(0, 0);
        this.panelIndexUpper.Name = "panelIndexUpper";
        this.panelIndexUpper.Size = new System.Drawing.Size(157, 430);
        this.panelIndexUpper.TabIndex = 27;
        // 
        // panelDetails
        // 
        this.panelDetails.Controls.Add(this.detaillabel);
        this.panelDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelDetails.Location = new System.Drawing.Point(0, 221);
        this.panelDetails.Name = "panelDetails";
        this.panelDetails.Size = new System.Drawing.Size(157, 110);
        this.panelDetails.TabIndex = 35;
        this.panelDetails.Visible = false;
        // 
        // panelSearch
        // 
        this.panelSearch.Controls.Add(this.panelTextSearch);
        this.panelSearch.Controls.Add(this.label11);
        this.panelSearch.Controls.Add(this.comboTextSearchType);
        this.panelSearch.Controls.Add(this.label10);
        this.panelSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelSearch.Location = new System.Drawing.Point(0, 344);
        this.panelSearch.Name = "panelSearch";
        this.panelSearch.Size = new System.Drawing.Size(157, 73);
        this.panelSearch.TabIndex = 32;
        this.panelSearch.Visible = false;
        // 
        // panelTextSearch
        // 
        this.panelTextSearch.Controls.Add(this.comboTextFilter);
        this.panelTextSearch.Controls.Add(this.bTriggerTextSearch);
        this.panelTextSearch.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelTextSearch.Location = new System.Drawing.Point(0, 47);
        this.panelTextSearch.Name = "panelTextSearch";
        this.panelTextSearch.Size = new System.Drawing.Size(157, 23);
        this.panelTextSearch.TabIndex = 34;
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Dock = System.Windows.Forms.DockStyle.Top;
        this.label11.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label11.Location = new System.Drawing.Point(0, 34);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(92, 13);
        this.label11.TabIndex = 32;
        this.label11.Tag = "textSection";
        this.label11.Text = "Text to Search for";
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Dock = System.Windows.Forms.DockStyle.Top;
        this.label10.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.label10.Location = new System.Drawing.Point(0, 0);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(88, 13);
        this.label10.TabIndex = 31;
        this.label10.Tag = "textSection";
        this.label10.Text = "Search for what?";
        // 
        // panelDivider2
        // 
        this.panelDivider2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelDivider2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelDivider2.Location = new System.Drawing.Point(0, 67);
        this.panelDivider2.Name = "panelDivider2";
        this.panelDivider2.Size = new System.Drawing.Size(157, 1);
        this.panelDivider2.TabIndex = 31;
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.comboSection);
        this.panel2.Controls.Add(this.labelSection);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel2.Location = new System.Drawing.Point(0, 37);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(157, 30);
        this.panel2.TabIndex = 38;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.comboNotebook);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 13);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(157, 24);
        this.panel1.TabIndex = 37;
        this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
        // 
        // panelSide
        // 
        this.panelSide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelSide.Controls.Add(this.panelIndex);
        this.panelSide.Controls.Add(this.linkReset);
        this.panelSide.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelSide.Location = new System.Drawing.Point(850, 36);
        this.panelSide.Name = "panelSide";
        this.panelSide.Size = new System.Drawing.Size(159, 586);
        this.panelSide.TabIndex = 14;
        // 
        // splitter1
        // 
        this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
        this.splitter1.Location = new System.Drawing.Point(843, 36);
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new System.Drawing.Size(7, 586);
        this.splitter1.TabIndex = 15;
        this.splitter1.TabStop = false;
        // 
        // panelBook2
        // 
        this.panelBook2.BackColor = System.Drawing.SystemColors.Control;
        this.panelBook2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelBook2.Controls.Add(this.panelBookmark);
        this.panelBook2.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelBook2.Location = new System.Drawing.Point(705, 36);
        this.panelBook2.Name = "panelBook2";
        this.panelBook2.Size = new System.Drawing.Size(138, 586);
        this.panelBook2.TabIndex = 16;
        this.panelBook2.Visible = false;
        // 
        // splitter2
        // 
        this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
        this.splitter2.Location = new System.Drawing.Point(698, 36);
        this.splitter2.Name = "splitter2";
        this.splitter2.Size = new System.Drawing.Size(7, 586);
        this.splitter2.TabIndex = 17;
        this.splitter2.TabStop = false;
        this.splitter2.Visible = false;
        // 
        // labelRetired
        // 
        this.labelRetired.BackColor = System.Drawing.Color.Red;
        this.labelRetired.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelRetired.ForeColor = System.Drawing.Color.Gold;
        this.labelRetired.Location = new System.Drawing.Point(0, 0);
        this.labelRetired.Name = "labelRetired";
        this.labelRetired.Size = new System.Drawing.Size(1009, 13);
        this.labelRetired.TabIndex = 18;
        this.labelRetired.Text = "This page has been retired";
        this.labelRetired.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labelRetired.Visible = false;
        this.labelRetired.Click += new System.EventHandler(this.labelRetired_Click);
        // 
        // copyPasteContextMenu1
        // 
        this.copyPasteContextMenu1.Name = "copyPasteContextMenu1";
        this.copyPasteContextMenu1.Size = new System.Drawing.Size(123, 126);
        // 
        // MdiMainForm
        // 
        this.AllowDrop = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1009, 622);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.splitter2);
        this.Controls.Add(this.panelBook2);
        this.Controls.Add(this.splitter1);
        this.Controls.Add(this.panelSide);
        this.Controls.Add(this.toolStripFormatting);
        this.Controls.Add(this.labelRetired);
        this.Name = "mdi";
        this.Deactivate += new System.EventHandler(this.mdi_Deactivate);
        this.Load += new System.EventHandler(this.mdi_Load);
        this.Activated += new System.EventHandler(this.mdi_Activated);
        this.DragDrop += new System.Windows.Forms.DragEventHandler(this.mdi_DragDrop);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mdi_FormClosed);
        this.DragEnter += new System.Windows.Forms.DragEventHandler(this.mdi_DragEnter);
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mdi_KeyUp);
        this.DragOver += new System.Windows.Forms.DragEventHandler(this.mdi_DragOver);
        this.toolStripFormatting.ResumeLayout(false);
        this.toolStripFormatting.PerformLayout();
        this.panelQuery.ResumeLayout(false);
        this.panelQuery.PerformLayout();
        this.panel4.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tabs.ResumeLayout(false);
        this.tabs.PerformLayout();
        this.panelPageTextOrOther.ResumeLayout(false);
        this.contextRichText.ResumeLayout(false);
        this.panelPieces.ResumeLayout(false);
        this.panelPieces.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
        this.contextImage.ResumeLayout(false);
        this.toolStripFormat.ResumeLayout(false);
        this.toolStripFormat.PerformLayout();
        this.tabObject.ResumeLayout(false);
        this.tabObject.PerformLayout();
        this.toolStripLinks.ResumeLayout(false);
        this.toolStripLinks.PerformLayout();
        this.panelHoursSpent.ResumeLayout(false);
        this.panelHoursSpent.PerformLayout();
        this.toolStrip2.ResumeLayout(false);
        this.toolStrip2.PerformLayout();
        this.tabNewSubmission.ResumeLayout(false);
        this.panelBookmark.ResumeLayout(false);
        this.panelBookmark.PerformLayout();
        this.panelIndex.ResumeLayout(false);
        this.panelIndexUpper.ResumeLayout(false);
        this.panelIndexUpper.PerformLayout();
        this.panelDetails.ResumeLayout(false);
        this.panelSearch.ResumeLayout(false);
        this.panelSearch.PerformLayout();
        this.panelTextSearch.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panelSide.ResumeLayout(false);
        this.panelSide.PerformLayout();
        this.panelBook2.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
