using System;
using System.IO;
using System.Xml.Serialization;
using CoreUtilities;
using namespaceLogs;

namespace HistorySystem
{
	[XmlRootAttribute("History", Namespace = "", IsNullable = false)]
	public class History
	{
		const int HISTORY_SIZE = 10; // 10 spots for files in the history list
		private TwoString [] historyPages;
		public TwoString [] HistoryPages
		{
			get { return historyPages; }
			set { historyPages = value; }
		}

		protected string sFileName = null;

		public History() { }
		public History(string sFile)
		{
			// Check input
			if (sFile == null || sFile == "")
			{
				throw (new Exception("History constructor file was null or blank."));
			}

			// Set members.
			this.sFileName = sFile;
			// A struct array starts with null strings; they are set to blank because the lookups
			// compare against "".
			this.historyPages = new TwoString[HISTORY_SIZE];
			for (int i=0;i<HISTORY_SIZE;++i)
			{
				this.historyPages[i].sFileName = "";
				this.historyPages[i].sPageName = "";
			}
		}
		public History(History history)
		{
			// Shares the same array, not a copy, so changes through either object are seen by
			// both.
			this.historyPages = history.HistoryPages;
			this.sFileName = history.sFileName;
		}
		public override string ToString()
		{
			// Add the history pages to the string.
			string s = "";
			string[] pages = GetPageNamesForComboList();
			if (pages != null)
			{
				foreach (string page in pages)
				{
					// Each title is preceded by "**", so an empty list gives "".
					s = s + "**" + page;
				}
			}
			else
			{
				Logs.Line("History.ToString() pages were null.");
			}
			return s;
		}
		public string[] GetPageNamesForComboList()
		{
			// Reloads from disk on every call, so titles written by another History on the same
			// file show up here.
			LoadHistory();

			// Create a temp array with the PageNames in the first N
			// spots until we get an empty string.
			Logs.Line("History.GetPageNamesForComboList");
			string[] arrPageNames = null;
			if (historyPages != null)
			{
				arrPageNames = new string[historyPages.Length];
				int nPageNames = 0;
				for (int i = 0; i < historyPages.Length; ++i)
				{
					// A blank slot is skipped: the name goes into the next free slot.
					if (historyPages[i].sPageName != "")
					{
						arrPageNames[nPageNames] = historyPages[i].sPageName;
						++nPageNames;
					}
				}

				// Create a second array with only nPageNames entries.
				string [] t = new string[nPageNames];
				Logs.LineF("History.GetPageNamesForComboList Creating second array with {0} positions",
					nPageNames);
				for (int i = 0; i < nPageNames; ++i)
				{
					t[i] = arrPageNames[i];
				}

				// Set to the return value.
				arrPageNames = t;
			}
			else
			{
				Logs.Line("History.GetPageNamesForComboList history pages was null");
			}

			return arrPageNames;
		}
		// Read the file if it exists, otherwise create a blank list.
		protected void LoadHistory()
		{
			// Check parms
			if (sFileName == null || sFileName == "")
			{
				throw new Exception("History.LoadHIstory sFileName null or balnk.");
			}
			if (!File.Exists(sFileName))
			{
				Logs.LineF("File >{0}< does not exist in load. Will create new", sFileName);
			}
			else
			{
				// The loaded list replaces the one in memory; if deserializing gives null the
				// current pages are kept.
				History t = (History) General.DeSerialize(sFileName, typeof(History));
				if (t != null)
				{
					this.HistoryPages = t.HistoryPages;
				}
			}
		}

		public void AddItem(string sFileName, string sPageName)
		{
			Logs.LineF("Adding sFileName = {0} and sPageName = {1}", sFileName, sPageName);

			// Set up the temp variables we need when searching through the array.
			LoadHistory();
			bool spotFound = false;
			// Starts at the current time so any slot stamped earlier counts as older; a slot never
			// filled has DateTime.MinValue and wins.
			DateTime minDate = DateTime.Now;
			int minIndex = -1;
			if (this.historyPages == null)
			{
				this.historyPages = new TwoString[HISTORY_SIZE];
				for (int i = 0; i < HISTORY_SIZE; ++i)
				{
					this.historyPages[i].sFileName = "";
					this.historyPages[i].sPageName = "";
				}
			}
		
			// Look for a space that is free with the filename.
			if (this.historyPages != null)
			{
				for (int i = 0; i < historyPages.Length; ++i)
				{
					if (this.historyPages[i].sFileName == sFileName)
					{
						Logs.LineF("We found a match for filename >{0}< in history", sFileName);
						this.historyPages[i].sPageName = sPageName;
						this.historyPages[i].addDate = DateTime.Now;
						spotFound = true;
					}
					else
					{
						if (this.historyPages[i].sFileName == "")
						{
							Logs.Line("Not a duplicate. Adding new");
							this.historyPages[i].sPageName = sPageName;
							this.historyPages[i].addDate = DateTime.Now;
							this.historyPages[i].sFileName = sFileName;
							spotFound = true;
						}
					}
					// Checked for every slot visited, including one just filled, so minIndex ends
					// on the oldest slot seen before the loop breaks.
					if (this.historyPages[i].addDate < minDate)
					{
						Logs.LineF("Index >{0}< is older >{1}< than mindate=>{2}<", 
						i, historyPages[i].addDate.ToString(), minDate.ToString());
						minDate = this.historyPages[i].addDate;
						minIndex = i;
					}
					if (spotFound)
					{
						break;
					}
				}
			}
			if (!spotFound)
			{
				Logs.LineF("All spots full. We will add overtop");
				// minIndex stays -1 only if no visited slot had an addDate earlier than the start
				// of this call.
				if (minIndex != -1)
				{
					this.historyPages[minIndex].sPageName = sPageName;
					this.historyPages[minIndex].addDate = DateTime.Now;
					this.historyPages[minIndex].sFileName = sFileName;
					spotFound = true;
				}
				else
				{
					Logs.Line("AddItem ... no spots found BUT minIndex == -1 which should never happen. No history item added.");
				}
			}
			// Saves even when nothing was added, rewriting the file each time.
			Save();
		}
		// Write to the file.
		public void Save()
		{
			// Check parms
			if (sFileName == null || sFileName == "")
			{
				throw new Exception("History.Save filename null or blank");
			}

			// Write to the file.
			CoreUtilities.General.Serialize(this, sFileName);
		}
	}

	public struct TwoString
	{
		public string sFileName;
		public string sPageName;
		public DateTime addDate;
	}
}
