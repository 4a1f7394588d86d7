/*
 * Keeps up to ten file and page name pairs as a ring of navigation history and mirrors the page
 * names into a toolbar drop-down. AddHistoryItem skips a page name that is already stored.
 * Otherwise it moves nPosition forward, overwrites that slot and rebuilds the drop-down list. The
 * parameterless constructor exists only for XML deserialization and leaves historyPages and
 * dropDown unset, so both must be assigned before adding items.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Oblazo
{

    [XmlRoot("History", Namespace = "", IsNullable = false)]
    public class History
    {
       public struct TwoString
       {
          public string sFileName;
          public string sPageName;
       }

       public const int HISTORY_SIZE = 10;

       public History.TwoString[] historyPages;
       public int nPosition;

       [XmlIgnore]
       public ToolStripComboBox dropDown;

       public History(ToolStripComboBox sourceDropDown)
       {
          dropDown = sourceDropDown;

          historyPages = new History.TwoString[History.HISTORY_SIZE];

          for (int i = 0; i < History.HISTORY_SIZE; i++)
          {
             historyPages[i].sFileName = "";
             historyPages[i].sPageName = "";
          }

          // Starts one before slot 0, so the first added item lands in slot 0.
          nPosition = -1;
       }

       public History()
       {
          // default constructor required for XML serialization.
       }

       public void AddHistoryItem(string sFileName, string sPage)
       {


          // check whether the page has already been on the history
          bool bFound = false;

          foreach (TwoString stuff in historyPages)
          {
             // Matches on page name only, so the same page from another file is not added again.
             // An empty sPage matches any unused slot and is never stored.
             if (stuff.sPageName == sPage)
             {
                bFound = true;
                break;
             }
          }

          // if the page is not already in the history list then add it
          if (!bFound)
          {
             nPosition++;
             // Wraps around: after ten adds nPosition is 9, so the eleventh goes to slot 0 and
             // overwrites the oldest entry.
             if (nPosition >= History.HISTORY_SIZE)
             {
                nPosition = 0;
             }

             historyPages[nPosition].sFileName = sFileName;
             historyPages[nPosition].sPageName = sPage;

             UpdateHistoryList();
          }
       }


       public int Length
       {
          get
          {
             int nAmount = 0;
             foreach (History.TwoString stuff in historyPages)
             {
                // Counts only filled slots, so the result ranges from 0 to HISTORY_SIZE.
                if (stuff.sPageName != null && stuff.sPageName != "")
                {
                   nAmount++;
                }
             }
             return nAmount;
          }
       }

       public void UpdateHistoryList()
       {
          dropDown.Items.Clear();
          foreach (History.TwoString stuff in historyPages)
          {
             if (stuff.sPageName != null && stuff.sPageName != "")
             {
                // Items follow array slot order, not recency, once the ring has wrapped.
                dropDown.Items.Add(stuff.sPageName);
             }
          }
       }
    }
}
