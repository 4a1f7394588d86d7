/*
 * Dispatches the main form's menu and toolbar actions: each MdiAction selects one case, which
 * moves through the page list, rebuilds the page list's row filter, edits the active rich text
 * control, or opens a dialog. Page navigation sets the selection in listTOC, reads the page name
 * back through GetCurrentListBoxName, and then calls GoToPage. RefreshTOC combines the combo box
 * values into one DataView filter expression, and for a full-text search it re-enters the handler
 * with FindInPages before adding the found-in-search condition. The shorter overloads and
 * GoToNewPageAfterDelete all pass through the three-argument handler with bRemote false.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CoreUtilities;
using static Oblazo._Header;
using namespaceLogs;

namespace Oblazo
{
    public partial class MdiMainForm : fMdiBase
    {
        #region Needed to function as base class
        /// <summary>
        /// Runs the base handler, logs the action, then runs at most one case; oAdditional is read
        /// as a bool by the panel-closed cases, as a string by the link and keyword cases, and as
        /// the search word by GoToNextOccWord. After the switch, PageSaved is cleared for actions
        /// that fall inside the ranges BoldText to Heading4 and CenterAlignment to
        /// StrikethroughText in MdiAction's declared order, and for SelectFont, so an enum value
        /// inserted inside those ranges is treated as formatting too.
        /// </summary>
        public override void _CORE_HandleUserInterfaceAction(MdiAction actionType, object oAdditional, bool bRemote)
        {
            // The base class handles every action before this form does its own work.
            base._CORE_HandleUserInterfaceAction(actionType, oAdditional, bRemote);
            string IsRemoteString = "";
            // bRemote changes only the text of the log line; the action itself runs the same way.
            if(bRemote)
                IsRemoteString = " <TESTING-REMOTE> ";
            ToLog("Interface Action " + IsRemoteString + actionType.ToString() );
            switch (actionType)
            {
                #region new stuff here
                case MdiAction.HighlightToggle:
                    HighlightToggle();
                    break;
                case MdiAction.InsertBlueShape:
                    // Each shape insertion case does nothing when page_Visual is null.
                    if (page_Visual != null)
                        page_Visual.AddShape(DrawingTest.Appearance.shapetype.Line, "");
                    break;
                case MdiAction.InsertSquareShape:
                    if (page_Visual != null)
                        page_Visual.AddShape(DrawingTest.Appearance.shapetype.Square, "");
                    break;
                case MdiAction.InsertPost:
                    if (page_Visual != null)
                        {
                            // The text item is created at position 0,0 with the placeholder
                            // caption, and then the returned panel's appearance is set to regular
                            // mode, a height of 150 and the modern appearance type.
                            DrawingTest.NotePanel np = page_Visual.AddShape(DrawingTest.Appearance.shapetype.TextItem, "", 0,0,null,"<Go to Note Details and edit the caption field to change this>");
                            np.appearance.shapeMode = DrawingTest.Appearance.mode.Regular;
                            np.appearance.mySize = new Size(np.appearance.mySize.Height,150);
                            np.appearance.AppearanceType = "modern";
                        }
                    break;
                case MdiAction.InsertOvalShape:
                    if (page_Visual != null)
                        page_Visual.AddShape(DrawingTest.Appearance.shapetype.Oval, "");
                    break;
                #endregion
                #region old code
                
                // The item is selected before GetCurrentListBoxName reads it, because that name is
                // what GoToPage receives; an empty list does nothing, and the log line is reached
                // only when item 0 is null.
                case MdiAction.First_PAGE:

                    if (listTOC.Items.Count > 0)
                    {
                        if (listTOC.Items[0] != null)
                        {
                            listTOC.SelectedItem = listTOC.Items[0];
                            string page = GetCurrentListBoxName();
                            GoToPage(page);
                        }
                        else
                        {
                            namespaceLogs.Logs.Line("First_PAGE but there was no list of pages to go to"); 
                        }
                    }
                    break;
                // The count check guards against Count - 1 becoming -1 on an empty list.
                case MdiAction.Last_PAGE:
                    if (listTOC.Items.Count > 0)
                    {
                        listTOC.SelectedItem = listTOC.Items[listTOC.Items.Count - 1];
                        string pageln = GetCurrentListBoxName();
                        GoToPage(pageln);
                    }
                    break;
                // With 5 items and index 4 selected, the next index is 5, which equals Count, so
                // nothing moves; with no selection, -1 becomes 0 and the first item is chosen; an
                // empty list gives 0 == 0 and stays put.
                case MdiAction.Next_PAGE:
                    int listTOCIndex = listTOC.SelectedIndex;
                    listTOCIndex++;
                    if (!(listTOCIndex == listTOC.Items.Count))
                    {
                        listTOC.SelectedIndex = listTOCIndex;
                        string pagenext = GetCurrentListBoxName();
                        GoToPage(pagenext);
                    }
                    break;
                // From index 0 the new index is -1, which fails the check, so the first page stays
                // selected; with no selection -1 becomes -2 and nothing happens.
                case MdiAction.Previous_PAGE:
                    int listTOCIndexPrev = listTOC.SelectedIndex;
                    listTOCIndexPrev--;
                    if (listTOCIndexPrev > -1)
                    {
                        listTOC.SelectedIndex = listTOCIndexPrev;
                        string pagenext = GetCurrentListBoxName();
                        GoToPage(pagenext);
                    }
                    break;
                case MdiAction.IndexPanelHasBeenClosed:
                    if (oAdditional != null)
                    {
                        // oAdditional is unboxed to bool, so any other type throws
                        // InvalidCastException; the side panel, its splitter, the toolbar button
                        // and the main menu check are all set to the same value.
                        bool IPvisible = (bool)oAdditional;
                        panelSide.Visible = IPvisible;
                        splitter1.Visible = IPvisible;
                        buttonHideIndex.Checked = IPvisible;
                        Main.tableOfContentsToolStripMenuItem.Checked = IPvisible;
                    }
                    break;
                case MdiAction.RefreshTOC:
                    // Rebuilds the page list filter as a DataView RowFilter expression built from
                    // the filter combo boxes, joining the clauses with AND.
                    namespaceLogs.Logs.Line("++++++++++++++++++++++++++++ \r\nRebuilding Refresh Index");
                    String textFilter = English.BlankString;
                    String notebook = English.BlankString;
                    String section = English.BlankString;
                    String subType = English.BlankString;
                    String pageType = English.BlankString;
                    String keyWords = English.BlankString;
                    String additionalFilter = English.BlankString;

                    #region textsearch

                    // The text, notebook and section filters come straight from the combo boxes'
                    // current text.
                    textFilter = comboTextFilter.Text;
                    notebook = comboNotebook.Text;
                    section = comboSection.Text;

                    // Name and Source searches become a LIKE clause; single quotes are doubled so
                    // that a search such as O'Brien becomes 'O''Brien' inside the quoted literal.
                    if(textFilter!="" && comboTextSearchType.Text == SearchTypeName)
                    {
                        if(additionalFilter !="")
                            additionalFilter+= " AND ";

                        additionalFilter = "(Name LIKE '"+textFilter.Replace("'", "''")+"')";
                    }
                    else if (textFilter != "" && comboTextSearchType.Text == SearchTypeSource)
                    {
                        if (additionalFilter != "")
                            additionalFilter += " AND ";

                        additionalFilter = "(Source LIKE '" + textFilter.Replace("'", "''") + "')";
                    }

                    // Notebook and section are passed already wrapped in single quotes, together
                    // with the field name and the filter built so far, and BuildFilter returns the
                    // updated filter.
                    additionalFilter = BuildFilter("'" + notebook +"'",Data.PageIndexFields.NOTEBOOK ,additionalFilter);
                    additionalFilter = BuildFilter("'" + section + "'", Data.PageIndexFields.SECTION, additionalFilter);
                    #endregion

                    subType = comboSubtype.Text;
                    pageType = comboPageType.Text;
                    keyWords = comboKeyword.Text;

                    additionalFilter = BuildFilter("'" + subType +"'",Data.PageIndexFields.SUBTYPE ,additionalFilter);
                    if (keyWords != English.BlankString)
                    {
                       // The keyword is used only when not blank and is wrapped in * wildcards
                       // with LIKE, so the keyword draft becomes '*draft*' and matches that text
                       // anywhere in the keyword field.
                       additionalFilter = BuildFilter("'*"+ keyWords +"*'",Data.PageIndexFields.KEYWORDS,additionalFilter,"LIKE");
                    }

                    #region pagetype
                    // The page type combo holds an enum description, which EnumDescConverter turns
                    // back into a pagetype; its integer value is filtered unquoted against the
                    // PageType column, and All or a blank value adds no clause.
                    if (pageType != "All" && pageType != "")
                    {
                        pagetype PageTypeVar;
                        PageTypeVar = (pagetype)EnumDescConverter.GetEnumValue(typeof(pagetype), pageType);
                        int PageIntVal = (int)PageTypeVar; 
                        additionalFilter = BuildFilter(PageIntVal.ToString(),"PageType",additionalFilter);
                    }
                    #endregion

                    #region advanced
                    // Any choice other than simple queries names an XML file in QueryPath, so the
                    // choice Recent loads QueryPath + "Recent.xml" as a Query; the else-if chain
                    // applies at most one of its flags, and its SQL text is appended after that.
                    if (comboAdvanced.Text != "Simple Queries Only")
                    {
                        string queryPath = Main.paths.QueryPath + comboAdvanced.Text + ".xml";
                        if (File.Exists(queryPath))
                        {
                            Query thisQuery = (Query)General.DeSerialize(queryPath, typeof(Query));
                            if (thisQuery != null)
                            {
                                if (thisQuery.Last7Days)
                                {
                                    // The cutoff is midnight today less seven days, formatted
                                    // yyyy-MM-dd and compared as a quoted value against
                                    // DATEEDITED; the 30-day case below works the same way.
                                    DateTime last7DaysDateTime = DateTime.Today.Date.Subtract(TimeSpan.FromDays(7));
                                    string last7Days = last7DaysDateTime.ToString("yyyy-MM-dd");

                                    if (additionalFilter != "")
                                        additionalFilter += " AND ";

                                    additionalFilter = additionalFilter + "(" + Data.PageIndexFields.DATEEDITED + " >= '" + last7Days + "')";
                                }
                                else if (thisQuery.Last30Days)
                                {
                                    DateTime last30DaysDateTime = DateTime.Today.Date.Subtract(TimeSpan.FromDays(30));
                                    string last30Days = last30DaysDateTime.ToString("yyyy-MM-dd");
                                    if (additionalFilter != "")
                                        additionalFilter += " AND ";

                                    additionalFilter = additionalFilter + "(" + Data.PageIndexFields.DATEEDITED + " >= '" + last30Days + "')";
                                }
                                else if (thisQuery.Accepted)
                                {
                                    //determine if the submission database even exists
                                    if (Main.data.SubmissionIndex == null || Main.data.SubmissionIndex.Rows.Count <= 0)
                                    {
                                        NewMessage.Show (Localization.GetString ("NoSubs"));
                                    }
                                    else
                                    {
                                        // CreateTableRelationship runs before the Child aggregate
                                        // is added, because a Sum(Child.column) expression in a
                                        // RowFilter needs a DataRelation from the page table to
                                        // its child table; without submission rows, only a message
                                        // is shown and no clause is added.
                                        Main.data.CreateTableRelationship();
                                        if (additionalFilter != "")
                                            additionalFilter += " AND ";
                                        // Keeps pages whose related submission rows have sale
                                        // amounts that sum above zero.
                                        additionalFilter = additionalFilter + "(Sum(Child.AmountOfSale) > 0)";
                                    }
                                }
                                else if (thisQuery.ShowBusy)
                                {
                                    if (Main.data.SubmissionIndex == null || Main.data.SubmissionIndex.Rows.Count <= 0)
                                    {
                                        NewMessage.Show (Localization.GetString ("NoSubs"));
                                    }
                                    else
                                    {
                                        Main.data.CreateTableRelationship();
                                        if (additionalFilter != "")
                                            additionalFilter += " AND ";

                                        // Keeps pages whose related rows have a positive CalcBusy
                                        // total.
                                        additionalFilter = additionalFilter + "(Sum(Child.CalcBusy) > 0)";
                                    }
                                }
                                else if (thisQuery.ShowFree)
                                {
                                    if (Main.data.SubmissionIndex == null || Main.data.SubmissionIndex.Rows.Count <= 0)
                                    {
                                        NewMessage.Show (Localization.GetString ("NoSubs"));
                                    }
                                    else
                                    {
                                        Main.data.CreateTableRelationship();
                                        if (additionalFilter != "")
                                            additionalFilter += " AND ";

                                        // Keeps finished pages whose busy total is zero or less,
                                        // and finished pages whose sum is null; IsNull turns that
                                        // null into -1 so the second condition can match it.
                                        additionalFilter = additionalFilter + "(((Sum(Child.CalcBusy) <= 0) AND Finished = true ) OR ( (IsNull(Sum(Child.CalcBusy),-1) = -1) AND Finished = true ) )";
                                    }
                                }

                                // The query's own SQL is appended unless it is null, blank or the
                                // literal "( )".
                                if (thisQuery.SQL != "( )" && thisQuery.SQL != null && thisQuery.SQL != "")
                                {
                                    if (additionalFilter != "")
                                        additionalFilter += " AND ";

                                    additionalFilter = additionalFilter + thisQuery.SQL;
                                }
                            }
                            else
                            {
                                // A query file that deserializes to null or does not exist only
                                // logs; the rest of the filter still applies.
                                ToLog(queryPath + " this query was null.");
                            }
                        }
                        else
                        {
                            ToLog(queryPath + " query did not exist");
                        }
                    }
                    #endregion

                    try
                    {
                        if (comboTextSearchType.Text == SearchTypeText && comboTextFilter.Text != "" && comboTextFilter.Text != " ")
                        {
                           // A full-text search first marks matching pages through FindInPages.
                           // Only then can the FOUNDINSEARCH=TRUE condition select them, so the
                           // order of these two steps matters. It searches the pages the other
                           // filters admit, not only the last search's result.
                           thisFormsView.RowFilter = additionalFilter;
                           // This nested call goes through the one-argument overload, so the base
                           // handlers and the log line run again for FindInPages before control
                           // returns here.
                           _CORE_HandleUserInterfaceAction(MdiAction.FindInPages);
                           if (additionalFilter != "")
                               additionalFilter += " AND ";

                           additionalFilter = additionalFilter + "(" + Data.PageIndexFields.FOUNDINSEARCH + "=TRUE)";
                        }

                        // Unless the STARS field name already appears in the filter, rows whose
                        // STARS value is '1' are hidden by default.
                        if (additionalFilter.IndexOf(Data.PageIndexFields.STARS, StringComparison.CurrentCultureIgnoreCase) <= 0)
                        {
                           if (additionalFilter != "")
                              additionalFilter += " AND ";

                           additionalFilter = additionalFilter + "(" + Data.PageIndexFields.STARS + " <> '1')";
                        }
                        // RowFilter is assigned only when the expression differs, so an unchanged
                        // filter does not rebuild the view.
                        if (thisFormsView.RowFilter != additionalFilter)
                        {
                            thisFormsView.RowFilter = additionalFilter;
                        }
                    }
                    catch (Exception ex)
                    {
		                // A malformed expression makes the RowFilter assignment throw; the error
		                // is logged and a bad-filter message is shown, and the count refresh and
		                // TOC selection below still run.
		                ToLog("Handled exception = " + ex.ToString());
                        NewMessage.Show(English.BadFilter);
                    }
                    // The page count is refreshed first, and then the current page is selected
                    // again in the newly filtered list.
                    update_RefreshPageCount();

                    SelectedCurrentPageInToc();
                    break;
                case MdiAction.RandomPage:
                    try
                    {
                        Random rnd = new Random();
                        // Random.Next excludes its upper bound, so 5 items give an index from 0 to
                        // 4; with an empty list it returns 0, Items[0] throws, and the empty catch
                        // leaves everything unchanged.
                        int randomNumber = rnd.Next(0, listTOC.Items.Count);
                        listTOC.SelectedItem = listTOC.Items[randomNumber];
                        string page = GetCurrentListBoxName();
                        GoToPage(page);
                    }
                    catch (Exception)
                    {
                    }
                    break;

                case MdiAction.Undo:
                    getRichText().Undo();
                    getRichText().Invalidate(); // Mono leaves undone text typed after a line break on the screen
                    break;
                case MdiAction.BoldText:
                    // FormatRichText applies the style to the selection, and the toolbar refresh
                    // brings the format buttons in line with it; italic and underline follow the
                    // same steps.
                    CoreUtilities.General.FormatRichText(getRichText(), FontStyle.Bold);
                    update_RefreshFormatToolbars();
                    break;
                case MdiAction.ItalicText:
                    CoreUtilities.General.FormatRichText(getRichText(), FontStyle.Italic);
                    update_RefreshFormatToolbars();
                    break;
                case MdiAction.UnderlineText:
                    CoreUtilities.General.FormatRichText(getRichText(), FontStyle.Underline);
                    update_RefreshFormatToolbars();
                    break;
                case MdiAction.Heading1:
                    // The heading font is read from the saved user settings on each use, and the
                    // case does nothing when there is no rich text control.
                    if (getRichText() != null)
                        getRichText().SelectionFont = UserInfo.LoadUserInfo().Heading1;
                    break;
                case MdiAction.Heading2:
                    if (getRichText() != null)
                        getRichText().SelectionFont = UserInfo.LoadUserInfo().Heading2;
                    break;
                case MdiAction.Heading3:
                    if (getRichText() != null)
                        getRichText().SelectionFont = UserInfo.LoadUserInfo().Heading3;
                    break;
                case MdiAction.Heading4:
                    if (getRichText() != null)
                        getRichText().SelectionFont = UserInfo.LoadUserInfo().Heading4;
                    break;
                case MdiAction.Bullet:
                    if (getRichText() != null)
                        ((RichTextBoxLinks.RichTextBoxEx)getRichText()).Bullet(false);
                    break;
                case MdiAction.Delete:
                    // Delete replaces the current selection with a blank string.
                    getRichText().SelectedText = English.BlankString;
                    break;
                case MdiAction.SelectAll:
                    getRichTextEx(false).SelectAll();
                    break;
                case MdiAction.Bookmark:
                    // The selection is trimmed, and a blank result adds no bookmark.
                    string selectedText = getRichText(true).SelectedText;
                    selectedText = selectedText.Trim();   
                    // didn't do anything if the word was null or blank
                    if (!(selectedText == null || selectedText == English.BlankString))
                    {
                        Bookmark atm = new Bookmark();
                        atm.Label = selectedText;
                        // The key is the row count before the new row is added, so a table with
                        // three bookmarks gives the new one key 3.
                        atm.Key = Program.AppMainForm.data.Bookmarks.Rows.Count;
                        // The position and page GUID come from the active child window; its Page
                        // must be a classPageNote for the cast to succeed.
                        atm.Position = Program.AppMainForm._CORE_GetActiveChild().LinePosition();
                        atm.Guid = ((classPageNote)Program.AppMainForm._CORE_GetActiveChild().Page).GUID;
                        atm.Category = "Current Page";
                        atm.Type = 1;
                        // The values are passed in the column order of the Bookmarks table, and
                        // then the whole table is written to BookmarkFileName, so every bookmark
                        // is saved at once.
                        Program.AppMainForm.data.Bookmarks.Rows.Add(atm.Type, atm.Position, atm.Guid, atm.Key, atm.Label, atm.Category);
                        CoreUtilities.General.Serialize(Program.AppMainForm.data.Bookmarks, Program.AppMainForm.data.BookmarkFileName);
                    }
                    break;
                case MdiAction.DrawLine:
                    getRichTextEx(false).DrawBlackLine();
                    break;
                case MdiAction.CenterAlignment:
                    if (getRichText() != null)
                        getRichText().SelectionAlignment = HorizontalAlignment.Center;
                    break;
                case MdiAction.RightAlignment:
                    if (getRichText() != null)
                        getRichText().SelectionAlignment = HorizontalAlignment.Right;
                    break;
                case MdiAction.LeftAlignment:
                    if (getRichText() != null)
                        getRichText().SelectionAlignment = HorizontalAlignment.Left;
                    break;
                case MdiAction.StrikethroughText:
                    if (getRichText() != null)
                    {
                        CoreUtilities.General.FormatRichText(getRichText(), FontStyle.Strikeout);
                        update_RefreshFormatToolbars();
                    }
                    break;
                case MdiAction.InsertDate:
                    // The date is inserted using the date format stored in the user settings.
                    getRichTextEx(false).Date(UserInfo.LoadUserInfo().DateFormat);
                    break;
                case MdiAction.RefreshSubmissions:
                    // Only clears the flag; whatever rebuilds the submission list reads
                    // GLOBAL_UpdatingSubmissionList.
                    GLOBAL_UpdatingSubmissionList = false;
                    break;
                case MdiAction.AddLinkByName:
                    // oAdditional must be a string page name; CreateLink receives it with -1 and a
                    // blank final argument.
                    string createPage = (string)oAdditional;
                    CreateLink(createPage, -1, "");
                    break;
                case MdiAction.AddStringLink:
                    // The same string serves as both the link text and its target.
                    string stringLink = (string)oAdditional;
                    if (stringLink != null)
                        AddLink(stringLink, stringLink, LinkType.LinkToString, "");
                    break;
                case MdiAction.AddExternalLink:
                    
                    // The string in oAdditional is the link text; the file dialog starts in the
                    // user's Personal folder, and cancelling it adds no link.
                    string thisLink = (string)oAdditional;
                    if (thisLink != null)
                    {
                        openLinkFile.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        if (openLinkFile.ShowDialog() == DialogResult.OK)
                        {
                            String fileName = openLinkFile.FileName;

                            AddLink(thisLink, fileName, LinkType.File, "");
                        }
                    }
                    break;
                case MdiAction.ComboHistoryChanged:
                    if (comboHistory.Text != null && comboHistory.Text != "")
                    {
                        // When the history entry is not in the filtered TOC, the page is still
                        // opened, and then the notebook and section combos are set to that page's
                        // values and UpdateClearFilters runs, so the page the user chose is not
                        // hidden by the filter.
                        int FindHistoryInToc = listTOC.FindStringExact(comboHistory.Text);
                        if (FindHistoryInToc > -1) 
                        {
                           GoToPage(comboHistory.Text);
                        }
                        else
                        {
                          GoToPage(comboHistory.Text);
                          if (Page != null)
                          {
                              comboNotebook.Text = ((classPageNote)Page).Directory;
                              comboSection.Text = ((classPageNote)Page).Section; 
                              UpdateClearFilters();
                          }
                        }
                    }
                    break;
                case MdiAction.SelectFont:
                    if (getRichText() != null)
                    {
                        FontDialog fontDialogMain = new FontDialog();
                        fontDialogMain.ShowColor = true;
                        fontDialogMain.ShowEffects = true;
                        // The selection start and length are saved before the dialog opens; the
                        // dialog starts with the selection's font and applies both font and color
                        // on OK.
                        int start = getRichText().SelectionStart, length = getRichText().SelectedText.Length;
                        fontDialogMain.Font = CoreUtilities.General.SelectedFont(getRichText());
                        if (fontDialogMain.ShowDialog(  ) == DialogResult.OK)
                        {
                            getRichText().SelectionFont = fontDialogMain.Font;
                            getRichText().SelectionColor = fontDialogMain.Color;
                        }
                        // A non-empty selection is restored after the dialog closes, whether or
                        // not OK was chosen.
                        if (length > 0) getRichText().Select(start, length);
                    }
                    break;
                case MdiAction.RemovePage:
                    if (Page != null)
                    {
                        // The confirmation names the page, and DeletePage runs only on Yes.
                        if (NewMessage.Show(English.Caution, (English.AreYouSure + " (" + ((classPageNote)Page).Page +")"),MessageBoxButtons.YesNo,null) == DialogResult.Yes)
                        {
                            DeletePage();
                        }
                    }
                    break;

                case MdiAction.AddPage:
                    // Adds a Note page with no extra data; the overload below passes 0 as its
                    // third argument.
                    UserInterface_AddPage(null, pagetype.Note);
                    break;

                #region editPage
                case MdiAction.EditPage:
                    //save in case of new selection of rich text
                    TestSaves();
                    // Pop up page to edit the selected items name
                    fAddPage editPage = new fAddPage();
                    // The add-page dialog is reused for editing, with its keyword, link and star
                    // controls hidden and a warning help message shown.
                    editPage.Text = English.EditPage;
                    editPage.helpPanel1.HelpMessage = English.AreYouSure2;
                    editPage.helpPanel1.SetAsWarning();
                    editPage.keyLabel.Visible = false;
                    editPage.keyLink.Visible = false;
                    editPage.keyWords.Visible = false;
                    editPage.label3.Visible = false;
                    // The property grid must hold a page object for these casts to succeed.
                    classPageMiddle editSelected = (classPageMiddle)propertyGrid1.SelectedObject;
                    editPage.stars1.Visible = false;
                    editPage.textPageName.Text = editPage.CurrentName = ((classPageNote)editSelected).Page;
                    editPage.PageType = ((classPageNote)editSelected).PageType;
                    editPage.PopulateGroupBox();
                    string pagetypedux = EnumDescConverter.GetEnumDescription(((classPageNote)editSelected).PageType);
                    editPage.SetSelectedButton(pagetypedux);
                    if (editPage.ShowDialog() == DialogResult.OK)
                    {
                        // The name before the edit is passed to UpdatePageTable along with the
                        // edited page.
                        string oldName = ((classPageNote)editSelected).Page;
                        ((classPageNote)editSelected).Page = editPage.textPageName.Text;
                        if (((classPageNote)editSelected).PageType != editPage.PageType)
                        {
                            ((classPageNote)editSelected).PageType = editPage.PageType;
                            // A page type change replaces the grid's object with a new one of the
                            // new type, so editSelected is pointed at that object before the
                            // template and page-view refresh steps.
                            propertyGrid1.SelectedObject = _Header.GetNewObjectByPageTypeAndCopy(editSelected);
                            editSelected = (classPageMiddle)propertyGrid1.SelectedObject;
                            // hack to make templates appear when going from non-templates to templates
                            LoadTemplate(editSelected);
                            // hack to make sure page visual really appears when going from another page type to template page type
                            if (((classPageNote)editSelected).PageType == pagetype.Template)
                                update_AfterGoingToAPage(editSelected, ((classPageNote)editSelected).Page);
                            else
                                update_AfterGoingToAPage(editSelected);
                        }
                        // Every confirmed edit marks the page unsaved, updates its index row,
                        // refreshes the toolbar and resets the window caption.
                        PageSaved = false;
                        Main.data.UpdatePageTable((classPageMiddle)propertyGrid1.SelectedObject, true, oldName, false);
                        Main.UpdateMainToolStrip(editSelected);
                        this.Caption = ((classPageNote)editSelected).Page;
                    }
                    break;
                #endregion

                case MdiAction.Cut:
                    if (getRichText().SelectedText != null)
                        getRichText().Cut();
		            break;
                case MdiAction.Copy:
                    object rtf;
                    // The branch is chosen by the exact runtime type, so a subclass that is not
                    // listed here falls through to the visual page or combo box branches.
                    rtf = getRichText();

                    if (rtf.GetType() == typeof(RichTextBoxLinks.RichTextBoxEx) || rtf.GetType() == typeof(RichTextBox) || rtf.GetType() == typeof(VisualDeskLibrary.RichTextFull))
                    {
                        RichTextBox textbox = (RichTextBox)rtf;
                        // The three rich text types are all handled as RichTextBox, and Copy runs
                        // only when there is selected text.
                        if (textbox.SelectedText != null && textbox.SelectedText != English.BlankString)
                            textbox.Copy();
                        textbox = null;
                    }
                    else if (page_Visual != null && page_Visual.getRichText() != null)
                    {
                        page_Visual.getRichText().Copy();
                       
                    }
                    else if (rtf.GetType() == typeof(ComboBox))
                    {
                        ComboBox comboTemp = (ComboBox)rtf ;
                        if (comboTemp.Text != null && comboTemp.Text != English.BlankString)
                        {
                            // For a combo box, the clipboard is cleared and then given its
                            // selected text as plain text.
                            Clipboard.Clear();
                            Clipboard.SetData(DataFormats.Text, comboTemp.SelectedText);
                        }
                    }
                    break;
		          case MdiAction.Paste:
                    object rat_tez;
                    rat_tez = null;
                    // Paste uses the same type dispatch as Copy; a combo box has its selection
                    // replaced by the clipboard text cast to a string.
                    rat_tez = getRichText();

                    if (rat_tez.GetType() == typeof(RichTextBoxLinks.RichTextBoxEx) || rat_tez.GetType() == typeof(RichTextBox) || rat_tez.GetType() == typeof(VisualDeskLibrary.RichTextFull))
                    {
                        RichTextBox textbox = (RichTextBox)rat_tez;
                        textbox.Paste();
                        textbox = null;
                    }
                    else if (page_Visual != null && page_Visual.getRichText() != null)
                    {
                        page_Visual.getRichText().Paste();
                    }
                    else if (rat_tez.GetType() == typeof (ComboBox))
                    {
                        ComboBox comboTemp = (ComboBox)rat_tez;
                        comboTemp.SelectedText = (string)Clipboard.GetData(DataFormats.Text);
                    }
                    break;
                case MdiAction.FindPage:
                    // Opens the find-page dialog modally.
                    fFindPage findPage = new fFindPage();
                    findPage.ShowDialog();
                    break;
                case MdiAction.GoToNextOccWord:
                    bool foundOccurance = false;
                    if (oAdditional != null)
                    {
                        // The search starts one character past the current selection start, so
                        // repeated calls move forward: with the caret at 10 the search begins at
                        // 11.
                        int startSearch = richText.SelectionStart;
                        // Both the word and the page text are lowercased, which makes the search
                        // case-insensitive.
                        string pWord = oAdditional.ToString().ToLower();
                        string pPage = richText.Text;
                        pPage = pPage.ToLower();
                        try
                        {
                            // With the caret at the end of the text, the start index is one past
                            // the length and IndexOf throws; the empty catch leaves foundOccurance
                            // false, so the no-word message is shown.
                            int intIndex = pPage.IndexOf(pWord, startSearch + 1);
                            if (intIndex > -1)
                            {
                                richText.SelectionStart = intIndex;
                                richText.SelectionLength = pWord.Length;
                                foundOccurance = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (!foundOccurance)
                    {
                        NewMessage.Show(English.NoWord);
                    }
                    break;
                case MdiAction.ShowWordNumber:
                    string msgstr = "";
                    // A Template page reports its total count and also the selected note's count
                    // when a note's rich text control exists; every other page reports only its
                    // total.
                    if (((classPageNote)Page).PageType == pagetype.Template)
                    {
                        if (getRichText() != null)
                        {
                            int notewordcount = RichTextBoxLinks.RichTextBoxEx.WordCount(getRichText().Text);
                            msgstr = string.Format("Total Words =  {0}, Selected Note Words = {1}", Page.WordCount().ToString(), notewordcount.ToString());
                        }
                        else
                        {
                            msgstr = string.Format("Words =  {0}", Page.WordCount().ToString());
                        }
                    }
                    else
                    {
                        msgstr = string.Format("Words =  {0}", Page.WordCount().ToString());
                    }
                    NewMessage.Show (msgstr);
                    break;
                case MdiAction.FindInPages:
                    // The wait cursor is shown for the whole search of the pages listed in listTOC
                    // for the text filter; RefreshTOC reaches this case too.
                    this.Cursor = Cursors.WaitCursor;
                    SearchText.SearchRtfForWord(comboTextFilter.Text, null, listTOC);
                    this.Cursor = Cursors.Default;
                    break;
                case MdiAction.Menu_Bookmark:
                    // Flips the bookmark panel's visibility.
                    if (panelBookmark.Visible == false)
                    {
                        panelBookmark.Visible = true;
                    }
                    else
                    {
                        panelBookmark.Visible = false;
                    }
                    break;
                case MdiAction.KeyWordWindow:
                    FormKey keyForm = new FormKey();
                    UserInfo info = UserInfo.LoadUserInfo();
                    // The keyword form reopens at the size saved from its last use.
                    if (info.KeywordFormSize != null)
                        keyForm.Size = info.KeywordFormSize;
                    classPageNote note = new classPageNote((classPageNote)propertyGrid1.SelectedObject);
                    int index = 0; 
                    if (keyForm.ShowDialog() == DialogResult.OK)
                    {
                        // find empty slot
                        for (index = 0; index < 10; index++)
                        {
                            if (note.Keywords[index] == null || note.Keywords[index] == "")
                            {
                                break;
                            }
                        }
                        int kCtrlCount = keyForm.tree_StringControl1.NumberOfSelected;
                        // Starting at slot 7, three selected keywords give 10 and are refused,
                        // while two fill slots 7 and 8.
                        if (index + kCtrlCount >= 10)
                        {
                            NewMessage.Show(English.MaxKeywords);
                        }
                        else
                        {
                            // slot is at index, correct by -1 for atuo increment in for loop
                            index--; 
                            for (int i = 0; i < kCtrlCount; i++)
                            {
                                index++;
                                note.Keywords[index] = keyForm.tree_StringControl1.SelectedStrings[i];
                            }
                        }
                    }
                    // These updates run even if the dialog was cancelled; the user settings are
                    // loaded again just before the form size is saved, so only that field changes.
                    Main.UpdateMainToolStrip(note);
                    Main.data.UpdatePageTable((classPageMiddle)Page, false);
                    propertyGrid1.Refresh();
                    this.PageSaved = false;
                    info = UserInfo.LoadUserInfo();
                    info.KeywordFormSize = keyForm.Size; 
                    UserInfo.SaveUserInfo(info);
                    break;
                
                case MdiAction.BooksmarkPanelHasBeenClosed:
                    if (oAdditional != null)
                    {
                        // Works like the index panel case: the bool sets the bookmark splitter,
                        // panel, button and menu check, and the bookmarks are reloaded while
                        // panelBookmark is visible.
                        bool BPNvisible = (bool)oAdditional;
                        splitter2.Visible = BPNvisible;
                        panelBook2.Visible = BPNvisible;
                        if (panelBookmark.Visible == true)
                        {
                            UpdateBookmarks();
                        }
                        buttonBookmark.Checked = BPNvisible;
                        Main.bookmarksToolStripMenuItem.Checked = BPNvisible;
                    }
                    break;
                #endregion

                case MdiAction.FilterOnKeyword:
                    {
                        // Unsaved changes are handled first; the keyword list is filled when it
                        // holds two items or fewer, and then the combo's text is set to the
                        // keyword passed in.
                        TestSaves();
                        if (oAdditional != null)
                        {
                            if (comboKeyword.Items.Count <= 2)
                            {
                                FillKeywordDropwdown();
                            }
                            comboKeyword.Text = (string)oAdditional;
                        }
                    } break;
            }
            // Mono raises no TextChanged for a change of formatting alone, so these mark the page unsaved.
            if (actionType >= MdiAction.BoldText && actionType <= MdiAction.Heading4 || actionType >= MdiAction.CenterAlignment && actionType <= MdiAction.StrikethroughText || actionType == MdiAction.SelectFont)
                PageSaved = false;
        }
        /// <summary>
        /// Runs the base one-argument handler, then the three-argument handler with null data and
        /// bRemote false, so the base three-argument handler runs as well.
        /// </summary>
        public override void _CORE_HandleUserInterfaceAction(MdiAction actionType)
        {
            base._CORE_HandleUserInterfaceAction(actionType);
            this._CORE_HandleUserInterfaceAction(actionType, null, false);
        }
        /// <summary>
        /// Treats the action as local, passing bRemote false.
        /// </summary>
        public void _CORE_HandleUserInterfaceAction(MdiAction actionType, object oAdditional)
        {
            this._CORE_HandleUserInterfaceAction(actionType, oAdditional, false);
            
        }
        /// <summary>
        /// After a delete, the view moves to the first page in the filtered list, or stays put if
        /// the list is empty.
        /// </summary>
        public void GoToNewPageAfterDelete()
        {
            this._CORE_HandleUserInterfaceAction(MdiAction.First_PAGE);
        }
        /// <summary>
        /// Adds a page using 0 as the third argument of the fuller overload.
        /// </summary>
        public override void UserInterface_AddPage(object oAdditional, pagetype pageType)
        {
            this.UserInterface_AddPage(oAdditional, pageType,0);
        }
         #endregion
    }
}
