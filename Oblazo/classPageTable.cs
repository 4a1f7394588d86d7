/*
 * Holds a random-roll table as the first DataTable of a DataSet and turns it into generated text.
 * GenerateResult uses BuildRangeArray to read each row's Roll cell as one number or a "low-high"
 * range. It then rolls between the first row's low and the last row's high, adds a modifier, and
 * returns the matching row's Result and Modifier, copying any non-empty NextTable cell into
 * nextTable. GenerateAllResults follows that chain: it asks the GetFilename event for each named
 * page's file, deserializes the page and feeds each modifier into the next roll. Setting Columns
 * rebuilds the whole DataSet, so a new column layout also drops every row.
 */
using System;
using System.Xml.Serialization;
using CoreUtilities;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;

namespace Oblazo
{
    [XmlRootAttribute("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageTable : classPageMiddle
    {

        /// <summary>
        /// Used as the name of every DataSet this class creates.
        /// </summary>
        protected const string nextTableDescription = "Table";

        /// <summary>
        /// The column names last given to Columns; dataSource is not checked against them.
        /// </summary>
        protected string[] mColumns;
        protected string mnextTable;
        protected string sTitle;
        protected bool mDebug;
        public bool PageSaved;
        protected DataSet mdataSource;

        /// <summary>
        /// Inclusive roll bounds for one row; a row whose Roll cell cannot be read keeps 0 for
        /// both.
        /// </summary>
        protected struct myRange
        {
            public int nMin;
            public int nMax;
        }

        /// <summary>
        /// The implicit base() call runs first; the Columns setter then replaces the DataSet
        /// created on the line before.
        /// </summary>
        public classPageTable()
        {
            mdataSource = new DataSet(nextTableDescription);
            Columns = new string[4] { Header.Roll, Header.Result ,Header.NextTable,Header.Modifier};
            PageType = _Header.pagetype.TABLE;
        }

        public classPageTable(classPageNote p)
            : base(p)
        {
            PageType = _Header.pagetype.TABLE;

            // The fields are copied only when p's runtime type is exactly classPageTable, so a
            // classPageCulture source is copied by the classPageCulture constructor instead. The
            // DataSet is shared with p, not cloned.
            if (p != null && p.GetType() == typeof(classPageTable))
            {

                mColumns = ((classPageTable)p).mColumns;
                sTitle = ((classPageTable)p).sTitle;
                mDebug = ((classPageTable)p).mDebug;
                PageSaved = ((classPageTable)p).PageSaved;
                mdataSource = ((classPageTable)p).mdataSource;
            }

            // A fresh or foreign source page gets the default Roll, Result, NextTable and Modifier
            // layout, unless a culture or faith page builds its own.
            if (mdataSource == null && GetType() == typeof(classPageTable))
            {
                mdataSource = new DataSet(nextTableDescription);
                Columns = new string[4] { Header.Roll, Header.Result, Header.NextTable, Header.Modifier };

            }
        }

        public override bool ShowRichEditPartial()
        {
            return true;
        }

        public override bool ShowRichEdit()
        {
            return false;
        }



        public override bool ShowDataGrid()
        {
            return true;
        }



        public override bool ShowDataGridToolbar()
        {
            return true;
        }



        public override bool IsTable()
        {
            return true;
        }



        /// <summary>
        /// Repeated calls do nothing once the GUID column exists. Adding it clears PageSaved, so
        /// the page counts as changed.
        /// </summary>
        public void AddGUIDColumn()
        {
            if (dataSource.Tables[0].Columns.IndexOf(Header.GUID) < 0)
            {
                dataSource.Tables[0].Columns.Add(Header.GUID, typeof(string));
                // Hidden mapping keeps the column out of the element columns when the DataSet is
                // written as XML.
                dataSource.Tables[0].Columns[Header.GUID].ColumnMapping = MappingType.Hidden;
                PageSaved = false;
            }
        }

        /// <summary>
        /// An out-of-range row or a missing GUID column throws inside the try, and the exception is
        /// swallowed, so the call then changes nothing.
        /// </summary>
        public void SetGUIDValue(int nRow, string sGUID)
        {
            try
            {
                dataSource.Tables[0].Rows[nRow][Header.GUID] = sGUID;
            }
            catch (Exception e)
            {
            }
        }


        public override bool HasGUIDColumn()
        {
            return true;
        }



        public void ShowInterface(Panel p)
        {
        }

        [Category("Table"), Description("When displaying random table results this title field will be used to label the results")]
        public string Title
        {
            get
            {
                return sTitle;
            }
            set
            {
                sTitle = value;
            }
        }

        public void Save(string sOverrideFile)
        {

            General.Serialize(this, sOverrideFile);
        }

        /// <summary>
        /// Fills the caller's array in place and returns that same array, or null when there is no
        /// Roll column, the first row's Roll is null, or the table cannot be read (for example, it
        /// has no rows). The array must have at least one slot per row.
        /// </summary>
        protected myRange[] BuildRangeArray(myRange[] ranges)
        {
            int nIndex = -1;

            try
            {
                if (currentTable.Columns.IndexOf(Header.Roll) > -1)
                {
                    if (currentTable.Rows[0][Header.Roll] == null)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                namespaceLogs.Logs.Line("classPageTable BuildRange Array", "jumped to non table page?", "");
                return null;
            }

            // Example: " 3 - 5 " splits into " 3 " and " 5 ", which trim to nMin 3 and nMax 5; "4"
            // gives 4 and 4. Because the dash must come after the first character, "-3" takes the
            // TryParse path and gives -3.
            foreach (DataRow dr in dataSource.Tables[0].Rows)
            {
                nIndex++;
                bool bError = false;
                string s = dr[Header.Roll].ToString();

                try
                {
                    if (s != null && s != Header.Blank && s.IndexOf("-") > 0)
                    {

                        string[] results = s.Split('-');
                        for (int x = 0; x < results.Length; x++)
                        {
                            results[x] = results[x].Trim();
                        }
                        // Only the first two parts count, so "1-2-3" reads as 1 to 2. A part that
                        // is not a number throws and is reported as an invalid row.
                        ranges[nIndex].nMin = int.Parse(results[0]);
                        ranges[nIndex].nMax = int.Parse(results[1]);
                    }
                    else
                    {
                        if (s != null && s != Header.Blank && int.TryParse(s, out int i))
                        {
                            ranges[nIndex].nMin = i;
                            ranges[nIndex].nMax = i;
                        }
                        else
                        {
                            bError = true;
                        }


                    }
                }
                catch (Exception e)
                {
                    bError = true;
                }

                if (bError)
                {
                    // Reports the zero-based row index and the raw text. That row's range stays 0
                    // to 0, and the loop carries on.
                    NewMessage.Show(Header.InvalidRow + nIndex.ToString() + Header.Space + s);
                }

            }

            return ranges;
        }

        /// <summary>
        /// Assumes rows are listed in ascending roll order, because only the first row's minimum
        /// and the last row's maximum bound the roll. Any failure path returns a blank result with
        /// modifier 0.
        /// </summary>
        public resultReturn GenerateResult(int nModifier)
        {
            resultReturn rr = new resultReturn { nModifier = 0, sResult = Header.Blank };

            if (currentTable.Columns.IndexOf(Header.Result) == -1 || currentTable.Columns.IndexOf(Header.Roll) == -1)
            {
                NewMessage.Show(Header.ColumnDoesNotExist);
                return rr;
            }

            myRange[] ranges = new myRange[dataSource.Tables[0].Rows.Count];
            ranges = BuildRangeArray(ranges);

            if (ranges == null)
            {
                return rr;
            }

            int nMin = ranges[0].nMin;
            // Math.Max keeps the upper bound at least nMin, so Random.Next never gets a minimum
            // above its maximum.
            int nMax = Math.Max(nMin, ranges[ranges.Length - 1].nMax);

            Random r = new Random();
            // Next's upper bound is exclusive, so the +1 makes nMax itself possible. Example: rows
            // "1-3" and "4-6" give a base roll of 1 to 6. With nModifier 3, a base roll of 5
            // becomes 8 and is clamped to 6, which selects row 1.
            int nRoll = nModifier + r.Next(nMin, nMax + 1);

            // Only the top is clamped. A negative modifier can push the roll below every range; no
            // row then matches and row 0 is used.
            if (nRoll > nMax)
            {
                nRoll = nMax;
            }
            int nIndex = 0;


            // There is no break, so when ranges overlap the last matching row wins.
            for (int i = 0; i < ranges.Length; i++)
            {
                if (nRoll >= ranges[i].nMin && nRoll <= ranges[i].nMax)
                {
                    nIndex = i;
                }
            }

            // Changes this page's nextTable. GenerateAllResults saves and restores it around the
            // chain. A missing NextTable column throws and is ignored.
            try
            {
                string sNextTable = currentTable.Rows[nIndex][Header.NextTable].ToString();
                if (sNextTable != null && sNextTable != Header.Blank)
                {
                    nextTable = sNextTable;
                }
            }
            catch (Exception e)
            { }



            // A DBNull cell or any non-numeric text fails int.Parse and gives a modifier of 0.
            if (currentTable.Columns.IndexOf(Header.Modifier) > -1)
            {
                if (currentTable.Rows[nIndex][Header.Modifier] == null)
                {
                    rr.nModifier = 0;
                }
                else
                {
                    try
                    {
                        rr.nModifier = int.Parse(currentTable.Rows[nIndex][Header.Modifier].ToString());
                    }
                    catch (Exception e)
                    {
                        rr.nModifier = 0;
                    }
                }
            }
            else
            {
                rr.nModifier = 0;
            }


            string sDebug = Header.Blank;

            if (DebugMode)
            {
                sDebug = "Modifier = " + nModifier.ToString() + " Roll =" + nRoll.ToString() + "/" + nMin.ToString() + "-" + nMax.ToString() + " ::: ";
            }
            // A null Title adds nothing, so an empty Result with no title and no debug prefix
            // yields exactly " \n", the value GenerateAllResults blanks out.
            rr.sResult = sDebug + Title + " " + currentTable.Rows[nIndex][Header.Result].ToString() + "\n";

            return rr;
        }

        [Browsable(false)]
        public bool DebugMode
        {
            get
            {
                return mDebug;
            }
            set
            {
                mDebug = value;
            }
        }

        /// <summary>
        /// The modifier from each page is passed into the next page's roll, and the text is joined
        /// in chain order.
        /// </summary>
        public string GenerateAllResults()
        {
            string returnTable = nextTable;

            resultReturn rr = GenerateResult(0);

            classPageTable pageNext = this;

            if (rr.sResult == " \n")
            {
                rr.sResult = Header.Blank;
            }

            // Each page comes back fresh from its file, so it has no event subscribers. Filenames
            // are always resolved through this page's GetFilename handler.
            while (pageNext.nextTable != null && pageNext.nextTable != Header.Blank)
            {
                CustomEventArgs e = new CustomEventArgs(pageNext.nextTable);

                string sfile = OnGetFilename(e);

                // With no GetFilename subscriber, OnGetFilename returns Header.error, so the chain
                // stops here with a message.
                if (sfile != Header.error)
                {
                    pageNext = (classPageTable)(CoreUtilities.General.DeSerialize(sfile, typeof(classPageTable)));
                    pageNext.DebugMode = DebugMode;
                    resultReturn rrTemp = pageNext.GenerateResult(rr.nModifier);
                    if (rrTemp.sResult == " \n")
                    {
                        rrTemp.sResult = Header.Blank;
                    }
                    rr.sResult += rrTemp.sResult;
                    rr.nModifier = rrTemp.nModifier;
                }
                else
                {
                    NewMessage.Show(pageNext.nextTable + " missing?");
                    break;
                }
            }

            // Restores the value GenerateResult may have overwritten, so the stored NextTable
            // setting does not drift after a run.
            nextTable = returnTable;

            return rr.sResult;
        }

        /// <summary>
        /// Carries the generated text together with the modifier for the next table in a chain.
        /// </summary>
        public struct resultReturn
        {
            public int nModifier;
            public string sResult;
        }

        /// <summary>
        /// Appends one row per non-empty line and numbers new rolls after the current last row's
        /// maximum. If the ranges cannot be built (for example, the table has no rows), numbering
        /// starts at 1.
        /// </summary>
        public void ImportList(string[] list)
        {
            if (currentTable.Columns.Count > 0)
            {
                try
                {
                    myRange[] ranges = new myRange[dataSource.Tables[0].Rows.Count];

                    int nMax = 0;
                    try
                    {
                        ranges = BuildRangeArray(ranges);
                        nMax =  ranges[ranges.Length - 1].nMax;
                    }
                    catch(Exception e)
                    {
                        nMax = 0;
                    }

                    foreach (string s in list)
                    {
                        string ss = s;
                        // The counter moves even for null or blank lines, so they use up a roll
                        // number. After a last row of "1-4", the list {"a", "", "b"} gives a the
                        // roll 5 and b the roll 7.
                        nMax ++;
                        string nMaxString = nMax.ToString();

                        if (s != null && s != Header.Blank)
                        {

                            string[] sData = new string[currentTable.Columns.Count];

                            for (int i = 0; i < currentTable.Columns.Count; i++)
                            {
                                sData[i] = "";
                            }

                            int nRoll = currentTable.Columns.IndexOf(Header.Roll);

                            // With a Roll column, the line goes into the column after Roll, or
                            // into the one before it when Roll is last.
                            if (nRoll > -1)
                            {
                                sData[nRoll] = nMaxString;

                                if (nRoll < currentTable.Columns.Count - 1)
                                {
                                    sData[nRoll + 1] = ss;
                                }
                                else
                                {
                                    sData[nRoll - 1] = ss;
                                }

                            }
                            else
                            {
                                // Without a Roll column, the line is split on commas into the
                                // columns in order, and parts beyond the column count are dropped.
                                string[] importdata = ss.Split(',');
                                for (int i = 0; i < importdata.Length; i++)
                                {
                                    if (i < sData.Length)
                                    {
                                        sData[i] = importdata[i];
                                    }
                                }

                            }
                            currentTable.Rows.Add(sData);
                        }
                    }
                }
                catch (Exception e)
                {
                    NewMessage.Show(Header.TableImportError);
                }
            }
            else
            {
                NewMessage.Show(Header.TableImportError);
            }
        }

        /// <summary>
        /// Every table operation in this class works on this first table; any other tables in the
        /// DataSet are ignored.
        /// </summary>
        protected DataTable currentTable
        {
            get
            {
                return dataSource.Tables[0];
            }
        }

        /// <summary>
        /// Columns must be set before dataSource. The Columns setter builds its own empty DataSet,
        /// which the next line replaces. In the other order, the incoming data would be thrown
        /// away.
        /// </summary>
        public void setDataSet(DataSet newDataSet)
        {
            string[] newCols = new string[newDataSet.Tables[0].Columns.Count];

            for (int i = 0; i < newDataSet.Tables[0].Columns.Count; i++)
            {
                newCols[i] = newDataSet.Tables[0].Columns[i].ColumnName;
            }
            Columns = newCols;
            dataSource = newDataSet;
        }



        /// <summary>
        /// Returns the live DataSet, so changes made by the caller change this page.
        /// </summary>
        public DataSet getDataSet()
        {
            return dataSource;
        }

        /// <summary>
        /// sRow must be a decimal row index; int.Parse throws on anything else, and an out-of-range
        /// row throws too. Without a GUID column, the result is an empty string.
        /// </summary>
        public string GetGUIDOfLink(string sRow)
        {
            int n = int.Parse(sRow);
            string sGUID = "";
            if (dataSource.Tables[0].Columns.IndexOf(Header.GUID) >= 0)
            {
                sGUID = dataSource.Tables[0].Rows[n][Header.GUID].ToString();
            }

            return sGUID;
        }

        #region GET AND SET

        [Browsable(false)]
        public string[] Columns
        {
            get
            {
                return mColumns;
            }
            // Every column is created as a string column. A repeated name throws on Add, and that
            // exception is swallowed, so the table gets one column per distinct name while
            // mColumns keeps the full array.
            set
            {
                DataTable dt = new DataTable();

                foreach (string s in value)
                {
                    try
                    {
                        dt.Columns.Add(s, typeof(string));
                    }
                    catch (Exception e)
                    {

                    }
                }

                // The previous DataSet and all its rows are discarded here.
                dataSource = new DataSet(nextTableDescription);
                if (dataSource.Tables != null)
                {
                    try
                    {
                        dataSource.Tables.Clear();
                    }
                    catch (Exception e)
                    {
                    }
                }

                dataSource.Tables.Add(dt);




                mColumns = value;
            }
        }

        /// <summary>
        /// Setting this directly does not update Columns.
        /// </summary>
        [Browsable(false)]
        public DataSet dataSource
        {
            get
            {
                return mdataSource;
            }
            set
            {
                mdataSource = value;
            }
        }

        /// <summary>
        /// Holds a page name, not a file path; GetFilename turns it into a file when the chain is
        /// followed.
        /// </summary>
        [DisplayName("Next Table"), Description("You can chain multiple table pages together. Just specify the page you want to go to here"), Category("Table")]
        public string nextTable
        {
            get
            {
                return mnextTable;
            }
            set
            {
                mnextTable = value;
            }
        }
        #endregion

        #region EVENTS

        public delegate string CustomEventHandler(object sender, CustomEventArgs e);

        public virtual event CustomEventHandler GetFilename;
        /// <summary>
        /// Returns the first handler's answer, or Header.error when nothing is subscribed.
        /// </summary>
        protected string OnGetFilename(CustomEventArgs e)
        {
            if (GetFilename != null)
            {
                return GetFilename(this, e);
            }
            else
            {
                return (Header.error);
            }
        }


        public delegate string CustomEventHandlerLink(object sender, FollowLinkEvent e);

        public virtual event CustomEventHandlerLink FollowLink;
        /// <summary>
        /// Returns Header.Blank when nothing is subscribed.
        /// </summary>
        public string OnFollowLink(FollowLinkEvent e)
        {
            if (FollowLink != null)
            {
                return FollowLink(this, e);
            }
            else
            {
                return Header.Blank;
            }
        }



        public virtual event CustomEventHandler EditColumns;
        /// <summary>
        /// Raised only for subscribers; with none, the call does nothing.
        /// </summary>
        public void OnEditColumns(CustomEventArgs e)
        {
            if (EditColumns != null)
            {
                EditColumns(this, e);
            }
        }

        #endregion

        public override string Group()
        {
            return Header.Organization;
        }

        public override string Description()
        {
            return Header.TableDescription;
        }

        public override int Icon()
        {
            return 8;
        }
    }

    /// <summary>
    /// A question and answer grid stored the same way as a table page, with a two-column layout and
    /// its own copying rules.
    /// </summary>
    [XmlRootAttribute("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageCulture : classPageTable
    {


        /// <summary>
        /// The base default constructor has already built the four-column roll layout;
        /// BuildBaseTable replaces it.
        /// </summary>
        public classPageCulture()
        {
            BuildBaseTable();
            PageType = _Header.pagetype.CULTURE;

        }

        /// <summary>
        /// base(p) does not copy from a classPageCulture source and does not build the roll layout
        /// for this type, so this body either copies from p or builds the question layout.
        /// </summary>
        public classPageCulture(classPageNote p)
            : base(p)
        {
            PageType = _Header.pagetype.CULTURE;


            if (p != null && p.GetType() == typeof(classPageCulture))
            {

                mColumns = ((classPageCulture)p).mColumns;
                sTitle = ((classPageCulture)p).sTitle;
                mDebug = ((classPageCulture)p).mDebug;
                PageSaved = ((classPageCulture)p).PageSaved;
                mdataSource = ((classPageCulture)p).mdataSource;
            }

            if (mdataSource == null)
            {
                BuildBaseTable();
            }
        }

        /// <summary>
        /// Virtual and called from the constructors, so an override runs before the deriving
        /// class's constructor body. The Columns setter replaces the DataSet created on the first
        /// line, and the sample row is then added to the new table.
        /// </summary>
        protected virtual void BuildBaseTable()
        {
            mdataSource = new DataSet(nextTableDescription);
            Columns = new string[2] { Header.Question, Header.Answer };

            dataSource.Tables[0].Rows.Add(new string[2] { "test question", "test answer" });
        }

        public override bool IsQuestionAnswer()
        {
            return true;
        }

        /// <summary>
        /// Hides the data grid toolbar that table pages show.
        /// </summary>
        public override bool ShowDataGridToolbar()
        {
            return false;
        }

        public override string Group()
        {
            return Header.Worldbuilding;
        }

        public override string Description()
        {
            return Header.CultureDescription;
        }

        public override int Icon()
        {
            return 12;
        }
    }
}
