namespace messageCenterTool
{
    partial class MessageList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listMessages = new System.Windows.Forms.ListBox();
            this.richHtml1 = new messageCenterTool.richHtml();
            this.SuspendLayout();
            // 
            // listMessages
            // 
            this.listMessages.Dock = System.Windows.Forms.DockStyle.Top;
            this.listMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listMessages.FormattingEnabled = true;
            this.listMessages.ItemHeight = 20;
            this.listMessages.Location = new System.Drawing.Point(0, 0);
            this.listMessages.Name = "listMessages";
            this.listMessages.Size = new System.Drawing.Size(507, 84);
            this.listMessages.TabIndex = 3;
            this.listMessages.SelectedIndexChanged += new System.EventHandler(this.listMessages_SelectedIndexChanged);
            // 
            // richHtml1
            // 
            this.richHtml1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richHtml1.Location = new System.Drawing.Point(0, 84);
            this.richHtml1.Name = "richHtml1";
            this.richHtml1.Size = new System.Drawing.Size(507, 168);
            this.richHtml1.TabIndex = 1;
            this.richHtml1.Load += new System.EventHandler(this.richHtml1_Load);
            // 
            // MessageList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richHtml1);
            this.Controls.Add(this.listMessages);
            this.Name = "MessageList";
            this.Size = new System.Drawing.Size(507, 252);
            this.Load += new System.EventHandler(this.MessageList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private richHtml richHtml1;
        private System.Windows.Forms.ListBox listMessages;
    }
}
