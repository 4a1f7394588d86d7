namespace RichBoxLinks
{
    partial class fVersions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.controlBackupFrame1 = new SimpleBackup.controlBackupFrame();
            this.SuspendLayout();
            // 
            // controlBackupFrame1
            // 
            this.controlBackupFrame1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlBackupFrame1.Location = new System.Drawing.Point(0, 0);
            this.controlBackupFrame1.Name = "controlBackupFrame1";
            this.controlBackupFrame1.PathToProjects = null;
            this.controlBackupFrame1.simpleBackup = null;
            this.controlBackupFrame1.Size = new System.Drawing.Size(1103, 638);
            this.controlBackupFrame1.TabIndex = 0;
            // 
            // fVersions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1103, 638);
            this.Controls.Add(this.controlBackupFrame1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "fVersions";
            this.Text = "Versions";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fVersions_Load);
            this.ResumeLayout(false);
        }

        private SimpleBackup.controlBackupFrame controlBackupFrame1;
    }
}
