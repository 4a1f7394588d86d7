/*
 * Shows a translucent, always-on-top frame that the user moves and resizes over part of the
 * screen. A click hides the frame, copies the screen under its bounds to a uniquely named jpg in
 * the folder given to the constructor, and then shows the file name and a link to the folder. In
 * keeper mode the click stores the path in sLastImage and leaves the form hidden for the caller;
 * otherwise the form reappears for another capture.
 */
namespace capturer
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    public class fCapture : Form
    {
        private Button captureFile;
        private LinkLabel labelLink;
        private Label labelCapture;
        /// <summary>
        /// Folder and file-name prefix for captures; both stay empty unless the three-argument
        /// constructor sets them.
        /// </summary>
        private string prefix = "";
        private string path = "";
        /// <summary>
        /// Full path of the latest capture; it stays empty unless the button carries DialogResult
        /// OK.
        /// </summary>
        public string sLastImage = "";

        private System.ComponentModel.IContainer components = null;

        public fCapture()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Throws when sPath is not an existing folder. bInKeeper makes the button close a modal
        /// dialog with OK and keep the saved path in sLastImage.
        /// </summary>
        public fCapture(string sPath, string sPrefix, bool bInKeeper)
        {
            InitializeComponent();
            path = sPath;
            prefix = sPrefix;
            if (!Directory.Exists(sPath))
            {
                throw new Exception(String.Format("fCapture path {0} does not exist", sPath));
            }
            if (bInKeeper)
            {
                captureFile.DialogResult = DialogResult.OK;
            }
        }

        private void captureFile_Click(object sender, EventArgs e)
        {
            // Hidden first so the translucent form is not copied into its own capture.
            Visible = false;
            // Lets X take the window away and what lies under it repaint before the copy.
            Application.DoEvents();
            System.Threading.Thread.Sleep(200);
            Application.DoEvents();
            string sPath = CaptureToFile();
            // Splits the saved path for the labels, so C:\shots\cap.jpg shows the name cap.jpg and
            // the link text C:\shots.
            FileInfo fi = new FileInfo(sPath);
            labelCapture.Text = String.Format("Image {0} captured here:", fi.Name);
            labelLink.Text = fi.DirectoryName;
            labelLink.Visible = true;
            labelCapture.Visible = true;
            // Only the bInKeeper setup returns the saved path to the caller.
            if (captureFile.DialogResult == DialogResult.OK)
            {
                sLastImage = sPath;
            }
            else
            {
                // Made visible again so the user can move the frame and capture another area.
                Visible = true;
            }
        }

        private string CaptureToFile()
        {
            // The parameterless constructor leaves both empty, so capturing from such a form
            // throws.
            if (path == "" || prefix == "")
            {
                throw new Exception("Path or prefix was null. Cannot use CaptureToFile without setting these through constructor.");
            }
            // Screen coordinates of the whole window, border included; Left 100 and Right 400 give
            // width 300.
            Rectangle SelectionRectangle = new Rectangle(Left, Top, Right - Left, Bottom - Top);
            string sFullPath = Path.Combine(path, CoreUtilities.General.MakeUniqueFileNameForDirectory(path, prefix, "jpg"));
            ScreenShot.CaptureImage(new Point(Left, Top), Point.Empty, SelectionRectangle, sFullPath);
            return sFullPath;
        }

        private void labelLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the clicked link visited, then passes the folder path held in the link text to
            // the shell, which opens it.
            labelLink.Links[labelLink.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(labelLink.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the button and two labels that stay hidden until the first capture. The 0.6
        /// opacity lets the user see the area being framed, and each capture overwrites the caption
        /// text.
        /// </summary>
        private void InitializeComponent()
        {
            captureFile = new Button();
            labelLink = new LinkLabel();
            labelCapture = new Label();
            SuspendLayout();
            // 
            // captureFile
            // 
            captureFile.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            captureFile.Location = new Point(3, 3);
            captureFile.Name = "captureFile";
            captureFile.Size = new Size(157, 48);
            captureFile.TabIndex = 1;
            captureFile.Text = "Capture to File";
            captureFile.UseVisualStyleBackColor = true;
            captureFile.Click += new EventHandler(captureFile_Click);
            // 
            // labelLink
            // 
            labelLink.AutoSize = true;
            labelLink.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            labelLink.Location = new Point(12, 88);
            labelLink.Name = "labelLink";
            labelLink.Size = new Size(69, 16);
            labelLink.TabIndex = 2;
            labelLink.TabStop = true;
            labelLink.Text = "linkLabel1";
            labelLink.Visible = false;
            labelLink.LinkClicked += new LinkLabelLinkClickedEventHandler(labelLink_LinkClicked);
            // 
            // labelCapture
            // 
            labelCapture.AutoSize = true;
            labelCapture.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelCapture.Location = new Point(12, 72);
            labelCapture.Name = "labelCapture";
            labelCapture.Size = new Size(179, 16);
            labelCapture.TabIndex = 3;
            labelCapture.Text = "Image {0} captured here:";
            labelCapture.Visible = false;

            // 
            // fCapture
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(292, 266);
            Controls.Add(labelCapture);
            Controls.Add(labelLink);
            Controls.Add(captureFile);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "fCapture";
            Opacity = 0.6;
            Text = "Position this and resize to capture area";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
