/*
 * A user control that shows stored messages in a list and the selected one in a richHtml viewer.
 * RefreshMessageList reads the XML files in the assigned MessageCenter's Messages folder.
 * Selecting an item loads it into the viewer, and the viewer's Deleted event rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Oblazo;

namespace messageCenterTool
{
    public partial class MessageList : UserControl
    {
        public MessageList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before RefreshMessageList is called, since that method reads the
        /// Messages path from it.
        /// </summary>
        public MessageCenter msg;
       	
        private void button1_Click(object sender, EventArgs e)
        {
           
        }
         /// <summary>
         /// These color properties pass straight through to the list box or the viewer and store
         /// nothing of their own.
         /// </summary>
         public Color BackColorList
         {
             set { this.listMessages.BackColor = value; }
             get { return this.listMessages.BackColor; }
         }
        public Color ForeColorList
        {
            set { this.listMessages.ForeColor = value; }
            get { return this.listMessages.ForeColor; }
        }
        public Color backColorTextBoxes
        {
            set { this.richHtml1.backColorTextBoxes = value; }
            get { return this.richHtml1.backColorTextBoxes; }
        }
        public Color foreColorTextBoxes
        {
            set { this.richHtml1.foreColorTextBoxes = value; }
            get { return this.richHtml1.foreColorTextBoxes; }
        }
        public Color backpanelcolor
        {
            set { this.richHtml1.backpanelcolor = value; }
            get { return this.richHtml1.backpanelcolor; }
        }


        public void RefreshMessageList()
         {

            this.listMessages.Items.Clear();
           

                 // Only .xml files are read. Messages whose Deleted field is exactly "yes" are
                 // left out. Each shown message's Filename is reset to the path it was read from,
                 // replacing any Filename stored in the file.
                 foreach (string file in Directory.GetFiles(msg.sMessagepath, "*.xml"))
                  {

                         classMessage MessageToAdd = classMessage.Open(file);
                   
                          if (MessageToAdd != null)
                          {
                              if (MessageToAdd.Deleted != "yes")
                              {
                                  MessageToAdd.Filename = file;
                                  this.listMessages.Items.Add(MessageToAdd);
                              }

                          }
                  }



             // Items are classMessage objects, so the list shows each one's List text: the Title
             // followed by the Sender in parentheses.
             this.listMessages.DisplayMember = "List";
         }

       
       
        private void MessageList_Load(object sender, EventArgs e)
        {
           
             // Because this subscription is made in Load, deletions in the viewer rebuild the list
             // only after the control has loaded.
             richHtml1.Deleted +=new richHtml.CustomEventHandler(richHtml1_Deleted);
          
        }

        private string richHtml1_Deleted()
        {
            this.RefreshMessageList();
            return "";
        }

        private void listMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listMessages.SelectedItem != null)
            {
                classMessage MessageToOpen = (classMessage)this.listMessages.SelectedItem;
                richHtml1.LoadHtml(MessageToOpen);
            }
        }

        private void richHtml1_Load(object sender, EventArgs e)
        {

        }


    }
}
