/*
 * Implements a WinForms user control for one note on a desk page. The control has a header with a
 * caption, a pin button and a context menu, sitting above a body panel, and an Appearance object
 * holds the note's persisted settings. Menu handlers change that Appearance (mode, order, lock,
 * view state) and raise the save flag on the VirtualDesktop two levels up the parent chain.
 * AddEditTimelineNote keeps a timeline's four parallel arrays (Files, Dates, Icons, Captions) in
 * step when a note is added, edited or deleted. When a background image is set, ShapeMe scans its
 * pixels and clips the control's Region to the unmasked parts, merging transparent runs row by row
 * through UpdateRectangles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using CoreUtilities;
using Microsoft.Win32;
using System.ComponentModel;
using System.Collections;
using Oblazo.Properties;
using System.Runtime.InteropServices;
namespace DrawingTest
{
    public class NotePanel : System.Windows.Forms.UserControl
	{
        public const Appearance.appearanceType defaultAppearance = Appearance.appearanceType.Classic;
        /// <summary>
        /// Created in the constructor with this panel as its parent, so handlers can read it as
        /// soon as the control exists.
        /// </summary>
        private Appearance mAppearance;
        public Appearance appearance
        {
            get { return mAppearance; } 

            set
            {
                mAppearance = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the VirtualDesktop parent of this note panel needs saving.
        /// This will not be correct until after it is fully added to the parent.
        /// </summary>
        public bool NotePanelNeedsSave
        {
            // Looks two levels up because the panel sits in a container whose parent is the desk;
            // with no parent yet, or any other arrangement, it reads as false.
            get
            {
                if (this.Parent == null) return false;
                if (this.Parent.Parent != null && this.Parent.Parent.GetType() == typeof(VirtualDesktop))
                {
                    VirtualDesktop vp = (VirtualDesktop)(this.Parent.Parent);
                    return vp.NeedsSave;
                }
                else
                    return false;
            }
            // Writes only while the desk's flag is false, so assigning false can never clear a
            // pending save; clearing has to happen on the VirtualDesktop itself.
            set
            {
                if (this.Parent == null) return;
                if (this.Parent.Parent.GetType() == typeof(VirtualDesktop))
                {
                    VirtualDesktop vp = (VirtualDesktop)(this.Parent.Parent);
                    if (!vp.NeedsSave)
                        vp.NeedsSave = value;
                }
            }
        }
        public System.Windows.Forms.Panel panel1;
        public bool bAbleToResize = true;

        public int nBaseHeight = 200;
        public int nBaseWidth = 200;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		public System.Windows.Forms.Panel panelHeader;
		public System.Windows.Forms.Label captionLabel;
		public System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
        protected string[] files;
        public MenuItem menuAddEditTimeline;

        public PictureBox pinBox;
        public Panel panellink;
        private LinkLabel pagelink;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        private MenuItem menuItem10;
        private MenuItem menuItem11;
        public MenuItem menuItem12;
        private MenuItem menuItem13;
        public PictureBox ImageControl;
		
		/// <summary>
		/// InitializeComponent must run first so the header controls exist before Load wires the
		/// caption's double-click; leaving the control stores the rich text caret through
		/// SetPosition.
		/// </summary>
		public NotePanel()
		{
            InitializeComponent();

            mAppearance = new Appearance(); 
            mAppearance.parent = this;
			this.Leave += new System.EventHandler(NotePanel_Leave);
            this.Load += new EventHandler(NotePanel_Load);

            SetTransparent();
        }

        void NotePanel_Load(object sender, EventArgs e)
        {
            this.captionLabel.DoubleClick += new EventHandler(captionLabel_DoubleClick);
        }
        /// <summary>
        /// Icon mode needs an icon name, so a null or empty one is replaced by the "**default**"
        /// placeholder, while an existing icon is kept.
        /// </summary>
        public void SwapToIconMode()
        {
            this.appearance.shapeMode = Appearance.mode.Icon;
            if (this.appearance.Icon == null || this.appearance.Icon == "")
                this.appearance.Icon = "**default**";
        }
        #region Full Screen Monitor Resizing

        /// <summary>
        /// gets a value indicating if this control is being shown on the second monitor.
        /// </summary>
        /// <returns>false if there is no second monitor attached or this control is shown on the primary monitor, true otherwise.</returns>
        public bool OnSecondMonitor()
        {
            // With one screen there is only the primary. Otherwise Screen.FromControl returns the
            // screen holding the largest part of the control, so a note straddling two monitors
            // counts as being on whichever holds more of it.
            if (System.Windows.Forms.Screen.AllScreens.Length == 1)
                return false;

            if (System.Windows.Forms.Screen.FromControl(this).Primary == true)
                return false;

            return true;
        }
        #endregion

        #region Captions

        /// <summary>
        /// Opens the caption editor with the desk's file location and this appearance; the save
        /// flag is raised only on OK with non-empty caption text, so cancelling or clearing the
        /// text leaves the flag as it was.
        /// </summary>
        private void EditProperties()
        {
            VisualDeskLibrary.fCaptionEdit frm = new VisualDeskLibrary.fCaptionEdit(this.appearance.virtualDesktop.FileLocation, this.appearance);

            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.textBox1.Text != "")
                {
                    this.NotePanelNeedsSave = true;
                }
            }
        }

        #endregion

        public void captionLabel_DoubleClick(object sender, EventArgs e)
        {
        }
        #region Necessary or helpful graphics functions

        public virtual string[] Files
        {
            get { return files; }
            set { files = value; }
        }

        /// <summary>
        /// Lets BackColor take alpha values such as Color.Transparent, which WinForms otherwise
        /// rejects for a control.
        /// </summary>
        public void SetTransparent()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose (disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panellink = new System.Windows.Forms.Panel();
            this.pagelink = new System.Windows.Forms.LinkLabel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuAddEditTimeline = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.pinBox = new System.Windows.Forms.PictureBox();
            this.captionLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panellink.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pinBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panellink);
            this.panel1.Controls.Add(this.panelHeader);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 1, 2);
            this.panel1.Size = new System.Drawing.Size(160, 392);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panellink
            // 
            this.panellink.BackColor = System.Drawing.Color.PapayaWhip;
            this.panellink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panellink.Controls.Add(this.pagelink);
            this.panellink.Dock = System.Windows.Forms.DockStyle.Top;
            this.panellink.Location = new System.Drawing.Point(0, 16);
            this.panellink.Name = "panellink";
            this.panellink.Size = new System.Drawing.Size(155, 17);
            this.panellink.TabIndex = 2;
            this.panellink.Visible = false;
            // 
            // pagelink
            // 
            this.pagelink.AutoSize = true;
            this.pagelink.Location = new System.Drawing.Point(3, 2);
            this.pagelink.Name = "pagelink";
            this.pagelink.Size = new System.Drawing.Size(60, 13);
            this.pagelink.TabIndex = 0;
            this.pagelink.TabStop = true;
            this.pagelink.Text = "Go to page";
            this.pagelink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pagelink_LinkClicked);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.SkyBlue;
            this.panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelHeader.ContextMenu = this.contextMenu1;
            this.panelHeader.Controls.Add(this.pinBox);
            this.panelHeader.Controls.Add(this.captionLabel);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(155, 16);
            this.panelHeader.TabIndex = 1;
            this.panelHeader.MouseLeave += new System.EventHandler(this.panelHeader_MouseLeave);
            this.panelHeader.MouseEnter += new System.EventHandler(this.panelHeader_MouseEnter);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem3,
            this.menuItem4,
            this.menuItem5,
            this.menuAddEditTimeline,
            this.menuItem10,
            this.menuItem6,
            this.menuItem7,
            this.menuItem1,
            this.menuItem2,
            this.menuItem12,
            this.menuItem13,
            this.menuItem11,
            this.menuItem8,
            this.menuItem9});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 0;
            this.menuItem3.Text = "Minimize";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "Edit";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "Open Link";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuAddEditTimeline
            // 
            this.menuAddEditTimeline.Index = 3;
            this.menuAddEditTimeline.Text = "Add or Edit this Note on a Timeline";
            this.menuAddEditTimeline.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 4;
            this.menuItem10.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "Delete Note";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 6;
            this.menuItem7.Text = "Copy Note";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 7;
            this.menuItem1.Text = "Send to back";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 8;
            this.menuItem2.Text = "Bring to front";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 9;
            this.menuItem12.Text = "Lock";
            this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 10;
            this.menuItem13.Text = "Properties";
            this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 11;
            this.menuItem11.Text = "-";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 12;
            this.menuItem8.Text = "Show All Timeline Notes";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click_1);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 13;
            this.menuItem9.Text = "Hide All Timeline Notes";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click_1);
            // 
            // pinBox
            // 
            this.pinBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pinBox.ErrorImage = global::Oblazo.Properties.Resources.bullet_arrow_bottom;
            this.pinBox.Image = global::Oblazo.Properties.Resources.bullet_arrow_bottom;
            this.pinBox.InitialImage = global::Oblazo.Properties.Resources.bullet_arrow_bottom;
            this.pinBox.Location = new System.Drawing.Point(138, 0);
            this.pinBox.Name = "pinBox";
            this.pinBox.Size = new System.Drawing.Size(15, 14);
            this.pinBox.TabIndex = 1;
            this.pinBox.TabStop = false;
            this.pinBox.Click += new System.EventHandler(this.pinBox_Click);
            // 
            // captionLabel
            // 
            this.captionLabel.BackColor = System.Drawing.Color.Transparent;
            this.captionLabel.ContextMenu = this.contextMenu1;
            this.captionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.Location = new System.Drawing.Point(0, 0);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(153, 14);
            this.captionLabel.TabIndex = 0;
            this.captionLabel.Tag = "none";
            this.captionLabel.MouseLeave += new System.EventHandler(this.panelHeader_MouseLeave);
            this.captionLabel.DoubleClick += new System.EventHandler(this.captionLabel_DoubleClick_1);
            this.captionLabel.Click += new System.EventHandler(this.captionLabel_Click);
            this.captionLabel.MouseEnter += new System.EventHandler(this.panelHeader_MouseEnter);
            // 
            // NotePanel
            // 
            this.Controls.Add(this.panel1);
            this.Name = "NotePanel";
            this.Size = new System.Drawing.Size(160, 392);
            this.Tag = "none";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NotePanel_KeyPress);
            this.Enter += new System.EventHandler(this.NotePanel_Enter);
            this.MouseEnter += new System.EventHandler(this.NotePanel_MouseEnter);
            this.panel1.ResumeLayout(false);
            this.panellink.ResumeLayout(false);
            this.panellink.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pinBox)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#region Context menus
        /// <summary>
        /// The appearance's Order moves by one per click, alongside the real z-order change, so the
        /// stored order follows the panel's stacking.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            SendToBack();
            this.appearance.Order -= 1;
        }
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            BringToFront();
            this.appearance.Order += 1;
        }


        /// <summary>
        /// GetType is compared exactly, so only panels whose runtime type is NotePanelTimeline keep
        /// the Show/Hide All Timeline Notes items. Open Link is enabled unless File is empty or the
        /// "**none**" marker.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            if (this.GetType() != typeof(NotePanelTimeline))
            {
                this.menuItem8.Visible = false;
                this.menuItem9.Visible = false;
            }

            if (appearance.File == "" || appearance.File == "**none**")
                menuItem5.Enabled = false;
            else
                menuItem5.Enabled = true;
        }
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
            SwapToIconMode();
		}

		/// <summary>
		/// Edit returns a note to Normal mode, but a file-link shape stays as it is and only shows
		/// a message.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
            if (appearance.ShapeType == Appearance.shapetype.File)
            {
                NewMessage.Show("File links cannot be expanded");
                return;
            }
			appearance.shapeMode = Appearance.mode.Normal;
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Checks that the file still exists before handing it to General.OpenDocument; the
		/// "**none**" marker is not tested here because the Popup handler disables this item for
		/// it.
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			if (appearance.File != "")
			{
				if (File.Exists(appearance.File))
				{
					General.OpenDocument(appearance.File, "");
				}
				else
				{
                    NewMessage.Show(String.Format("The file {0} does not exist... was it moved?", appearance.File));
				}
			}
			
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			// On Yes, a note linked to a timeline first has its entry blanked through
			// AddEditTimelineNote(true), which skips the date dialog; then the desk is flagged
			// dirty and the control is disposed, which also removes it from its parent's Controls.
			if (NewMessage.Show("Delete?", String.Format("Are you sure you want to delete {0}?", appearance.Caption), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.appearance.TimelineGUID != null && this.appearance.TimelineGUID != "")
                {
                    AddEditTimelineNote(true);
                }
                VirtualDeskParent.NeedsSave = true; // the desk tells the page (NotePanelNeedsSave skips an already set flag)
				this.Dispose();
            }
		}
        #endregion
        #region Copy
        private void menuItem7_Click(object sender, System.EventArgs e)
		{
            // The copy gets a fresh GUID so a pasted note never shares an identity with the
            // original, which matters because timelines and GetPanelByGUID find notes by GUID.
            VirtualDeskParent.Copy = new Appearance(appearance);
            VirtualDeskParent.Copy.GUID = Guid.NewGuid().ToString();
        }
        public VirtualDesktop VirtualDeskParent
        {
            // Walks two parents up like NotePanelNeedsSave and returns null when the grandparent
            // is not a VirtualDesktop.
            get
            {
                if (this.Parent.Parent.GetType() == typeof(VirtualDesktop))
                    return (VirtualDesktop)this.Parent.Parent;
                else
                    return null;
            }
        }
        #endregion

        #region Links

        /// <summary>
        /// The starting DateTime.Now is always overwritten; the string goes through
        /// NotePanelTimeline.newGenericDate, the same type whose AsString fills a timeline's Dates
        /// array.
        /// </summary>
        public DateTime SafeDateParse(string sDateString)
        {
            DateTime dateValue = DateTime.Now;
            NotePanelTimeline.newGenericDate ngd = new NotePanelTimeline.newGenericDate();
            ngd.FromString(sDateString);
            dateValue = ngd.AsDate;

            return dateValue;
        }
        /// <summary>
        /// Adds, edits or blanks this note's entry on the page's timeline. The timeline keeps
        /// entries as four parallel arrays on its appearance, and a position found in Files is used
        /// in the other three, so all four must stay the same length and order. With bDelete true
        /// the dialog is never shown and only holds default values.
        /// </summary>
        private void AddEditTimelineNote(bool bDelete)
        {
            VirtualDesktop vp = this.VirtualDeskParent;
            VisualDeskLibrary.fAddDate frmAddDate = new VisualDeskLibrary.fAddDate();

            frmAddDate.imageComboBox1.SelectedIndex = 0;
            NotePanelTimeline timeline = null;
            // For an ordinary note, the timeline is looked up on the canvas under
            // "NotePanelTimeline", and the dialog starts at its start date with the time of day
            // dropped. Without a timeline the method returns after a message, and a delete still
            // goes ahead without touching any timeline.
            if (this.appearance.ShapeType != Appearance.shapetype.Timeline)
            {
                timeline = (NotePanelTimeline)Appearance.GetControlIfItExists(vp.Canvas, "NotePanelTimeline");
                if (timeline == null)
                {
                   NewMessage.Show("No timeline is present on this stickit page");
                   return;                       
                }
                frmAddDate.dateAdd.Value = new DateTime(timeline.startDate.Year, timeline.startDate.Month, timeline.startDate.Day);
                frmAddDate.eCaption.Text = this.appearance.Caption;
            }
            else
            {
                // Invoked on the timeline itself, the timeline is the target, and further down a
                // new note is made to carry the entry.
                timeline = (NotePanelTimeline)this;
                if (timeline != null)
                {
                    frmAddDate.dateAdd.Value = new DateTime(timeline.startDate.Year, timeline.startDate.Month, timeline.startDate.Day);
                }
            }
            frmAddDate.myCalendar = timeline.calendar;

            // A null TimelineGUID also passes this test. When this note's GUID is found in Files,
            // the stored date, icon and caption prefill the dialog, and an icon of -1, as left by
            // deletion, keeps the default index 0.
            if (appearance.TimelineGUID != "")
            {
                namespaceLogs.Logs.Line("Editing Timeline Entry");
                // edit the item
                DateTime ndTest = frmAddDate.dateAdd.Value;
                if (timeline.appearance.Files != null && Array.IndexOf(timeline.appearance.Files, this.appearance.GUID) >= 0)
                {
                    int index = Array.IndexOf(timeline.appearance.Files, this.appearance.GUID);

                    ndTest = SafeDateParse(timeline.appearance.Dates[index]);
                    int icon = timeline.appearance.Icons[index];
                    String caption = timeline.appearance.Captions[index];
                    if (icon != -1)
                        frmAddDate.imageComboBox1.SelectedIndex = icon;
                    frmAddDate.eCaption.Text = caption;
                    if (timeline.calendar.CalendarType == NotePanelTimeline.calendarType.Gregorian)
                        frmAddDate.dateAdd.Value = ndTest;
                    else 
                    {
                        // Non-Gregorian calendars use separate month and day lists whose indexes
                        // start at zero, so month 3, day 14 selects items 2 and 13.
                        frmAddDate.textMonth.SelectedIndex = ndTest.Month - 1;
                        frmAddDate.textYear.Text = ndTest.Year.ToString();
                        frmAddDate.textDay.SelectedIndex = ndTest.Day - 1;
                    }
                }
            }

            // The || short-circuits, so a delete proceeds without ShowDialog.
            if (bDelete || frmAddDate.ShowDialog() == DialogResult.OK)
            {
                NotePanel gp = this;

                // From the timeline, a new Note shape is created through vp.AddShape with the
                // timeline's Left and Height and marked Temporary, and that note becomes the entry
                // instead of the timeline.
                if (this.appearance.ShapeType == Appearance.shapetype.Timeline)
                {
                    gp = vp.AddShape(Appearance.shapetype.Note, "", this.Left, this.Height);
                    gp.appearance.ViewState = Appearance.viewstate.Temporary;
                }
                // this flags an item as a timeline item for this object
                gp.appearance.TimelineGUID = timeline.appearance.GUID;

                // this is the way the page date is stored in page date, day date, year date, which is stored with value year -1 and month -1 day -1
                NotePanelTimeline.newGenericDate newDate = new NotePanelTimeline.newGenericDate();
                // Non-Gregorian calendars read the date back from the dialog's own fields;
                // Gregorian ones take the picker value.
                if (timeline.calendar.CalendarType != NotePanelTimeline.calendarType.Gregorian)
                {
                    newDate = frmAddDate.getDate();
                }
                else
                {
                    newDate.FromDate(frmAddDate.dateAdd.Value);                
                }

                // Only day and month are guarded. A zero or negative value, such as day 0 of month
                // 5, becomes day 1 of month 1, and the year is left as entered.
                if (newDate.Day <= 0 || newDate.Month <= 0)
                {
                    NewMessage.Show("You entered an invalid entry. Set to first day of first month;");
                    newDate.Day = 1;
                    newDate.Month = 1;
                }

                gp.appearance.makeDateString(newDate.Year, newDate.Month, newDate.Day);

                ArrayList Dates = new ArrayList();
                ArrayList Files = new ArrayList();
                ArrayList Captions = new ArrayList();
                ArrayList Icons = new ArrayList();

                // Each array is copied into an ArrayList so entries can be appended; a null array
                // just yields an empty list.
                if (timeline.appearance.Files != null)
                {
                    foreach (String file in timeline.appearance.Files)
                        Files.Add(file);
                }
                if (timeline.appearance.Dates != null)
                {
                    foreach (String dt in timeline.appearance.Dates)
                        Dates.Add(dt);
                }
                if (timeline.appearance.Icons != null)
                {
                    foreach (int icon in timeline.appearance.Icons)
                        Icons.Add(icon);
                }
                if (timeline.appearance.Captions != null)
                {
                    foreach (String caption in timeline.appearance.Captions)
                        Captions.Add(caption);
                }

                // Example: Files ["a","b"] with this GUID "b" gives index 1, and Dates[1],
                // Icons[1] and Captions[1] are overwritten. On delete the slot is kept and blanked
                // (caption DELETE_ENTRY, icon -1, file "") rather than removed, so the arrays stay
                // aligned and Files becomes ["a",""]. A GUID not yet present is appended to all
                // four lists together.
                if (Files.IndexOf(gp.appearance.GUID) >= 0)
                {
                    // date item exists so this item needs to be updated
                    int index = Files.IndexOf(gp.appearance.GUID);
                    Dates[index] = newDate.AsString;
                    Icons[index] = frmAddDate.imageComboBox1.SelectedIndex;
                    Captions[index] = frmAddDate.eCaption.Text;
                    
                    if (bDelete)
                    {
                        Captions[index] = NotePanelTimeline.DELETE_ENTRY;
                        Icons[index] = -1;
                        Files[index] = "";
                    }
                }
                else
                {
                    // date doesn't exist so it needs to be added
                    Files.Add(gp.appearance.GUID);
                    Dates.Add(newDate.AsString);
                    Icons.Add(frmAddDate.imageComboBox1.SelectedIndex);
                    Captions.Add(frmAddDate.eCaption.Text);
                }

                // Fresh arrays replace the old ones instead of being changed in place, so code
                // still holding the previous array references sees the old contents.
                timeline.appearance.Files = new string[Files.Count];
                Files.CopyTo(timeline.appearance.Files);

                timeline.appearance.Captions = new string[Captions.Count];
                Captions.CopyTo(timeline.appearance.Captions);

                timeline.appearance.Icons = new int[Icons.Count];
                Icons.CopyTo(timeline.appearance.Icons);

                timeline.appearance.Dates = new string[Dates.Count];
                Dates.CopyTo(timeline.appearance.Dates);

                Icons = null;
                Files = null;
                Dates = null;
                Captions = null;

                // The timeline records gp as its last opened note and redraws to show the entry.
                timeline.lastOpenNote = gp;
                timeline.Refresh();
            }
        }
        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            AddEditTimelineNote(false);
        }
        #endregion

        #region FlashingGUIEffect
        /// <summary>
        /// Blinks the caption black for one 100 ms timer tick. The tick handler restores the saved
        /// color and stops and drops the timer, so it fires once per call.
        /// </summary>
        public void GuiFlash()
        {
            old = captionLabel.BackColor;
            captionLabel.BackColor = Color.Black;
            myTimer = new Timer();
            myTimer.Tick += new EventHandler(myTimer_Tick);
            myTimer.Interval = 100;
            myTimer.Start(); 
        }
        /// <summary>
        /// Shared by GuiFlash and the header hover handlers as the caption color to put back.
        /// </summary>
        Color old = System.Drawing.Color.Green;
        void myTimer_Tick(object sender, EventArgs e)
        {
            captionLabel.BackColor = old;
            if (myTimer != null)
            {
                myTimer.Stop();
                myTimer = null;
            }
        }

        #endregion 
        Timer myTimer;

        private void contextRichEdit_Popup(object sender, EventArgs e)
        {
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {

        }

        private void menuItem10_Click(object sender, EventArgs e)
        {

        }

        private void menuItem11_Click(object sender, EventArgs e)
        {

        }
        private void NotePanel_Leave(object sender, EventArgs e)
        {
            SetPosition();
        }
        /// <summary>
        /// Asks Appearance.GetControlIfItExists for "textbox" under panel1 and, if one is returned,
        /// stores its rich text caret offset, so derived note types holding that editor keep the
        /// cursor position when focus leaves.
        /// </summary>
        public void SetPosition()
        {
            // this should work universally for any derived classes using the richtext box
            VisualDeskLibrary.RichTextFull boxRich = (VisualDeskLibrary.RichTextFull)Appearance.GetControlIfItExists(panel1, "textbox");
            if (boxRich != null)
            {
                appearance.PositionInTextBox = boxRich.richText.SelectionStart;
            }
        }
        #region Transitions: Flashing and lock color
        /// <summary>
        /// The header and the caption label are both wired to this pair, and it acts only when
        /// Flash is set: entering saves the caption color into old and shows FlashColor, and
        /// leaving puts old back.
        /// </summary>
        private void panelHeader_MouseEnter(object sender, EventArgs e)
        {
            if (appearance.Flash)
            {
                old = this.captionLabel.BackColor;
                this.captionLabel.BackColor = this.appearance.FlashColor;
            }
        }
        private void panelHeader_MouseLeave(object sender, EventArgs e)
        {
            if (appearance.Flash)
            {
                captionLabel.BackColor = old;
            }
        }
        #endregion
        #region Hyperlinks
        public delegate String CustomEventHandler(object sender);
        public virtual event CustomEventHandler LinkClicked;

        /// <summary>
        /// Raised by a click on the Go to page link. Handlers receive the Appearance, not the
        /// panel, as sender, and the string they return is discarded.
        /// </summary>
        public void OnLinkClicked()
        {
            if (LinkClicked != null)
                LinkClicked(this.appearance);  // Invokes the delegates.
        }
        #endregion
        #region Automask code with optional setting

        /// <summary>
        /// Gets or sets a flag indicating if the MaskColor should be
        /// automatically extracted from the bottom left corner of the BackgroundImage.
        /// </summary>
        [Description("Sets the MaskColor property to the color of the bottom left pixel of the BackgroundImage."),
        DefaultValue(true),
        RefreshProperties(RefreshProperties.Repaint)]
        public bool AutoMask
        {
            get
            {
                return this.autoMask;
            }
            // Reshapes on every assignment, even when the value is unchanged, unlike MaskColor,
            // which returns early on an equal color.
            set
            {
                this.autoMask = value;
                this.OnMaskColorChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// gets/sets the color used to apply transparency to the control.
        /// AutoMask must be set to false if you want control of this property.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent"),
        Description("gets/sets the color used to apply transparency to the control. AutoMask must be set to false if you want control of this property.")]
        public Color MaskColor
        {
            get
            {
                return this.maskColor;
            }
            set
            {
                if (this.maskColor.Equals(value))
                {
                    return;
                }

                this.maskColor = value;
                this.OnMaskColorChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event is fired when the MaskColor property has changed.
        /// </summary>
        public event EventHandler MaskColorChanged;

        #region evhandlers
        /// <summary>
        /// A new background image resizes the control to the image, rebuilds its clipping region
        /// and repaints.
        /// </summary>
        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            // make region
            base.OnBackgroundImageChanged(e);
            this.ShapeMe();
            this.Invalidate();
        }

        /// <summary>
        /// With a background image, the control's size is held to the image size, so any other
        /// resize is undone here.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.BackgroundImage == null)
            {
                return;
            }
            this.Size = this.BackgroundImage.Size;
        }

        /// <summary>
        /// OnMaskColorChanged is called whenever the MaskColor property has changed.
        /// Raising the MaskColorChanged event.
        /// </summary>
        protected void OnMaskColorChanged(EventArgs e)
        {
            // make region
            ShapeMe();

            // raise event
            if (MaskColorChanged != null)
            {
                MaskColorChanged(this, e);
            }
        }
        #endregion

        // main work methods
        private void ShapeMe()
        {
            // drawing is a reentrancy guard. With AutoMask on, assigning MaskColor below calls
            // OnMaskColorChanged, which calls ShapeMe again, and the flag makes that inner call
            // return at once.
            if (drawing)
            {
                return;
            }
            drawing = true;

            // no background image means no transparency
            if (this.BackgroundImage == null)
            {
                // A null Region lets the control show its full rectangle again.
                this.Region = null;
                drawing = false;
                return;
            }

            // size to image
            this.Size = this.BackgroundImage.Size;

            // AutoMask causes the MaskColor to be read from
            // the bottom left corner of the BackgroundImage
            if (this.AutoMask)
            {
                // The bottom left pixel, at (0, Height-1) after the control has been sized to the
                // image, becomes the mask color.
                this.MaskColor = ((Bitmap)this.BackgroundImage).GetPixel(0, this.Height - 1);
            }

            // make a rectangle based on this control's size
            Rectangle r = Rectangle.FromLTRB(0, 0, this.Width - 1, this.Height - 1);

            // make region based on this rectangle
            Region rgn = new Region(r);

            // lock pixels. This is what makes the transparent optimization thing possible
            // after a region is shaped around all the non-transparent pixels.
            // all this runs faster than GetPixel and SetPixel, at least the SharpDev forums says so...

            Bitmap bmp = new Bitmap(this.BackgroundImage);
            // FromLTRB takes right and bottom edges, so a 100 by 50 image gives r of 99 by 49. The
            // same r bounds both the base region and the locked pixels. Locking a copy as 32bpp
            // ARGB gives four bytes per pixel whatever the source format.
            BitmapData bmpData = bmp.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int x = 0;
            int y = 0;
            Color lastColor;
            Rectangle exRect;
            // hash maps each run's expected position on the next row to its index in
            // ExcludeRectangles, so a run with the same left and width one row down extends that
            // rectangle instead of adding one.
            Hashtable hash = new Hashtable();
            ExcludeRectangles = new ArrayList();

            // loop through the pixels.
            for (y = 0; y <= bmpData.Height - 1; y++)
            {
                // For positional reasons, the first pixel is transparent,
                // so if the column is a run of non-masked colors at the left because
                // it needs at least 1 pixel width to start with
                exRect = new Rectangle(0, y, 0, 1);

                // always start with transparent, this allows for there to be areas
                // where the non-masked parts of the background are partially within the
                // transparency mask. All the skinning of the skin-window, for example.
                lastColor = Color.Transparent;

                // The run started above has width 0 and starts at x 0. UpdateRectangles discards
                // zero-width runs, so rows that begin unmasked
                // add nothing.
                x = 0;
                // A run is flushed only when a masked pixel follows one of another color, so an
                // unmasked pixel ends a run just by changing lastColor. Example with mask M and
                // opaque U, row M M U M: the empty run is discarded at x=0, a run from x=0 grows
                // to width 2, U changes lastColor, x=3 flushes (0, y, 2, 1) and starts a run
                // flushed after the row.
                for (x = 0; x <= bmpData.Width - 1; x++)
                {
                    // grab the pixel at this position
                    Color p = Color.FromArgb(Marshal.ReadInt32(bmpData.Scan0, bmpData.Stride * y + (4 * x)));
                    // Stride*y + 4*x addresses pixel x of row y, with Stride being the row length
                    // in bytes. A pixel is masked when it equals MaskColor in ARGB or has alpha 0,
                    // and masked pixels of two different values start separate runs.
                    if (p.ToArgb() == this.MaskColor.ToArgb() || p.A == 0)
                    {
                        // if the pixel is transparent, increment the width of the current exterior rectangle
                        if (p.ToArgb() == lastColor.ToArgb())
                        {
                            exRect.Width += 1;
                        }
                        else
                        {
                            // insert or get the offset to the coresponding shape's rectangle.
                            this.UpdateRectangles(hash, exRect);

                            // start a new rectangle
                            exRect = new Rectangle(x, y, 1, 1);
                            lastColor = Color.Transparent;
                        }
                    }
                    lastColor = p;
                }

                // insert or get the offset to the coresponding shape's rectangle.
                this.UpdateRectangles(hash, exRect);
            }

            // unlock the bits and be done with the looping over pixels
            bmp.UnlockBits(bmpData);
            bmp.Dispose();

            // exclude the needed rectangles and finish onto the base ground
            if (ExcludeRectangles.Count > 0)
            {
                // All collected rectangles are cut from the base region in one GraphicsPath.
                GraphicsPath path = new GraphicsPath();
                path.AddRectangles((Rectangle[])ExcludeRectangles.ToArray(typeof(Rectangle)));
                rgn.Exclude(path);
            }

            this.Region = rgn;

            drawing = false;
        }

        /// <summary>
        /// This method attempts to find an extended shape already within rectHT to 
        /// which it can be merged, thus making the shape smaller. The shape is merged and put in it's place
        /// otherwise the passed in shape is added as a new shape.
        /// 
        /// </summary>
        private void UpdateRectangles(Hashtable rectHT, Rectangle newRect)
        {
            // can skip a few checks if the there is no shape to work on
            if (newRect.Width == 0)
            {
                // Zero-width runs, like the empty one each row starts with, are dropped before any
                // key is built.
                return;
            }

            int index;
            // The lookup uses the run's own row (Bottom-1), while the stored key uses the row
            // below (Bottom), so a run on row y matches one left by an identical run on row y-1.
            // Example: runs with left 3 and width 2 on rows 0, 1 and 2 become one rectangle (3, 0,
            // 2, 3), with the key moving from (3,1,2) to (3,2,2) to (3,3,2).
            RectangleCheck newCheck = new RectangleCheck(newRect.Left, newRect.Bottom - 1, newRect.Width);

            if (rectHT.Contains(newCheck))
            {
                // Get the index of the shape that will get extended
                index = (int)rectHT[newCheck];

                // remove the old key
                rectHT.Remove(newCheck);

                // changed elements are structs, so we need to copy out and in.
                Rectangle usedRect = (Rectangle)this.ExcludeRectangles[index];

                // extend the shape
                usedRect.Height += 1;

                // save element
                this.ExcludeRectangles[index] = usedRect;
            }
            else
            {
                // add a new shape
                index = rectHT.Count;
                // rectHT.Count equals this new item's list position because each call either adds
                // one key and one rectangle or swaps one key for another. Unmatched keys stay in
                // the table, but each was counted along with its rectangle.
                this.ExcludeRectangles.Add(newRect);
            }

            // insert the new key
            rectHT.Add(new RectangleCheck(newRect.Left, newRect.Bottom, newRect.Width), index);
        }

        /// <summary>
        /// These defaults match the DefaultValue attributes on AutoMask and MaskColor.
        /// </summary>
        private bool autoMask = true;
        private Color maskColor = Color.Transparent;
        // Kludgy
        private ArrayList ExcludeRectangles;
        /// <summary>
        /// Hashtable key for where a run's rectangle may continue: left edge, row and width. As a
        /// struct without its own Equals or GetHashCode it compares by field values, so separately
        /// built keys with equal fields find the same entry.
        /// </summary>
        private struct RectangleCheck
        {
            public Point BottomLeft;
            public int Width;

            public RectangleCheck(int left, int bottom, int width)
            {
                this.BottomLeft = new Point(left, bottom);
                this.Width = width;
            }
        }

        public bool drawing;

        #endregion

        private void NotePanel_MouseEnter(object sender, EventArgs e)
        {
        }

        private void NotePanel_Enter(object sender, EventArgs e)
        {
        }

        private void pinBox_Click(object sender, EventArgs e)
        {
            // Sets the Pinned view state, the same state the hide-all timeline handler assigns to
            // each entry.
            this.appearance.ViewState = Appearance.viewstate.Pinned;
        }

        private void pagelink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnLinkClicked();
        }

        private void NotePanel_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Only a timeline acts. Each non-null, non-empty GUID in its Files is opened through
        /// vp.OpenNoteWindow, passing this timeline, so entries blanked by deletion are skipped.
        /// </summary>
        private void menuItem8_Click_1(object sender, EventArgs e)
        {
            if (this.appearance.ShapeType == Appearance.shapetype.Timeline)
            {
                VirtualDesktop vp = (VirtualDesktop)this.Parent.Parent;
                if (this.appearance.Files != null)
                {
                    foreach (String file in this.appearance.Files)
                    {
                        if (file != null && file != "")
                            vp.OpenNoteWindow(file, this, 0, 0, false);
                    }
                }
            }
            else
                NewMessage.Show("This is not a timeline note.");
        }

        /// <summary>
        /// Each GUID that GetPanelByGUID resolves to a panel gets the Pinned view state; GUIDs with
        /// no panel give null and are passed over.
        /// </summary>
        private void menuItem9_Click_1(object sender, EventArgs e)
        {
            if (this.appearance.ShapeType == Appearance.shapetype.Timeline)
            {
                VirtualDesktop vp = (VirtualDesktop)this.Parent.Parent;
                if (this.appearance.Files != null)
                {
                    foreach (String file in this.appearance.Files)
                    {
                        NotePanel np = vp.GetPanelByGUID(file);
                        if (np != null)
                        {
                            np.appearance.ViewState = Appearance.viewstate.Pinned;
                        }
                    }
                }
            }
            else
                NewMessage.Show("This is not a timeline note.");
        }

        /// <summary>
        /// Toggles the lock: an unlocked note becomes Locked, and any other lock state goes back to
        /// None.
        /// </summary>
        private void menuItem12_Click(object sender, EventArgs e)
        {
            if (this.appearance.Locked == Appearance.lockstate.None)
                this.appearance.Locked = Appearance.lockstate.Locked;
            else
                this.appearance.Locked = Appearance.lockstate.None;
        }

        private void NotePanel_Paint(object sender, PaintEventArgs e)
        {
            panel1.BorderStyle = BorderStyle.None;
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Tomato, 100, ButtonBorderStyle.Solid, Color.Tomato, 100, ButtonBorderStyle.Solid, Color.Tomato, 100, ButtonBorderStyle.Solid, Color.Tomato, 100, ButtonBorderStyle.Solid);
        }

        private void NotePanel_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void menuItem13_Click(object sender, EventArgs e)
        {
             this.EditProperties();
        }

        private void captionLabel_Click(object sender, EventArgs e)
        {

        }

        private void captionLabel_DoubleClick_1(object sender, EventArgs e)
        {
        }

    }
}
