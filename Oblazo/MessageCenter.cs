/*
 * Keeps a local message store under a data folder and fills it from a web server. The constructor
 * derives the MessageCenter, Messages and MessageImages paths and creates any that are missing.
 * checkMessages then asks each provider whether new files arrived. The web provider downloads a
 * header that lists file names, fetches each listed file not yet present in the Messages folder,
 * and reports true if it fetched any.
 */
using System;
using System.Net;
using System.IO;
using messageCenterTool;

namespace Oblazo
{
    public class MessageCenter
    {

        public string DataPath
        {
            get { return this.mDataPath; }
            set { this.mDataPath = value; }
        }
        
        public string sMessageCenterpath;
        public string sMessagepath;
        public string sMessageImagepath;

        string mDataPath = "";
		
        public string Log = "";
        /// <summary>
        /// The three path fields are computed once here from sPath. Assigning DataPath later
        /// changes what checkWebMessages uses, but not these fields.
        /// </summary>
        public MessageCenter(string sPath)
        {
            DataPath = sPath;
            sMessageCenterpath = DataPath + "\\" + "MessageCenter";
            sMessagepath = DataPath + "\\" + "MessageCenter" + "\\" + "Messages";
            sMessageImagepath = DataPath + "\\" + "MessageCenter" + "\\" + "MessageImages";

            if (!Directory.Exists(sMessageCenterpath))
            {
                Directory.CreateDirectory(sMessageCenterpath);
            }
            if (!Directory.Exists(sMessagepath))
            {
                Directory.CreateDirectory(sMessagepath);
            }
            if (!Directory.Exists(sMessageImagepath))
            {
                Directory.CreateDirectory(sMessageImagepath);
            }
        }
        /// <summary>
        /// Both providers are called before their results are combined, so each one runs on every
        /// check. The result is true if either of them fetched something.
        /// </summary>
        public bool checkMessages()
        {
            classMessage msg = new classMessage();


            // here is where you want to check each of the message providers.
            bool bNeedsRefresh = false;
            bool needWeb = this.checkWebMessages();
            bool needAI = this.checkAIMessages();

            if (needWeb || needAI)
            {
                bNeedsRefresh = true;

            }

            return bNeedsRefresh;

        }

        public bool checkWebMessages()
        {
            bool bNeedsRefresh = false;
            try
            {
                string sMessage = DataPath + "\\" + "MessageCenter" + "\\" + "Header.txt";

                // The old header is removed first, so the listing read below can only come from
                // this download.
                if (System.IO.File.Exists(sMessage))
                {
                    System.IO.File.Delete(sMessage);
                }

                WebClient Client = new WebClient();
                Client.DownloadFile(Properties.Settings.Default.MessageServer + "header.txt", sMessage);

                StreamReader sr = new StreamReader(sMessage);
                System.Collections.ArrayList MessagesToGet = new System.Collections.ArrayList();

                if (sr != null)
                {

                    string sLine = sr.ReadLine();
                    while (sLine != null)
                    {
                        MessagesToGet.Add(sLine);
                        sLine = sr.ReadLine();
                    }
                    sr.Close();

                }


                // The trailing separator stops the prefix test below from accepting a sibling
                // folder whose name merely begins with Messages.
                string sMessagesFolder = Path.GetFullPath(DataPath + "\\" + "MessageCenter" + "\\" + "Messages");
                if (!sMessagesFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sMessagesFolder += Path.DirectorySeparatorChar;
                }

                foreach (string item in MessagesToGet)
                {
                    string sTarget = Path.GetFullPath(DataPath + "\\" + "MessageCenter" + "\\" + "Messages" + "\\" + item);
                    // Each header line is a file name relative to Messages. A line such as
                    // ..\Header.txt resolves outside that folder and is skipped.
                    if (!sTarget.StartsWith(sMessagesFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Files already on disk are not downloaded again, so a server file with an
                    // existing name is never refetched.
                    if (!System.IO.File.Exists(sTarget))
                    {
                        Client.DownloadFile(Properties.Settings.Default.MessageServer + "keeper//" + item, sTarget);
                        bNeedsRefresh = true;
                    }

                }
                Client = null;
            }
            catch (Exception e)
            {
                Log += e.ToString();
                bNeedsRefresh = false;

            }
            return bNeedsRefresh;
        }

        public bool checkAIMessages()
        {
            return false;
        }
    }


}
