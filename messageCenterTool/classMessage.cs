/*
 * Holds one message as string fields and moves it to and from a small XML file. SaveAs writes each
 * field as an element by joining strings. Open reads the whole file back as text and pulls out
 * each field with GrabTag, without an XML parser. MessageList uses List as its display text and
 * Deleted to hide messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using CoreUtilities;

namespace messageCenterTool
{
    [XmlRoot("classMessage", Namespace = "", IsNullable = false)]
    public class classMessage
    {
        public classMessage()
        {
        }
    
        /// <summary>
        /// Fills the fields with fixed sample values and leaves Read, Rating, Deleted, Filename and
        /// DateSent as they are.
        /// </summary>
        public void test()
        {
            this.Title = "test title";
           
            this.Keyword1 = "key1";
            this.Keyword2 = "key2";
            this.Keyword3 = "key3";
            this.Text = "<html><body>just a <b>test</b> message</body></html>";
            this.GUID = "1";
            this.Sender = "messages-host.example";
        }
        public void SaveAs(string sFile)
        {
            // A null or empty file name writes nothing. Write errors are shown through
            // NewMessage.Show instead of being thrown.
            if (sFile != null && sFile != "")
            {
                try
                {
                    StreamWriter sw = new StreamWriter(sFile);
                    // The XML declaration, the stylesheet reference and the opening root element
                    // go out as one line. Each field then follows on its own line in the order
                    // written here. Values are written as they are, so Text holding HTML markup
                    // ends up inline in the file, where Open's text search reads it back.
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<?xml-stylesheet type=\"text/xsl\" href=\"messages.xsl\"?>" + "<classMessage xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");

                    sw.WriteLine( "<Title>" + this.Title + "</Title>");
                    sw.WriteLine( "<Text>" + this.Text + "</Text>");
                   
                    sw.WriteLine( "<Sender>" + this.Sender +"</Sender>");
                    sw.WriteLine("<Read>" + this.Read + "</Read>");
                    // Rating is read through its getter, so an unset rating is saved as 0.
                    sw.WriteLine("<Rating>" + this.Rating + "</Rating>");
                    sw.WriteLine( "<Keyword3>" + this.Keyword3 + "</Keyword3>");
                    sw.WriteLine( "<Keyword2>" + this.Keyword2 + "</Keyword2>");
                    sw.WriteLine("<Keyword1>" + this.Keyword1 + "</Keyword1>");
                    sw.WriteLine("<GUID>" + this.GUID + "</GUID>");
                    sw.WriteLine( "<Filename>" + this.Filename + "</Filename>");
                    sw.WriteLine( "<Deleted>" + this.Deleted + "</Deleted>");
                  
                    sw.WriteLine("<DateSent>" + this.DateSent + "</DateSent>");
                    sw.WriteLine( "</classMessage>");
               
                    sw.Close();
                }
                catch (Exception e)
                {
                    NewMessage.Show(e.ToString());
                }
            }
        }


      public string List
      {
          get
          {
              return string.Format("{0} ({1})", Title, Sender);
          }
      }

        /// <summary>
        /// Lines are joined with a leading newline each, so a value spanning several lines keeps
        /// its line breaks. A missing tag leaves that field empty instead of null. An error while
        /// reading or extracting is shown, and the method then returns null.
        /// </summary>
        public static classMessage Open(string sFile)
        {
            StreamReader sr = new StreamReader(sFile);
            try
            {
                string sLog = "";
                if (sr != null)
                {
                    string sLine = sr.ReadLine();
                    while (sLine != null)
                    {
                       
                        sLog += "\n" + sLine;
                        sLine = sr.ReadLine();
                    }
                }
                sr.Close();

                classMessage mm = new classMessage();
                mm.Text = GrabTag(sLog, "<Text>", "</Text>");
                mm.Title = GrabTag(sLog, "<Title>", "</Title>");
                mm.GUID = GrabTag(sLog, "<GUID>", "</GUID>");
                mm.Sender = GrabTag(sLog, "<Sender>", "</Sender>");
                mm.DateSent = GrabTag(sLog, "<DateSent>", "</DateSent>");
        
                mm.Keyword1 = GrabTag(sLog, "<Keyword1>", "</Keyword1>");
                mm.Keyword2 = GrabTag(sLog, "<Keyword2>", "</Keyword2>");
                mm.Keyword3 = GrabTag(sLog, "<Keyword3>", "</Keyword3>");
                mm.Deleted = GrabTag(sLog, "<Deleted>", "</Deleted>");
                mm.Read = GrabTag(sLog, "<Read>", "</Read>");
                mm.Rating = GrabTag(sLog, "<Rating>", "</Rating>");
                mm.Filename = GrabTag(sLog, "<Filename>", "</Filename>");

                return mm;
            }
            catch (Exception e)
            {
                NewMessage.Show(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns the text between the first start tag and the next end tag after it, or an empty
        /// string if either tag is absent. The length formula assumes the end tag is exactly one
        /// character longer than the start tag. For &lt;Title&gt;abc&lt;/Title&gt;, iStart is 0,
        /// iEnd is 10, and the length is 10 - 0 - 8 + 1 = 3, starting at index 7, which gives abc.
        /// </summary>
        public static string GrabTag(string sSource, string sStartTag, string sEndTag)
        {
            string sOut = "";
            int iStart = sSource.IndexOf(sStartTag, 0);
            if (iStart > -1)
            {
                int iEnd = sSource.IndexOf(sEndTag, iStart);
                if (iEnd > -1)
                {
                    sOut = sSource.Substring(iStart + sStartTag.Length, (iEnd - iStart - sEndTag.Length + 1));

                }
            }
            return sOut;
        }
        /// <summary>
        /// MessageList compares this against "yes" to hide a message. Any other value, including
        /// empty, keeps the message listed.
        /// </summary>
        public string Deleted
        {
            get { return this.mDelete; }
            set { this.mDelete = value; }
        }
        string mRating = "";

        /// <summary>
        /// A null or empty stored rating reads as 0, so this property never returns an empty value.
        /// </summary>
        public string Rating
        {
            get { if (mRating == null || mRating == "")
                     {
                       return "0"; }
                        return mRating; 
        }
            set { mRating = value; }
        }
        public string Read
        {
            get { return this.mRead; }
            set { this.mRead = value; }
        }
        public string Filename
        {
            get { return this.mFilename; }
            set { this.mFilename = value; }
        }
        public string Title
        {
            get { return this.mTitle; }
            set { this.mTitle = value; }
        }
       
        public string Sender
        {
            get { return this.mSender; }
            set { this.mSender = value; }
        }
        public string DateSent
        {
            get { return this.mDateSent; }
            set { this.mDateSent = value; }
        }
   
        public string GUID
        {
            get { return this.mGUID; }
            set { this.mGUID = value; }
        }
        public string Text
        {
            get { return this.mText; }
            set { this.mText = value; }
        }
        public string Keyword1
        {
            get { return this.mKeyword1; }
            set { this.mKeyword1 = value; }
        }
        public string Keyword2
        {
            get { return this.mKeyword2; }
            set { this.mKeyword2 = value; }
        }
        public string Keyword3
        {
            get { return this.mKeyword3; }
            set { this.mKeyword3 = value; }
        }

        string mSender;
        string mDateSent;
       
        string mGUID;
        string mText;
        string mKeyword1;
        string mKeyword2;
        string mKeyword3;
       
        string mTitle;
     
        string mDelete;
        string mRead;
       
        string mFilename;
    }
}
