/*
 * Runs the program's main MDI window. It loads add-ins, shows a splash box while paths, log and
 * page index are set up, and opens the dashboard. After that it serves the menus, header toolbar,
 * shortcuts, drag and drop, printing, export and backup. Most handlers either pass an ActionType
 * to _CORE_HandleUserInterfaceAction or forward an MdiAction to the child returned by
 * _CORE_GetActiveChild, where the notebook work happens. The paths, data, log and msg fields are
 * created in a set order during fMain_Load and read elsewhere through this form or
 * Program.AppMainForm. Closing saves the index, bookmarks and user settings and writes a no-crash
 * marker.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Text;
using CoreUtilities;
using HistorySystem;
using messageCenterTool;
using ProjectFramework;
using VisualDeskLibrary;
using DrawingTest;
using RichBoxLinks;
using RichTextBoxLinks;
using namespaceLogs;
using Oblazo;
using Oblazo.Properties;
using Timer = System.Timers.Timer;
using System.Reflection;
namespace Oblazo {
	/// <summary>
	/// Main MDI container. Child windows open inside its client area. Code here treats the active
	/// child as fMdiBase and checks for MdiMainForm before notebook-only work such as reports,
	/// export, import or printing.
	/// </summary>
	public class fMain : Form {                
		#region ProjectFramework
		/// <summary>
		/// Created in the constructor before InitializeComponent. It is later given back-references
		/// to this form and to m_FrameworkApp, so add-ins loaded through it can reach the main
		/// window.
		/// </summary>
		public ProjectFramework.PluginManager m_PluginManager;     // The Plugin Manager object
        public ProjectFramework.ProjectFrameworkApp m_FrameworkApp;
		#endregion
        public const int QueryIndex = 2;
		public const string PF_ADDIN_FOLDER_NAME = "";

        /// <summary>
        /// Caption for the progress window that RebuildData shows, read from the English resource
        /// strings.
        /// </summary>
        public string PAGETABLE = English.BuildingIndex;
        /// <summary>
        /// Caption for the progress window shown by the Menu_Backup action.
        /// </summary>
        public string BACKUP = English.BackUp;
        /// <summary>
        /// Set by fMain_Load only when the command line is "override &lt;existing folder&gt;". It
        /// is copied into the static Paths.OverridePathForUSBDrive before _CORE_FormLoad creates
        /// the paths object. Otherwise it stays empty and nothing is copied.
        /// </summary>
        public string OverridePathForUSBDrive = "";
        /// <summary>
        /// Concatenation of every help text UpdateStatusHelpText has shown. It only grows while the
        /// form lives, and it decides whether a new text also gets a balloon tip.
        /// </summary>
        private string HackyTextString = "";

		/// <summary>
		/// Order matters here. The plugin objects exist before InitializeComponent, their
		/// back-references are set after it, and add-ins and their menus are loaded last, once the
		/// designer's menu controls exist.
		/// </summary>
		public fMain() {
            #region ProjectFramework Code...
            this.m_PluginManager = new ProjectFramework.PluginManager();
            this.m_FrameworkApp = new ProjectFramework.ProjectFrameworkApp();
	        #endregion
            InitializeComponent();
            #region ProjectFramework Code...
            this.m_PluginManager.ProjectFramework = this;
            this.m_FrameworkApp.ProjectFramework = this;
            this.m_PluginManager.m_FrameworkApp = m_FrameworkApp;
            
            // Load All Addins
            LoadAllAddins(true);

            // Setup menu structure for addins only.
	        this.m_PluginManager.LoadAddinMenus();
            #endregion
        }

        /// <summary>
        /// Intercepts message 74 (WM_COPYDATA) so that another process can hand this running window
        /// a command. Every message, handled or not, still goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            switch (m.Msg) {
                case 74: // WM_COPYDATA: "mode,parameter" sent by another instance
                    MessageHelper.COPYDATASTRUCT copyData = new MessageHelper.COPYDATASTRUCT();
                    Type copyDataType = copyData.GetType();
                    // GetLParam marshals the sender's COPYDATASTRUCT out of lParam. Its lpData
                    // field carries the command text.
                    copyData = (MessageHelper.COPYDATASTRUCT)m.GetLParam(copyDataType);
                    string commandData = copyData.lpData;
                    // The text before the first comma is the mode, and the text after it up to any
                    // second comma is the parameter; both are trimmed. Example: "page , Chapter
                    // One" gives mode "page" and parameter "Chapter One", which
                    // HandleCommandLineExecute then opens.
                    string mode = commandData.Split(new char[] { ',' })[0];
                    string param = commandData.Split(new char[] { ',' })[1];
                    HandleCommandLineExecute(mode.Trim(), param.Trim());
                    break;
            }
            base.WndProc(ref m);
        }
	

		public System.Collections.ArrayList m_AddinToolbarArray; //All the addin toolbars
		/// <summary>
		/// Created in _CORE_FormLoad. It supplies the data, settings, log, backup, export and
		/// template folders that almost every other method builds file names from, so nothing
		/// touching files can run before it.
		/// </summary>
		public Paths paths;
		/// <summary>
		/// Page index and bookmarks. Built during fMain_Load, replaced by RebuildData, and written
		/// back in fMain_FormClosed.
		/// </summary>
		public Data data;
        /// <summary>
        /// Created in _CORE_FormLoad, before any other method logs. fMain_FormClosed closes it, so
        /// nothing can log after that point.
        /// </summary>
        public Log log;
        /// <summary>
        /// Created near the end of fMain_Load. DisplayTimeEvent and toolCHeckUpdate_Click call its
        /// checkMessages to find new messages.
        /// </summary>
        public MessageCenter msg;
        public RandomStuff randomStuff = new RandomStuff();
        /// <summary>
        /// Becomes true the first time more than ten child windows are open, so OpenNewWindow
        /// records that event only once per run.
        /// </summary>
        private bool bOnceTenWindowsOnly;

        /// <summary>
        /// Only a true argument loads add-in assemblies. With false it returns false and the plugin
        /// manager is not touched.
        /// </summary>
        public bool LoadAllAddins(bool bLoadAllAddins)
        {
            if (bLoadAllAddins)
                return LoadAddAddinAssemblyInfo();
            else
                return false;
        }

        private bool LoadAddAddinAssemblyInfo()
        {
            return m_PluginManager.LoadAddAddinAssemblyInfo(PF_ADDIN_FOLDER_NAME);
        }
        
        private bool LoadAddinInfoFromXML()
        {
            return false;
        }

        private bool CheckAddinSettings()
        {
            return false;
        }

        /// <summary>
        /// Shared click handler for add-in menu items. The clicked item is passed by reference to
        /// the plugin manager, which dispatches it.
        /// </summary>
        public void menuItemPlugin_Click(object sender, EventArgs e)
        {
            this.m_PluginManager.InvokeMenu(ref sender);
        }

        public void menuItem_Select(object sender, EventArgs e)
        {
        }

        #region _CORE Declarations
		#region _CORE Declarations for State
		/// <summary>
		/// Guards the one-time part of fMain_Load, so paths, log, index and window state are set up
		/// only the first time Load runs.
		/// </summary>
		private bool _CORE_bFormLoaded = false;
		#endregion
		#region _CORE Declarations from ensuring only one exit screen
		/// <summary>
		/// Set true in _CORE_FormLoad. fMain_FormClosed reads it only to add a log line when it is
		/// false.
		/// </summary>
		bool IsSaved;
		#endregion
		#region _CORE Declarations from user interface
		FormManager.FormLocationHandler formLocationHandler;
		/// <summary>
		/// Last keyword label the mouse entered on the header toolbar. The keyword context menu's
		/// delete and filter items act on its text, because that menu does not know which label was
		/// right-clicked.
		/// </summary>
		ToolStripItem toolLastEntered;
        #endregion
        #endregion

        #region _CORE Access
		#region _CORE Misc

        private void _CORE_HandleEventLog(object sender, Log.CustomEventArgs e)
        {
        }

        #endregion
        #endregion
        #region _CORE User Interface Handler

        /// <summary>
        /// Must run before anything uses paths or log. It creates both, points the Incentives,
        /// archetype and subtype code at the data and settings folders, registers the window's
        /// location handling, and ends with the registration check.
        /// </summary>
        private void _CORE_FormLoad()
        {
            IsSaved = true;
            paths = new Paths();
            // Incentives keeps its event table under the data folder, so it has to be told the
            // folder before any EventTable.Add call made by later handlers.
            Incentives.path.DataDirectory = paths.DataPath;

            classPagePeople.ArchetypeFileName = paths.SettingsPath + "\\" + "archetypes.xml";
            ClassSubtypes.BasePath = paths.SettingsPath;

            // The last argument passes the Logging setting from the saved user info, read before
            // log exists.
            log = new Log(paths.LogPath, false, UserInfo.LoadUserInfo().Logging);
            log.SendLog += new Log.CustomEventHandler(_CORE_HandleEventLog);
			formLocationHandler = new FormManager.FormLocationHandler(English.Title);
			FormManager.FormLocationHandler.HandleFormForApp(English.Title, this.Name, this);
           

            // The boolean result is discarded here. Only the "goody" or "baddy" line it writes to
            // the log records the outcome.
            _CORE_TestFlooding();
        }

        #region _CORE Refresh Other mdi Window
        /// <summary>
        /// Called after a page is saved. Every other child window showing the same page GUID
        /// refreshes, so two windows on one page show the same text; the saving window is skipped.
        /// Each child is cast to fMdiBase and its page to classPageNote. Any failing cast ends the
        /// loop, and the exception is written to the log.
        /// </summary>
        public void UpdateRefreshOtherMdiWindows(string sGUIDofSavedForm, fMdiBase savingForm)
        {
            try {
                foreach (Form f in this.MdiChildren) {
                    fMdiBase mdiBase = (fMdiBase)f;
                    if (mdiBase.Page != null)
                    {
                        if (sGUIDofSavedForm == ((classPageNote)mdiBase.Page).GUID && mdiBase != savingForm)
                        {
                            log.ToLog("Refreshing another form with " + sGUIDofSavedForm);
                            mdiBase.RefreshIfAlreadyOpen(mdiBase);
                        }
                    }
                    else
                    {
                        log.ToLog("UpdateRefreshOtherMdi windows... target form has no page object defined.");
                    }
                }
            } catch (Exception e) {
                log.ToLog("Error with UpdateRefreshOthermdiWindows " + sGUIDofSavedForm + "* " + e.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Loads the stored Goobers text and passes it to Lockbox.Floodgates. The method returns
        /// true only when the text exists and that check accepts it. With no stored text it returns
        /// false without calling the check.
        /// </summary>
        public bool _CORE_TestFlooding()
        {
            //Test for Goober.
            UserInfo uInfo = UserInfo.LoadUserInfo();

            if (uInfo.Goobers != null) {
                if (Lockbox.Floodgates(uInfo.Goobers)) {
                    log.ToLog("goody");
                    return true;
                }
            }

            log.ToLog("baddy");
            return false;
        }

        /// <summary>
        /// Maps the saved user mode to two toolbar display styles in Settings.Default. TESTING
        /// gives text and images for both. NORMAL gives text and images for UserMode but images
        /// only for UserModeAll. ADVANCED gives images only for both. Any other mode leaves both
        /// settings as they were.
        /// </summary>
        private void UpdateUserModeSettings()
        {
            if (UserInfo.LoadUserInfo().userMode == UserInfo.UserMode.TESTING) {
                Settings.Default.UserMode = ToolStripItemDisplayStyle.ImageAndText;
                Settings.Default.UserModeAll = ToolStripItemDisplayStyle.ImageAndText;
            } else {
                if (UserInfo.LoadUserInfo().userMode == UserInfo.UserMode.NORMAL) {
                    Settings.Default.UserMode = ToolStripItemDisplayStyle.ImageAndText;
                    Settings.Default.UserModeAll = ToolStripItemDisplayStyle.Image;
                }
                if (UserInfo.LoadUserInfo().userMode == UserInfo.UserMode.ADVANCED) {
                    Settings.Default.UserMode = ToolStripItemDisplayStyle.Image;
                    Settings.Default.UserModeAll = ToolStripItemDisplayStyle.Image;
                }
            }
        }


        /// <summary>
        /// Paints the menu and header toolbar in a tan colour and the status panels in
        /// BlanchedAlmond.
        /// </summary>
        public void initFormColors() {
            Color endcolor = Color.FromArgb(180, 150, 104);
            Color color = Color.BlanchedAlmond;
            menuMain.BackColor = endcolor;
            toolStripHeader.BackColor = endcolor;
            statusStrip.BackColor = color;
            leftstatus.BackColor = color;



        }
        #endregion
        #region Right hand status bar

        /// <summary>
        /// Parameterless delegate that lets newMessage re-invoke itself on the UI thread.
        /// </summary>
        protected delegate void ThreadSafeLabelUpdate();
        /// <summary>
        /// Elapsed handler of the one-shot timer started in fMain_Load. It runs on a timer thread,
        /// not the UI thread, so it reaches the form through Program.AppMainForm and leaves control
        /// changes to newMessage.
        /// </summary>
        public static void DisplayTimeEvent(Object source, System.Timers.ElapsedEventArgs e) {
            Timer t = (Timer)source;
            // Stopping and disposing the timer on its first tick makes the 10-second timer fire
            // once per run.
            t.Stop();
            t.Dispose();
            if (Program.AppMainForm.msg.checkMessages()) {
                Program.AppMainForm.newMessage();
            }
        }

        /// <summary>
        /// Shows the mail label when there are new messages. When called from the timer thread it
        /// re-enters itself through Invoke, so the label is only changed on the UI thread.
        /// </summary>
        public void newMessage() {
            // Asked of the form: under Mono a control with no handle yet (the hidden label) says no Invoke is required.
            if (InvokeRequired) {
                Invoke(new ThreadSafeLabelUpdate(this.newMessage));
            } else {
                yougotmail.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Fills an about box with the title, a version line built from Application.ProductVersion,
        /// a web address and fixed colours. The showtext flag is passed through to SetupBox, and
        /// the box's icon is set to the main window's icon. fMain_Load uses it with false for the
        /// splash, the Help_About action with true.
        /// </summary>
        private fFancyAboutBox SetupAboutBox(fFancyAboutBox about, bool showtext) {
            about.SetupBox(English.Title,
                String.Format("Version {0} Copyright 1999-2009 Pat Example",
                    Application.ProductVersion.ToString()),
                "writer-tools.example",
                Color.AntiqueWhite, Color.AntiqueWhite, Color.LightYellow, Color.Black,
                Color.Black, Color.AntiqueWhite, Color.Blue, showtext);

            about.Icon = this.Icon;
            return about;
        }

        #region _CORE Handle Form Load Event
		/// <summary>
		/// This does all of the heavy lifting for getting the initial display up (the index page on the left and the splash screen)
		/// and then starts the data collection going.
		/// </summary>
		public void fMain_Load(object sender, EventArgs e) {
            // The main window stays hidden while the splash shows progress. It is made visible
            // again once the index is built, at the 50% mark.
            this.Visible = false;
             
            // GetCommandLineArgs puts the program path at index 0, so a length of 3 means two user
            // arguments, e.g. "override D:\Notes". A folder that does not exist is ignored and the
            // default data location stays in use.
            if (Environment.GetCommandLineArgs().Length == 3) {
                if (Environment.GetCommandLineArgs()[1].ToString() == "override") {
                    string path = Environment.GetCommandLineArgs()[2].ToString();
                    if (System.IO.Directory.Exists(path)) {
                        OverridePathForUSBDrive = path;
                    }
                }
            }
            // The override is copied into the static Paths setting before _CORE_FormLoad creates
            // the paths object.
            if (OverridePathForUSBDrive != "") {
                Paths.OverridePathForUSBDrive = OverridePathForUSBDrive;
            }

            this.Text = English.Title;
            toolStripHeader.Visible = false;
            // Other classes and the static timer handler reach the window through
            // Program.AppMainForm. It is set here, before anything below can need it.
            if (Program.AppMainForm == null) {
                Program.AppMainForm = this;
            }
            fFancyAboutBox about = null;
            try {
                about = new fFancyAboutBox();
                about = SetupAboutBox(about, false);
            } catch (Exception eee) {
                NewMessage.Show(eee.ToString());
            }
            about.Icon =this.Icon;
            about.Text = English.BlankString;
            about.bClose.Visible = false;
            // The splash progress bar runs from 0 to 100 and is advanced to 10, 50 and 100 as
            // loading proceeds.
            about.loadprogress.Minimum = 0;
            about.loadprogress.Value = 0;
            about.loadprogress.Maximum = 100;
            about.loadprogress.Visible = true;
            if (!_CORE_bFormLoaded) {
                about.loadprogress.Value = 10;
                _CORE_bFormLoaded = true;
                // Paths and log come first; everything after this line depends on them.
                _CORE_FormLoad();
                
                // Show(this) makes the main form own the splash. The Refresh and DoEvents calls
                // let it paint, because the loading steps below block the UI thread.
                about.Show(this);
                about.Refresh();
                Application.DoEvents();
                data = new Data();
               
                UserInfo uInfo = UserInfo.LoadUserInfo();
                // The View menu check marks reflect the saved settings. Their click handlers write
                // changes back to the same user info.
                titleBarToolStripMenuItem.Checked = uInfo.ShowTitleBar;
                textFormatBarToolStripMenuItem.Checked = uInfo.ShowFormatBar;
                navigationBarToolStripMenuItem.Checked = uInfo.ShowNavBar;

                // The previously stored table version goes to BuildIndex before being overwritten
                // with the running ProductVersion. The next start then passes the version that
                // built this index. RebuildData passes null instead.
                data.BuildIndex(uInfo.TableVersion);
                uInfo.TableVersion = Application.ProductVersion.ToString();
                UserInfo.SaveUserInfo(uInfo);

                about.loadprogress.Value = 50;
                about.Refresh();
                Application.DoEvents();

                this.Visible = true;

                UpdateUserModeSettings();

                log.ToLog(paths.DataPath);
                log.ToLog("Culture: " + System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
                log.ToLog("Version: " + Application.ProductVersion.ToString());

                // Display of Today Screen deferred until after data has been loaded.
                about.loadprogress.Value = 100;
                about.Refresh();
                Application.DoEvents();

                // The marker is deleted here at start and recreated in fMain_FormClosed. A normal
                // close therefore leaves it on disk until the next start.
                if (File.Exists(Program.AppMainForm.paths.DataPath + "\\" + "nocrashdetected.txt")) {
                    File.Delete(Program.AppMainForm.paths.DataPath + "\\" + "nocrashdetected.txt");
                }
                this.Cursor = Cursors.Default;

                // Restores the maximized state saved by fMain_FormClosed.
                if (uInfo.MainWindowMaximized) {
                    this.WindowState = FormWindowState.Maximized;
                } else {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            // The message center reads from the data folder. Its first check is deferred to the
            // one-shot timer below.
            this.msg = new MessageCenter(this.paths.DataPath);
            System.Timers.Timer t = new Timer();
            t.Elapsed += new System.Timers.ElapsedEventHandler(DisplayTimeEvent);
            // Interval is in milliseconds, so the single message check happens 10 seconds after
            // load. DisplayTimeEvent then disposes the timer.
            t.Interval = 10000;
            t.Start();


            about.Close();
            UserInfo uInfo1 = UserInfo.LoadUserInfo();
            // The help panel is modal, so the dashboard below opens only after the user dismisses
            // it.
            if (uInfo1.ShowHelpPanel) {
                fHelperPanel panel = new fHelperPanel();
                panel.ShowDialog();
            }

            // Opens the dashboard (the Today action) as the first child window.
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Today);

            // The presence of allow.txt under Exe\Current is what the Automatic Updates menu check
            // reflects. automaticUpdatesToolStripMenuItem_Click creates or deletes that file.
            if (File.Exists(this.paths.DataPath + "\\Exe\\Current\\allow.txt")) {
                automaticUpdatesToolStripMenuItem.Checked = true;
            }

            // Clears any wait cursor left by the loading steps, then shows the header toolbar that
            // was hidden at the start of Load.
            while (this.Cursor == Cursors.WaitCursor) {
                this.Cursor = Cursors.Default;
            }
            this.toolStripHeader.Visible = true;


            #region Initialize System Tray Balloon for failed timer

        // The image is read from the CoreUtilities assembly's embedded resources and scaled to 85%
        // before being given to NewMessage.
        Image img = CoreUtilities.General.GetImageFromResource(Assembly.GetAssembly(typeof(General.smartpoint)), "CoreUtilities.Resources.orangebox.jpg");
        img = CoreUtilities.General.ResizeImage(img, .85f);

       // One-time styling of NewMessage's notification box: background image, icon file under the
       // data folder, fonts and colours.
       NewMessage.SetupBoxFirstTime(img, paths.DataPath + "\\Exe\\Current\\Icon1.ico", ImageLayout.Stretch, Color.Green,
         new Font("Georgia", 12), new Font("Times", 10), Color.OrangeRed, Color.Black, Color.Black, Color.White, Color.OrangeRed,
             Color.Transparent);
            // Only the local reference is dropped here; NewMessage keeps whatever it stored from
            // the call above.
            img = null;
            #endregion

       
           // The spell-check dictionary folder lives under the data folder and is created on first
           // run.
           string dictionaryDir = paths.DataPath + "\\Dictionary";
           string dictionaryName = "en-US.dic";
            if (!Directory.Exists(dictionaryDir)) {
                Directory.CreateDirectory(dictionaryDir);
            }
            // The dictionary is prepared only when speakerrules.xml is missing from that folder. A
            // wait cursor shows while PrepareDictionary works.
            if (!File.Exists(Path.Combine(dictionaryDir, "speakerrules.xml"))) {
                Cursor = Cursors.WaitCursor;
                RichTextBoxEx.PrepareDictionary(dictionaryDir, dictionaryName);
                Cursor = Cursors.Default;
            }

            // Static settings on RichTextBoxEx, so every rich text box created later uses this
            // folder, main dictionary and user dictionary.
            RichTextBoxEx.GetDictionaryFolder = dictionaryDir;
            RichTextBoxEx.GetDictionaryName = dictionaryName;
            RichTextBoxEx.GetDictionaryUser = Path.Combine(dictionaryDir, "UserDic.dic");

            // Each sticky-note template is copied out of this assembly's embedded resources only
            // if it is missing. A user's edited copy is never overwritten.
            string stickyCharacterFile = Path.Combine(paths.DataPath, "templates\\stickycharacter.rtf");
            if (!File.Exists(stickyCharacterFile)) {
                CoreUtilities.General.CopyRTFFileFromEmbeddedResource(Assembly.GetExecutingAssembly(), "Oblazo.bin.Debug.Data.stickycharacter.rtf", stickyCharacterFile);
            }
            string stickyPlotFile = Path.Combine(paths.DataPath, "templates\\stickyplot.rtf");
            if (!File.Exists(stickyPlotFile)) {
                CoreUtilities.General.CopyRTFFileFromEmbeddedResource(Assembly.GetExecutingAssembly(), "Oblazo.bin.Debug.Data.stickyplot.rtf", stickyPlotFile);
            } 
            // The timeline calendars a StickIt board reads from the data folder.
            foreach (string calendar in new string[] { "greg.xml", "plot.xml" }) {
                // Each calendar file is copied from the embedded resource named
                // "Oblazo.Templates." plus the file name, only when absent from the data folder.
                if (!File.Exists(Path.Combine(paths.DataPath, calendar)))
                    CoreUtilities.General.CopyXMLFileFromEmbeddedResource(Assembly.GetExecutingAssembly(), "Oblazo.Templates." + calendar, Path.Combine(paths.DataPath, calendar));
            }
            // A first notebook and section, so that the first page has a place.
            if (!File.Exists(Oblazo.Layout.LayoutFileName)) {
                // A fresh layout gets one notebook and one section and is saved at once, so later
                // code always finds a layout file.
                Oblazo.Layout layout = new Oblazo.Layout();
                layout.AddNotebookAndSection("Notebook", "Section");
                General.Serialize(layout, Oblazo.Layout.LayoutFileName);
            }
            // Runs last, after the index, dashboard, dictionary and templates exist, so a "batch"
            // or "page" command can open a page window.
            HandleCommandLine();
        }

        /// <summary>
        /// Passes on the same two arguments fMain_Load checked for "override". That mode matches
        /// neither branch of HandleCommandLineExecute, so it does nothing here.
        /// </summary>
        private void HandleCommandLine() {
            if (Environment.GetCommandLineArgs().Length == 3) {
                string mode = Environment.GetCommandLineArgs()[1];
                string param = Environment.GetCommandLineArgs()[2];
                HandleCommandLineExecute(mode, param);
            }
        }

        /// <summary>
        /// Acts on a mode and parameter from the command line or from WM_COPYDATA. The mode is
        /// compared in lower case, so "Batch" and "PAGE" also work. "page" just opens the named
        /// page. "batch" opens it, runs its send-away command, then closes the window. A null mode
        /// or parameter does nothing.
        /// </summary>
        public void HandleCommandLineExecute(string sMode, string sParam) {
            if (sMode != null && sParam != null) {
                if (sMode.ToLower() == "batch") {
                    // Position 0 and bAdd false make OpenNewWindow go to the existing page by name
                    // rather than add one.
                    Program.AppMainForm.OpenNewWindow(sParam, 0, false);
                    // A missing page opens another one (or none), which must not run.
                    if (_CORE_GetActiveChild().Page == null || string.Compare(((classPageNote)_CORE_GetActiveChild().Page).Page, sParam, true) != 0) {
                        this._CORE_GetActiveChild().Close();
                        return;
                    }
                    // SendAway writes the page text to a scratch file and runs the page's SendAway
                    // command, or runs the text as a batch file. The window is then closed and the
                    // status bar reports it.
                    SendAway();
                    this._CORE_GetActiveChild().Close();
                    toolStripStatusLabel1.Text = "Command line batch file ran!";
                } else if (sMode.ToLower() == "page") {
                    Program.AppMainForm.OpenNewWindow(sParam, 0, false);
                }
            }
        }



        #endregion

        #region _CORE Open new MDI Window
        /// <summary>
        /// The no-argument and three-argument overloads both open a note page. An empty page name
        /// means the window's default page, and -1 is the position used when no page is given.
        /// </summary>
        public void OpenNewWindow() {
            OpenNewWindow("", -1, false, _Header.pagetype.note);
        }

        public void OpenNewWindow(string sPage, int nPosition, bool bAdd) {
            OpenNewWindow(sPage, nPosition, bAdd, _Header.pagetype.note);
        }

        /// <summary>
        /// Opens a new notebook window. First it saves the current child and copies its notebook
        /// and section, so the new window starts where the user was. It then either adds a new page
        /// of pageType, goes to sPage, or goes to the default page.
        /// </summary>
        public void OpenNewWindow(string sPage, int nPosition, bool bAdd, _Header.pagetype pageType)
        {
            string section = "";
            string notebook = "";
            if (this.ActiveMdiChild != null) {
                // TestSaves runs before the new window appears, so edits in the current child are
                // written before another window can load the same page.
                this._CORE_GetActiveChild().TestSaves();
                section = this._CORE_GetActiveChild().Section;
                notebook = this._CORE_GetActiveChild().Notebook;
            }
            Form f = new MdiMainForm();
            f.MdiParent = this;

            #region Window Flail
            // The check runs after the new form is parented, so it counts that form too. It is
            // true from the eleventh open child window onward.
            if (MdiChildren.Length > 10 && !bOnceTenWindowsOnly) {
                Incentives.EventTable.Add("", "", 0, 0, 10);
                bOnceTenWindowsOnly = true;
            }
            #endregion
            
            f.Show();
            f.Refresh();


            #region Quit, if this is a blank notebook.
            // A notebook whose table of contents is empty gets no page. The active child is marked
            // invalid, the user is told there is no page, and the method returns without
            // navigating.
            if (((fMdiBase)f).TableOfContents.Items.Count == 0) {
                _CORE_GetActiveChild().InvalidateForm(true);
                NewMessage.Show(English.NoPage);
                return;
            }
            #endregion
            #region Open Window

			// bAdd creates a page of pageType at nPosition. Otherwise an empty sPage lets the
			// window choose its page after loading, and a name goes to that page.
			if (bAdd) {
				((fMdiBase)f).UserInterface_AddPage(true, pageType, nPosition);
			} else {
                if (sPage == "") {
                    ((fMdiBase)f).GoToPageAfterLoading();
                } else {
                    ((fMdiBase)f).GoToPage(sPage, nPosition, false);
                }
            }
            #endregion

			// Only a non-empty notebook from the previously active child is carried over. With no
			// previous child, the new window keeps its own notebook and section.
			if (_CORE_GetActiveChild() != null && notebook != null && notebook != "") {
				_CORE_GetActiveChild().Notebook = notebook;
				_CORE_GetActiveChild().Section = section;
			}

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region _CORE Interface Handler
        /// <summary>
        /// Returns the active MDI child as fMdiBase. The result is null when there is no active
        /// child, and also when the active child is some other form type, because the failed cast
        /// is caught. Callers must check for null.
        /// </summary>
        public fMdiBase _CORE_GetActiveChild() {
            fMdiBase control ;
            try {
                control = (fMdiBase)ActiveMdiChild;
            } catch (Exception) {
                return null;
            }

            return control;

        }

        /// <summary>
        /// Lets the current notebook window tidy up before another one is opened.
        /// </summary>
        private void menuOpenNew_Click(object sender, EventArgs e) {
            Cleanup();
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuActions_OpenNew);
        }

        public void _CORE_HandleUserInterfaceAction(_Header.ActionType actionType) {
            _CORE_HandleUserInterfaceAction(actionType, null,false);
        }

        /// <summary>
        /// Central dispatcher for main-window actions. Every call is logged first. bRemote only
        /// adds a marker to that log line. oAdditional carries a per-action value: the menu item to
        /// remove, the custom-report flag, or a home page name.
        /// </summary>
        public void _CORE_HandleUserInterfaceAction(_Header.ActionType actionType, object oAdditional, bool bRemote) {
            string remote = "";
            if(bRemote) {
                remote=" <TESTING-REMOTE> ";
            }
            log.ToLog("Interface Action " + remote + actionType.ToString());
            switch (actionType) {
                case _Header.ActionType.MenuActions_OpenNew:
                    OpenNewWindow();
                    break;
                #region Handle Formatting Actions
                case _Header.ActionType.MenuWindow_TileHorizontally:
                    LayoutMdi(MdiLayout.TileHorizontal);
                    break;
                case _Header.ActionType.MenuWindow_TileVertically:
                    LayoutMdi(MdiLayout.TileVertical);
                    break;
                case _Header.ActionType.MenuWindow_Cascade:
                    LayoutMdi(MdiLayout.Cascade);
                    break;
                case _Header.ActionType.MenuActions_Exit:
                    this.Close();
                    break;
                #endregion
                #region Handle Tools
                case _Header.ActionType.MenuTools_Options:
                    // Options needs an active child. Its page is marked unsaved, so TestSaves
                    // writes it before the dialog opens. After the dialog closes, the toolbar
                    // display styles are refreshed from the possibly changed user mode.
                    if (_CORE_GetActiveChild() != null) {
                        if (_CORE_GetActiveChild().Page != null)
                            _CORE_GetActiveChild().PageSaved = false;
                        _CORE_GetActiveChild().TestSaves();

                        fOptions options = new fOptions();
                        options.ShowDialog();

                        UpdateUserModeSettings();
                       
                    }
                    break;
                // Removes the passed ToolStripItem from the Window menu. oAdditional must be that
                // item.
                case _Header.ActionType.Misc_NoFormLoadedOnMdi:
                    this.menuWindow.DropDownItems.Remove((ToolStripItem)oAdditional);
                    break;
                #endregion
                #region Handle About/Help
                case _Header.ActionType.Help_About:
                    fFancyAboutBox about = new fFancyAboutBox();
                    about = SetupAboutBox(about, true);
                    about.ShowDialog();
                    break;
                case _Header.ActionType.Option_Register:
                    fRegister register = new fRegister();
                    // The entered text is stored in the user info before it is checked. A rejected
                    // text is still saved, and _CORE_TestFlooding will check it again on the next
                    // start.
                    if (register.ShowDialog() == DialogResult.OK) {
                        string gooberText = register.textEdit.Text;
                        UserInfo gooberUser = UserInfo.LoadUserInfo();
                        gooberUser.Goobers = gooberText;
                        UserInfo.SaveUserInfo(gooberUser);
                        if (Lockbox.Floodgates(gooberText)) {
                            NewMessage.Show(English.RegOK);
                            Incentives.EventTable.Add("","",0,0,7);
                        } else {
                            NewMessage.Show(English.RegFail);
                        }
                        
                    }
                    register.Dispose();
                    break;
                case _Header.ActionType.Option_Help:
                    HelpWindow.ShowHelp();
                    break;
                case _Header.ActionType.MenuTools_BrainstormWindow:
                    Cleanup();

                    // Keeps a running count in today's event row with code 11. An existing row's
                    // data is parsed, increased and written back, e.g. "3" becomes "4". With no
                    // row yet, one is added with data "1".
                    DataRow eventrow = Incentives.EventTable.getRow(System.DateTime.Now, 11);
                    if (eventrow != null) {
                        string data = eventrow[Incentives.EventTable.F_DATA].ToString();
                        int i = int.Parse(data);
                        i = i + 1;
                        Incentives.EventTable.UpdateRow(i.ToString(), "", 0, 0, 11, DateTime.Now);
                    } else {
                        Incentives.EventTable.Add("1", "", 0, 0, 11, DateTime.Now, null);
                    }
                    // The brainstorm form opens as an MDI child, after Cleanup has run on the
                    // current notebook window.
                    Form f = new fBrainstorm();
                    f.MdiParent = this;
                    f.Show();
                    break;

                case _Header.ActionType.Today:
                    Cleanup();
                    OpenDashboard(false);
                    break;

                case _Header.ActionType.Menu_Backup:
                    // Copies the whole data folder into a new dated folder under the backup path,
                    // with the progress window showing the copy. Any exception while creating or
                    // copying only shows the unable-to-create message; cursor and progress window
                    // are restored either way.
                    Cursor = Cursors.WaitCursor;
                    progressForm p = new RichBoxLinks.progressForm(100, BACKUP);
                    p.Show();
                    try {
                        string backupDir = paths.BackupPath + "\\" + DateTime.Today.Date.ToString("dd_MM_yyyy");
                        int count3 = 0;
                        // Each backup gets its own folder. The first of the day uses the plain
                        // date name; if that exists, "_1" is appended, then "_2", and so on until
                        // a free name is found.
                        while (Directory.Exists(backupDir)) {
                            count3++;
                            backupDir = paths.BackupPath + "\\" + DateTime.Today.Date.ToString("dd_MM_yyyy") + "_" + count3.ToString();
                        }
                        Directory.CreateDirectory(backupDir);
                        General.Copy(new DirectoryInfo(paths.DataPath), new DirectoryInfo(backupDir), "*.*", "*.*", true, 100, p.progressBar);
                    }
                    catch (Exception) {
                        CoreUtilities.NewMessage.Show(English.UnableToCreateDir);
                    }
                    Cursor = Cursors.Default;
                    p.Dispose();
                    break;
                case _Header.ActionType.Menu_Finance:
                    // The finance report is an autoletter shown in a link popup with its Go To
                    // button hidden. It doesn't need an open notebook.
                    Cursor = Cursors.WaitCursor;
                    fLinkPopup fin = new fLinkPopup();
                    fin.toolStripAutoletter.Visible = true;
                    fin.FillAutoletterCombo("Finance Report");
                    fin.buttonGoTo.Visible = false;
                    Cursor = Cursors.Default;
                    fin.ShowDialog();
                    break;
                case _Header.ActionType.Menu_CurrentMarket:
                    // Needs an active notebook window. A null oAdditional fills the popup with the
                    // "Current Report" autoletter. Any other value, such as the 1 passed by Custom
                    // Reports, loads every page name in the current table of contents into
                    // customReport and leaves the autoletter choice blank.
                    if(_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                    Cursor = Cursors.WaitCursor;
                    fLinkPopup fin2 = new fLinkPopup();
                    fin2.toolStripAutoletter.Visible = true;
                    if (oAdditional == null) {
                        fin2.FillAutoletterCombo("Current Report");
                    } else {
                        fin2.customReport = new string[_CORE_GetActiveChild().TableOfContents.Items.Count];
                        int n = -1;
                        foreach (DataRowView row in _CORE_GetActiveChild().TableOfContents.Items) {
                            n++;
                            fin2.customReport[n] = row[Data.PageIndexFields.NAME].ToString();
                        }
                        fin2.FillAutoletterCombo(English.BlankString);
                    }

                    fin2.buttonGoTo.Visible = false;
                    Cursor = Cursors.Default;
                    fin2.ShowDialog();
                } else {
                    NewMessage.Show("Please open your notebook before creating this type of report.");
                }
                    break;
                case _Header.ActionType.WordCount:
                    // The action names cross over. WordCount, sent by the Print Text menu item,
                    // prints through PrintPage. Menu_Print, sent by the Word Count menu item, asks
                    // the active child for its word count.
                    PrintPage(false, null, "");
                    break;
                case _Header.ActionType.Menu_Print:
                    _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_FORMAT_WORDCOUNT);
                    break;
                case _Header.ActionType.Menu_HomePage:
                    // Only a non-empty string is stored as the home page. It is the page name
                    // given by setAsHomePageToolStripMenuItem_Click and opened again by
                    // homrToolStripMenuItem_Click.
                    if (oAdditional != null) {
                        string url = (string)oAdditional;
                        if (url != "") {
                            UserInfo uInfo = UserInfo.LoadUserInfo();
                            uInfo.HomePage = url;
                            UserInfo.SaveUserInfo(uInfo);
                        }
                    }
                    break;
                #endregion
                #region Handle Bookmarks Interface
                case _Header.ActionType.Bookmarks:

                    break;
                #endregion

				case _Header.ActionType.MenuBookmarkForm:

					break;
            }

        }

        public void UpdateTitle(string sNew) {
        }

        public void BookmarkFormHasClosed() {
        }
        #endregion

        #region Handle Window Menu Items
        private void menuTileVert_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuWindow_TileVertically);
        }

        private void menuTileHor_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuWindow_TileHorizontally);
        }

        private void menuCascade_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuWindow_Cascade);
        }
        #endregion
        #region Handle Menu Items Not in Use
        private void menuExitToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuActions_Exit);
        }


        private void aBOUTToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Help_About);
        }
        #endregion

        #region Save Operations
        /// <summary>
        /// Runs after the window closes. It saves the page index, the bookmarks, the feedback flag
        /// and the window state, closes the log, and writes the no-crash marker. The outer catch
        /// swallows any exception, so a failed step skips the steps after it without any message.
        /// </summary>
        private void fMain_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                if (!IsSaved) {
                    log.ToLog("Saving during close application operation");
                }
                data.SavePageIndex();
                General.Serialize(Program.AppMainForm.data.Bookmarks, Program.AppMainForm.data.BookmarkFileName);
                UserInfo uInfo = UserInfo.LoadUserInfo();
                // The feedback question is asked once: the flag is set before asking and saved
                // below, whatever the user answers.
                if (!uInfo.ShowFeedbackForm) {
                    uInfo.ShowFeedbackForm = true;
                    if (NewMessage.Show("Feedback?", "Your feedback is important! Press Yes to go to our online feedback form to help improve this software.",
                        MessageBoxButtons.YesNo, null) == DialogResult.Yes) {
                        General.OpenDocument("http://writer-tools.example/?page_id=1461","");
                        Incentives.EventTable.Add("","",0,0,8);
    
                    }
                }

                // Stored so the next fMain_Load restores the maximized or normal state.
                if (this.WindowState == FormWindowState.Maximized) {
                    uInfo.MainWindowMaximized = true;
                } else {
                    uInfo.MainWindowMaximized = false;
                }

                UserInfo.SaveUserInfo(uInfo);
                log.ToLog("saving no-crash file");
                // The log is closed before the marker is written, so a failure there can only be
                // shown as a message, not logged.
                log.CloseLog();

                try {
                    File.Create(paths.DataPath + "\\nocrashdetected.txt");
                } catch (Exception) {
                    NewMessage.Show("Error writing no-crash file");
                }
            } catch (Exception) {
            }
        }

        #endregion

        /// <summary>
        /// Enables the Page, Edit, View and Add Page menus only when the newly active child is a
        /// notebook window (MdiMainForm). Any other child type disables them. With no active child
        /// they keep their previous state.
        /// </summary>
        private void fMain_MdiChildActivate(object sender, EventArgs e) {
            log.ToLog("Activating MDI Child");
            if (_CORE_GetActiveChild() != null) {
                if (_CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                    fToolStripMenuItem.Enabled = true;
                    editToolStripMenuItem.Enabled = true;
                    addPageToolStripMenuItem.Enabled = true;
                    viewToolStripMenuItem.Enabled = true;
                } else {
                    editToolStripMenuItem.Enabled = false;
                    fToolStripMenuItem.Enabled = false;
                    addPageToolStripMenuItem.Enabled = false;
                    viewToolStripMenuItem.Enabled = false;
                }
            }
        }

        #region _CORE_Handle Toolbar Interactions
        private void oPTIONSToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuTools_Options);

        }

        private void rEGISTERToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Option_Register); 
        }

        private void hELPToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _Header.ActionType x = _Header.ActionType.Option_Help;
            _CORE_HandleUserInterfaceAction(x); 
        }

        private void toolstripbrainstorm_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuTools_BrainstormWindow); 
        }
        #endregion

        #region Main tool strip
        /// <summary>
        /// Removes the keyword labels that UpdateMainToolStrip added, found by their "DeleteMe"
        /// tag. The loop runs from the last item down, so removing one never shifts the index of an
        /// item still to be visited.
        /// </summary>
        private void DeleteKeywordHeader() {
            for (int i = toolStripHeader.Items.Count; i > 0; i--) {
                object item = toolStripHeader.Items[i - 1];
                if (item != null && item.GetType() == typeof(ToolStripLabel) && ((ToolStripLabel)item).Tag != null && ((ToolStripLabel)item).Tag.ToString() == "DeleteMe") {
                    toolStripHeader.Items.Remove((ToolStripLabel)item);
                }
            }
        }

        /// <summary>
        /// Refreshes the header toolbar for the active page. A string argument is a plain title:
        /// only the name shows, and the subtype, type, keywords, stars and links are cleared or
        /// hidden. A classPageNote shows the weather icon, type, name, subtype, a link label per
        /// keyword and the star rating.
        /// </summary>
        public void UpdateMainToolStrip(object oUpdateMe) {
            if (oUpdateMe != null && oUpdateMe.GetType() == typeof(string)) {
                labelSubtype.Text = "";
                labelPageType.Text = "";
                pageNameLabel.Text = (string)oUpdateMe;
                DeleteKeywordHeader();
                toolStripSeparator8.Visible = false;
                toolStripSeparator9.Visible = false;
                toolStripWikiLabel.Visible = false;
                linkAddKeyword.Visible = false;
                linkEditName.Visible = false;
                star1.Visible = star2.Visible = star3.Visible = star4.Visible = star5.Visible = false;
                return;
            }
            // A null argument passes the cast and the check below skips it, so the toolbar keeps
            // its current contents.
            classPageNote note = (classPageNote)oUpdateMe;
            if (note != null) {
                star1.Visible = star2.Visible = star3.Visible = star4.Visible = star5.Visible = true;
                toolStripSeparator8.Visible = true;
                toolStripSeparator9.Visible = true;
                toolStripWikiLabel.Visible = true;
                linkAddKeyword.Visible = true;
                linkEditName.Visible = true;
                UpdateWeather();
                try {
                    // The page type is shown by its enum description. If reading the description
                    // fails, the plain enum name is shown instead.
                    labelPageType.Text = "(" + EnumDescConverter.GetEnumDescription((Enum)note.PageType) + ")";
                } catch (Exception) {
                    labelPageType.Text = "(" + note.PageType.ToString() + ")";
                }
                pageNameLabel.Text = note.Page;
                labelSubtype.Text = note.SubType;
                DeleteKeywordHeader();
                // The Add Keyword link is taken out and re-added after the new keyword labels, so
                // it stays the last item on the toolbar.
                toolStripHeader.Items.Remove(linkAddKeyword);
                foreach (string keyword in note.Keywords) {
                    // Each keyword becomes a link label tagged "DeleteMe", so the next refresh can
                    // remove it. Its MouseEnter records it for the context menu, and its click
                    // filters the index by that keyword.
                    ToolStripLabel keywordLabel = new ToolStripLabel(keyword, null, true);
                    keywordLabel.MouseEnter += new EventHandler(delete_MouseEnter);
                    keywordLabel.Click += new EventHandler(labelKeyword_Click);
                    keywordLabel.Tag = "DeleteMe";
                    toolStripHeader.Items.Add(keywordLabel);
                    keywordLabel.Alignment = ToolStripItemAlignment.Left;
                }
                toolStripHeader.Items.Add(linkAddKeyword);
                // All stars are reset to grey with Tag "1", then the first N are lit with Tag "2".
                // star1_Click reads those tags to tell lit from unlit.
                star1.Image = star2.Image = star3.Image = star4.Image = star5.Image = English.stargrey;
                star1.Tag = star2.Tag = star3.Tag = star4.Tag = star5.Tag = "1";
                // The count comes from the active child's page, not from the note passed in. The
                // loop stops at 5, so a larger value lights all five stars.
                for (int i = 1; i <= ((classPageNote)_CORE_GetActiveChild().Page).Stars; i++) {
                    switch (i) {
                        case 1:
                            star1.Image = English.star;
                            star1.Tag = "2";
                            break;
                        case 2:
                            star2.Image = English.star;
                            star2.Tag = "2";
                            break;
                        case 3:
                            star3.Image = English.star;
                            star3.Tag = "2";
                            break;
                        case 4:
                            star4.Image = English.star;
                            star4.Tag = "2";
                            break;
                        case 5:
                            star5.Image = English.star;
                            star5.Tag = "2";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the weather icon by whole days since the page was last edited: under 5 sun,
        /// under 30 clouds, under 90 rain, otherwise snow. Example: edited 12 days ago gives
        /// clouds; exactly 30 days gives rain.
        /// </summary>
        private void UpdateWeather() {
            classPageNote page = (classPageNote)_CORE_GetActiveChild().Page;
            if ((DateTime.Today - page.LastEdited).Days < 5) {
                toolStripWikiLabel.BackgroundImage = English.weather_sun;
            } else if ((DateTime.Today - page.LastEdited).Days < 30) {
                toolStripWikiLabel.BackgroundImage = English.weather_clouds;
            } else if ((DateTime.Today - page.LastEdited).Days < 90) {
                toolStripWikiLabel.BackgroundImage = English.weather_rain;
            } else {
                toolStripWikiLabel.BackgroundImage = English.weather_snow;
            }
        }

        /// <summary>
        /// Copies the clicked subtype into the active notebook window's subtype box. An empty label
        /// does nothing. Any exception is swallowed, including the failed cast when the active
        /// child isn't a notebook window.
        /// </summary>
        private void labelSubtype_Click(object sender, EventArgs e) {
            string subtype = (sender as ToolStripItem).Text;
            if (subtype != "") {
                try {
                    if (((MdiMainForm)_CORE_GetActiveChild()).comboSubtype != null) {
                        ((MdiMainForm)_CORE_GetActiveChild()).comboSubtype.Text = subtype;
                    }
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Filters the active window's index by the clicked keyword. The label text must differ
        /// from English.BlankString. The subtype box check and the catch-all make this a no-op when
        /// the active child isn't a notebook window.
        /// </summary>
        private void labelKeyword_Click(object sender, EventArgs e) {
            string keyword = (sender as ToolStripItem).Text;
            if (keyword != English.BlankString) {
                try {
                    if (((MdiMainForm)_CORE_GetActiveChild()).comboSubtype != null) {
                        ((MdiMainForm)_CORE_GetActiveChild()).FilterForKeyword(keyword);
                    }
                } catch (Exception) {
                }
            }
        }
        #endregion

        /// <summary>
        /// Backup only starts after the user confirms the caution prompt.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e) {
            if (NewMessage.Show(English.Caution, English.AreYouSureBackup, MessageBoxButtons.YesNo, null) == DialogResult.Yes) {
                _CORE_HandleUserInterfaceAction(_Header.ActionType.Menu_Backup);
            }
        }

        /// <summary>
        /// Saves the active child's pending changes; without an active child nothing happens.
        /// </summary>
        private void saveImmediateToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() != null) _CORE_GetActiveChild().TestSaves();
        }

        /// <summary>
        /// Imports page XML files into the active notebook window. Selected files that still exist
        /// are listed in the import dialog with their details; files already present are listed
        /// unchecked. Only the items left checked are imported, one by one, and their names are
        /// reported.
        /// </summary>
        private void fileToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                openFileDialog1.Filter = "XML File (*.xml)|*.xml";
                openFileDialog1.Multiselect = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                    Cursor = Cursors.WaitCursor;
                    ArrayList files = new ArrayList();
                    foreach (string file in openFileDialog1.FileNames) {
                        if (File.Exists(file)) {
                            files.Add(file);
                        }
                    }
                    fImport import = new fImport();
                    foreach (string file in files) {
                        // GetDetailsByFileName reads each file's page details, and the dupe flag
                        // decides whether its box starts checked.
                        Data.pageDetails details = Data.GetDetailsByFileName(file);
                        import.checkList.Items.Add(details, !details.dupe);
                        import.checkList.DisplayMember = "sTitle";
                    }
                    if (import.ShowDialog() == DialogResult.OK) {
                        string imported = "";
                        foreach (Data.pageDetails details in import.checkList.CheckedItems) {
                            imported = imported + "\n " + details.sName;
                            ((MdiMainForm)_CORE_GetActiveChild()).ImportXMLFromFile(details.sFilename);
                        }
                        NewMessage.Show("Imported " + imported);
                    }
                    Cursor = Cursors.Default;
                }
                // The same dialog serves Insert Template, so multi-select is switched off again
                // even when the user cancels.
                openFileDialog1.Multiselect = false;
            } else {
                NewMessage.Show("Please open your notebook before importing files.");
            }
        }

        /// <summary>
        /// Turns a page file name into its full path in the page folder for the given device type.
        /// Any folder part is dropped. "File" is prefixed unless the name already contains "file"
        /// in any case. Example: "C:\x\Notes.xml" becomes "FileNotes.xml" under the page folder,
        /// while "myfile.xml" keeps its name. Null input gives "error".
        /// </summary>
        public static string FixPageFileName(string sFileName, _Header.devicetype dType) {
            if (sFileName != null) {
                FileInfo info = new FileInfo(sFileName);
                sFileName = info.Name;
                if (sFileName.IndexOf("File", StringComparison.CurrentCultureIgnoreCase) == -1) {
                    sFileName = "File" + sFileName;
                }
                // The doubled-prefix warning only informs; the name is used unchanged.
                if (sFileName.IndexOf("FileFile") >= 0) {
                    NewMessage.Show("The word Files appears twice in the name. Minor Error." + sFileName);
                }
                sFileName = Program.AppMainForm.paths.PagePathComplete(dType) + sFileName;
            } else {
                sFileName = "error";
            }
            return sFileName;
        }

        private void randomStuffToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Bookmarks);
        }

        private void bookmarksToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuBookmarkForm);
        }

      
        /// <summary>
        /// Shared print document. printSetupToolStripMenuItem_Click replaces it, printScreen
        /// attaches pd_PrintPage to it, and PrintPage hands it to the preview popup. Settings
        /// chosen in Print Setup therefore apply to every print.
        /// </summary>
        private System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
        private ToolStripLabel pageNameLabel;
        private ToolStripLabel labelSubtype;
        private ToolStripMenuItem saveImmediateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private OpenFileDialog openFileDialog1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem advancedToolStripMenuItem;
        private ToolStripMenuItem rebuildDataToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Context menu of the header toolbar. Its items act on toolLastEntered, the keyword label
        /// last under the mouse.
        /// </summary>
        public ContextMenuStrip contextKeywordDelete;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem financesToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripLabel labelPageType;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem currentPageToolStripMenuItem;
        private ToolStripMenuItem allPagesInCurrentTableOfContentsViewToolStripMenuItem;
        private ToolStripMenuItem notebookToolStripMenuItem;
        private ToolStripMenuItem backupToolStripMenuItem;
        private ToolStripMenuItem menuExitToolStripMenuItem;
        private ToolStripMenuItem insertTemplateToolStripMenuItem;
        private ToolStripMenuItem wordCountToolStripMenuItem;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem setAsHomePageToolStripMenuItem;
        private ToolStripMenuItem webpageToolStripMenuItem;
        private ToolStripMenuItem currentSubmissionsToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripLabel linkEditName;
        private ToolStripLabel linkAddKeyword;

        public ToolStripMenuItem bookmarksToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;

        #region Access methods

        public void Update_Bookmarkpanel(classPageMiddle page) {
        }

        #endregion




        #region Template Interface
        /// <summary>
        /// Loads the chosen RTF file from the template folder into the active child. The shared
        /// dialog's filter is switched to RTF for this use.
        /// </summary>
        private void insertTemplateToolStripMenuItem_Click(object sender, EventArgs e) {

            this.openFileDialog1.Filter = "RTF File (*.rtf)|*.rtf";
            openFileDialog1.InitialDirectory = paths.TemplatePath;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK) {
                _CORE_GetActiveChild().LoadTextFile(this.openFileDialog1.FileName);
            }
        }
        #endregion

        private void fileToolStripMenuItem_DisplayStyleChanged(object sender, EventArgs e) {

        }

        #region Rebuild
        
        /// <summary>
        /// Rebuilds the page index from the page files. The active child is saved first, the old
        /// table is deleted, and BuildIndex runs with a null version. The progress bar steps three
        /// times, and the user is then told to restart.
        /// </summary>
        public void RebuildData() {
            Cursor = Cursors.WaitCursor;
            progressForm p = new RichBoxLinks.progressForm(10, PAGETABLE);
            p.Show();
            p.progressBar.PerformStep();
            if (_CORE_GetActiveChild() != null) _CORE_GetActiveChild().TestSaves();
            data = new Data();
            data.pageIndex = null;
            data.DeletePageTable();
            p.progressBar.PerformStep();
            data.BuildIndex(null);
            p.progressBar.PerformStep();
            Cursor = Cursors.Default;
            Cursor = Cursors.Default;
            p.Dispose();
            NewMessage.Show("You must restart now.");
        }

        private void rebuildDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RebuildData();
        }
        #endregion
        /// <summary>
        /// Places the caret and scrolls to it. -1 means the page's saved bookmark: its position is
        /// looked up in the Bookmarks table by the page's PositionKey and used only if positive. A
        /// missing row or 0 leaves the caret where it is. Example: a stored 500 in a 320-character
        /// text puts the caret at 320.
        /// </summary>
        public void ScrollToPosition(RichTextBox rich, classPageMiddle Page, int nCharacterPosition) {
            // Positions are kept within the text: Mono's RichTextBox fails on a caret past it.
            if (nCharacterPosition != -1) {
                rich.Select(Math.Min(nCharacterPosition, rich.TextLength), 0);
            } else {
                if (nCharacterPosition == (-1)) {
                    DataRow row = Program.AppMainForm.data.Bookmarks.Rows.Find(((classPageNote) Page).PositionKey);
                    int position = 0;
                    if (row != null) {
                        position = (int) row[Data.BookmarkFields.POSITION];
                    }
                    if (position > 0) {
                        rich.Select(Math.Min(position, rich.TextLength), 0);
                    }
                }
            }
            // Any ScrollToCaret failure is logged and ignored.
            try {
                rich.ScrollToCaret();
            } catch (Exception ex) {
                log.ToLog(ex.ToString());
            }
        }

        /// <summary>
        /// Records which keyword label the mouse is over, for the context menu's Remove and Filter
        /// items.
        /// </summary>
        private void delete_MouseEnter(object sender, EventArgs e) {
            toolLastEntered = (ToolStripItem)sender;
        }

        /// <summary>
        /// Removes the keyword shown on the last hovered label. The label is disposed, the keyword
        /// is deleted from the page, and the page is marked unsaved so the change gets written.
        /// With no hovered label, nothing happens.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            string sLabel = "";
            if (toolLastEntered != null) {
                sLabel = toolLastEntered.Text;
            }

            if (sLabel != "") {
                    toolLastEntered.Dispose();
                    ((classPageNote)_CORE_GetActiveChild().Page).DeleteKeyword(sLabel);
                    _CORE_GetActiveChild().PageSaved = false;
            }
        }

        private void labelSubtype_MouseEnter(object sender, EventArgs e) {
            
        }

        private void financesToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Menu_Finance);
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.WordCount);
        }

        /// <summary>
        /// Exports the active page's file. TestSaves runs first, so the copy on disk holds the
        /// latest edits. FixPageFileName turns the stored file name into a full path before Export
        /// copies it.
        /// </summary>
        private void currentPageToolStripMenuItem_Click(object sender, EventArgs e) {
            if(_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                _CORE_GetActiveChild().TestSaves();
                classPageMiddle page = _CORE_GetActiveChild().Page;
                string currentFileLocation = FixPageFileName(((classPageNote)page).FileName, ((classPageNote)page).DeviceType);
                if (Export(currentFileLocation)) {
                    NewMessage.Show(Localization.GetString("ExportGood") + " " + paths.ExportPath);
                }
            } else {
                NewMessage.Show("Please open your notebook and select a page before exporting");
            }
        }

        /// <summary>
        /// Copies a page file into the export folder under the same name, replacing an earlier
        /// export. Returns false without copying when the source file doesn't exist. The export
        /// folder is created if missing.
        /// </summary>
        private bool Export(string sCurrentFile) {
            General.CreateMissingDirectories(paths.ExportPath);
            if(File.Exists(sCurrentFile)) {
                FileInfo f = new FileInfo(sCurrentFile);
                string filename = f.Name;
                filename = paths.ExportPath + "\\" + filename;
                if(!File.Exists(filename)) {
                    File.Copy(sCurrentFile, filename);
                } else {
                    File.Delete(filename);
                    File.Copy(sCurrentFile,filename);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exports every page listed in the active window's table of contents. The file name and
        /// device type come from each index row. The success message shows whether or not every
        /// source file existed.
        /// </summary>
        private void allPagesInCurrentTableOfContentsViewToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                string currentFileLocation = "";
                for(int i = 0; i < _CORE_GetActiveChild().TableOfContents.Items.Count;i++) {
                    currentFileLocation = ((DataRowView) _CORE_GetActiveChild().TableOfContents.Items[i]).Row[Data.PageIndexFields.FILENAME].ToString();
                    _Header.devicetype dType = (_Header.devicetype) ((DataRowView) _CORE_GetActiveChild().TableOfContents.Items[i]).Row[Data.PageIndexFields.DEVICETYPE];
                    currentFileLocation = FixPageFileName(currentFileLocation, dType);
                    Export(currentFileLocation);
                }
                NewMessage.Show(Localization.GetString("ExportGood") + " " + paths.ExportPath);
            }else {
                NewMessage.Show("Please open your notebook and select a page before exporting");
            }
        }

        private void wordCountToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Menu_Print);
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_ACTIONS_FIND);
        }

        /// <summary>
        /// Counts child windows whose caption contains the page name. It returns true only for two
        /// or more matches, so one matching window gives false. The match is a substring: "Ann"
        /// also matches a window titled "Annals".
        /// </summary>
        public bool IsPageWindowAlreadyOpen (string sPageName) {
            int count = 0;
            foreach(Form f in MdiChildren) {
                if(f.Text.IndexOf(sPageName) > -1) {
                    count ++;                  
                }
            }
            if(count > 1) {
                return true;
            }
            return false;
        }

        private void toolStripProgressBar1_Click(object sender, EventArgs e) {

        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_ACTIONS_SEARCH);
        }

        /// <summary>
        /// Sets the active notebook page as the home page. An empty page name is ignored.
        /// </summary>
        private void setAsHomePageToolStripMenuItem_Click(object sender, EventArgs e) {
            if(_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                string sPage = ((classPageNote) _CORE_GetActiveChild().Page).Page;
                if(sPage != null && sPage != "") {
                    _CORE_HandleUserInterfaceAction(_Header.ActionType.Menu_HomePage, sPage, false);
                }
            } else {
                NewMessage.Show("Please open your notebook and select a page before setting a home page");
            }
        }

        /// <summary>
        /// Opens the program's web page and records event code 8.
        /// </summary>
        private void webpageToolStripMenuItem_Click(object sender, EventArgs e) {
            General.OpenDocument(English.Web, "");
            Incentives.EventTable.Add("","",0,0,8);
        }

        private void currentSubmissionsToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Menu_CurrentMarket);
        }

        /// <summary>
        /// The item checks on click, so Checked already holds the new state when it is passed to
        /// the child.
        /// </summary>
        private void bookmarksToolStripMenuItem_Click_1(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_ACTIONS_BOOKMARKS, bookmarksToolStripMenuItem.Checked, false);
        }

        private void linkEditName_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.LINK_EDIT);
        }


        private void toolStripLabel1_Click(object sender, EventArgs e)
        {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.LINK_ADDKEYWORD);
        }

        private void fontToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_FONT);
        }

        private void tableOfContentsToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_WINDOW_TABLEOFCONTENTS, tableOfContentsToolStripMenuItem.Checked, false);
        }

        /// <summary>
        /// Asks the child to add a page. A window left invalid, as when its table of contents was
        /// empty, is then made valid again.
        /// </summary>
        private void addPageToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.LINK_ADDTO);
            if (_CORE_GetActiveChild().IsInvalid) {
                _CORE_GetActiveChild().InvalidateForm(false);
            }
        }

        /// <summary>
        /// Passing 1 as oAdditional takes the custom-report branch of Menu_CurrentMarket instead of
        /// the fixed "Current Report".
        /// </summary>
        private void customReportsToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Menu_CurrentMarket, 1, false);
        }

        /// <summary>
        /// Filters the active window's index by the keyword on the last hovered label. Nothing
        /// happens when no label was hovered.
        /// </summary>
        private void filterIndexByKeywordToolStripMenuItem_Click(object sender, EventArgs e) {
            string sLabel = English.BlankString;
            if (toolLastEntered != null) {
                sLabel = toolLastEntered.Text;
            }

            if (sLabel != English.BlankString) {
                _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_WINDOW_FINDKEYWORD, sLabel, false);
            }
        }

        private void fMain_KeyPress(object sender, KeyPressEventArgs e) {
            
        }
        /// <summary>
        /// Form-level shortcuts. KeyPreview is on, so these run before the focused control sees the
        /// key. F1 opens help. F6 toggles the index. F11 opens the full-screen editor unless the
        /// full-screen form is already active. Alt+arrows move through page history, and Ctrl
        /// combinations go to the active child.
        /// </summary>
        public void fMain_KeyDown(object sender, KeyEventArgs e) {
            fMdiBase _CORE_Current = this._CORE_GetActiveChild();
            if (e.KeyCode == Keys.F1 ) {
                _CORE_HandleUserInterfaceAction(_Header.ActionType.Option_Help);
            }
            // F6 and F11 act only when the active child is a notebook window.
            if (e.KeyCode == Keys.F6 && _CORE_Current != null && _CORE_Current.GetType() == typeof(MdiMainForm)) {
                ((MdiMainForm) _CORE_Current).ClickIndexButton();
            }
            if (e.KeyCode == Keys.F11 && Form.ActiveForm != null && Form.ActiveForm.GetType() != typeof(fFullScreen) && _CORE_Current != null && _CORE_Current.GetType() == typeof(MdiMainForm)) {
                
                ((MdiMainForm)_CORE_Current).ShowFullScreenEditorFromMain();
            }
            // Alt+arrow moves through page history in the active child; other Alt keys fall
            // through.
            if (e.Alt && _CORE_Current != null) {
                switch (e.KeyCode) {
                    case Keys.Up:
                       _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.ALL_FORM_HISTORY_UP);
                        break;
                    case Keys.Down:
                        _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.ALL_FORM_HISTORY_DOWN);
                        break;
                    case Keys.Right:
                        _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.ALL_FORM_HISTORY_RIGHT);
                        break;
                    case Keys.Left:
                        _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.ALL_FORM_HISTORY_LEFT);
                        break;
                    default:
                        break;
                    }
            }
            if (e.Control && _CORE_Current != null) {
                switch (e.KeyCode) {
                        // Disabling c, e, f, k, r, p, j

                    case Keys.C:
                    // These cases do nothing here. Ctrl+K and Ctrl+P are also menu shortcut keys
                    // set in InitializeComponent, where the Edit Keywords and Print Text items
                    // handle them.
                    case Keys.E:
                    case Keys.F:
                    case Keys.J:
                    case Keys.K:
                    case Keys.P:
                    case Keys.R:
                        break;

                        case  Keys.T :
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_FORMAT_TIMELINE);
                            break;
                        case  Keys.M :
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_FORMAT_GRAPHTIMELINE);
                            break;
                        case Keys.H:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_FORMAT_HISTORY);
                            break;
                        case  Keys.O:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_FORMAT_MAP);
                             break;
                        case Keys.B:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.FONTBOLD);
                            break;
                    case  Keys.I:
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.FONTITALICS);
                            break;
                        case  Keys.U:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.FONTUNDERLINE);
                            break;
                       case Keys.G:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.FONTCOLOR);
                            break;
                       case  Keys.D:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.LINK_CHANGESUBTYPE);
                            break;
                       case Keys.L:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_FORMAT_CHARACTER);
                            break;
                       case Keys.N:     
                            // Ctrl+N adds a new note page in the active child.
                            _CORE_Current.UserInterface_AddPage(true, _Header.pagetype.note);
                            break;
                        case Keys.S:
                            // When saving from the full-screen editor, its text is first put in
                            // neutral format and copied back to the parent window. After the save
                            // the full-screen format is restored.
                            if (Form.ActiveForm != null && Form.ActiveForm.GetType() == typeof(fFullScreen)) {
                                ((fFullScreen)Form.ActiveForm).FormatNeutral();
                                ((fFullScreen)Form.ActiveForm).RefreshParentText();
                            }
                            _CORE_Current.TestSaves();
                            if (Form.ActiveForm != null && Form.ActiveForm.GetType() == typeof(fFullScreen)) {
                                ((fFullScreen)Form.ActiveForm).FormatRestore();
                            }
                            break;
                        case Keys.D1:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_WINDOW_TIMELINE);
                            break;
                        case Keys.D2:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_WINDOW_CUSTOMREPORT);
                            break;
                        case Keys.D3:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_WINDOW_SUBMISSIONS);
                            break;
                        case Keys.D4:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_WINDOW_STATUS);
                            break;
                        case Keys.Q:
                            _CORE_Current._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_ACTIONS_WHOWHERE);
                            break;
                    default:
                            break;
                    }
                }
        }

        public void fMain_KeyUp(object sender, KeyEventArgs e) {
        }

        private void editKeywordsToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.LINK_ADDKEYWORD);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_CUT);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_COPY);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_PASTE);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_SELECTALL);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_CLEAR);
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild()._CORE_HandleUserInterfaceAction(_Header.MdiAction.MENU_EDIT_UNDO);
        }

        private void todayToolStripMenuItem_Click(object sender, EventArgs e) {
            _CORE_HandleUserInterfaceAction(_Header.ActionType.Today);
        }

        /// <summary>
        /// Shows help text in the status bar. The tooltip is cleared first. A balloon tip appears
        /// for 3 seconds only when the text is not already part of HackyTextString. Example: after
        /// "Saved page" was shown, "Saved" counts as already seen and gets no balloon.
        /// </summary>
        public void UpdateStatusHelpText(string sText) {
            toolTip1.SetToolTip(statusHelp, "");
            statusHelp.Text = sText;
            if (HackyTextString.IndexOf(sText) == -1) {
                HackyTextString = HackyTextString + sText;
                toolTip1.SetToolTip(statusHelp, sText);
                this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
                toolTip1.Show(sText, toolStripStatusLabel1, 3000);
            }
        }

        /// <summary>
        /// Status messages for the left status label. OVERRIDE shows caller text; CURSORPOSITION
        /// and SELECTIONPOSITION change nothing.
        /// </summary>
        public enum statusbarStatus {
            NO_SAVE, SAVING, SAVED, ERRORSHOWINGLINKS, ERRORUSINGLINK,CURSORPOSITION,SELECTIONPOSITION,OVERRIDE
        }

        public void UpdateStatusBar(statusbarStatus status) {
            UpdateStatusBar(status, "");
        }
        /// <summary>
        /// Shows a free-text message through the OVERRIDE case.
        /// </summary>
        public void UpdateStatusBar(string sOverrideMessage) {
            UpdateStatusBar(statusbarStatus.OVERRIDE, sOverrideMessage);

        }

        /// <summary>
        /// Sets the left status label from a resource string for each status. sOverrideMessage is
        /// only used by OVERRIDE.
        /// </summary>
        public void UpdateStatusBar(statusbarStatus status, string sOverrideMessage) {
            switch (status) {
                case statusbarStatus.NO_SAVE:
                    toolStripStatusLabel1.Text = English.BlankString;
                    break;
                case statusbarStatus.SAVED:
                    toolStripStatusLabel1.Text = English.Saved;
                    break;
                case statusbarStatus.SAVING:
                    toolStripStatusLabel1.Text = English.Saving;
                    break;
                case statusbarStatus.ERRORSHOWINGLINKS:
                    toolStripStatusLabel1.Text = English.ErrorShowLink;
                    break;
                case statusbarStatus.ERRORUSINGLINK:
                    toolStripStatusLabel1.Text = English.ErrorTryLink;
                    break;
                case statusbarStatus.OVERRIDE:
                    toolStripStatusLabel1.Text = sOverrideMessage;
                    break;
                case statusbarStatus.CURSORPOSITION:
                case statusbarStatus.SELECTIONPOSITION:
                    break;
            }
        }

        private void leftstatus_Paint(object sender, PaintEventArgs e) {

        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e) {

        }

        private void statusHelp_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Opens the story-status report. Every page name in the active table of contents is loaded
        /// into customReport, so the report covers the current view. Needs an open notebook window.
        /// </summary>
        private void statusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm))
            {
                Cursor = Cursors.WaitCursor;
                fLinkPopup fin2 = new fLinkPopup();
                fin2.toolStripAutoletter.Visible = true;
                fin2.customReport = new string[_CORE_GetActiveChild().TableOfContents.Items.Count];
                int n = -1;
                foreach (DataRowView row in _CORE_GetActiveChild().TableOfContents.Items)
                {
                    n++;
                    fin2.customReport[n] = row[Data.PageIndexFields.NAME].ToString();
                }
                fin2.FillAutoletterCombo(English.StoryStatus);
                fin2.buttonGoTo.Visible = false;
                Cursor = Cursors.Default;
                fin2.ShowDialog();
            }
            else
            {
                NewMessage.Show("Please open a notebook before running this report.");
            }
            }

        private void pictureBox1_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Shared click handler for all five star labels. The star's number is the last character
        /// of its name, so the labels must stay named star1 to star5. Tag "1" means grey and "2"
        /// lit. Clicking a grey star lights stars 1 to N. Clicking a lit star lights 1 to N-1. The
        /// lit count is stored on the page, which is marked unsaved.
        /// </summary>
        private void star1_Click(object sender, EventArgs e) {
            _CORE_GetActiveChild().PageSaved = false;
            string nameStar = ((ToolStripLabel)sender).Name;
            int iClicked = int.Parse(nameStar.Substring(nameStar.Length - 1));
            int chosenStars = 0;
            // Example: with stars 1 to 3 lit, clicking grey star 5 lights all five (rating 5).
            // Clicking lit star 3 instead leaves 1 and 2 lit (rating 2). Clicking lit star 1
            // leaves none lit (rating 0).
            if (((ToolStripLabel)sender).Tag.ToString() == "1") {
                star1.Image = star2.Image = star3.Image = star4.Image = star5.Image = English.stargrey;
                star1.Tag = star2.Tag = star3.Tag = star4.Tag = star5.Tag = "1";
                if (iClicked >= 1) {
                    for (int i = 1; i <= iClicked; i++) {
                        switch (i) {
                            case 1:
                                star1.Image = English.star;
                                star1.Tag = "2";
                                chosenStars = 1;
                                break;
                            case 2:
                                star2.Image = English.star;
                                star2.Tag = "2";
                                chosenStars = 2;
                                break;
                            case 3:
                                star3.Image = English.star;
                                star3.Tag = "2";
                                chosenStars = 3;
                                break;
                            case 4:
                                star4.Image = English.star;
                                star4.Tag = "2";
                                chosenStars = 4;
                                break;
                            case 5:
                                star5.Image = English.star;
                                star5.Tag = "2";
                                chosenStars = 5;
                                break;
                        }
                    }
                }
            } else {
                star1.Image = star2.Image = star3.Image = star4.Image = star5.Image = English.stargrey;
                star1.Tag = star2.Tag = star3.Tag = star4.Tag = star5.Tag = "1";
                for (int i = 1; i < iClicked; i++) {
                    switch (i) {
                        case 1:
                            star1.Image = English.star;
                            star1.Tag = "2";
                            chosenStars = 1;
                            break;
                        case 2:
                            star2.Image = English.star;
                            star2.Tag = "2";
                            chosenStars = 2;
                            break;
                        case 3:
                            star3.Image = English.star;
                            star3.Tag = "2";
                            chosenStars = 3;
                            break;
                        case 4:
                            star4.Image = English.star;
                            star4.Tag = "2";
                            chosenStars = 4;
                            break;
                        case 5:
                            star5.Image = English.star;
                            star5.Tag = "2";
                            chosenStars = 5;
                            break;
                    }
                }
            }
            ((classPageNote)_CORE_GetActiveChild().Page).Stars = chosenStars;
        }

        private void quickPanelToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Tooltip giving the whole days since the active page's last edit.
        /// </summary>
        private void toolStripWikiLabel_MouseEnter(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() != null) {
                if (_CORE_GetActiveChild().Page != null) {
                    DateTime t = ((classPageNote)_CORE_GetActiveChild().Page).LastEdited;
                    int difference = (DateTime.Now - t).Days;
                    toolStripWikiLabel.ToolTipText = String.Format(English.DaysSinceLastEdit, difference.ToString());
                }
            }
        }

        /// <summary>
        /// Shows every data format offered by a drag, one per line.
        /// </summary>
        public static void debugGetDragDropFormat(DragEventArgs e) {
            string sFormat = "";
            foreach (string s in e.Data.GetFormats()) {
                sFormat = sFormat + "\r\n" + s; 
            }
            NewMessage.Show(sFormat);
        }

        /// <summary>
        /// Accepts drags carrying rich text, plain text, a URL or files. Anything else keeps the
        /// default effect and cannot be dropped.
        /// </summary>
        private void fMain_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.Rtf) || e.Data.GetDataPresent(DataFormats.Text)) {
                e.Effect = DragDropEffects.All;
            } else if(e.Data.GetDataPresent("UniformResourceLocatorW")) {
                e.Effect = DragDropEffects.All;
            } else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.All;
            }
        }

        private void fMain_DragOver(object sender, DragEventArgs e) {

        }

        /// <summary>
        /// Handles drops while a non-notebook child is active; with a notebook window active, or
        /// with no child, it returns at once. A graphic becomes a StickIt note on a new visual
        /// page. A .txt or .rtf file becomes a new note page. Any other text that wasn't handled is
        /// pasted into a new note page.
        /// </summary>
        private void fMain_DragDrop(object sender, DragEventArgs e) {
            if (_CORE_GetActiveChild() != null) {
                if (_CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                    return;
                }
                bool bDone = false;
                if(e.Data.GetDataPresent("UniformResourceLocatorW") || e.Data.GetDataPresent(DataFormats.FileDrop)) {
                        Cursor = Cursors.WaitCursor;
                        // A URL drag carries no file list, so names is null and the dropped text
                        // is treated as a URL.
                        string[] names = e.Data.GetData(DataFormats.FileDrop) as string[];
                        string filesPath= Path.Combine(Paths.CORE_PATH, "Files") + Path.DirectorySeparatorChar;
                        if (!Directory.Exists(filesPath)) {
                            log.ToLog("Creating Files directory for drag/dropping for the first time");
                            Directory.CreateDirectory(filesPath);
                        }
                        String filename = "";
                        if (names == null) {
                            string url = e.Data.GetData(DataFormats.Text).ToString();
                            // Only graphic URLs are downloaded into the Files folder under
                            // CORE_PATH; the saved name is taken from the last "/" of the URL.
                            if (General.IsGraphicFile(url)) {
                                log.ToLog("downloading file ");
                                WebClient client = new WebClient();
                                int i = url.LastIndexOf('/');
                                filename = filesPath + url.Substring(i, url.Length - i);
                                client.DownloadFile(url, filename);
                                client = null;
                            }
                        } else {
                            filename = names[0];
                        }
                        if (filename != "") {
                            if (General.IsGraphicFile(filename)) {

                                FileInfo f = new FileInfo(filename);
                                // The image is copied into the Files folder only if no file of
                                // that name is there yet. The visual note then points at the copy
                                // in that folder.
                                if (!File.Exists(filesPath + f.Name)) {
                                    File.Copy(filename, filesPath + f.Name);
                                }
                                _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuActions_OpenNew);
                                _CORE_GetActiveChild().UserInterface_AddPage(true, _Header.pagetype.VISUAL);
                                // Adds the image as a transparent rectangle note of size 100 by 50
                                // on the new visual page.
                                _CORE_GetActiveChild().page_Visual.AddRemoteNote(filesPath + f.Name, true, DrawingTest.Appearance.shapetype.rectangle, 100, 50, "", DrawingTest.Appearance.appearanceType.Transparent.ToString(), false,"");
                                bDone = true;
                            } else if (filename.ToLower().IndexOf(".txt") > -1 || filename.ToLower().IndexOf(".rtf") > -1) {
                              
                                // Text files are loaded from the first dropped file. RTF goes
                                // through LoadTextFile, anything else is read as plain text.
                                if (File.Exists((names)[0])) {
                                    _CORE_HandleUserInterfaceAction(_Header.ActionType.MenuActions_OpenNew);
                                    _CORE_GetActiveChild().UserInterface_AddPage(true, _Header.pagetype.note);
                                    if (filename.ToLower().IndexOf(".rtf") > -1) {
                                        _CORE_GetActiveChild().LoadTextFile((names)[0]);
                                    } else {
                                        ((MdiMainForm)_CORE_GetActiveChild()).richText.LoadFile((names)[0], RichTextBoxStreamType.PlainText);
                                    }
                                    bDone = true;
                                }
                            }
                        }
                        Cursor = Cursors.Default;
                }
                // Runs when nothing above handled the drop. The text is pasted through the
                // clipboard, so the clipboard holds the dropped text afterwards.
                if (!bDone && e.Data.GetDataPresent(DataFormats.Text)) {
                    Program.AppMainForm._CORE_HandleUserInterfaceAction(_Header.ActionType.MenuActions_OpenNew);
                    Program.AppMainForm._CORE_GetActiveChild().UserInterface_AddPage(true, _Header.pagetype.note);
                    Clipboard.SetData(DataFormats.Text, e.Data.GetData(DataFormats.Text));
                    ((MdiMainForm)Program.AppMainForm._CORE_GetActiveChild()).richText.Paste();
                }
            }
        }

        /// <summary>
        /// Imports a file into the active StickIt (visual) page after a caution prompt. Other page
        /// types get a message instead.
        /// </summary>
        private void visualDeskFileToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm) ) {
                if ( ((classPageNote)_CORE_GetActiveChild().Page).PageType != _Header.pagetype.VISUAL) {
                    NewMessage.Show(English.NotVisual);
                    return;
                } else {
                    
                    if (NewMessage.Show(English.Caution, English.AreYouSureVisual, MessageBoxButtons.YesNo, null) == DialogResult.Yes) {
                        if (_CORE_GetActiveChild().page_Visual != null) {
                            _CORE_GetActiveChild().page_Visual.ImportFromFile();
                        }
                    }
                }
            } else {
                NewMessage.Show("Please open your notebook before importing files.");
            }
        }

        private void menuMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

        }

        /// <summary>
        /// Manual message and update check; a message tells the user when nothing new is found.
        /// </summary>
        private void toolCHeckUpdate_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            if (!msg.checkMessages()) {
                NewMessage.Show("Sorry - no updates are available at this time.");
            }
            Cursor = Cursors.Default;
        }

        private void exportListOfPageNamesToolStripMenuItem_Click(object sender, EventArgs e) {
            string output = data.debugOutputPageNames();
           NewMessage.Show(output + " saved.");
        }

        /// <summary>
        /// Opens the dashboard with its message panel expanded, then hides the mail label.
        /// </summary>
        private void yougotmail_Click(object sender, EventArgs e) {
            OpenDashboard(true);
            yougotmail.Visible = false;
            
        }

        private void plugIns_Click(object sender, EventArgs e) {

        }

        #region PDF printing
        private Bitmap memoryImage;

        /// <summary>
        /// Copies what is on screen over the panel into memoryImage, for pd_PrintPage to draw. The
        /// copy is taken from the screen itself, so anything covering the panel is captured too.
        /// </summary>
        private void CapturePanel(Panel thisPanel) {

            // Lets the menu that asked for the print close and the page repaint before the copy.
            Application.DoEvents();
            Thread.Sleep(200);
            Application.DoEvents();
            Graphics mygraphics = this.CreateGraphics();
            // The panel's client area is turned into screen coordinates, which CopyFromScreen
            // needs as its source.
            Rectangle s = thisPanel.RectangleToScreen(thisPanel.ClientRectangle);
            memoryImage = new Bitmap(s.Width, s.Height, mygraphics);
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            memoryGraphics.CopyFromScreen(s.Location.X, s.Y, 0, 0, s.Size);
        }

        //Provides a delegate for the PrintPage event.
        private void pd_PrintPage(object sender, PrintPageEventArgs e) {
            // Draws memoryImage at the top-left of the margins, scaled to fit inside them with its
            // proportions kept.
            int x, y, width, height;
            x = e.MarginBounds.X;
            y = e.MarginBounds.Y;
            width = memoryImage.Width;
            height = memoryImage.Height;
            
            // The side that overflows more sets the scale. Example: an 800×600 image in 650×900
            // margins gives ratios 1.23 and 0.67, so the width becomes 650 and the height
            // 600×650/800 = 487 (integer division).
            if (((float)width / e.MarginBounds.Width) > ((float)height / e.MarginBounds.Height)) {
                width = e.MarginBounds.Width;

                height = (memoryImage.Height * e.MarginBounds.Width) / memoryImage.Width;

            } else {
                height = e.MarginBounds.Height;
                width = (memoryImage.Width * e.MarginBounds.Height) / memoryImage.Height;

            }
            Rectangle r = new Rectangle(x, y, width, height);

            e.Graphics.DrawImage(memoryImage, r, 0, 0, memoryImage.Width, memoryImage.Height, GraphicsUnit.Pixel);
        }

        #endregion

        /// <summary>
        /// Print preview of the active notebook window's visible page. Text pages capture the text
        /// panel; StickIt pages capture the canvas. No active child, or a child that isn't a
        /// notebook window, does nothing.
        /// </summary>
        private void printScreenToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() == null) {
                return;
            }
            if (_CORE_GetActiveChild().GetType() != typeof(MdiMainForm)) {
                return;
            }
            Panel p = null;
            if (((classPageNote)_CORE_GetActiveChild().Page).PageType != _Header.pagetype.VISUAL) {
                p = ((MdiMainForm)_CORE_GetActiveChild()).panelPageTextOrOther;
            } else {
                p = ((MdiMainForm)_CORE_GetActiveChild()).page_Visual.Canvas;

            }
            CapturePanel(p);
            // Removing the handler before adding it keeps exactly one pd_PrintPage attached across
            // repeated prints. Removing a handler that isn't attached does nothing.
            pd.PrintPage -= new PrintPageEventHandler(this.pd_PrintPage);
            pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

            PrintPreviewDialog p1 = new PrintPreviewDialog();
            p1.Height = this.Height;
            p1.Width = this.Width;

            p1.Document = pd;
            fLinkPopup.ShowPreview(p1);
        }

        /// <summary>
        /// Returns true when a blog e-mail address is saved. Otherwise it opens Options on the tab
        /// at index 5 and returns false, so the caller stops and the user can retry after setting
        /// it up.
        /// </summary>
        public bool CheckBlogIsSetup() {
            UserInfo uInfo = UserInfo.LoadUserInfo();
            if (uInfo.BlogEmailAddress == null || uInfo.BlogEmailAddress == "") {
                NewMessage.Show("Blog settings have not been set up. Press OK to go to the Blog Setup page. After setting this up, try again.");
                fOptions options = new fOptions();
                options.tabProperties.SelectedIndex = 5;
                options.ShowDialog();
                return false; //Go Back to Dialog Configuration
            }
            return true;
        }

        /// <summary>
        /// The print setup dialog may return a new document, which replaces pd for all later
        /// printing.
        /// </summary>
        private void printSetupToolStripMenuItem_Click(object sender, EventArgs e) {
            pd = fLinkPopup.PrintSetup(pd);
        }

        /// <summary>
        /// Sends the active page by e-mail through a mailto link to the saved blog address. The
        /// page name becomes the subject. The body is the plain text followed by a line naming the
        /// program, each part URI-escaped.
        /// </summary>
        private void printToBlogToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!Program.AppMainForm.CheckBlogIsSetup()) {
                return;
            }

            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                string richText = ((MdiMainForm)_CORE_GetActiveChild()).richText.Text;
                string page = ((classPageNote)_CORE_GetActiveChild().Page).Page;

                string subject = "Updated with " + English.Title + " (http://writer-tools.example)";
                string uri = string.Format("mailto:{0}?subject={1}&body={2}.{3}", UserInfo.LoadUserInfo().BlogEmailAddress, Uri.EscapeDataString(page), Uri.EscapeDataString(richText), Uri.EscapeDataString(subject));
                General.OpenDocument(uri, "");
            } 
        }

        /// <summary>
        /// Toggles automatic updates through the allow.txt file. An existing file is deleted and
        /// the item unchecked. Otherwise the Exe\Current folder is created if needed, an empty file
        /// is created and closed, and the item is checked.
        /// </summary>
        private void automaticUpdatesToolStripMenuItem_Click(object sender, EventArgs e) {
            if (automaticUpdatesToolStripMenuItem.Checked) {
                if (File.Exists(paths.DataPath + "\\Exe\\Current\\allow.txt")) {
                    File.Delete(paths.DataPath + "\\Exe\\Current\\allow.txt");
                }
                automaticUpdatesToolStripMenuItem.Checked = false;
                return;
            } else {
                if (!Directory.Exists(paths.DataPath + "\\Exe\\Current")) {
                    Directory.CreateDirectory(paths.DataPath + "\\Exe\\Current");
                }
                File.Create(paths.DataPath + "\\Exe\\Current\\allow.txt").Close();
            }
            automaticUpdatesToolStripMenuItem.Checked = true;
        }

        private void hELPToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Builds a bug report as a mailto link after the user agrees. The body holds a
        /// placeholder, today's event table and every line of the log file, joined by %0A, the URI
        /// escape for a line break.
        /// </summary>
        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e) {
            if (NewMessage.Show(English.Caution, "Do you want to proceed with emailing support@writer-tools.example your current log file and event table?", MessageBoxButtons.YesNo, null) == DialogResult.Yes) {
                string sRequest = "ENTER YOUR BUG/CONTACT DETAILS HERE %0A %0A ";
                sRequest += "EVENT" + Incentives.EventTable.GetDataAsTextString(DateTime.Today);
                if (File.Exists(Logs.MyDocumentsData() + Logs.LogName)) {
                    sRequest += "%0A LOG %0A";
                    StreamReader sr = new StreamReader(Logs.MyDocumentsData() + Logs.LogName);
                    string sLine = "";
                    while (sLine != null) {
                        sLine = sr.ReadLine();
                        if (sLine != null) {
                            sRequest = sRequest + "%0A " + sLine;
                        }
                       
                    }
                    sr.Close();
                    
                }
                string subject = String.Format("Bug Report for {0} version: {1}", English.Title, Application.ProductVersion.ToString());
                int i = sRequest.Length;
                // The body is cut to its first 1900 characters before the mailto link is built.
                if (i > 1900) {
                    sRequest = sRequest.Substring(0, 1900);
                }
                string uri = "mailto:{0}?subject={1}&body={2}";
                General.OpenDocument(String.Format(uri, "support@writer-tools.example", subject, sRequest), "");
            }
        }

       
        private void pageNameLabel_MouseEnter(object sender, EventArgs e) {
            SetMarketUrlCursor();
        }

        private void pageNameLabel_MouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// True only when the active child is a notebook window showing a market page.
        /// </summary>
        protected bool IsOnMarketPage() {
            if(_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm) && _CORE_GetActiveChild().Page != null && ((classPageNote) _CORE_GetActiveChild().Page).PageType == _Header.pagetype.market) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// On market pages the page name acts as a link: the help cursor shows over it, and
        /// clicking opens the market's web address.
        /// </summary>
        protected void SetMarketUrlCursor() {
            if(IsOnMarketPage()) {
                this.Cursor = Cursors.Help;
                Cursor.Show();
            }
        }

        /// <summary>
        /// Opens the market page's Web field. An empty field shows a hint about setting it on the
        /// Details page instead.
        /// </summary>
        protected void GoToMarketUrl() {
            if(IsOnMarketPage()) {
                string url = ((classPageMarket) _CORE_GetActiveChild().Page).Web;
                if(url != null && url != "") {
                    General.OpenDocument(url, null);
                } else {
                    NewMessage.Show("If you set the URL field on the Details page to a proper web site, clicking here will bring you there.");
                }
            }
        }

        private void pageNameLabel_Click(object sender, EventArgs e) {
            GoToMarketUrl();
        }

        #region Today Form

        /// <summary>
        /// The single dashboard window, created on first use and reused afterwards.
        /// </summary>
        public fToday formToday;

        /// <summary>
        /// The first call creates the dashboard maximized, fills it and refreshes its message list.
        /// Later calls refresh the list and bring it to the front. bExpandMessages also expands the
        /// message panel.
        /// </summary>
        private void OpenDashboard(bool bExpandMessages) {
            if (formToday == null) {
                formToday = new fToday();
                formToday.MdiParent = this;
                formToday.UpdateTodayScreen();
                formToday.WindowState = FormWindowState.Maximized;
                formToday.Show();
                formToday.messageList.RefreshMessageList();
            } else {
                formToday.messageList.RefreshMessageList();
                formToday.Activate();
            }
            if (bExpandMessages) {
                formToday.rollUp1.Collapsed = false;
            }
        }

        #endregion

        private void whatsNewToolStripMenuItem_Click(object sender, EventArgs e) {
            General.OpenDocument("http://writer-tools.example/?p=741","");
            Incentives.EventTable.Add("","",0,0,8);
        }

        private void troubleshootToolStripMenuItem_Click(object sender, EventArgs e) {
            General.OpenDocument("http://writer-tools.example/?page_id=376","");
            Incentives.EventTable.Add("","",0,0,8);
        }

        private void saveAsRichTextRTFToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveAsRich();
        }

        /// <summary>
        /// Saves the active notebook window's text as an RTF file. The dialog asks before
        /// overwriting.
        /// </summary>
        public void SaveAsRich() {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Save As Rich Text";
                sfd.Filter = "Rich Text (*.rtf)|*.rtf";
                sfd.OverwritePrompt = true;
                if (sfd.ShowDialog() == DialogResult.OK) {
                    ((MdiMainForm) _CORE_GetActiveChild()).SaveAsRichText(sfd.FileName);
                }
            }
        }

        private void spellcheckToolStripMenuItem_Click(object sender, EventArgs e) {
           
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                try {
                    ((MdiMainForm) _CORE_GetActiveChild()).DoSpellCheck();
                }catch(Exception ex) {
                    NewMessage.Show(ex.ToString());
                }
            }
        }
        /// <summary>
        /// Prints the active page through a link popup's preview, after saving it. The popup's
        /// autoletter is the page's MyPrintPage value. The popup uses the shared pd, so Print Setup
        /// choices apply. A child without a page gets a not-supported message, and any exception is
        /// shown.
        /// </summary>
        public void PrintPage(bool bPrintExtraDetails, string sOverrideText, string header)
        {
            if (_CORE_GetActiveChild() != null)
            {
                _CORE_GetActiveChild().TestSaves();
                if (_CORE_GetActiveChild().Page != null)
                {
                    try
                    {
                        string myprint = ((classPageNote)_CORE_GetActiveChild().Page).MyPrintPage;
                        fLinkPopup popup = new fLinkPopup();
                        // The rich text's RTF replaces the printed text on a plain print, or on a
                        // detailed print of a StickIt page. A detailed print of any other page
                        // type keeps the popup's own text with page details.
                        if ((((classPageNote)_CORE_GetActiveChild().Page).PageType == _Header.pagetype.VISUAL && bPrintExtraDetails) || (!bPrintExtraDetails))
                        {
                            if (((MdiMainForm)_CORE_GetActiveChild()).getRichText() != null)
                            {
                                popup.sOverridePrintText = ((MdiMainForm)_CORE_GetActiveChild()).getRichText().Rtf;
                            }
                        }
                        // A non-empty sOverrideText replaces whatever was chosen above.
                        if (sOverrideText != null && sOverrideText != "")
                        {
                            popup.sOverridePrintText = sOverrideText;
                        }
                        popup.toolStripAutoletter.Visible = true;
                        popup.myPage = _CORE_GetActiveChild().Page;
                        popup.FillAutoletterCombo(myprint);
                        popup.buttonGoTo.Visible = false;
                        popup.header = header; // When printing favorites list
                        popup.resetPrintDocument(pd);
                        popup.buttonPreview_Click(this, null);
                    }
                    catch (Exception e)
                    {
                        NewMessage.Show(e.ToString());
                    }
                }
                else
                {
                    NewMessage.Show("Printing is not supported on this form");
                }

            }
        }

        private void printTextDetailsToolStripMenuItem_Click(object sender, EventArgs e) {
            PrintPage(true, null, "");
        }

        /// <summary>
        /// Opens IdeaFlow for the active StickIt page. Images already held by the window are
        /// reused; otherwise the dialog's Start runs. The dialog opens at the main window's
        /// top-left corner, 20 pixels narrower. On OK, its images are stored back on the window for
        /// the next run.
        /// </summary>
        private void startIdeaRiverToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm) && ((classPageNote) ((MdiMainForm) _CORE_GetActiveChild()).Page).PageType == _Header.pagetype.VISUAL) {
                fIdeaRiver idea1 = new fIdeaRiver();
                if (((MdiMainForm)_CORE_GetActiveChild()).Images != null) {
                    idea1.images = ((MdiMainForm)_CORE_GetActiveChild()).Images;
                } else {
                    idea1.Start();
                }
                idea1.virtualDesktop = ((MdiMainForm)_CORE_GetActiveChild()).page_Visual;
                idea1.StartPosition = FormStartPosition.Manual;
                idea1.Left = this.Left;
                idea1.Top = this.Top;
                idea1.Width = this.Width - 20;
                
                if(idea1.ShowDialog() == DialogResult.OK) {
                    if(idea1.images != null) {
                        ((MdiMainForm) _CORE_GetActiveChild()).Images = idea1.images;
                    }
                }
            } else {
                NewMessage.Show("You must be on a StickIt page to use this feature");
            }
        }

        private void forumsToolStripMenuItem_Click(object sender, EventArgs e) {
            General.OpenDocument("http://writer-tools.example/?page_id=784","");
            Incentives.EventTable.Add("","",0,0,8);
        }

        /// <summary>
        /// Starts a file or command with the Open verb and no window, and returns its Process. If
        /// starting fails, it returns null. A null file name or argument string throws instead.
        /// </summary>
        public static Process OpenDocument2(string sFileName, string sArgs) {
            if (sFileName == null || sArgs == null) {
                throw new Exception("OpenDocument passed in null sFileName or sArgs");
            }
            try {
                Process foo = new Process();
                foo.StartInfo.FileName = sFileName;
                foo.StartInfo.Verb = "Open";
                foo.StartInfo.CreateNoWindow = true;
                foo.StartInfo.Arguments = sArgs;
                foo.Start();

                return foo;
            } catch (Exception) {
                return null;
                }
            }

        /// <summary>
        /// Writes the active page's text to scratch.txt in the data folder. If the page's SendAway
        /// field is "batch", the text is run as a batch file instead. Otherwise the SendAway
        /// command is started with two quoted arguments, the scratch file and the page's Source
        /// field. A missing field only shows a message.
        /// </summary>
        public void SendAway() {
            string myPath = System.IO.Path.Combine(paths.DataPath, "scratch.txt");
            SaveTextLineToFile(myPath);
            string sourcePath = ((MdiMainForm) _CORE_GetActiveChild()).Page.Source;
            string sendAway = ((MdiMainForm)_CORE_GetActiveChild()).Page.SendAway;
            if(sendAway != null && sendAway.ToLower() == "batch") {
                RunAsBatchFile();
                return;
            }
            if(sendAway == null || sourcePath == null) {
                NewMessage.Show("Please enter a command in the Send/Export Text field and a command in the Source field");
                return;
            }
            // Example: SendAway "tool.exe" and Source "out" start tool.exe with arguments "<data
            // folder>\scratch.txt" "out".
            OpenDocument2(sendAway, string.Format("\"{0}\" \"{1}\"", myPath, sourcePath));
           
        }

        private void sendAwayToolStripMenuItem_Click(object sender, EventArgs e) {
            SendAway();
        }

        /// <summary>
        /// Writes the active notebook window's text to the file one line per text line. Other child
        /// types write nothing, and a write failure only shows a message.
        /// </summary>
        private void SaveTextLineToFile(string sFilepath) {
            if (_CORE_GetActiveChild().GetType()== typeof(MdiMainForm)) {
                string sText= ((MdiMainForm) _CORE_GetActiveChild()).richText.Text;
                
                try {
                    StreamWriter sw = new StreamWriter(sFilepath);
                    
                    foreach (string s in ((MdiMainForm)_CORE_GetActiveChild()).getRichText().Lines) {
                        sw.WriteLine(s); 
                    }
                    
                    sw.Close();
                    sw.Dispose();
                } catch (Exception) {
                    NewMessage.Show(string.Format("Unable to write to {0} please shut down and try again", sFilepath));
                }
            }
        }

        private void backupPageToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Writes the page text to scratch.bat in the data folder and opens it, so the text runs as
        /// batch commands.
        /// </summary>
        public void RunAsBatchFile() {
            string myPath = System.IO.Path.Combine(paths.DataPath, "scratch.bat");
            SaveTextLineToFile(myPath);
            General.OpenDocument(myPath, "");
        }

        /// <summary>
        /// Passes Cleanup to the active notebook window before the main window switches to another
        /// view; other child types are skipped.
        /// </summary>
        private void Cleanup() {
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                ((MdiMainForm) _CORE_GetActiveChild()).Cleanup();
            }
        }

        private void runAsBatchFileToolStripMenuItem_Click(object sender, EventArgs e) {
            RunAsBatchFile();
        }

        /// <summary>
        /// Opens the saved home page by name in a new window. Without one, a message says none is
        /// set.
        /// </summary>
        private void homrToolStripMenuItem_Click(object sender, EventArgs e) {
            Cleanup();
            string url = UserInfo.LoadUserInfo().HomePage;
            if(url != null && url != "") {
                Program.AppMainForm.OpenNewWindow(url, 0, false);
            } else {
                NewMessage.Show(Localization.GetString("NoHome"));
            }
        }

        /// <summary>
        /// Counts words over the list of pages returned for the fixed start date, and shows the
        /// total for the whole notebook.
        /// </summary>
        private void fullWordcountToolStripMenuItem_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            ArrayList a = Program.AppMainForm.data.GetModifiedTodayWithWordCount(new DateTime(1980,1,1));
            int wordcount = fToday.UpdateWordCountUsingThisList(a, false);
            NewMessage.Show("Wordcount", "Total words in your notebook = " + wordcount.ToString());
            Cursor = Cursors.Default;
        }

        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void fullScreenToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }

        private void justLeftScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stretches the window across all screens. The width is the sum of the screens' working
        /// areas and the height the smallest of them. Example: 1920×1040 and 1280×984 give
        /// 3200×984. Only Top is moved to the first screen's top.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click_2(object sender, EventArgs e) {
            Screen[] screens = System.Windows.Forms.Screen.AllScreens;

            this.WindowState = FormWindowState.Normal;
            int width = 0;
            int height = 100000;
            foreach(Screen s in screens) {
                width += s.WorkingArea.Width;

                if(s.WorkingArea.Height < height) {
                    height = s.WorkingArea.Height;
                    }
                }
            this.Top = screens[0].WorkingArea.Top;
            this.Width = width;
            this.Height = height;
            }

        /// <summary>
        /// Sizes the window to the first screen's working area, then maximizes it.
        /// </summary>
        private void justLeftScreenToolStripMenuItem_Click_1(object sender, EventArgs e) {
            Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            this.Top = screens[0].WorkingArea.Top;
            this.Width = screens[0].WorkingArea.Width;
            this.Height = screens[0].WorkingArea.Height;
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Opens the trait builder from the page named "Traits Revised", and pastes its result into
        /// the active notebook window. Without that page it offers to download the page file into
        /// the export folder. It imports the file, returns to the page that was open, and calls
        /// itself again to open the builder.
        /// </summary>
        private void LoadTraitInterface() {
            fTraitBuilder traitForm = new fTraitBuilder();

            classPageTable pt = Data.GoToPage("Traits Revised") as classPageTable;
            if (pt != null)
            {
                traitForm.Setup(pt.getDataSet());
                if (traitForm.ShowDialog()== DialogResult.OK) {
                    string r = traitForm.sResult;
                    // The result goes through the clipboard and is pasted into the rich text, so
                    // it lands at the caret.
                    if (r != null && r != "" && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                        Clipboard.SetText(r);
                        ((MdiMainForm) _CORE_GetActiveChild()).getRichText().Paste();
                    }
                }
            } else
              {
                    if (NewMessage.Show("Download file?", String.Format("Accessing this features requires the page TRAITS REVISED. Do you want to download the file now?", English.Title), MessageBoxButtons.YesNo, null) == DialogResult.Yes) {
                      try {
                           WebClient client = new WebClient();
                           if (!Directory.Exists(paths.ExportPath)) {
                               Directory.CreateDirectory(paths.ExportPath);
                           }
                           string record = Path.Combine(paths.ExportPath, "traitrevised.xml");
                           // Download or import failures are caught, logged and reported. The
                           // method then returns without opening the builder.
                           client.DownloadFile(Paths.WebPath_TraitsFile, record);

                           if (File.Exists(record)) {
                               string page = ((classPageNote) ((MdiMainForm)_CORE_GetActiveChild()).Page).Page;
                               ((MdiMainForm)_CORE_GetActiveChild()).ImportXMLFromFile(record);
                               ((MdiMainForm) _CORE_GetActiveChild()).GoToPage(page);
                               LoadTraitInterface();
                           }
                           client = null;
                      } catch (Exception) {
                          log.ToLog("downloading revised trait file did not work");
                          NewMessage.Show("Downloading Revised Trait File did not work.");
                      }

                  }
            }
        }

        private void traitBuilderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadTraitInterface();
            
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when this runs. The new state is saved to the
        /// user settings, and the active notebook window redraws its bars from the menu. The two
        /// handlers below work the same way for the format and navigation bars.
        /// </summary>
        private void titleBarToolStripMenuItem_Click(object sender, EventArgs e) {
            UserInfo uInfo = UserInfo.LoadUserInfo();
            uInfo.ShowTitleBar = titleBarToolStripMenuItem.Checked;
            UserInfo.SaveUserInfo(uInfo);
            uInfo = null;
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                (_CORE_GetActiveChild() as MdiMainForm).UpdateViewBasedOnMenu();
            }
        }

        private void textFormatBarToolStripMenuItem_Click(object sender, EventArgs e) {
            UserInfo uInfo = UserInfo.LoadUserInfo();
            uInfo.ShowFormatBar = textFormatBarToolStripMenuItem.Checked;
            UserInfo.SaveUserInfo(uInfo);
            uInfo = null;
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                (_CORE_GetActiveChild() as MdiMainForm).UpdateViewBasedOnMenu();
            }
        }

        private void navigationBarToolStripMenuItem_Click(object sender, EventArgs e) {
            UserInfo uInfo = UserInfo.LoadUserInfo();
            uInfo.ShowNavBar = navigationBarToolStripMenuItem.Checked;
            UserInfo.SaveUserInfo(uInfo);
            uInfo = null;
            if (_CORE_GetActiveChild() != null && _CORE_GetActiveChild().GetType() == typeof(MdiMainForm)) {
                (_CORE_GetActiveChild() as MdiMainForm).UpdateViewBasedOnMenu();
            }
        }

        private void whatsNextversion83ToolStripMenuItem_Click(object sender, EventArgs e) {
            General.OpenDocument("http://writer-tools.example/?p=1844", "");
            Incentives.EventTable.Add("", "", 0, 0, 8);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem menuTileVert;
        private ToolStripMenuItem menuTileHor;
        private ToolStripMenuItem menuCascade;
        private ImageList mainImageList;
        public ToolStripMenuItem menuWindow;
        private ToolStripMenuItem menuOpenNew;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem hELPToolStripMenuItem;
        private ToolStripMenuItem aBOUTToolStripMenuItem;
        private ToolStripMenuItem tOOLSToolStripMenuItem;
        private ToolStripMenuItem oPTIONSToolStripMenuItem;
        private ToolStripMenuItem rEGISTERToolStripMenuItem;
        private ToolStripMenuItem hELPToolStripMenuItem1;
        private ToolStripMenuItem toolstripbrainstorm;
        public ToolStripMenuItem tableOfContentsToolStripMenuItem;
        private ToolStripMenuItem addPageToolStripMenuItem;
        public ToolStripLabel toolStripWikiLabel;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem customReportsToolStripMenuItem;
        private ToolStripMenuItem filterIndexByKeywordToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem editKeywordsToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem todayToolStripMenuItem;
        private Panel statusStrip;
        private Panel leftstatus;
        private Label toolStripStatusLabel1;
        private Label statusHelp;
        private ToolStripMenuItem statusToolStripMenuItem;
        private Panel panel1;
        private ToolStripLabel star1;
        private ToolStripLabel star2;
        private ToolStripLabel star3;
        private ToolStripLabel star4;
        private ToolStripLabel star5;
        public MenuStrip menuMain;
        public ToolStripMenuItem plugIns;
        private ToolStripMenuItem exportListOfPageNamesToolStripMenuItem;
        private Label yougotmail;
        private ToolTip toolTip1;
        private ToolStripMenuItem printScreenToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem printSetupToolStripMenuItem;
        private ToolStripMenuItem printToBlogToolStripMenuItem;
        private ToolStripMenuItem automaticUpdatesToolStripMenuItem;
        private ToolStripMenuItem reportABugToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        public ToolStripMenuItem fToolStripMenuItem;
        private ToolStripMenuItem whatsNewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem troubleshootToolStripMenuItem;
        private ToolStripMenuItem saveAsRichTextRTFToolStripMenuItem;
        private ToolStripMenuItem spellcheckToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem printTextDetailsToolStripMenuItem;
        private ToolStripMenuItem startIdeaRiverToolStripMenuItem;
        private ToolStripMenuItem homrToolStripMenuItem;
        private ToolStripMenuItem fullWordcountToolStripMenuItem;
        private ToolStripMenuItem dualMonitorsToolStripMenuItem;
        private ToolStripMenuItem fullScreenToolStripMenuItem;
        private ToolStripMenuItem justLeftScreenToolStripMenuItem;
        private ToolStripMenuItem traitBuilderToolStripMenuItem;
        private ToolStripMenuItem advancedToolStripMenuItem1;
        private ToolStripMenuItem sendAwayToolStripMenuItem1;
        private ToolStripMenuItem titleBarToolStripMenuItem;
        public ToolStrip toolStripHeader;
        private ToolStripMenuItem textFormatBarToolStripMenuItem;
        private ToolStripMenuItem navigationBarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem whatsNextversion83ToolStripMenuItem;

        /// <summary>
        /// Disposes the designer's component container, which holds the image list, context menu
        /// and tooltip, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the main menu, the header toolbar with page name, stars and
        /// keyword links, the status panels and the event hookups. Names, texts and Tag values set
        /// here are read by the code above, e.g. star1 to star5 by star1_Click, and KeyPreview lets
        /// fMain_KeyDown see keys first.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.notebookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullWordcountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveImmediateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsRichTextRTFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.traitBuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startIdeaRiverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.insertTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editKeywordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAwayToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printTextDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToBlogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.wordCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spellcheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.setAsHomePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableOfContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textFormatBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.navigationBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tOOLSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oPTIONSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.financesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentSubmissionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rebuildDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allPagesInCurrentTableOfContentsViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportListOfPageNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plugIns = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolstripbrainstorm = new System.Windows.Forms.ToolStripMenuItem();
            this.todayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dualMonitorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.justLeftScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTileVert = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTileHor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.hELPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hELPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.whatsNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whatsNextversion83ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webpageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.automaticUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rEGISTERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.troubleshootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportABugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.aBOUTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainImageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripHeader = new System.Windows.Forms.ToolStrip();
            this.contextKeywordDelete = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterIndexByKeywordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripWikiLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageNameLabel = new System.Windows.Forms.ToolStripLabel();
            this.labelPageType = new System.Windows.Forms.ToolStripLabel();
            this.linkEditName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.star1 = new System.Windows.Forms.ToolStripLabel();
            this.star2 = new System.Windows.Forms.ToolStripLabel();
            this.star3 = new System.Windows.Forms.ToolStripLabel();
            this.star4 = new System.Windows.Forms.ToolStripLabel();
            this.star5 = new System.Windows.Forms.ToolStripLabel();
            this.labelSubtype = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.linkAddKeyword = new System.Windows.Forms.ToolStripLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip = new System.Windows.Forms.Panel();
            this.statusHelp = new System.Windows.Forms.Label();
            this.yougotmail = new System.Windows.Forms.Label();
            this.leftstatus = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuMain.SuspendLayout();
            this.toolStripHeader.SuspendLayout();
            this.contextKeywordDelete.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.leftstatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.notebookToolStripMenuItem,
            this.editToolStripMenuItem,
            this.fToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.tOOLSToolStripMenuItem,
            this.menuWindow,
            this.hELPToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(894, 24);
            this.menuMain.TabIndex = 0;
            this.menuMain.Text = "menuStrip1";
            this.menuMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuMain_ItemClicked);
            // 
            // notebookToolStripMenuItem
            // 
            this.notebookToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPageToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.fullWordcountToolStripMenuItem,
            this.toolStripSeparator10,
            this.menuExitToolStripMenuItem});
            this.notebookToolStripMenuItem.Name = "notebookToolStripMenuItem";
            this.notebookToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.notebookToolStripMenuItem.Text = "Notebook";
            // 
            // addPageToolStripMenuItem
            // 
            this.addPageToolStripMenuItem.Name = "addPageToolStripMenuItem";
            this.addPageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.addPageToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.addPageToolStripMenuItem.Text = "Add Page";
            this.addPageToolStripMenuItem.Click += new System.EventHandler(this.addPageToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.backupToolStripMenuItem.Text = "Backup";
            this.backupToolStripMenuItem.ToolTipText = "Copies all files into a backup file, organized by date.";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // fullWordcountToolStripMenuItem
            // 
            this.fullWordcountToolStripMenuItem.Name = "fullWordcountToolStripMenuItem";
            this.fullWordcountToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.fullWordcountToolStripMenuItem.Text = "Full Word Count";
            this.fullWordcountToolStripMenuItem.Click += new System.EventHandler(this.fullWordcountToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(168, 6);
            // 
            // menuExitToolStripMenuItem
            // 
            this.menuExitToolStripMenuItem.Name = "menuExitToolStripMenuItem";
            this.menuExitToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.menuExitToolStripMenuItem.Text = "Exit";
            this.menuExitToolStripMenuItem.Click += new System.EventHandler(this.menuExitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.toolStripSeparator11,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(119, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // fToolStripMenuItem
            // 
            this.fToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveImmediateToolStripMenuItem,
            this.saveAsRichTextRTFToolStripMenuItem,
            this.toolStripSeparator14,
            this.traitBuilderToolStripMenuItem,
            this.startIdeaRiverToolStripMenuItem,
            this.toolStripSeparator6,
            this.insertTemplateToolStripMenuItem,
            this.editKeywordsToolStripMenuItem,
            this.toolStripSeparator7,
            this.findToolStripMenuItem,
            this.advancedToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.printToolStripMenuItem,
            this.printTextDetailsToolStripMenuItem,
            this.printScreenToolStripMenuItem,
            this.printSetupToolStripMenuItem,
            this.printToBlogToolStripMenuItem,
            this.toolStripSeparator3,
            this.wordCountToolStripMenuItem,
            this.spellcheckToolStripMenuItem,
            this.toolStripSeparator15,
            this.setAsHomePageToolStripMenuItem});
            this.fToolStripMenuItem.Name = "fToolStripMenuItem";
            this.fToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.fToolStripMenuItem.Tag = "menuFile";
            this.fToolStripMenuItem.Text = "Page";
            // 
            // saveImmediateToolStripMenuItem
            // 
            this.saveImmediateToolStripMenuItem.Name = "saveImmediateToolStripMenuItem";
            this.saveImmediateToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl + S)";
            this.saveImmediateToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.saveImmediateToolStripMenuItem.Text = "Save Now";
            this.saveImmediateToolStripMenuItem.Click += new System.EventHandler(this.saveImmediateToolStripMenuItem_Click);
            // 
            // saveAsRichTextRTFToolStripMenuItem
            // 
            this.saveAsRichTextRTFToolStripMenuItem.Name = "saveAsRichTextRTFToolStripMenuItem";
            this.saveAsRichTextRTFToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.saveAsRichTextRTFToolStripMenuItem.Text = "Save As Rich Text (RTF)";
            this.saveAsRichTextRTFToolStripMenuItem.ToolTipText = "This allows you to save the current textbox as a richtext file (i.e., to create a file that can be e-mailed to a publisher)";
            this.saveAsRichTextRTFToolStripMenuItem.Click += new System.EventHandler(this.saveAsRichTextRTFToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(193, 6);
            // 
            // traitBuilderToolStripMenuItem
            // 
            this.traitBuilderToolStripMenuItem.Name = "traitBuilderToolStripMenuItem";
            this.traitBuilderToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.traitBuilderToolStripMenuItem.Text = "Storyflesh";
            this.traitBuilderToolStripMenuItem.ToolTipText = "Character brainstorming Tools";
            this.traitBuilderToolStripMenuItem.Click += new System.EventHandler(this.traitBuilderToolStripMenuItem_Click);
            // 
            // startIdeaRiverToolStripMenuItem
            // 
            this.startIdeaRiverToolStripMenuItem.Name = "startIdeaRiverToolStripMenuItem";
            this.startIdeaRiverToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.startIdeaRiverToolStripMenuItem.Text = "Start IdeaFlow";
            this.startIdeaRiverToolStripMenuItem.ToolTipText = "If this is a StickIt page you can start a special type of brainstorming";
            this.startIdeaRiverToolStripMenuItem.Click += new System.EventHandler(this.startIdeaRiverToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
            // 
            // insertTemplateToolStripMenuItem
            // 
            this.insertTemplateToolStripMenuItem.Name = "insertTemplateToolStripMenuItem";
            this.insertTemplateToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.insertTemplateToolStripMenuItem.Text = "Insert Template";
            this.insertTemplateToolStripMenuItem.ToolTipText = "Will insert the contents of a rich text file to serve as a template on the current note text";
            this.insertTemplateToolStripMenuItem.Click += new System.EventHandler(this.insertTemplateToolStripMenuItem_Click);
            // 
            // editKeywordsToolStripMenuItem
            // 
            this.editKeywordsToolStripMenuItem.Name = "editKeywordsToolStripMenuItem";
            this.editKeywordsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K)));
            this.editKeywordsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.editKeywordsToolStripMenuItem.Text = "Edit Keywords";
            this.editKeywordsToolStripMenuItem.Click += new System.EventHandler(this.editKeywordsToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.findToolStripMenuItem.Text = "Find";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // advancedToolStripMenuItem1
            // 
            this.advancedToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendAwayToolStripMenuItem1});
            this.advancedToolStripMenuItem1.Name = "advancedToolStripMenuItem1";
            this.advancedToolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.advancedToolStripMenuItem1.Text = "Advanced";
            // 
            // sendAwayToolStripMenuItem1
            // 
            this.sendAwayToolStripMenuItem1.Name = "sendAwayToolStripMenuItem1";
            this.sendAwayToolStripMenuItem1.Size = new System.Drawing.Size(132, 22);
            this.sendAwayToolStripMenuItem1.Text = "Send Away";
            this.sendAwayToolStripMenuItem1.Click += new System.EventHandler(this.sendAwayToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(193, 6);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.printToolStripMenuItem.Text = "Print Text";
            this.printToolStripMenuItem.ToolTipText = "Standard text print of page information";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printTextDetailsToolStripMenuItem
            // 
            this.printTextDetailsToolStripMenuItem.Name = "printTextDetailsToolStripMenuItem";
            this.printTextDetailsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.printTextDetailsToolStripMenuItem.Text = "Print Text and Details";
            this.printTextDetailsToolStripMenuItem.ToolTipText = "This will add page details (page name, et cetera) to the text in the currently selected edit box";
            this.printTextDetailsToolStripMenuItem.Click += new System.EventHandler(this.printTextDetailsToolStripMenuItem_Click);
            // 
            // printScreenToolStripMenuItem
            // 
            this.printScreenToolStripMenuItem.Name = "printScreenToolStripMenuItem";
            this.printScreenToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.printScreenToolStripMenuItem.Text = "Print Screen";
            this.printScreenToolStripMenuItem.ToolTipText = "For StickIt pages, prints \"what you see\"";
            this.printScreenToolStripMenuItem.Click += new System.EventHandler(this.printScreenToolStripMenuItem_Click);
            // 
            // printSetupToolStripMenuItem
            // 
            this.printSetupToolStripMenuItem.Name = "printSetupToolStripMenuItem";
            this.printSetupToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.printSetupToolStripMenuItem.Text = "Print Setup";
            this.printSetupToolStripMenuItem.Click += new System.EventHandler(this.printSetupToolStripMenuItem_Click);
            // 
            // printToBlogToolStripMenuItem
            // 
            this.printToBlogToolStripMenuItem.Name = "printToBlogToolStripMenuItem";
            this.printToBlogToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.printToBlogToolStripMenuItem.Text = "Print to Blog";
            this.printToBlogToolStripMenuItem.Click += new System.EventHandler(this.printToBlogToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
            // 
            // wordCountToolStripMenuItem
            // 
            this.wordCountToolStripMenuItem.Name = "wordCountToolStripMenuItem";
            this.wordCountToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.wordCountToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.wordCountToolStripMenuItem.Text = "Word Count";
            this.wordCountToolStripMenuItem.Click += new System.EventHandler(this.wordCountToolStripMenuItem_Click);
            // 
            // spellcheckToolStripMenuItem
            // 
            this.spellcheckToolStripMenuItem.Name = "spellcheckToolStripMenuItem";
            this.spellcheckToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.spellcheckToolStripMenuItem.Text = "Spellcheck";
            this.spellcheckToolStripMenuItem.Click += new System.EventHandler(this.spellcheckToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(193, 6);
            // 
            // setAsHomePageToolStripMenuItem
            // 
            this.setAsHomePageToolStripMenuItem.Name = "setAsHomePageToolStripMenuItem";
            this.setAsHomePageToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.setAsHomePageToolStripMenuItem.Text = "Set as Home Page";
            this.setAsHomePageToolStripMenuItem.Click += new System.EventHandler(this.setAsHomePageToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tableOfContentsToolStripMenuItem,
            this.bookmarksToolStripMenuItem,
            this.titleBarToolStripMenuItem,
            this.textFormatBarToolStripMenuItem,
            this.navigationBarToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // bookmarksToolStripMenuItem
            // 
            this.bookmarksToolStripMenuItem.CheckOnClick = true;
            this.bookmarksToolStripMenuItem.Name = "bookmarksToolStripMenuItem";
            this.bookmarksToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.bookmarksToolStripMenuItem.Text = "Bookmarks";
            this.bookmarksToolStripMenuItem.Click += new System.EventHandler(this.bookmarksToolStripMenuItem_Click_1);
            // 
            // tableOfContentsToolStripMenuItem
            // 
            this.tableOfContentsToolStripMenuItem.Checked = true;
            this.tableOfContentsToolStripMenuItem.CheckOnClick = true;
            this.tableOfContentsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableOfContentsToolStripMenuItem.Name = "tableOfContentsToolStripMenuItem";
            this.tableOfContentsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.tableOfContentsToolStripMenuItem.Text = "Table of Contents/Index (F6)";
            this.tableOfContentsToolStripMenuItem.Click += new System.EventHandler(this.tableOfContentsToolStripMenuItem_Click);
            // 
            // titleBarToolStripMenuItem
            // 
            this.titleBarToolStripMenuItem.CheckOnClick = true;
            this.titleBarToolStripMenuItem.Name = "titleBarToolStripMenuItem";
            this.titleBarToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.titleBarToolStripMenuItem.Text = "Title Bar";
            this.titleBarToolStripMenuItem.Click += new System.EventHandler(this.titleBarToolStripMenuItem_Click);
            // 
            // textFormatBarToolStripMenuItem
            // 
            this.textFormatBarToolStripMenuItem.CheckOnClick = true;
            this.textFormatBarToolStripMenuItem.Name = "textFormatBarToolStripMenuItem";
            this.textFormatBarToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.textFormatBarToolStripMenuItem.Text = "Text Format Bar";
            this.textFormatBarToolStripMenuItem.Click += new System.EventHandler(this.textFormatBarToolStripMenuItem_Click);
            // 
            // navigationBarToolStripMenuItem
            // 
            this.navigationBarToolStripMenuItem.CheckOnClick = true;
            this.navigationBarToolStripMenuItem.Name = "navigationBarToolStripMenuItem";
            this.navigationBarToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.navigationBarToolStripMenuItem.Text = "Navigation Bar";
            this.navigationBarToolStripMenuItem.Click += new System.EventHandler(this.navigationBarToolStripMenuItem_Click);
            // 
            // tOOLSToolStripMenuItem
            // 
            this.tOOLSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oPTIONSToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.toolStripSeparator5,
            this.advancedToolStripMenuItem,
            this.plugIns});
            this.tOOLSToolStripMenuItem.Name = "tOOLSToolStripMenuItem";
            this.tOOLSToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.tOOLSToolStripMenuItem.Tag = "menuTools";
            this.tOOLSToolStripMenuItem.Text = "Tools";
            // 
            // oPTIONSToolStripMenuItem
            // 
            this.oPTIONSToolStripMenuItem.Name = "oPTIONSToolStripMenuItem";
            this.oPTIONSToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.oPTIONSToolStripMenuItem.Tag = "menuOptions";
            this.oPTIONSToolStripMenuItem.Text = "Options";
            this.oPTIONSToolStripMenuItem.Click += new System.EventHandler(this.oPTIONSToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.financesToolStripMenuItem,
            this.currentSubmissionsToolStripMenuItem,
            this.statusToolStripMenuItem,
            this.customReportsToolStripMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.reportsToolStripMenuItem.Text = "Reports";
            // 
            // financesToolStripMenuItem
            // 
            this.financesToolStripMenuItem.Name = "financesToolStripMenuItem";
            this.financesToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.financesToolStripMenuItem.Text = "Finances";
            this.financesToolStripMenuItem.ToolTipText = "A list of all submissions, how much they cost and how much they earned";
            this.financesToolStripMenuItem.Click += new System.EventHandler(this.financesToolStripMenuItem_Click);
            // 
            // currentSubmissionsToolStripMenuItem
            // 
            this.currentSubmissionsToolStripMenuItem.Name = "currentSubmissionsToolStripMenuItem";
            this.currentSubmissionsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.currentSubmissionsToolStripMenuItem.Text = "Current Submissions";
            this.currentSubmissionsToolStripMenuItem.ToolTipText = "Shows all projects currently out at markets";
            this.currentSubmissionsToolStripMenuItem.Click += new System.EventHandler(this.currentSubmissionsToolStripMenuItem_Click);
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.statusToolStripMenuItem.Text = "Status";
            this.statusToolStripMenuItem.ToolTipText = "This report will show the current status (i.e., rewriting) and the reason for every page in the current view";
            this.statusToolStripMenuItem.Click += new System.EventHandler(this.statusToolStripMenuItem_Click);
            // 
            // customReportsToolStripMenuItem
            // 
            this.customReportsToolStripMenuItem.Name = "customReportsToolStripMenuItem";
            this.customReportsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.customReportsToolStripMenuItem.Text = "Custom Reports";
            this.customReportsToolStripMenuItem.ToolTipText = "Go here to use your own Autoletters to create unique reports";
            this.customReportsToolStripMenuItem.Click += new System.EventHandler(this.customReportsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(124, 6);
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rebuildDataToolStripMenuItem,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.exportListOfPageNamesToolStripMenuItem});
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.advancedToolStripMenuItem.Text = "Advanced";
            // 
            // rebuildDataToolStripMenuItem
            // 
            this.rebuildDataToolStripMenuItem.Name = "rebuildDataToolStripMenuItem";
            this.rebuildDataToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.rebuildDataToolStripMenuItem.Text = "Rebuild Data";
            this.rebuildDataToolStripMenuItem.Click += new System.EventHandler(this.rebuildDataToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.importToolStripMenuItem.Text = "Import";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.DisplayStyleChanged += new System.EventHandler(this.fileToolStripMenuItem_DisplayStyleChanged);
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentPageToolStripMenuItem,
            this.allPagesInCurrentTableOfContentsViewToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // currentPageToolStripMenuItem
            // 
            this.currentPageToolStripMenuItem.Name = "currentPageToolStripMenuItem";
            this.currentPageToolStripMenuItem.Size = new System.Drawing.Size(303, 22);
            this.currentPageToolStripMenuItem.Text = "Current Page";
            this.currentPageToolStripMenuItem.Click += new System.EventHandler(this.currentPageToolStripMenuItem_Click);
            // 
            // allPagesInCurrentTableOfContentsViewToolStripMenuItem
            // 
            this.allPagesInCurrentTableOfContentsViewToolStripMenuItem.Name = "allPagesInCurrentTableOfContentsViewToolStripMenuItem";
            this.allPagesInCurrentTableOfContentsViewToolStripMenuItem.Size = new System.Drawing.Size(303, 22);
            this.allPagesInCurrentTableOfContentsViewToolStripMenuItem.Text = "All Pages in Current Table of Contents View";
            this.allPagesInCurrentTableOfContentsViewToolStripMenuItem.Click += new System.EventHandler(this.allPagesInCurrentTableOfContentsViewToolStripMenuItem_Click);
            // 
            // exportListOfPageNamesToolStripMenuItem
            // 
            this.exportListOfPageNamesToolStripMenuItem.Name = "exportListOfPageNamesToolStripMenuItem";
            this.exportListOfPageNamesToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.exportListOfPageNamesToolStripMenuItem.Text = "Export List of Page Names";
            this.exportListOfPageNamesToolStripMenuItem.Click += new System.EventHandler(this.exportListOfPageNamesToolStripMenuItem_Click);
            // 
            // plugIns
            // 
            this.plugIns.Name = "plugIns";
            this.plugIns.Size = new System.Drawing.Size(127, 22);
            this.plugIns.Text = "Plug-Ins";
            this.plugIns.Click += new System.EventHandler(this.plugIns_Click);
            // 
            // menuWindow
            // 
            this.menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenNew,
            this.toolstripbrainstorm,
            this.todayToolStripMenuItem,
            this.homrToolStripMenuItem,
            this.dualMonitorsToolStripMenuItem,
            this.toolStripSeparator1,
            this.menuTileVert,
            this.menuTileHor,
            this.menuCascade,
            this.toolStripSeparator2});
            this.menuWindow.Name = "menuWindow";
            this.menuWindow.Size = new System.Drawing.Size(63, 20);
            this.menuWindow.Tag = "Window";
            this.menuWindow.Text = "Window";
            // 
            // menuOpenNew
            // 
            this.menuOpenNew.Name = "menuOpenNew";
            this.menuOpenNew.Size = new System.Drawing.Size(201, 22);
            this.menuOpenNew.Text = "New Notebook Window";
            this.menuOpenNew.Click += new System.EventHandler(this.menuOpenNew_Click);
            // 
            // toolstripbrainstorm
            // 
            this.toolstripbrainstorm.Name = "toolstripbrainstorm";
            this.toolstripbrainstorm.Size = new System.Drawing.Size(201, 22);
            this.toolstripbrainstorm.Tag = "menuBrainstorm";
            this.toolstripbrainstorm.Text = "Brainstorming";
            this.toolstripbrainstorm.Click += new System.EventHandler(this.toolstripbrainstorm_Click);
            // 
            // todayToolStripMenuItem
            // 
            this.todayToolStripMenuItem.Name = "todayToolStripMenuItem";
            this.todayToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.todayToolStripMenuItem.Text = "Dashboard";
            this.todayToolStripMenuItem.Click += new System.EventHandler(this.todayToolStripMenuItem_Click);
            // 
            // homrToolStripMenuItem
            // 
            this.homrToolStripMenuItem.Name = "homrToolStripMenuItem";
            this.homrToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.homrToolStripMenuItem.Text = "Home";
            this.homrToolStripMenuItem.Click += new System.EventHandler(this.homrToolStripMenuItem_Click);
            // 
            // dualMonitorsToolStripMenuItem
            // 
            this.dualMonitorsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullScreenToolStripMenuItem,
            this.justLeftScreenToolStripMenuItem});
            this.dualMonitorsToolStripMenuItem.Name = "dualMonitorsToolStripMenuItem";
            this.dualMonitorsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.dualMonitorsToolStripMenuItem.Text = "Dual Monitors";
            // 
            // fullScreenToolStripMenuItem
            // 
            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            this.fullScreenToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.fullScreenToolStripMenuItem.Text = "Across All Screens";
            this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click_2);
            // 
            // justLeftScreenToolStripMenuItem
            // 
            this.justLeftScreenToolStripMenuItem.Name = "justLeftScreenToolStripMenuItem";
            this.justLeftScreenToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.justLeftScreenToolStripMenuItem.Text = "Just Left Screen";
            this.justLeftScreenToolStripMenuItem.Click += new System.EventHandler(this.justLeftScreenToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(198, 6);
            // 
            // menuTileVert
            // 
            this.menuTileVert.Name = "menuTileVert";
            this.menuTileVert.Size = new System.Drawing.Size(201, 22);
            this.menuTileVert.Tag = "menuTileVert";
            this.menuTileVert.Text = "Tile Vertically";
            this.menuTileVert.Click += new System.EventHandler(this.menuTileVert_Click);
            // 
            // menuTileHor
            // 
            this.menuTileHor.Name = "menuTileHor";
            this.menuTileHor.Size = new System.Drawing.Size(201, 22);
            this.menuTileHor.Tag = "menuTileHor";
            this.menuTileHor.Text = "Tile Horizontally";
            this.menuTileHor.Click += new System.EventHandler(this.menuTileHor_Click);
            // 
            // menuCascade
            // 
            this.menuCascade.Name = "menuCascade";
            this.menuCascade.Size = new System.Drawing.Size(201, 22);
            this.menuCascade.Tag = "menuCascade";
            this.menuCascade.Text = "Cascade";
            this.menuCascade.Click += new System.EventHandler(this.menuCascade_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(198, 6);
            // 
            // hELPToolStripMenuItem
            // 
            this.hELPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hELPToolStripMenuItem1,
            this.whatsNewToolStripMenuItem,
            this.whatsNextversion83ToolStripMenuItem,
            this.webpageToolStripMenuItem,
            this.toolStripSeparator13,
            this.automaticUpdatesToolStripMenuItem,
            this.rEGISTERToolStripMenuItem,
            this.toolStripSeparator4,
            this.troubleshootToolStripMenuItem,
            this.reportABugToolStripMenuItem,
            this.toolStripSeparator12,
            this.aBOUTToolStripMenuItem});
            this.hELPToolStripMenuItem.Name = "hELPToolStripMenuItem";
            this.hELPToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.hELPToolStripMenuItem.Tag = "menuHelp";
            this.hELPToolStripMenuItem.Text = "Help";
            this.hELPToolStripMenuItem.Click += new System.EventHandler(this.hELPToolStripMenuItem_Click);
            // 
            // hELPToolStripMenuItem1
            // 
            this.hELPToolStripMenuItem1.Name = "hELPToolStripMenuItem1";
            this.hELPToolStripMenuItem1.ShortcutKeyDisplayString = "(F1)";
            this.hELPToolStripMenuItem1.Size = new System.Drawing.Size(204, 22);
            this.hELPToolStripMenuItem1.Tag = "menuCallHelp";
            this.hELPToolStripMenuItem1.Text = "Help";
            this.hELPToolStripMenuItem1.Click += new System.EventHandler(this.hELPToolStripMenuItem1_Click);
            // 
            // whatsNewToolStripMenuItem
            // 
            this.whatsNewToolStripMenuItem.Name = "whatsNewToolStripMenuItem";
            this.whatsNewToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.whatsNewToolStripMenuItem.Text = "What's New (version 8.2)";
            this.whatsNewToolStripMenuItem.Click += new System.EventHandler(this.whatsNewToolStripMenuItem_Click);
            // 
            // whatsNextversion83ToolStripMenuItem
            // 
            this.whatsNextversion83ToolStripMenuItem.Name = "whatsNextversion83ToolStripMenuItem";
            this.whatsNextversion83ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.whatsNextversion83ToolStripMenuItem.Text = "What's Next (version 8.3)";
            this.whatsNextversion83ToolStripMenuItem.Click += new System.EventHandler(this.whatsNextversion83ToolStripMenuItem_Click);
            // 
            // webpageToolStripMenuItem
            // 
            this.webpageToolStripMenuItem.Name = "webpageToolStripMenuItem";
            this.webpageToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.webpageToolStripMenuItem.Text = "Website";
            this.webpageToolStripMenuItem.Click += new System.EventHandler(this.webpageToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(201, 6);
            // 
            // automaticUpdatesToolStripMenuItem
            // 
            this.automaticUpdatesToolStripMenuItem.Name = "automaticUpdatesToolStripMenuItem";
            this.automaticUpdatesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.automaticUpdatesToolStripMenuItem.Text = "Automatic Updates";
            this.automaticUpdatesToolStripMenuItem.ToolTipText = "Click this if you want Keeper to check for new versions each time it loads";
            this.automaticUpdatesToolStripMenuItem.Click += new System.EventHandler(this.automaticUpdatesToolStripMenuItem_Click);
            // 
            // rEGISTERToolStripMenuItem
            // 
            this.rEGISTERToolStripMenuItem.Name = "rEGISTERToolStripMenuItem";
            this.rEGISTERToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.rEGISTERToolStripMenuItem.Tag = "menuRegister";
            this.rEGISTERToolStripMenuItem.Text = "Register";
            this.rEGISTERToolStripMenuItem.Click += new System.EventHandler(this.rEGISTERToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(201, 6);
            // 
            // troubleshootToolStripMenuItem
            // 
            this.troubleshootToolStripMenuItem.Name = "troubleshootToolStripMenuItem";
            this.troubleshootToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.troubleshootToolStripMenuItem.Text = "Troubleshoot";
            this.troubleshootToolStripMenuItem.Click += new System.EventHandler(this.troubleshootToolStripMenuItem_Click);
            // 
            // reportABugToolStripMenuItem
            // 
            this.reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
            this.reportABugToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.reportABugToolStripMenuItem.Text = "Report a Bug";
            this.reportABugToolStripMenuItem.Click += new System.EventHandler(this.reportABugToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(201, 6);
            // 
            // aBOUTToolStripMenuItem
            // 
            this.aBOUTToolStripMenuItem.Name = "aBOUTToolStripMenuItem";
            this.aBOUTToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.aBOUTToolStripMenuItem.Tag = "menuAbout";
            this.aBOUTToolStripMenuItem.Text = "About";
            this.aBOUTToolStripMenuItem.Click += new System.EventHandler(this.aBOUTToolStripMenuItem_Click);
            // 
            // mainImageList
            // 
            this.mainImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.mainImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStripHeader
            // 
            this.toolStripHeader.ContextMenuStrip = this.contextKeywordDelete;
            this.toolStripHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripWikiLabel,
            this.pageNameLabel,
            this.labelPageType,
            this.linkEditName,
            this.toolStripSeparator8,
            this.star1,
            this.star2,
            this.star3,
            this.star4,
            this.star5,
            this.labelSubtype,
            this.toolStripSeparator9,
            this.linkAddKeyword});
            this.toolStripHeader.Location = new System.Drawing.Point(0, 24);
            this.toolStripHeader.Name = "toolStripHeader";
            this.toolStripHeader.Size = new System.Drawing.Size(894, 26);
            this.toolStripHeader.TabIndex = 2;
            this.toolStripHeader.Text = "toolStrip1";
            // 
            // contextKeywordDelete
            // 
            this.contextKeywordDelete.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.filterIndexByKeywordToolStripMenuItem});
            this.contextKeywordDelete.Name = "contextKeywordDelete";
            this.contextKeywordDelete.Size = new System.Drawing.Size(266, 48);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.deleteToolStripMenuItem.Text = "Remove Keyword from current page";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // filterIndexByKeywordToolStripMenuItem
            // 
            this.filterIndexByKeywordToolStripMenuItem.Name = "filterIndexByKeywordToolStripMenuItem";
            this.filterIndexByKeywordToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.filterIndexByKeywordToolStripMenuItem.Text = "Filter index by Keyword";
            this.filterIndexByKeywordToolStripMenuItem.Click += new System.EventHandler(this.filterIndexByKeywordToolStripMenuItem_Click);
            // 
            // toolStripWikiLabel
            // 
            this.toolStripWikiLabel.BackColor = System.Drawing.Color.Transparent;
            this.toolStripWikiLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStripWikiLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripWikiLabel.Name = "toolStripWikiLabel";
            this.toolStripWikiLabel.Size = new System.Drawing.Size(31, 23);
            this.toolStripWikiLabel.Text = "        ";
            this.toolStripWikiLabel.ToolTipText = "The stormier the weather... the longer since you've last edited this page";
            this.toolStripWikiLabel.MouseEnter += new System.EventHandler(this.toolStripWikiLabel_MouseEnter);
            // 
            // pageNameLabel
            // 
            this.pageNameLabel.Font = new System.Drawing.Font("Tahoma", 14.25F);
            this.pageNameLabel.Name = "pageNameLabel";
            this.pageNameLabel.Size = new System.Drawing.Size(133, 23);
            this.pageNameLabel.Text = "toolStripLabel1";
            this.pageNameLabel.MouseEnter += new System.EventHandler(this.pageNameLabel_MouseEnter);
            this.pageNameLabel.MouseLeave += new System.EventHandler(this.pageNameLabel_MouseLeave);
            this.pageNameLabel.Click += new System.EventHandler(this.pageNameLabel_Click);
            // 
            // labelPageType
            // 
            this.labelPageType.Name = "labelPageType";
            this.labelPageType.Size = new System.Drawing.Size(86, 23);
            this.labelPageType.Text = "toolStripLabel1";
            // 
            // linkEditName
            // 
            this.linkEditName.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkEditName.IsLink = true;
            this.linkEditName.Name = "linkEditName";
            this.linkEditName.Size = new System.Drawing.Size(34, 23);
            this.linkEditName.Text = "(Edit)";
            this.linkEditName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkEditName.Click += new System.EventHandler(this.linkEditName_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 26);
            // 
            // star1
            // 
            this.star1.Image = English.stargrey;
            this.star1.ImageTransparentColor = System.Drawing.Color.White;
            this.star1.Name = "star1";
            this.star1.Size = new System.Drawing.Size(16, 23);
            this.star1.Tag = "1";
            this.star1.Click += new System.EventHandler(this.star1_Click);
            // 
            // star2
            // 
            this.star2.Image = English.stargrey;
            this.star2.ImageTransparentColor = System.Drawing.Color.White;
            this.star2.Name = "star2";
            this.star2.Size = new System.Drawing.Size(16, 23);
            this.star2.Tag = "1";
            this.star2.Click += new System.EventHandler(this.star1_Click);
            // 
            // star3
            // 
            this.star3.Image = English.stargrey;
            this.star3.ImageTransparentColor = System.Drawing.Color.White;
            this.star3.Name = "star3";
            this.star3.Size = new System.Drawing.Size(16, 23);
            this.star3.Tag = "1";
            this.star3.Click += new System.EventHandler(this.star1_Click);
            // 
            // star4
            // 
            this.star4.Image = English.stargrey;
            this.star4.ImageTransparentColor = System.Drawing.Color.White;
            this.star4.Name = "star4";
            this.star4.Size = new System.Drawing.Size(16, 23);
            this.star4.Tag = "1";
            this.star4.Click += new System.EventHandler(this.star1_Click);
            // 
            // star5
            // 
            this.star5.Image = English.stargrey;
            this.star5.ImageTransparentColor = System.Drawing.Color.White;
            this.star5.Name = "star5";
            this.star5.Size = new System.Drawing.Size(16, 23);
            this.star5.Tag = "1";
            this.star5.Click += new System.EventHandler(this.star1_Click);
            // 
            // labelSubtype
            // 
            this.labelSubtype.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubtype.IsLink = true;
            this.labelSubtype.Name = "labelSubtype";
            this.labelSubtype.Size = new System.Drawing.Size(93, 23);
            this.labelSubtype.Text = "toolStripLabel1";
            this.labelSubtype.MouseEnter += new System.EventHandler(this.labelSubtype_MouseEnter);
            this.labelSubtype.Click += new System.EventHandler(this.labelSubtype_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 26);
            // 
            // linkAddKeyword
            // 
            this.linkAddKeyword.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkAddKeyword.IsLink = true;
            this.linkAddKeyword.Name = "linkAddKeyword";
            this.linkAddKeyword.Size = new System.Drawing.Size(82, 23);
            this.linkAddKeyword.Text = "(Add Keyword)";
            this.linkAddKeyword.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkAddKeyword.Click += new System.EventHandler(this.toolStripLabel1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "XML File (*.xml)|*.xml";
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.statusStrip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.statusStrip.Controls.Add(this.statusHelp);
            this.statusStrip.Controls.Add(this.yougotmail);
            this.statusStrip.Controls.Add(this.leftstatus);
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.statusStrip.Location = new System.Drawing.Point(0, 574);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(894, 23);
            this.statusStrip.TabIndex = 6;
            // 
            // statusHelp
            // 
            this.statusHelp.AutoEllipsis = true;
            this.statusHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.statusHelp.Font = new System.Drawing.Font("Georgia", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusHelp.Location = new System.Drawing.Point(241, 0);
            this.statusHelp.Name = "statusHelp";
            this.statusHelp.Size = new System.Drawing.Size(614, 19);
            this.statusHelp.TabIndex = 2;
            this.statusHelp.Text = "  ";
            this.statusHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusHelp.Click += new System.EventHandler(this.statusHelp_Click);
            // 
            // yougotmail
            // 
            this.yougotmail.Dock = System.Windows.Forms.DockStyle.Right;
            this.yougotmail.Image = English.email;
            this.yougotmail.Location = new System.Drawing.Point(855, 0);
            this.yougotmail.Name = "yougotmail";
            this.yougotmail.Size = new System.Drawing.Size(35, 19);
            this.yougotmail.TabIndex = 3;
            this.yougotmail.Text = "Mail";
            this.toolTip1.SetToolTip(this.yougotmail, "Click here to view Keeper messages");
            this.yougotmail.Visible = false;
            this.yougotmail.Click += new System.EventHandler(this.yougotmail_Click);
            // 
            // leftstatus
            // 
            this.leftstatus.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.leftstatus.Controls.Add(this.panel1);
            this.leftstatus.Controls.Add(this.toolStripStatusLabel1);
            this.leftstatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftstatus.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.leftstatus.Location = new System.Drawing.Point(0, 0);
            this.leftstatus.Name = "leftstatus";
            this.leftstatus.Size = new System.Drawing.Size(244, 19);
            this.leftstatus.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(237, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(7, 19);
            this.panel1.TabIndex = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Georgia", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Location = new System.Drawing.Point(0, 0);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(231, 19);
            this.toolStripStatusLabel1.TabIndex = 0;
            this.toolStripStatusLabel1.Text = "    ";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Tip";
            // 
            // fMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 597);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripHeader);
            this.Controls.Add(this.menuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "fMain";
            this.Tag = "title";
            this.Load += new System.EventHandler(this.fMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.fMain_DragDrop);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fMain_FormClosed);
            this.MdiChildActivate += new System.EventHandler(this.fMain_MdiChildActivate);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.fMain_DragEnter);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fMain_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fMain_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fMain_KeyDown);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.fMain_DragOver);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStripHeader.ResumeLayout(false);
            this.toolStripHeader.PerformLayout();
            this.contextKeywordDelete.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.leftstatus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
   
}
