/*
 * Keeps one DataSet holding the index tables for pages, submissions, bookmarks and random-word
 * lists, and answers lookups and filtered views over them. BuildIndex fills the page index, keyed
 * on page name, either from every page XML file on disk or from the saved index file.
 * UpdatePageTable and AddPageRow keep that index current, and SavePageIndex writes it back. The
 * submission, bookmark and word tables are created on their first read. The static helpers reach
 * the shared instance through Program.AppMainForm.data, so that instance's page index must be
 * loaded before they are called.
 */
namespace Oblazo
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.Collections;
	using System.IO;
	using System.Text;
	using CoreUtilities;
	using namespaceLogs;
	using HistorySystem;
	using RichBoxLinks;

	/// <summary>
	/// Summary description for Data.
	/// </summary>
	public class Data
	{
		/// <summary>
		/// Carries what GetDetailsByFileName found about a page file; dupe is true when the page's
		/// name or GUID is already in the page index. sTitle joins the fields, e.g. name "Notes",
		/// dupe true, type t_0200_Market and file "a.xml" give "Notes (True) -t_0200_Market-
		/// a.xml".
		/// </summary>
		public struct pageDetails
		{
			private string pName;
			private string pFilename;
			private _Header.pagetype pagetype;
			public string sGUID;
			public string sDeviceType;
			public bool dupe;

			public string sFilename{set{pFilename = value;} get{return pFilename;}}
			public _Header.pagetype PageType{ set{pagetype = value;} get{return pagetype;}}
			public string sName{set{pName = value;} get{return pName;}}
			
			public string sTitle{get{return string.Format("{0} ({1}) -{2}- {3}", sName,dupe.ToString(),pagetype.ToString(),sFilename);}}
		}


		enum wordTypes
		{
			Noun = 9,
			FemaleName = 100,
			MaleName = 101,
			LastName = 102,
		}

		public const string COMBO_RESULT_CURRENT_PAGE = "Current Page";
		public const string COMBO_RESULT_ALL_PAGE = "All Pages";
		public const string COMBO_IMMEDIATE = "Immediate";
		/// <summary>
		/// Caption for the progress form shown while RebuildSubmissionIndex reads submission files.
		/// </summary>
		public const string SUBMISSIONBUILD = "Refreshing submissions";
		/// <summary>
		/// Names under which tables are stored in dataSet; every getter looks its table up by one
		/// of these names, so a table added under another name is not found.
		/// </summary>
		private const string PageTable = "pageIndex";
		private const string SubmissionTable = "submissionIndex";
		private const string BookmarkTable = "BookmarkTable";
		private const string RandomWords_Female = "RandomWords_Female";
		private const string RandomWords_Male = "RandomWords_Male";
		private const string RandomWords_Last = "RandomWords_Last";
		private const string RandomWords_Any = "RandomWords_Any";
		

		/// <summary>
		/// Column names of the page index. BuildIndex creates the columns in this order and
		/// AddPageRow supplies values by position in the same order, so adding a field means
		/// changing both together. GetMarkets and the Compute helpers also build filter expressions
		/// from these names.
		/// </summary>
		public static class PageIndexFields
		{
			public static string NAME = "Name";
			public static string FILENAME = "FileName";
			public static string SECTION = "Section";
			public static string NOTEBOOK = "Notebook";
			public static string KEYWORDS = "Keywords";
			public static string SUBTYPE = "Subtype";
			public static string PAGETYPE = "Pagetype";
			public static string STARTED = "Started";
			public static string FINISHED = "Finished";
			public static string RETIRED = "Retired";
			public static string STARS = "STARS";
			public static string DEVICETYPE = "DeviceType";
			public static string GUID = "GUID";
			public static string MINWORDS = "MINWORDS";
			public static string MAXWORDS = "MAXWORDS";
			public static string HITS = "HITS";
			public static string DATECREATED = "DATECREATED";
			public static string DATEEDITED = "DATEEDITED";
			public static string STATUSTYPE = "STATUSTYPE";
			public static string SOURCE = "SOURCE";
			public static string FOUNDINSEARCH = "FOUNDINSEARCH";
			public static string PUBLISHTYPE = "PUBLISHTYPE";
			public static string MARKETTYPE = "MARKETTYPE";
		}

		/// <summary>
		/// Column names of the submission index. AddSubmissionRow fills the first fourteen columns
		/// by position in the order RebuildSubmissionIndex adds them, which is not the order listed
		/// here; BUSY is a computed column and receives no value.
		/// </summary>
		public static class SubmissionIndexFields
		{
			public static string PROJECT_NAME = "ProjectName";
			public static string MARKET_NAME = "MarketName";
            public static string MARKETGUID = "MarketGUID";
            public static string PROJECTGUID = "ProjectGUID";
			public static string FILENAME = "FileName";
			public static string SUBMISSIONTYPE = "SubmissionType";
			public static string REPLYTYPE = "ReplyType";
			public static string REMINDER = "Reminder";
			public static string AMOUNTOFSALE = "AmountOfSale";
			public static string EXPENSES = "Expenses";
			public static string SUBMISSIONDATE = "SUBMISSIONDATE";
			public static string BUSY = "CalcBusy";
			public static string REPLYDATE = "REPLYDATE";
			public static string DESTINATION_PRIORITY = "DESTINATION_PRIORITY";
			public static string REPLYFEEDBACK = "REPLYFEEDBACK";
			public static string RIGHTS = "RIGHTS";
		}

		/// <summary>
		/// Column names of the bookmark table; KEY becomes its primary key when BuildBookmarkTable
		/// creates the table fresh.
		/// </summary>
		public static class BookmarkFields
		{
			public static string TYPE = "Type";
			public static string POSITION = "Position";
			public static string GUID = "GUID";
			public static string KEY = "Key";
			public static string LABEL = "Label";
			public static string CATEGORY = "Category";
		}

		/// <summary>
		/// Holds every table this class serves; getters add and find tables here by name.
		/// </summary>
		private DataSet dataSet;
		/// <summary>
		/// Backing field for linkTable; null means the next read reloads it from disk.
		/// </summary>
		private LinkTable plinkTable;
		/// <summary>
		/// Lazy on first read: the serialized table at the configured path is deserialized and
		/// added to dataSet, and later reads return that cached table. maleWords, lastWords and
		/// anyWords repeat the pattern with their own paths.
		/// </summary>
		public DataTable femaleWords {get{
			if ((dataSet.Tables[RandomWords_Female]) == null)
			{
				DataTable newFemaleWords = null;
				if (File.Exists(Program.AppMainForm.paths.RandomWords_Female))
				{
					 newFemaleWords = (DataTable)General.DeSerialize(Program.AppMainForm.paths.RandomWords_Female,typeof(DataTable));
				}
				else
				{
					if (!File.Exists(Program.AppMainForm.paths.RandomWords_Female))
					{
						Program.AppMainForm.log.ToLog("error in random words loading... file not found "+ Program.AppMainForm.paths.RandomWords_Female);
					}
				}
				// When the file is missing, an empty table of that name is added and returned.
				dataSet.Tables.Add(newFemaleWords ?? new DataTable(RandomWords_Female));
			}
			return dataSet.Tables[RandomWords_Female];
		}}
		public DataTable maleWords {get{
			if ((dataSet.Tables[RandomWords_Male]) == null)
			{
				DataTable newFemaleWords = null;
				if (File.Exists(Program.AppMainForm.paths.RandomWords_Male))
				{
					newFemaleWords = (DataTable)General.DeSerialize(Program.AppMainForm.paths.RandomWords_Male,typeof(DataTable));
				}
				else
				{
					if (!File.Exists(Program.AppMainForm.paths.RandomWords_Male))
					{
						Program.AppMainForm.log.ToLog("error in random words loading... file not found MALE");
					}
				}
				// As in femaleWords, a missing file leaves an empty table with no columns, and
				// later reads return it without checking the disk again.
				dataSet.Tables.Add(newFemaleWords ?? new DataTable(RandomWords_Male));
			}
			return dataSet.Tables[RandomWords_Male];
		}}
		public DataTable lastWords {get{
			if ((dataSet.Tables[RandomWords_Last]) == null)
			{
				DataTable newFemaleWords = null;
				if (File.Exists(Program.AppMainForm.paths.RandomWords_Last))
				{
					newFemaleWords = (DataTable)General.DeSerialize(Program.AppMainForm.paths.RandomWords_Last,typeof(DataTable));
				}
				else
				{
					if (!File.Exists(Program.AppMainForm.paths.RandomWords_Last))
					{
						Program.AppMainForm.log.ToLog("error in random words loading... file not found Last");
					}
				}
				dataSet.Tables.Add(newFemaleWords ?? new DataTable(RandomWords_Last));
			}
			return dataSet.Tables[RandomWords_Last];
		}}
		public DataTable anyWords {get{
			if ((dataSet.Tables[RandomWords_Any]) == null)
			{
				DataTable newFemaleWords = null;
				if (File.Exists(Program.AppMainForm.paths.RandomWords_Any))
				{
					newFemaleWords = (DataTable)General.DeSerialize(Program.AppMainForm.paths.RandomWords_Any,typeof(DataTable));
				}
				else
				{
					if (!File.Exists(Program.AppMainForm.paths.RandomWords_Any))
					{
						Program.AppMainForm.log.ToLog("error in random words loading... file not found Any");
					}
				}
				dataSet.Tables.Add(newFemaleWords ?? new DataTable(RandomWords_Any));
			}
			return dataSet.Tables[RandomWords_Any];
		}}
		/// <summary>
		/// Converts a spreadsheet-style XML text file into a two-column Word/Type table and
		/// serializes it beside the source. If the file is missing, it returns an empty table with
		/// no columns and writes nothing.
		/// </summary>
		DataTable _tempBuildWordDB(string tableName, string fileName, wordTypes wordType)
		{
			DataTable d  = new DataTable(tableName);
			if (!File.Exists(fileName)) return d;
			d.Columns.Add("Word",typeof(string));
			d.Columns.Add("Type",typeof(int));
			StreamReader sr = new StreamReader(fileName);

			// This first line is overwritten by the loop's first ReadLine, so it is never parsed.
			string l = sr.ReadLine();
			while (l!= null)
			{
				l = sr.ReadLine();
				if (l != null)
				{
					string sWord = "";
					// A word comes from a line containing "<Cell>" and "ing": the text starts five
					// characters after the start of "ing", ends at "</Data", and is trimmed. The
					// type comes from the next line in the same way, starting just after the five
					// characters of ber">.
					if (l.IndexOf("<Cell>") >= 0)
					{
						int nIndex = l.IndexOf("ing");
						if (nIndex >= 0)
						{
							int nEnd = l.IndexOf("</Data");
							sWord = l.Substring(nIndex + 5, nEnd - (nIndex + 5));
							sWord = sWord.Trim();
							// Reading the type line here consumes it, so it is not examined again
							// as a possible cell.
							l = sr.ReadLine();
							string sType = "";
							if (l != null)
							{
								nIndex = l.IndexOf("ber\">");
								if (nIndex >= 0)
								{
									nEnd = l.IndexOf("</Data");
									sType = l.Substring(nIndex + 5, nEnd - (nIndex + 5));
									sType = sType.Trim();
								}
							}
							// Entries with an empty word are dropped; a missing or unmatched type
							// line leaves the type as an empty string.
							if (sWord != "")
							{
								d.Rows.Add(new object[] {sWord,sType});
							}
						}
					}
				}
			}
			// The converted table is saved under the source file name with "2" appended.
			General.Serialize((object)d,fileName +"2");
			return d;
		}

		/// <summary>
		/// All three index files sit directly in the data directory.
		/// </summary>
		string PageIndexFileName{get{return Program.AppMainForm.paths.DataPath + "\\PageIndex.xml";}}
		string SubmissionIndexFileName{get{return Program.AppMainForm.paths.DataPath + "\\SubmissionIndex.xml";}}
		public string BookmarkFileName{get{return Program.AppMainForm.paths.DataPath + "\\Bookmark.xml";}}

		/// <summary>
		/// Deletes the page index file from disk if it exists.
		/// </summary>
		public void DeletePageTable()
		{
			if (File.Exists(PageIndexFileName))
			{
				File.Delete(PageIndexFileName);
			}
		}

		/// <summary>
		/// Gets or sets the link table. Reloads it from disk when it is not set.
		/// </summary>
		public LinkTable linkTable
		{
			// The first read, or a read after the property was set to null, constructs a new
			// LinkTable from LinkTablePath and logs that it did so.
			get
			{
				if (plinkTable == null)
				{
					namespaceLogs.Logs.Line("Data rebuilding link table because it was null (this means I am relaoding it from disk");
					plinkTable = new LinkTable(Program.AppMainForm.paths.LinkTablePath);
				}
				return plinkTable;
			}
			set
			{
				plinkTable = value;
			}
		}

		/// <summary>
		/// Gets the page index table.
		/// </summary>
		/// <value>DataTable or null</value>
		public DataTable pageIndex {
			// Returns null until a table has been set or built.
			get	{return dataSet.Tables[PageTable];}
			set
			{
				// Null assignments are ignored. Any table already stored under the page table name
				// is removed first, because a DataSet rejects two tables with the same name, and
				// the incoming table is renamed to match.
				if (value != null)
				{
					// This is the only place dataSet is created; the other members read it without
					// this check.
					if (dataSet == null)
					{
						dataSet = new DataSet();
					}
					if (dataSet.Tables.IndexOf(PageTable) > -1)
					{
						dataSet.Tables.Remove(PageTable);
					}
					value.TableName = PageTable;
					dataSet.Tables.Add(value);
				}
			}
		}

		/// <summary>
		/// Builds the page index.
		/// </summary>
		public void BuildIndex(string sTableVersion)
		{
			// The before and after tick counts are logged to time the build or load.
			DateTime dtBefore = DateTime.Now;
			Program.AppMainForm.log.ToLog("Before " + DateTime.Now.Ticks.ToString());
			bool bReBuild = false;
			// A rebuild from page files is forced when nocrashdetected.txt is absent from the data
			// directory, or when sTableVersion is given and differs from
			// Application.ProductVersion. A null sTableVersion with the marker present skips the
			// version check entirely.
			if (sTableVersion != null || !File.Exists(Program.AppMainForm.paths.DataPath + "\\nocrashdetected.txt") )
			{
				string sCurrentVersion = Application.ProductVersion.ToString();
				if (sTableVersion == null)
				{
					// This text only labels the log message; with the marker missing, the test
					// below already forces the rebuild.
					sTableVersion = "nocrash detected, forcing rebuild";
				}
				if (!File.Exists(Program.AppMainForm.paths.DataPath + "\\nocrashdetected.txt") || sCurrentVersion != sTableVersion )
				{
					Program.AppMainForm.log.ToLog("Version conflict." + sTableVersion
						+ " --> " + Application.ProductVersion.ToString() + " Table must be rebuilt.");
					// The saved index is deleted, so a later SavePageIndex writes a fresh file.
					DeletePageTable();
					bReBuild = true;
				}
			}
			// Without a saved index, or when forced, the table is built from scratch; otherwise
			// the saved XML is loaded.
			if (!File.Exists(PageIndexFileName) || bReBuild)
			{
					// build it
					pageIndex = new DataTable();
					// Assigning through the setter registered the new table in dataSet; the
					// columns are then added in the order AddPageRow expects.
					pageIndex.Columns.Add(PageIndexFields.NAME,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.FILENAME,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.SECTION,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.NOTEBOOK,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.KEYWORDS,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.SUBTYPE,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.PAGETYPE,typeof(_Header.pagetype));
					pageIndex.Columns.Add(PageIndexFields.STARTED,typeof(bool));
					pageIndex.Columns.Add(PageIndexFields.FINISHED,typeof(bool));
					pageIndex.Columns.Add(PageIndexFields.RETIRED,typeof(bool));
				    pageIndex.Columns.Add(PageIndexFields.STARS,typeof(int));
					pageIndex.Columns.Add(PageIndexFields.DEVICETYPE,typeof(_Header.devicetype));
			
					// GUID is unique, so a second page with the same GUID makes Rows.Add in
					// AddPageRow throw.
					DataColumn d = new DataColumn(PageIndexFields.GUID,typeof(string));
					d.Unique = true;
					pageIndex.Columns.Add(d);
					pageIndex.Columns.Add(PageIndexFields.MINWORDS,typeof(int));
					pageIndex.Columns.Add(PageIndexFields.MAXWORDS,typeof(int));
					pageIndex.Columns.Add(PageIndexFields.HITS,typeof(int));
					pageIndex.Columns.Add(PageIndexFields.DATECREATED,typeof(DateTime));
					pageIndex.Columns.Add(PageIndexFields.DATEEDITED,typeof(DateTime));
					pageIndex.Columns.Add(PageIndexFields.STATUSTYPE,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.SOURCE,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.FOUNDINSEARCH,typeof(bool));
					pageIndex.Columns.Add(PageIndexFields.PUBLISHTYPE,typeof(string));
					pageIndex.Columns.Add(PageIndexFields.MARKETTYPE,typeof(string));
						
				
					// The primary key is column 0, the page name. Rows.Find throughout the class
					// searches by page name, and a duplicate name also makes Rows.Add throw.
					DataColumn[] columns = new DataColumn[1];
					columns[0] = pageIndex.Columns[0];
					pageIndex.PrimaryKey = columns;

					// Walks every .xml file under the page path, including subdirectories, and
					// skips paths containing "acronym".
					foreach( string fileName in Directory.GetFiles(Program.AppMainForm.paths.PagePath,"*.xml",SearchOption.AllDirectories))
					{
						if (fileName.IndexOf("acronym") > -1) continue;
						try
						{
							// Files that fail to deserialize are logged as not valid and skipped.
							// AddPageRow handles duplicate-key errors itself, so the inner catch
							// only sees other exceptions raised while the row is added.
							classPageMiddle testPage = (classPageMiddle)General.DeSerialize(fileName,typeof(classPageMiddle));
							try
							{
								AddPageRow(testPage,fileName);
							}
							catch (Exception ex)
							{
								NewMessage.Show(ex.ToString() + testPage.Page + " FILE = " + fileName);
								Program.AppMainForm.log.ToLog(testPage.Page + " " + testPage.FileName +  " is not unique!");
							}
						}
						catch (Exception )
						{
							Program.AppMainForm.log.ToLog(string.Format("{0} is not a valid Keeper file.", fileName));
						}
			}
			}
			else
			{
				// Loads the saved index; the setter stores it under the page table name whatever
				// name it was saved with. A freshly built table is not written here; SavePageIndex
				// does that.
				pageIndex = (DataTable)General.DeSerialize(PageIndexFileName,typeof(DataTable));
			}
			DateTime dtAfter = DateTime.Now;
			Program.AppMainForm.log.ToLog("\nAfter " + DateTime.Now.Ticks.ToString());
			Program.AppMainForm.log.ToLog("\nSize " + pageIndex.Rows.Count.ToString());
		}

		/// <summary>
		/// Gets the submission index table.  Will build it from scratch if it isn't present.
		/// </summary>
		/// <value>the DataTable</value>
		public DataTable SubmissionIndex
		{
			get
			{
				// The table is built on first access only.
				if (dataSet.Tables.IndexOf(SubmissionTable) == -1)
				{
					RebuildSubmissionIndex();
				}
				return dataSet.Tables[SubmissionTable];
			}
		}


		/// <summary>
		/// The priority is the Payment of the market page whose name matches the submission's
		/// market name, found through GoToPage. It is 0 when no page of that name exists or its
		/// file is missing.
		/// </summary>
		public static float CalculateDestinationPriority(classSubmission sub)
		{
            classPageMarket testMarket;
            testMarket = (classPageMarket)GoToPage(sub.MarketName);
            if (testMarket != null)
			{
                return (float)testMarket.Payment;
			}
            return 0;
		}

		public void RebuildSubmissionIndex()
		{
            Program.AppMainForm.Cursor = Cursors.WaitCursor;
            DateTime dtBefore = DateTime.Now;
			Program.AppMainForm.log.ToLog("SUBMISSIONS RebuildSUbmission INdex Before " + DateTime.Now.Ticks.ToString());
			DataTable dt = new DataTable();
			// Only the case with no saved file is handled: the columns are created and every file
			// in the submission folder is read. When the file exists, the assert fires, no table
			// is added and dt stays empty.
			if (!File.Exists(this.SubmissionIndexFileName))
			{
				// build it
				dt = new DataTable();
				dt.Columns.Add(SubmissionIndexFields.MARKETGUID,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.PROJECTGUID,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.FILENAME,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.PROJECT_NAME,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.MARKET_NAME,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.SUBMISSIONTYPE,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.SUBMISSIONDATE,typeof(DateTime));
				dt.Columns.Add(SubmissionIndexFields.REPLYTYPE,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.REPLYDATE,typeof(DateTime));
				dt.Columns.Add(SubmissionIndexFields.AMOUNTOFSALE,typeof(float));
				dt.Columns.Add(SubmissionIndexFields.EXPENSES,typeof(float));
                dt.Columns.Add(SubmissionIndexFields.DESTINATION_PRIORITY, typeof(float));
				dt.Columns.Add(SubmissionIndexFields.REPLYFEEDBACK,typeof(string));
				dt.Columns.Add(SubmissionIndexFields.RIGHTS,typeof(string));
				
				// BUSY is computed: 1 when the submission type is not the destination subtype and
				// the reply type is the default reply or the default acceptance, otherwise 0. For
				// example, a non-destination submission still at the default reply gives 1.
				DataColumn busy = new DataColumn(SubmissionIndexFields.BUSY,typeof(int));
				try
				{
					busy.Expression = 
						string.Format("IIF( ( (SubmissionType <> '{0}') AND ((ReplyType = '{1}') or (ReplyType = '{2}'))), 1, 0)",
						classSubmission.DESTINATION_SUBTYPE,
						classSubmission.DEFAULT_REPLYTYPE,
						classSubmission.DEFAULT_ACCEPTANCE);
				}
				catch (Exception ex)
				{
					NewMessage.Show(ex.ToString() + "error with busy calculated column");
				}
				dt.Columns.Add(busy);
                // The table goes into dataSet before any rows are read because AddSubmissionRow
                // reads through the SubmissionIndex getter, which would otherwise find no table
                // and call this method again.
                dt.TableName = SubmissionTable;
				dataSet.Tables.Add(dt);

				// Projects
				string[] fileNames = Directory.GetFiles(Program.AppMainForm.paths.SubmissionPath);
				progressForm pF;
				// The progress bar steps once per file that is read and added; a failed file is
				// logged and the bar does not step.
				pF = new progressForm(fileNames.Length,SUBMISSIONBUILD);
                pF.Show();
				foreach( string fileName in fileNames)
				{
					classSubmission testSubmission = null;
					try
					{
						testSubmission = (classSubmission)General.DeSerialize(fileName,typeof(classSubmission));
						AddSubmissionRow(testSubmission);
						pF.progressBar.PerformStep();
					}
					catch (Exception e)
					{
						// A non-null submission means the file was deserialized and a later step
						// failed, so the log can name its project and market.
						if (testSubmission != null)
						{
							Program.AppMainForm.log.ToLog(	testSubmission.ProjectKey + " " + testSubmission.MarketName + " " +
								testSubmission.FileName +  " is not unique! " + e.ToString());
						}
						else
						{
							Program.AppMainForm.log.ToLog(fileName + " could not be read " + e.ToString());
						}
					}
				}
				pF.Dispose();
				
			}
			else
			{
                General.Assert(false, "Not setup");
			}
			DateTime dtAfter = DateTime.Now;
			Program.AppMainForm.log.ToLog("\nAfter Submission INdex rebuild " + DateTime.Now.Ticks.ToString());
			// The size logged is the row count of dt, which stays 0 on the assert path.
			Program.AppMainForm.log.ToLog("\nSize of submission index " + dt.Rows.Count.ToString());
            Program.AppMainForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Saves the index as XML.
		/// </summary>
		public void SavePageIndex()
		{
			// Writes whatever pageIndex currently holds; BuildIndex loads this file when no
			// rebuild is forced.
			General.Serialize((object)pageIndex,PageIndexFileName);
		}

		public DataView GetMarkets(_Header.MarketSearchOptions options)
		{
			// Convenience overload with a word count of 0 and blank strings, so the string-based
			// options and the GUID-based exclusions add nothing, while ByWords would test a count
			// of 0.
			return GetMarkets(options,0, English.BlankString,English.BlankString,English.BlankString,English.BlankString);
		}
		public DataView GetDataViewOfPageType(_Header.pagetype pagetype)
		{
			// Pagetype is compared by its integer value, e.g. a value of 2 gives "(Pagetype = 2)".
			DataView filteredPageIndex = new DataView(pageIndex);
			string sFilter = "";
			sFilter = "(Pagetype = " + ((int)pagetype).ToString() + ")";
			filteredPageIndex.RowFilter = sFilter;
			return filteredPageIndex;
		}

		private static string EscapeFilterValue(string value)
		{
			// Doubles single quotes so a value can sit inside a quoted RowFilter literal, e.g.
			// it's becomes it''s.
			return value.Replace("'", "''");
		}

		private static string EscapeLikeValue(string value)
		{
			// Wraps the LIKE wildcards * and % and the bracket characters in brackets so they
			// match literally, and doubles quotes; e.g. 50%* becomes 50[%][*].
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
				else if (c == '\'') sb.Append("''");
				else sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets the information about all the markets.  Data may be filtered according to specified options.
		/// </summary>
		/// <param name="options"></param>
		/// <returns></returns>
		public DataView GetMarkets(_Header.MarketSearchOptions options, int nWords, string sGUID, string sPublishType, string sMarketType, string sKeyword)
		{
			if (sPublishType == null) sPublishType = "";
			if (sMarketType == null) sMarketType = "";
			if (sKeyword == null) sKeyword = "";
			// The view over pageIndex is created once and reused, so each call replaces the
			// RowFilter on the same view that earlier callers received.
			if (markets == null)
			{
				markets = new DataView(pageIndex);
			}
			// Each enabled option appends one parenthesized clause joined with AND, e.g.
			// ByMarketPageOnly with WithoutRetired gives "(Pagetype = 2) AND  (Retired = FALSE)".
			string sFilter = "";

			if ((options & _Header.MarketSearchOptions.ByMarketPageOnly) != 0)
			{
				sFilter = "(Pagetype = 2)";
			}

			if ((options & _Header.MarketSearchOptions.ByWords) != 0)
			{
				if (sFilter != "") sFilter = sFilter + " AND ";
				// nWords must fall inside the market's range, bounds included: 3000 matches
				// MINWORDS 1000 and MAXWORDS 5000. Pages indexed without word limits hold 0 and 0,
				// so they match only 0.
				sFilter = sFilter + " (" + PageIndexFields.MINWORDS + " <= " + nWords.ToString()
					+ ") AND (" + PageIndexFields.MAXWORDS + " >= " + nWords.ToString() + ")";
			}

			if ((options & _Header.MarketSearchOptions.WithoutRetired) != 0)
			{
				if (sFilter != "") sFilter = sFilter + " AND ";
				sFilter = sFilter + " (" + PageIndexFields.RETIRED + " = FALSE)";
			}

			if ((options & _Header.MarketSearchOptions.ByPublishType) != 0 && sPublishType != English.BlankString)
			{
				if (sFilter != "") sFilter = sFilter + " AND ";
				// Print and Electronic each also match markets marked Both, and Both matches
				// Electronic or Print markets. Any other value is matched exactly after escaping.
				if (sPublishType == English.Both)
				{
					sFilter = sFilter + " (("+ PageIndexFields.PUBLISHTYPE +" = '" + English.Electronic + "' ) OR (" +  PageIndexFields.PUBLISHTYPE + " = '" + English.Print + "') )";
				}
				else if (sPublishType == English.Print)
				{
                    sFilter = sFilter + " ((" + PageIndexFields.PUBLISHTYPE + " = '" + English.Print + "' ) OR (" + PageIndexFields.PUBLISHTYPE + " = '" + English.Both + "') )";
				}
				else if (sPublishType == English.Electronic)
				{
					sFilter = sFilter + " (("+ PageIndexFields.PUBLISHTYPE +" = '" + English.Electronic + "' ) OR (" +  PageIndexFields.PUBLISHTYPE + " = '" + English.Both + "') )";
				}
				else
				{
					sFilter = sFilter + " ("+ PageIndexFields.PUBLISHTYPE +" = '" + EscapeFilterValue(sPublishType) + "' )";
                }
			}

			if ((options & _Header.MarketSearchOptions.ByMarketType) != 0 && sMarketType != English.BlankString)
			{
				if (sFilter != "") sFilter = sFilter + " AND ";
				sFilter = sFilter + " ("+ PageIndexFields.MARKETTYPE +" = '" + EscapeFilterValue(sMarketType) + "' )";
			}

			if ((options & _Header.MarketSearchOptions.ByKeyword) != 0 && sKeyword != English.BlankString)
			{
				if (sFilter != "") sFilter = sFilter + " AND ";
				// The keyword is a substring match against the space-joined keyword list.
				sFilter = sFilter + " ("+ PageIndexFields.KEYWORDS +" LIKE '*" + EscapeLikeValue(sKeyword) + "*' )";
			}

			// Excludes every market that project sGUID already has a submission row for, with one
			// GUID <> clause per row joined by AND. The clause is only appended when another
			// clause already exists, and with a blank sGUID nothing is excluded.
			if ((options & _Header.MarketSearchOptions.WithoutSubmissions) != 0)
			{
				string sSubmitted = "";
				if (sGUID != English.BlankString)
				{
					foreach(DataRow dasub in this.SubmissionIndex.Rows)
					{
						if (dasub != null && dasub[SubmissionIndexFields.PROJECTGUID].ToString() == sGUID)
						{
							if (sSubmitted != "") sSubmitted += " AND ";
							sSubmitted += PageIndexFields.GUID + "<>'" + dasub[SubmissionIndexFields.MARKETGUID].ToString() + "'";
						}
					}
				}
				if (sSubmitted != "" && sFilter != "")
				{
					sFilter += " AND " ;
					sFilter = sFilter + " (" + sSubmitted +")";
				}
			}
			// Excludes the markets of any submission, from any project, whose reply is still the
			// default and whose type is not the destination subtype. sGUID only decides whether
			// the scan runs, and the same rule about an existing clause applies.
			if ((options & _Header.MarketSearchOptions.WithoutSuggestions) != 0)
			{
				string sSuggested = "";
				if (sGUID != English.BlankString)
				{
					foreach(DataRow dasub in this.SubmissionIndex.Rows)
					{
						if (dasub != null && dasub[SubmissionIndexFields.REPLYTYPE].ToString() == classSubmission.DEFAULT_REPLYTYPE
							&& dasub[SubmissionIndexFields.SUBMISSIONTYPE].ToString() != classSubmission.DESTINATION_SUBTYPE)
						{
							if (sSuggested != "") sSuggested += " AND ";
							sSuggested += PageIndexFields.GUID + "<>'" + dasub[SubmissionIndexFields.MARKETGUID].ToString() + "'";
						}
					}
				}
				if (sSuggested != "" && sFilter != "")
				{
					sFilter += " AND " ;
					sFilter = sFilter + " (" + sSuggested +")";
				}
			}
			
			// An empty filter shows every row of the page index.
			markets.RowFilter = sFilter;

			return markets;
		}

		public ArrayList GetModifiedTodayWithWordCount(DateTime DateToUse)
		{
            
			ArrayList wordCounts = new ArrayList();
			DataView filteredPageIndex = new DataView(pageIndex);
			// Keeps pages edited on or after the start of the day before DateToUse; the cut-off is
			// written into the filter as yyyy-MM-dd text. Each match yields a TwoString of the
			// bare file name and the page name.
			string sDateSelect = DateToUse.Date.Subtract(TimeSpan.FromDays(1)).ToString("yyyy-MM-dd");
			string sFilter = "(" + PageIndexFields.DATEEDITED + " >= '" + sDateSelect + "')";
			filteredPageIndex.RowFilter = sFilter;
		foreach (DataRow dr in filteredPageIndex.ToTable().Rows)
			{
                TwoString ts;
                ts = new TwoString();
				ts.sFileName = new FileInfo(dr[PageIndexFields.FILENAME].ToString()).Name;
				ts.sPageName = dr[PageIndexFields.NAME].ToString();
                wordCounts.Add(ts);
			}
			return wordCounts;
		}

		public void UpdatePageTable(classPageMiddle page, bool bAddNew)
		{
			UpdatePageTable(page,bAddNew,"",false);
		}
		/// <summary>
		/// Updates the page table.
		/// </summary>
		/// <param name="page"></param>
        public void UpdatePageTable(classPageMiddle page, bool bAddNew, string AlternativeName, bool bDelete)
		{
			// AlternativeName lets a caller find the row under a previous name. The row is then
			// rewritten with page.Page, which changes its primary key.
			string testName = page.Page;
			if (AlternativeName != "" )
			{
				testName = AlternativeName;
			}
			DataRow dr = pageIndex.Rows.Find(testName);
			if (dr != null)
			{
                // With bDelete the row is removed and nothing else happens. When no row is found,
                // bAddNew adds the page even if bDelete is set.
                if (bDelete)
                {
                    pageIndex.Rows.Remove(dr);
                    return;
                }

				dr.BeginEdit();

				dr[PageIndexFields.NAME] = page.Page;
				// The path is stored as FixPageFileName returns it for the page's device type, and
				// the market read below uses that stored path.
				dr[PageIndexFields.FILENAME] = fMain.FixPageFileName(page.FileName, page.DeviceType);
				dr[PageIndexFields.SECTION] = page.Section;
				dr[PageIndexFields.NOTEBOOK] = page.Directory;
				// A space is put before each non-empty keyword, e.g. {"sf", "", "short"} gives "
				// sf short".
				string sKeywords = "";
				foreach (string s in page.Keywords)
				{
					if (s != null && s != "")
					{
						sKeywords = sKeywords + " " + s;
					}
				}
				dr[PageIndexFields.KEYWORDS] = sKeywords;
				dr[PageIndexFields.SUBTYPE] = page.SubType;
				dr[PageIndexFields.PAGETYPE] = page.PageType; 
				dr[PageIndexFields.STARTED] = page.Started;
				dr[PageIndexFields.FINISHED] = page.Finished;
				dr[PageIndexFields.RETIRED] = page.Retired; 
				dr[PageIndexFields.STARS] = page.Stars;
				dr[PageIndexFields.DEVICETYPE] = page.DeviceType;
				dr[PageIndexFields.GUID] = page.GUID;
				dr[PageIndexFields.HITS] = page.Hits;
				dr[PageIndexFields.DATECREATED] = page.Date;
				dr[PageIndexFields.DATEEDITED] = page.LastEdited;
				dr[PageIndexFields.STATUSTYPE] = page.StatusType;
				dr[PageIndexFields.SOURCE] = page.Source;
				dr[PageIndexFields.FOUNDINSEARCH] = true;
				int MinWords = 0;
				int MaxWords = 0;
				string PublishType = "";
				string MarketType = "";
				string sFullFileName = dr[PageIndexFields.FILENAME].ToString();
				// Only market pages carry word limits and publish and market types; every other
				// page gets 0, 0 and empty strings.
				if (page.PageType == _Header.pagetype.t_0200_Market && File.Exists(sFullFileName))
				{
					classPageMarket readMarketData = (classPageMarket)General.DeSerialize(sFullFileName,typeof(classPageMarket));
					MinWords = readMarketData.MinimumWord;
					MaxWords = readMarketData.MaximumWord;
					PublishType = readMarketData.PublishType;
					MarketType = readMarketData.MarketType;
				}
				dr[PageIndexFields.MINWORDS] = MinWords;
				dr[PageIndexFields.MAXWORDS] = MaxWords;
				dr[PageIndexFields.PUBLISHTYPE] = PublishType;
				dr[PageIndexFields.MARKETTYPE] = MarketType;
				dr.EndEdit();
			}
			else if (bAddNew)
				AddPageRow(page, fMain.FixPageFileName(page.FileName, page.DeviceType));
		}

		/// <summary>
		/// Appends one row with values in BuildIndex's column order. The market file is read from
		/// f, while the row stores testPage.FileName as given, and FOUNDINSEARCH starts true.
		/// </summary>
		public void AddPageRow(classPageMiddle testPage, string f)
		{
			string sKeywords = "";
			foreach (string s in testPage.Keywords)
			{
				if (s != null && s != "")
				{
					sKeywords = sKeywords + " " + s;
				}
			}
			int minWords = 0;
			int MaxWords = 0;
			string publishType = "";
			string marketType = "";
			if (testPage.PageType == _Header.pagetype.t_0200_Market && File.Exists(f))
			{
				classPageMarket readMarketData = (classPageMarket)General.DeSerialize(f,typeof(classPageMarket));
				minWords = readMarketData.MinimumWord;
				MaxWords = readMarketData.MaximumWord;
				publishType = readMarketData.PublishType;
				marketType = readMarketData.MarketType;
			}
			try
			{
				pageIndex.Rows.Add( new object[] {testPage.Page,testPage.FileName,
												 testPage.Section,testPage.Directory,sKeywords,
												 testPage.SubType,testPage.PageType, testPage.Started,testPage.Finished, testPage.Retired,
												 testPage.Stars,testPage.DeviceType, testPage.GUID,
												 minWords,MaxWords,testPage.Hits, testPage.Date, testPage.LastEdited, testPage.StatusType, testPage.Source, true, publishType, marketType});
			}
			catch(Exception ex)
			{
				// A duplicate page name or GUID makes Rows.Add throw. The attempt is logged
				// together with the clashing row found by name, and the page stays out of the
				// index.
				DataRow dr = pageIndex.Rows.Find(testPage.Page);
				Program.AppMainForm.log.ToLog(string.Format("<<Duplicate Row.>> Page Name;Filename;GUID == {0};{1};{2}", testPage.Page,testPage.FileName,testPage.GUID));
				if (dr != null)
				{
					Program.AppMainForm.log.ToLog(string.Format("<<Source Row.>> Page Name;Filename;GUID == {0};{1};{2}", dr[PageIndexFields.NAME].ToString(), dr[PageIndexFields.FILENAME].ToString(), dr[PageIndexFields.GUID].ToString()));	
				}

				Program.AppMainForm.log.ToLog("duplicate row add attempt in AddPageRow " +ex.ToString(),logType.ERROR,false);
			}


		}
		/// <summary>
		/// Updates the submission table.
		/// </summary>
		/// <param name="sub"></param>
		public void UpdateSubmissionTable(classSubmission sub,bool bAddNew)
		{
			// Matches the first row whose FILENAME contains sub.FileName. With bAddNew, a new row
			// built from sub is appended and the old row removed; without it, the old row is only
			// removed. When nothing matches, nothing is added.
			for (int i = 0; i < SubmissionIndex.Rows.Count; i++)
			{

				if (SubmissionIndex.Rows[i][SubmissionIndexFields.FILENAME].ToString().IndexOf(sub.FileName) >= 0)
				{
					if (bAddNew)
					{
						AddSubmissionRow(sub);
					}
					DataRow dr = SubmissionIndex.Rows[i];
					SubmissionIndex.Rows.Remove(dr);
					return;
				}
			}
		}

		public void UpdateSubmissionTableImproved(classSubmission sub)
		{
			// The getter builds the index when it is absent, so this test only guards a table that
			// could not be built.
			if (SubmissionIndex != null)
			{
				// Edits the first row whose FILENAME contains sub.FileName in place, keeping its
				// position. Nothing is added when no row matches.
				for (int i = 0; i < SubmissionIndex.Rows.Count; i++)
				{

					if (SubmissionIndex.Rows[i][SubmissionIndexFields.FILENAME].ToString().IndexOf(sub.FileName) >= 0)
					{
						SubmissionIndex.Rows[i].BeginEdit();
						SubmissionIndex.Rows[i][SubmissionIndexFields.MARKETGUID] = sub.MarketGUID;
						SubmissionIndex.Rows[i][SubmissionIndexFields.PROJECTGUID] = sub.ProjectGUID;
						SubmissionIndex.Rows[i][SubmissionIndexFields.FILENAME] = sub.FileName;
						SubmissionIndex.Rows[i][SubmissionIndexFields.PROJECT_NAME] = sub.ProjectKey;
						SubmissionIndex.Rows[i][SubmissionIndexFields.MARKET_NAME] = sub.MarketName;
						SubmissionIndex.Rows[i][SubmissionIndexFields.SUBMISSIONTYPE] = sub.SubmissionType;
						SubmissionIndex.Rows[i][SubmissionIndexFields.SUBMISSIONDATE] = sub.DateSent;
						SubmissionIndex.Rows[i][SubmissionIndexFields.REPLYTYPE] = sub.ReplyType;
						SubmissionIndex.Rows[i][SubmissionIndexFields.REPLYDATE] = sub.DateReplied;
						SubmissionIndex.Rows[i][SubmissionIndexFields.AMOUNTOFSALE] = sub.AmountOfSale;
						SubmissionIndex.Rows[i][SubmissionIndexFields.EXPENSES] = sub.Expenses;
                        SubmissionIndex.Rows[i][SubmissionIndexFields.DESTINATION_PRIORITY] = sub.DestinationPriority;
						SubmissionIndex.Rows[i][SubmissionIndexFields.REPLYFEEDBACK] = sub.ReplyFeedback;
						SubmissionIndex.Rows[i][SubmissionIndexFields.RIGHTS] = sub.Rights;
						try{
						// An exception from EndEdit is logged and ignored, and the loop stops
						// either way.
						SubmissionIndex.Rows[i].EndEdit();
						}catch(Exception){Program.AppMainForm.log.ToLog("Ignoring UpdatedTableImproved exception");}
						break;
					}
				}
			}
		}

		public void UpdateSubmissionTable(classSubmission sub)
		{
			UpdateSubmissionTable(sub,true);
		}

		/// <summary>
		/// Adds a row for the submission; rebuilds the index if that fails.
		/// </summary>
		/// <param name="sub"></param>
		public void AddSubmissionRow(classSubmission sub)
		{
			try
			{
			// Values follow RebuildSubmissionIndex's column order, and BUSY is computed. Any
			// failure, such as a value of the wrong type, calls RebuildSubmissionIndex instead of
			// propagating.
			SubmissionIndex.Rows.Add(new object[] {sub.MarketGUID,sub.ProjectGUID,sub.FileName,sub.ProjectKey,sub.MarketName,sub.SubmissionType,
												  sub.DateSent, sub.ReplyType, sub.DateReplied, sub.AmountOfSale, sub.Expenses,sub.DestinationPriority, sub.ReplyFeedback, sub.Rights});
			}
			catch (Exception )
			{
				RebuildSubmissionIndex();
			}
		}

		/// <summary>
		/// Cached view used by GetMarkets; created on its first call.
		/// </summary>
		private DataView markets;


		/// <summary>
		/// Expects a GUID and looks it up in the Page Index and returns the name of the page or null if it is not found.
		/// </summary>
		/// <param name="sGUID"></param>
		/// <returns></returns>
		public static string GetPageNameByGUID(string sGUID, bool bSearchFileNameToo)
		{
			// The first pass needs an exact GUID match and returns the first matching page name.
			foreach(DataRow dr in Program.AppMainForm.data.pageIndex.Rows)
			{
				string sGUIDTest = dr[PageIndexFields.GUID].ToString();
				if (sGUID == sGUIDTest)
				{
					return(string) dr[PageIndexFields.NAME];
				}
            }
			// Fallback for links that store a file name: a row matches when the fixed link text
			// contains that row's fixed file name. sGUID is passed through FixPageFileName again
			// on each row, using that row's device type.
			if (bSearchFileNameToo)
			{
				foreach(DataRow dr in Program.AppMainForm.data.pageIndex.Rows)
				{
					string sFilenameTest = dr[PageIndexFields.FILENAME].ToString();
					_Header.devicetype dt = (_Header.devicetype)dr[PageIndexFields.DEVICETYPE];
					sFilenameTest = fMain.FixPageFileName(sFilenameTest,dt);
					sGUID = fMain.FixPageFileName(sGUID,dt);
					if (sGUID.IndexOf(sFilenameTest) >= 0)
					{
						Program.AppMainForm.log.ToLog("Old link type using file name " + sGUID + " proper GUID is " + (string)dr[PageIndexFields.NAME] );
						return(string) dr[PageIndexFields.NAME];
					}
				}
			}
            // Reached when neither pass matched; null is returned after logging.
            Program.AppMainForm.log.ToLog("Warning in GetPageTypeByFileName for " + sGUID + " though this might be okay becaue foptions uses this just for lookups");
            return null;
		}

        public static _Header.devicetype GetDeviceTypeByFileName(string sFileName)
        {
            // Returns the device type of the first row whose fixed file name contains sFileName;
            // when none does, it logs and returns the enum's default value.
            foreach (DataRow dr in Program.AppMainForm.data.pageIndex.Rows)
            {
                string sFilenameTest = dr[PageIndexFields.FILENAME].ToString();
                _Header.devicetype dt = (_Header.devicetype)dr[PageIndexFields.DEVICETYPE];
                sFilenameTest = fMain.FixPageFileName(sFilenameTest, dt);
                if (sFilenameTest.IndexOf(sFileName) >= 0)
                {
                    return (_Header.devicetype)dr[PageIndexFields.DEVICETYPE];
                }
            }
            Program.AppMainForm.log.ToLog("Error in devicetype for " + sFileName);
            return default(_Header.devicetype);
        }

        public static pageDetails GetDetailsByFileName(string sFileName)
        {
            pageDetails result = new pageDetails();
            // Throws if the file cannot be deserialized, before any search of the index.
            classPageMiddle readInFile = (classPageMiddle)General.DeSerialize(sFileName,typeof(classPageMiddle));
            result.dupe = false;
            result.sFilename = sFileName;
            foreach (DataRow dr in Program.AppMainForm.data.pageIndex.Rows)
            {
                try
                {
                    string sName = dr[PageIndexFields.NAME].ToString();
                    string sGUID = dr[PageIndexFields.GUID].ToString();

                    // The first row matching the file's page by name or by GUID fills the result
                    // from the index and sets dupe. An error on one row is shown and the scan
                    // continues.
                    if (sName == readInFile.Page || sGUID == readInFile.GUID)
                    {
                        _Header.devicetype dt = (_Header.devicetype)dr[PageIndexFields.DEVICETYPE];
                        result.sName = sName;
                        result.sDeviceType = dt.ToString();
                        result.sGUID = sGUID;
                        result.PageType = (_Header.pagetype)dr[PageIndexFields.PAGETYPE];
                        result.dupe = true;
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    NewMessage.Show(ex.ToString() + " FILE = " + sFileName);
                }
            }
            // With no match, the details come from the file itself and dupe stays false.
            result.sName = readInFile.Page;
            result.PageType = readInFile.PageType;
            result.sGUID = readInFile.GUID;
            result.sDeviceType = readInFile.DeviceType.ToString();
            Program.AppMainForm.log.ToLog("Error in devicetype for " + sFileName);
            return result;
        }

		/// <summary>
		/// Finds the string in the page index.  Key is Page name.
		/// </summary>
		/// <param name="sName">Page name.</param>
		/// <param name="sColumnName">Column Name.</param>
		/// <returns>Value in that column or null if there is none.</returns>
		public static string FindAndRetrieve(string sName, string sColumnName)
		{
			DataTable dt = Program.AppMainForm.data.pageIndex;
			// Find uses the page-name primary key; the column's value comes back as text, or null
			// when the page is absent.
			DataRow foundRow = dt.Rows.Find(sName);
			string s = null;
			if (foundRow != null)
			{
				s = foundRow[sColumnName].ToString();
			}

			return s;
		}

		/// <summary>
		///Returns the filename based on "Page" name or "error".
		/// </summary>
		/// <param name="sPage">Name of the page.</param>
		/// <returns>name of the filename</returns>
		public static string GetFileNameByPageName(string sPage)
		{
			DataTable dt = Program.AppMainForm.data.pageIndex;
			// Find follows the table's CaseSensitive setting, false by default, so it can return a
			// row whose name differs in case; the name check that follows requires an exact match.
			// The fixed path is returned, or "error" when the name does not match or the file is
			// missing.
			DataRow foundRow = dt.Rows.Find(sPage);

			// added because it didn't fit the key
			if (foundRow != null && foundRow[PageIndexFields.NAME].ToString() == sPage)
			{
				string fileName = foundRow[PageIndexFields.FILENAME].ToString();
				_Header.devicetype dType = (_Header.devicetype)foundRow[PageIndexFields.DEVICETYPE];
				fileName = fMain.FixPageFileName(fileName,dType);
				if (File.Exists(fileName)) 
				{
					return fileName;
				}
			}
			return ("error");
		}

		public static int PageTableCount()
		{
			// Number of rows in the page index.
			return Program.AppMainForm.data.pageIndex.Rows.Count;
		}
		
		public static string PageTableQuery( int Index)
		{
			string result = "error";
			try
			{
				DataTable dt = Program.AppMainForm.data.pageIndex;
				// Counts pages whose Pagetype equals Index as an integer and returns the count as
				// text, or "error" after showing any exception.
				result = ((int)dt.Compute(string.Format("Count({0})", PageIndexFields.NAME), string.Format("{0}={1}",PageIndexFields.PAGETYPE,Index.ToString()))).ToString();
			}
			catch(Exception e)
			{
				NewMessage.Show(e.ToString());
			}
			return result;
		}

		public static string PageQueryCount( string sExtraFilter)
		{
			string result = "error";
			try
			{
				DataTable dt = Program.AppMainForm.data.pageIndex;
				string count = string.Format("Count({0})", PageIndexFields.NAME);
				string criteria = "";
				// An empty sExtraFilter counts every row; otherwise it is used in parentheses as a
				// DataTable filter expression.
				if (sExtraFilter != "")
				{
					criteria += string.Format("({0})",sExtraFilter);
				}
				result = ((int)dt.Compute(count, criteria)).ToString();
				dt = null;
			}
			catch(Exception e)
			{
				NewMessage.Show(e.ToString());
			}
			return result;
		}

		public static string SubmissionQuery(int nYear, string sExtraFilter)
		{
			string result = "error";
			try
			{
				DataTable dt = Program.AppMainForm.data.SubmissionIndex;
				string count = string.Format("Count({0})", SubmissionIndexFields.PROJECT_NAME);
                
				// The range covers one whole year, from January 1 of nYear inclusive to January 1
				// of nYear+1 exclusive. Destination-subtype rows are always excluded, so an extra
				// filter F yields "((range) AND (F)) AND (SubmissionType<>'…')".
				DateTime test1 = new DateTime(nYear,1,1).Date;
				DateTime test2 = new DateTime(nYear+1,1,1).Date;
				string sFilter = string.Format("({0} >= #{1}#) AND ({0} < #{2}#)", SubmissionIndexFields.SUBMISSIONDATE, test1, test2);
				if (sExtraFilter != "")
				{
					sFilter += string.Format(" AND ({0})",sExtraFilter);
				}
				sFilter = string.Format("({0}) AND ({1}<>'{2}')",sFilter, SubmissionIndexFields.SUBMISSIONTYPE, classSubmission.DESTINATION_SUBTYPE);
				result = ((int)dt.Compute(count, sFilter)).ToString();
			}
			catch(Exception e)
			{
				NewMessage.Show(e.ToString());
			}
			return result;
		}

		public static int[] GetSubmissionYears()
		{
			DataTable dt = Program.AppMainForm.data.SubmissionIndex;
			ArrayList dates = new ArrayList();
			DateTime x;
			foreach (DataRow dataRow in dt.Rows)
			{
				// Collects each distinct submission year once; the array is sorted ascending and
				// empty when there are no submissions.
				x = (DateTime)dataRow[SubmissionIndexFields.SUBMISSIONDATE];
				if (dates.IndexOf(x.Year) == -1)
				{
					dates.Add(x.Year);
				}
			}
			dates.Sort();
			int[] result = new int[dates.Count];
			dates.CopyTo(result);
			return result;
		}


		/// <summary>
		///Gets the GUID name of the file via the Page.  Page is probably a better name but workin
		///through the "old way" style. When Pages are grouped together it is common practice to use the first
		///page of a group as the GUID pageholder e.g. an acronym will GUID itself to the first page the acronym
		///appears on.
		/// </summary>
		/// <param name="sPage">Page name</param>
		/// <returns></returns>
		public static string GetGUIDByPageName(string sPage)
		{
			// Case-sensitive form of the overload below.
			return GetGUIDByPageName(sPage,false);
		}

		/// <summary>
		///Gets the GUID name of the page (Via page name) based on first guy who points to the other one.
		/// </summary>
		/// <param name="sPage">Page name.</param>
		/// <returns>the GUID page</returns>
		public static string GetGUIDByPageName(string sPage,bool bIgnoreCase)
		{
			DataTable dt = Program.AppMainForm.data.pageIndex;
			// Looks the page up by primary key, then accepts the row when string.Compare of the
			// stored name against sPage, honouring bIgnoreCase, is 0 or greater. Otherwise
			// English.error is returned.
			DataRow foundRow = dt.Rows.Find(sPage);

			// added because it didn't fit the key
			if (foundRow != null && string.Compare(foundRow[PageIndexFields.NAME].ToString(), sPage,bIgnoreCase) > -1)
			{
				string sGUID = foundRow[PageIndexFields.GUID].ToString();
				return sGUID;
			}

			return English.error;
		}
		
		/// <summary>
		///Goes to the page using the Page Name as the key.  This Page Index knows where the file actually resides compared
		///to a basic page link which may point to outdated or old locations.
		/// </summary>
		/// <param name="sPage">Page name.</param>
		/// <returns>Page object or null.</returns>
		static public classPageMiddle GoToPage(string sPage)
		{
			DataTable dt = Program.AppMainForm.data.pageIndex;

			// A name without an exact match returns null silently. A matched name whose file is
			// missing shows a message and returns null.
			DataRow foundRow = dt.Rows.Find(sPage);

			// added because it didn't fit the key
			if (foundRow != null && foundRow[PageIndexFields.NAME].ToString() == sPage)
			{
				string sFileName = foundRow[PageIndexFields.FILENAME].ToString();
				_Header.devicetype dType = (_Header.devicetype)foundRow[PageIndexFields.DEVICETYPE];
				// The stored name is resolved to a path, the page is loaded as the class for its
				// page type, and FileName is set to the bare file name.
				sFileName = fMain.FixPageFileName(sFileName,dType);
				if (File.Exists(sFileName)) 
				{
					FileInfo fi = new FileInfo(sFileName);
					_Header.pagetype pType = (_Header.pagetype)foundRow[PageIndexFields.PAGETYPE];
					classPageMiddle result= GoToPageByFileName(sFileName,pType,dType);
					result.FileName = fi.Name;
					namespaceLogs.Logs.LineF("~~~~~~~~~~~~~~~~~~~~~~\r\n GoToPage name >{0}< filename >{1}<",sPage, fi.Name);
					return result;
				}
				else
				{
					NewMessage.Show("Serious Error. Does your page table need to be rebuilt? Try deleting pagetable.xml and restarting the application. This could also be caused because for some reason the application has not saved your file before 'going to it'");
					return null;
				}
			}
			else 
			{
				return null;
			}
		}


	
		/// <summary>
		/// This just takes the sFile and the pageType and returns the classPage object wrapped as classPageMiddle.
		/// </summary>
		/// <param name="sFile">file/path string</param>
		/// <param name="pageType"> a pagetype to know what type of object to return it as</param>
		/// <returns>a classPageMiddle object or null if file doesn't exist</returns>
		static public classPageMiddle GoToPageByFileName(string sFile, _Header.pagetype pageType, _Header.devicetype dType)
		{
			if (File.Exists(sFile))
			{
				classPageMiddle cp = new classPageMiddle();
				// The concrete page class is chosen from pageType, so the deserialized object has
				// that type. A failed deserialize is shown and an empty classPageMiddle is
				// returned; null comes back only when the file is missing.
				Type t = _Header.GetClassTypeByPageType(pageType);
				try
				{
					cp = (classPageMiddle)General.DeSerialize(sFile,t);
				}
				catch (Exception e)
				{
					NewMessage.Show("GoToPageByFileName " + e.ToString());
				}

				return cp;
			}
			else 
			{
				return null;
			}
		}


		public void CreateTableRelationship()
		{
			// Adds the Submissions relation once, linking page GUID to submission project GUID.
			// Passing false creates no constraints, so a submission whose project GUID has no page
			// is still allowed. Reading SubmissionIndex may rebuild that table first.
			if (dataSet.Relations["Submissions"] == null)
			{
				DataColumn pageTableColumn = pageIndex.Columns[PageIndexFields.GUID];
				DataColumn submissionTableColumn = SubmissionIndex.Columns[SubmissionIndexFields.PROJECTGUID];
				
				DataRelation relation = new DataRelation("Submissions", new DataColumn[] {pageTableColumn}, new DataColumn[] {submissionTableColumn}, false);
				dataSet.Relations.Add(relation);
			}
		}

		public DataTable Bookmarks{
			get{
				// Built on first read.
				if (dataSet.Tables[BookmarkTable] == null)
				{
					BuildBookmarkTable();
				}
				return dataSet.Tables[BookmarkTable];
			}
		}

		private void BuildBookmarkTable()
		{
			Program.AppMainForm.Cursor = Cursors.WaitCursor;
			DataTable dt = new DataTable();
			// A new table gets KEY as its primary key. A saved table is used as deserialized and
			// is found afterwards only if it was saved under the bookmark table name.
			if (!File.Exists(BookmarkFileName))
			{
				dt.Columns.Add(BookmarkFields.TYPE,typeof(int));
				dt.Columns.Add(BookmarkFields.POSITION,typeof(int));
				dt.Columns.Add(BookmarkFields.GUID,typeof(string));
				dt.Columns.Add(BookmarkFields.KEY,typeof(int));
				dt.Columns.Add(BookmarkFields.LABEL,typeof(string));
				dt.Columns.Add(BookmarkFields.CATEGORY,typeof(string));
				dt.TableName = BookmarkTable;
				dt.PrimaryKey = new DataColumn[] {dt.Columns[BookmarkFields.KEY]};
			}
			else
			{
				dt = (DataTable)General.DeSerialize(BookmarkFileName,typeof(DataTable));
			}

			dataSet.Tables.Add(dt);
		}

		public static string DebugString_Submissions(DataRow dr)
		{
			// Joins the fields with no separator, for logging.
			string result = dr[SubmissionIndexFields.REPLYTYPE].ToString() +  
				dr[SubmissionIndexFields.SUBMISSIONTYPE].ToString() +
				dr[SubmissionIndexFields.PROJECT_NAME].ToString() +
				dr[SubmissionIndexFields.MARKET_NAME].ToString();
			return result;
		}

		public string debugOutputPageNames()
		{
			// Slashes in the short date are replaced with underscores because they would otherwise
			// be read as directory separators. One line per page is written, holding its name,
			// file name and GUID separated by spaces, and the path is returned.
			string fileName = Program.AppMainForm.paths.DataPath + "\\pagenames" + DateTime.Today.Date.ToShortDateString().Replace("/","_")+".txt";
			StreamWriter p = new StreamWriter(fileName);
			if (p != null)
			{
				foreach (DataRow dr in dataSet.Tables[PageTable].Rows)
				{
					p.WriteLine("{0} {1} {2}",dr[PageIndexFields.NAME].ToString(),dr[PageIndexFields.FILENAME].ToString(),dr[PageIndexFields.GUID].ToString());
				}
			}
			p.Close();
			return fileName;

		}
	}
}
