using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using CoreUtilities;

namespace Oblazo
{
    public class fIdeaRiver : System.Windows.Forms.Form
    {
        const int MAX_SPEED = 7;
        const int MIN_SPEED = 6;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox toolItemFilter;
        private System.Windows.Forms.ToolStripButton buttonPause;
        private System.Windows.Forms.ToolStripButton bStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonPauseResume;

        private noflickerpanel canvas;
        private helpPanel helpPanel1;

        private Random _Random;    // Used to get different adds located across the screen
        public ArrayList images;

        public DrawingTest.VirtualDesktop virtualDesktop;
        private int nLastX = -1;
        private Timer flowTimer = null;
        private DataView dv = null;
        private bool bPaintBackgroundOnce = false;    // hate this, but otherwise background of screen flickers while images flow on screen!
        private int bPaintPeriods = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fIdeaRiver));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolItemFilter = new System.Windows.Forms.ToolStripComboBox();
            this.bStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPauseResume = new System.Windows.Forms.ToolStripButton();
            this.buttonPause = new System.Windows.Forms.ToolStripButton();
            this.canvas = new CoreUtilities.noflickerpanel(this.components);
            this.helpPanel1 = new Oblazo.helpPanel();
            this.toolStrip1.SuspendLayout();
            this.canvas.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolItemFilter,
            this.bStart,
            this.toolStripButtonPauseResume,
            this.buttonPause});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1168, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolItemFilter
            // 
            this.toolItemFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolItemFilter.Name = "toolItemFilter";
            this.toolItemFilter.Size = new System.Drawing.Size(121, 25);
            this.toolItemFilter.Click += new System.EventHandler(this.toolItemFilter_Click);
            // 
            // bStart
            // 
            this.bStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bStart.Image = global::Oblazo.Properties.Resources.control_play_blue;
            this.bStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(23, 22);
            this.bStart.Text = "Start";
            this.bStart.ToolTipText = "You can also refresh the ideas here by gesturing with the mouse (hold button, sli" +
                "de, release)";
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // toolStripButtonPauseResume
            // 
            this.toolStripButtonPauseResume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPauseResume.Image = global::Oblazo.Properties.Resources.control_pause_blue;
            this.toolStripButtonPauseResume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPauseResume.Name = "toolStripButtonPauseResume";
            this.toolStripButtonPauseResume.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPauseResume.Text = "Pause/Resume";
            this.toolStripButtonPauseResume.Click += new System.EventHandler(this.toolStripButtonPauseResume_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonPause.Image = ((System.Drawing.Image)(resources.GetObject("buttonPause.Image")));
            this.buttonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(36, 22);
            this.buttonPause.Text = "Hide";
            this.buttonPause.ToolTipText = "Go back to the StickIt page";
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // canvas
            // 
            this.canvas.Controls.Add(this.helpPanel1);
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Location = new System.Drawing.Point(0, 25);
            this.canvas.Name = "canvas";
            this.canvas.Size = new System.Drawing.Size(1168, 508);
            this.canvas.TabIndex = 2;
            this.canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.canvas_Paint);
            this.canvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseDown);
            this.canvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseUp);
            // 
            // helpPanel1
            // 
            this.helpPanel1.backColorHelpBox = System.Drawing.Color.Silver;
            this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpPanel1.font = new System.Drawing.Font("Georgia", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpPanel1.foreColorHelpBox = System.Drawing.SystemColors.WindowText;
            this.helpPanel1.HelpMessage = "Double-click to add selected note to current StickIt page. Single-click to lock " +
                "it in place. Slide the mouse to refresh screen.";
            this.helpPanel1.Location = new System.Drawing.Point(0, 481);
            this.helpPanel1.Name = "helpPanel1";
            this.helpPanel1.Size = new System.Drawing.Size(1168, 27);
            this.helpPanel1.TabIndex = 0;
            // 
            // fIdeaRiver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1168, 533);
            this.Controls.Add(this.canvas);
            this.Controls.Add(this.toolStrip1);
            this.Name = "fIdeaRiver";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flow";
            this.TransparencyKey = System.Drawing.Color.Red;
            this.Load += new System.EventHandler(this.fIdeaRiver_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fIdeaRiver_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fIdeaRiver_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.canvas.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public fIdeaRiver()
        {
            InitializeComponent();
        }

        // Perform this when the user is mousing over this mramework
        // It is used for several non-mousing purposes though
        // Also used to load data, first time through
        public void Start()
        {

            // Initialize data, if need be
            if (dv == null)
            {
                dv = new DataView(Program.AppMainForm.data.pageIndex);
                _Random = new Random();
            }

            // Lets the next Paint clear the canvas once, wiping notes left from the previous flow.
            bPaintBackgroundOnce = false;

            // Remove any images that are not "extra"
            // they were there from a previous flow, run at previous filter/query
            if (images == null)
            {
                images = new ArrayList();
            }
            else
            {
                // Walks backwards so removing an entry does not skip the one after it. Only pinned
                // notes (bExtra) survive a restart.
                for (int i = images.Count - 1; i > -1; i--)
                {
                    if (((General.smartpoint)((Image)images[i]).Tag).bExtra == false)
                    {
                        images.Remove(images[i]);
                    }
                }
            }

            // Setup current filter
            this.Cursor = Cursors.WaitCursor;

            // This is to keep all users from storing lots of junk in the random combine bucket
            if (toolItemFilter.Text == "Simple Queries Only")
            {
                dv.RowFilter = "(PageType <> 6) AND (PageType <> 7) AND (PageType <> 8)";
            }

            // A saved query with this name replaces the row filter set above. If neither applies,
            // dv keeps the filter it already had.
            string strFile = Program.AppMainForm.paths.QueryPath + toolItemFilter.Text + ".xml";
            if (System.IO.File.Exists(strFile))
            {
                Query _query = (Query)General.DeSerialize(strFile, typeof(Query));
                if ((_query != null) && (_query.SQL != ""))
                {
                    dv.RowFilter = _query.SQL;
                }
            }

            // Get number of records which meet this criteria (filter)
            int iRecord_count = dv.Count;
            // Guards the index lookup in AddRandomImage: with no rows, Next(0, 0) returns 0 and
            // Rows[0] does not exist.
            if (iRecord_count > 0)
            {
                // j counts the pinned notes kept by the loop above, and the list is topped up to
                // 10. For example, 3 pinned notes give 7 new ones. AddRandomImage adds nothing for
                // a blank page name, so the total can be lower.
                int j = images.Count;

                // Show random data from both filter and random combine bucket
                for (int i = 1; i <= 10 - j; i++)
                {
                    // Foreach image...
                    AddRandomImage(i);
                }
            }
            this.Cursor = Cursors.Default;

            // Stop/start flow timer
            if (flowTimer != null)
            {
                flowTimer.Stop();
            }
            CreateTimer();
        }

        private void CreateTimer()
        {
            // Create timer, when done, this will re-start
            flowTimer = new Timer();
            flowTimer.Interval = 100;
            flowTimer.Tick += new System.EventHandler(this.flowTimer_Tick);
            flowTimer.Start();
        }

        // Add image N to the canvas
        // At spot in screen specified

        // Simple version uses text (page name)
        private void AddRandomImage(int i)
        {
            // Initialize data, if need be
            if (dv == null)
            {
                dv = new DataView(Program.AppMainForm.data.pageIndex);
                _Random = new Random();
            }

            int iRecord_count = dv.Count;

            // Retrieve actual data
            // Just get some data
            int iIndex = _Random.Next(0, iRecord_count);
            // ToTable copies only the filtered rows, so iIndex, which runs from 0 to count - 1,
            // indexes the filtered set.
            string sPageName = dv.ToTable().Rows[iIndex][Data.PageIndexFields.NAME].ToString();
            if ((sPageName != null) && (sPageName != ""))
            {
                // Get short version of underlying data	TEXT NOTE PAGE
                classPageMiddle page;
                page = Data.GoToPage(sPageName);
                RichTextBox rtb = new RichTextBox();
                string sShortPageText = "";
                string sLongPageText = page.GetBrainstormText;
                // Assigning Rtf throws if the text is not valid RTF; the raw text is then used as
                // is.
                try
                {
                    // In case page has losts links, etc.
                    rtb.Rtf = sLongPageText;
                    sShortPageText = rtb.Text;
                }
                catch (Exception)
                {
                    sShortPageText = sLongPageText;
                }
                int fontSize = 18;
                int maxWidth = 120;
                // maxWidth is the smaller of 120 and the text length, so the Substring below stays
                // in range. For example, 80 characters are kept whole, and 500 are cut to 120.
                if (sShortPageText.Length < 120)
                {
                    maxWidth = sShortPageText.Length;
                }

                // Turn text into image, ie. create "note"
                General.TextToImageAppearance textnote = new General.TextToImageAppearance().Set(General.FromTextStyles._ToStyleGreen);

                // Trim off extra text to save time on image creation
                sShortPageText = sShortPageText.Substring(0, maxWidth);

                Image offscreenImage = textnote.CreateFancyImage(((classPageNote)page).Page, sShortPageText, fontSize, maxWidth, null);
                offscreenImage = General.AddFrameToImage(offscreenImage, Color.Black, 0, 0, 7, 0, false, Color.White);
                // For now, Tag carries the page's Page value; it is read into sLink below and then
                // replaced by the position.
                offscreenImage.Tag = ((classPageNote)page).Page;

                rtb = null;
                page = null;

                // Did we get an image?
                if (offscreenImage != null)
                {
                    // Rotate image to give more realistic look
                    offscreenImage = General.RotateImageImproved(offscreenImage, new Random().Next(0, 3));

                    // Add new image to arraylist at offset position
                    images.Add(offscreenImage);

                    // Save info about previous offsets and scrolling speed
                    // set scale factor
                    General.smartpoint pos = new General.smartpoint();
                    // Notes are spaced 180 pixels apart from the left edge: i = 1 starts at 0, i =
                    // 2 at 180, and i = 10 at 1620. Replacements from DoFlow use i = 10, so they
                    // enter from the right.
                    pos.x = (fontSize * 10) * (i - 1);
                    // A canvas no taller than the trimmed text length puts the note at the top.
                    pos.y = new Random().Next(1, Math.Max(2, canvas.Height - maxWidth));
                    pos.width = offscreenImage.Width;
                    pos.height = offscreenImage.Height;
                    pos.sLink = offscreenImage.Tag.ToString();
                    // Random.Next excludes its upper bound, so Next(MIN_SPEED, MAX_SPEED) with 6
                    // and 7 gives every note a speed of 6, which at the 100 ms tick is 60 pixels
                    // per second.
                    pos.nSpeed = _Random.Next(MIN_SPEED, MAX_SPEED);
                    offscreenImage.Tag = pos;
                }
            }
        }

        private void flowTimer_Tick(object sender, System.EventArgs e)
        {
            // Stop the canvas flow till we're done painting flows
            flowTimer.Stop();
            DoFlow();
            // Resume it
            flowTimer.Start();
        }
        private void DoFlow()
        {
            // Move mages along
            for (int i = images.Count - 1; i >= 0; i--)
            {
                // Find position and preferred scroll speed
                Image imageEntry = (Image)images[i];
                if (imageEntry.Tag != null)
                {
                    General.smartpoint pos = (General.smartpoint)(imageEntry).Tag;

                    // Only if not in full view
                    if (pos.bExtra == false)
                    {
                        // Move image
                        int nSpeed = pos.nSpeed;
                        pos.x -= nSpeed;
                        // The position is written back to Tag so the change holds even if
                        // smartpoint is a value type.
                        imageEntry.Tag = pos;
                        images[i] = imageEntry;
                    }

                    // When image is not at all on screen any more, toss it 
                    // and insert a new one at the end of the list
                    if (pos.x < -1 * pos.width)
                    {
                        images.Remove(imageEntry);
                        AddRandomImage(10);
                    }
                }
            }

            // Paint whole canvas at once
            canvas.Invalidate();
        }

        private void fIdeaRiver_Load(object sender, System.EventArgs e)
        {
            Update_QueryCombo();
            toolItemFilter.Items.Add("Simple Queries Only");
            toolItemFilter.Text = "Simple Queries Only";
        }

        private void canvas_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws into the paint's Graphics: the canvas is double-buffered, so its buffer
            // would cover anything drawn on the screen directly.
            Graphics g = e.Graphics;

            bPaintPeriods++;
            if (bPaintPeriods >= 2)
            {
                bPaintPeriods = 0;
            }

            // Only on first Paint, while we're painting we don't flicker the screen
            if (bPaintBackgroundOnce == false)
            {
                g.Clear(Color.Black);
                bPaintBackgroundOnce = true;
            }

            // Cycle through all notes in Flow
            foreach (Image offscreenImage in images)
            {
                if ((offscreenImage != null) && (offscreenImage.Tag != null))
                {
                    General.smartpoint pos = (General.smartpoint)offscreenImage.Tag;
                    // draw the bitmap to the form's client area
                    g.DrawImage(offscreenImage, pos.x, pos.y);
                    if (pos.bExtra == true)
                    {
                        // The lock icon is loaded and disposed on each paint. It is drawn at the
                        // note's horizontal middle, 10 pixels below its top.
                        Image lockimage = General.GetImageFromResource(System.Reflection.Assembly.GetAssembly(typeof(General.smartpoint)), "CoreUtilities.Resources.lock.jpg");
                        g.DrawImage(lockimage, pos.x + (pos.width / 2), pos.y + 10);
                        lockimage.Dispose();
                    }
                }
            }
        }


        private void canvas_Click(object sender, System.EventArgs e)
        {
        }

        private void canvas_MouseDown(object sender, System.Windows.Forms.MouseEventArgs mouse)
        {
            // Records where a press began for the drag gesture checked in MouseUp.
            if (mouse.Clicks == 1)
            {
                nLastX = mouse.X;
            }

            // Attempt to identify the image left-clicked
            // record its info
            if (mouse.Clicks == 1)
            {
                nLastX = mouse.X;
            }

            for (int i = 0; i < images.Count; i++)
            {
                // Find position and preferred scroll speed
                Image imageEntry = (Image)images[i];
                if ((imageEntry != null) && imageEntry.Tag != null)
                {
                    General.smartpoint pos = (General.smartpoint)(imageEntry).Tag;

                    // See if this particular image is under the mouse.
                    if ((mouse.X > pos.x) && (mouse.Y > pos.y) &&
                        (mouse.X < (pos.x + pos.width)) && (mouse.Y < (pos.height + pos.y)))
                    {
                        // If single-click, it's time to Lock or UnLock this image
                        if (mouse.Clicks == 1)
                        {
                            // Toggle whether this image is elevated and locked
                            if (pos.bExtra == true)
                            {
                                pos.bExtra = false;
                            }
                            else
                            {
                                pos.bExtra = true;
                            }
                            // Store updated info
                            imageEntry.Tag = pos;
                            images[i] = imageEntry;
                            // Go paint this canvas
                            canvas.Invalidate();
                        }
                        else
                        {
                            // Attempt to add this page to current form
                            // If double-click, prepare to add this note to current stickit page
                            if (mouse.Clicks == 2)
                            {
                                // This is the text File
                                string file = Data.GetFileNameByPageName(pos.sLink);
                                // virtualDesktop is a public field that must be assigned before a
                                // double-click reaches here.
                                virtualDesktop.AddRemoteNoteLink(file);
                                // Remove image
                                images.Remove(imageEntry);
                                // Go paint this canvas
                                canvas.Invalidate();
                            }
                        }
                        // Exit function because we found the one image
                        // and have already dealt with it
                        return;
                    }
                }
            }
        }

        private void canvas_MouseUp(object sender, System.Windows.Forms.MouseEventArgs mouse)
        {
            // NEW, GESTURE BASED FLOW REFRESH */
            // Was this a drag and release?
            if ((mouse.Clicks == 1) && (nLastX != -1))
            {
                // A release more than 20 pixels sideways from the press counts as a refresh
                // gesture. For example, a press at 300 and a release at 330 refreshes, while a
                // release at 315 does not.
                if (Math.Abs(nLastX - mouse.X) > 20)
                {
                    // Mark that we're done with gesture
                    nLastX = -1;

                    // Reload the notes
                    Start();
                    canvas.Invalidate();
                }
                else
                {
                    // Cancel the gesture
                    nLastX = -1;
                }
            }
            else
            {
                nLastX = -1;
            }
        }

        private void Update_QueryCombo()
        {
            // Show Saved Queries on Combobox
            toolItemFilter.Items.Clear();
            // Each file name without its extension becomes an entry. Start looks the entry up
            // again as name + ".xml", so only .xml files act as queries.
            foreach (string file in System.IO.Directory.GetFiles(Program.AppMainForm.paths.QueryPath))
            {
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(file);
                string sName = General.RemoveExtension(fileinfo.Name);
                toolItemFilter.Items.Add(sName);
            }
        }

        private void buttonPause_Click(object sender, System.EventArgs e)
        {
            // So it becomes regenerated on every call to use
            dv = null;

            // Stop the screen from flowing
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void toolItemFilter_Click(object sender, System.EventArgs e)
        {
        }

        private void bStart_Click(object sender, EventArgs e)
        {
            Start();
            canvas.Invalidate();
        }

        private void toolStripButtonPauseResume_Click(object sender, EventArgs e)
        {
            if (flowTimer != null)
            {
                if (flowTimer.Enabled)
                    flowTimer.Stop();
                else
                    flowTimer.Start();
            }
            else
            {
                // Pausing before any Start has run begins the flow instead.
                CreateTimer();
            }
        }

        private void fIdeaRiver_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void fIdeaRiver_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops ticks from reaching DoFlow after the form starts closing.
            if (flowTimer != null)
                flowTimer.Stop();
            dv = null;
        }
    }
}
