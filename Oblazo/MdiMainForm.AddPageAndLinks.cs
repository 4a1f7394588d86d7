/*
 * Handles adding pages, creating and following links, building filter strings and the editor
 * window's toolbar, combo box, context menu and property grid events. Most button handlers only
 * forward an MdiAction to _CORE_HandleUserInterfaceAction, which does the real work.
 * UserInterface_AddPage builds a page from the fAddPage dialog, registers it with the data layer
 * and moves to it. It then applies a template and, for a visual page started from the wizard,
 * seeds its canvas. A link is saved as a LinkTableRecord whose key is written into the rich text,
 * and a click parses that key back, looks up the record and acts on its LinkType. Handlers share
 * PageSaved, the page selected in propertyGrid1 and GLOBAL_ flags that make some handlers skip
 * their work while the flag is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using namespaceLogs;
using Incentives;
using messageCenterTool;
using ObjectViewPanel;
using RichBoxLinks;
using DrawingTest;
using HistorySystem;
using WriteThinker;
using Microsoft.Win32;
using Oblazo.Properties;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using CoreUtilities;

namespace Oblazo
{
    public partial class MdiMainForm : fMdiBase
    {
        #region Constructors

        /// <summary>
        /// Creates a new page. Special set to 1 runs the story wizard, and a non-null oAdditional
        /// skips the dialog. The dialog's type, stars and keywords are still read when it is not
        /// shown.
        /// </summary>
        public override void UserInterface_AddPage(object oAdditional, _Header.pagetype pageType, int Special)
        {
            // Adding stops with the NotRegistered message only when the page index already has
            // more rows than Soberance and _CORE_TestFlooding returns false.
            if ((Main.data.pageIndex.Rows.Count > Soberance) && !Main._CORE_TestFlooding())
            {
                NewMessage.Show(English.NotRegistered);
                return;

            }
            // The dialog starts with a default name and with the button for the requested type
            // selected, found by the type's enum description text.
            fAddPage addPage = new fAddPage();
            
            addPage.textPageName.Text = English.NewPage;
            addPage.PopulateGroupBox();
            string s = EnumDescConverter.GetEnumDescription(pageType);

            addPage.PageType = pageType;
            addPage.Text = English.AddPage;
            addPage.SetSelectedButton(s);

            bool bAutomaticallyClose = false;

            if (oAdditional != null)
            {
                bAutomaticallyClose = true;

            }

            // The || short-circuits, so when oAdditional is set ShowDialog is never called. When
            // the dialog does show, any result other than OK ends the method without creating a
            // page.
            if (bAutomaticallyClose || addPage.ShowDialog() == DialogResult.OK)
            {
                Main.Cursor = Cursors.WaitCursor;
              
                // The page currently in the property grid supplies the default notebook and
                // section. With no page selected, the layout's first notebook and that notebook's
                // first section are used instead.
                classPageMiddle previousPage = (classPageMiddle)propertyGrid1.SelectedObject;
                if (previousPage == null)
                {
                    previousPage = new classPageMiddle();

                    //if there is no previous page then get the default notebook
                    Layout thisLayout = Oblazo.Layout.LoadLayout();
                    if (thisLayout.Notebooks[0] != null)
                    {
                        previousPage.Directory = thisLayout.Notebooks[0].ToString();
                        if (thisLayout.Sections(previousPage.Directory) != null && thisLayout.Sections(previousPage.Directory).Length > 0)
                        {
                            // The notebook's first section.
                            previousPage.Section = thisLayout.Sections(previousPage.Directory)[0];
                        }
                    }
                    else
                    {
                        previousPage.Directory = English.BlankString;
                        previousPage.Section = English.BlankString;
                    }
                }

                string sNotebook = ((classPageNote)previousPage).Directory;
                string sSection = ((classPageNote)previousPage).Section;

                // The filter combo boxes override the defaults. The section is only taken from
                // comboSection when a notebook is also chosen. For example, notebook "Stories"
                // with a blank section keeps the previous page's section.
                if (comboNotebook.Text != "")
                {
                    sNotebook = comboNotebook.Text;

                    if (comboSection.Text != "")
                    {
                        sSection = comboSection.Text;
                    }
                }

                TestSaves();

                classPageMiddle p;


                // The page file goes in the directory for the user's device label and gets a name
                // that does not yet exist there.
                _Header.devicetype d = UserInfo.LoadUserInfo().DeviceLabel;

                string sNewFileName = CoreUtilities.General.MakeUniqueFileNameForDirectory(Program.AppMainForm.paths.PagePathComplete(d), "File", "xml", 10, 100);
                try
                {
                    // The dialog's choice of type wins over the argument. If reading it throws,
                    // the error is logged and the argument's type is kept.
                    pageType = addPage.PageType;

                }
                catch (Exception ex)
                {
                    namespaceLogs.Logs.LineF("Add Page - exception when adding page - {0}", ex.ToString());
                }

                p = _Header.GetNewObjectByPageType(pageType);

                p.Directory = sNotebook;
                p.Section = sSection;

                p.DeviceType = d;
                p.Stars = addPage.stars1.GetStars();

                // Only the first keyword slot is filled, and only when the dialog's keyword text
                // is not empty.
                if (addPage.keyWords.Text != "")
                {
                    p.Keywords[0] = addPage.keyWords.Text;
                }

                if (oAdditional != null)
                {
                    // Without the dialog there is no typed name, so a unique name based on
                    // Untitled is made.
                    p.Page = GenerateUniquePageName(English.Untitled);

                }
                else
                {
                    p.Page = addPage.textPageName.Text;

                }

                p.FileName = sNewFileName;


                propertyGrid1.SelectedObject = p;

                richText.Text = "";
                richText.Font = UserInfo.LoadUserInfo().DefaultFont;

                // The editor is cleared with PageSaved false. PageSaved becomes true again once
                // GoToPage has loaded the new page, so the page starts as saved until a template
                // or the wizard changes it.
                PageSaved = false;

                string resultStoryTitle="My Title";

                string resultLinkPath="";

                // Wizard mode takes the story title as the basis of the page name and sets its
                // status to "Writing". The link path it returns later decides the first canvas
                // note.
                if (Special == 1)
                {
                    fWizard wizard = new fWizard();
                    wizard.WizardStory(out resultStoryTitle, out resultLinkPath);
                    p.Page = GenerateUniquePageName(resultStoryTitle);
                    p.Status = "Writing";
                }

                // The page row is added under its device-specific file path before navigation, so
                // GoToPage can find the page by name.
                Program.AppMainForm.data.AddPageRow(p, fMain.FixPageFileName(p.FileName, p.DeviceType));
                // A window that had no page to show gets its tabs back.
                if (IsInvalid)
                    InvalidateForm(false);
                
                GoToPage(((classPageNote)p).Page, -1, true);
                PageSaved = true;
                Main.Cursor = Cursors.Default;

                // Image pages have no text editor to focus.
                if (((classPageNote)p).PageType != _Header.pagetype.image)
                {
                    richText.Focus();
                }

                // Runs after navigation. LoadTemplate only fills the editor if it is still empty.
                LoadTemplate(p);

                // Logs event code 1 for a new page. This file also uses 2 for delete, 3 for
                // Retired, 4 for Finished and 9 for adding a link.
                EventTable.Add(((classPageNote)p).Page, ((classPageNote)p).PageType.ToString(), 0, 0, 1);

                // A visual page gets a fresh canvas, and the default visual desk colour is applied
                // to both the page and the canvas.
                if (((classPageNote)p).PageType == _Header.pagetype.visual)
                {
                    Control[] f = panelPageTextOrOther.Controls.Find("VisualDesk", true);
                    if (f != null && f.Length > 0)
                    {
                        (f[0] as VirtualDesktop).NewCanvas("if a visual page then clear it");
                        Page.BackgroundColor = defaultVisualDeskColor();
                        (f[0] as VirtualDesktop).Canvas.BackColor = Page.BackgroundColor;

                        // The wizard's canvas opens with a notes shape holding the link path, or a
                        // subject prompt when there is no path. Three fixed notes are then added
                        // at set coordinates. PageSaved goes false so the seeded canvas counts as
                        // an unsaved change.
                        if (Special==1)
                        {
                            ((classPageNote)Page).Started = true;
                            if (resultLinkPath != null && resultLinkPath != "")
                            {
                                (f[0] as VirtualDesktop).AddRemoteNote(resultStoryTitle, false, DrawingTest.Appearance.shapetype.notes, 10, 400, "Link details", "classic", false, resultLinkPath);
                            }
                            else
                            {
                                (f[0] as VirtualDesktop).AddRemoteNote(resultStoryTitle, false, DrawingTest.Appearance.shapetype.subject, 10, 400, "Write your story here or right-click on the canvas to add ideas and more", "classic", false, "");
                            }

                            (f[0] as VirtualDesktop).AddRemoteNote("Research Details", false, DrawingTest.Appearance.shapetype.timeline, 10, 225, null, DrawingTest.Appearance.appearanceType.small.ToString(), false, "");
                            (f[0] as VirtualDesktop).AddRemoteNote("My Story Arc", false, DrawingTest.Appearance.shapetype.stars, 300, 10, "", DrawingTest.Appearance.appearanceType.small.ToString(), true, "");
                            (f[0] as VirtualDesktop).AddRemoteNote("Storyboard", false, DrawingTest.Appearance.shapetype.timeArrows, 300, 120, "", DrawingTest.Appearance.appearanceType.detailed.ToString(), true, "");
                            this.PageSaved = false;
                            Program.AppMainForm.UpdateMainToolStrip(this.Page);



                        }
                    }
                }

            }

            
        }

        #endregion
        #region Link Code
        /// <summary>
        /// Logs event 9 against the current page and stores the link record, whose table returns
        /// the new key as a string. The table is saved at once. The key is inserted into the editor
        /// at the caret when asked. The key must parse as an int, or int.Parse throws
        /// FormatException.
        /// </summary>
        public int AddLink(string sTitle, string sFileName, LinkType linkType, string sSource, bool bUpdateRichEdit, int nBookmarkKey)
        {
            EventTable.Add(((classPageNote)this.Page).Page, "", 0, 0, 9);

            LinkTableRecord l = new LinkTableRecord();
            l.sFileName = sFileName;
            l.sText = sTitle;
            l.linkType = linkType;
            l.nBookmarkKey = nBookmarkKey;
            l.sSource = sSource;

            
            string s = Main.data.linkTable.AddLinkTableRecord(l);
            Main.data.linkTable.Save();

            if (bUpdateRichEdit)
            {
                int sel = richText.SelectionStart;
                richText.InsertLink(sTitle, s, sel);

            }
            return int.Parse(s);
        }

        /// <summary>
        /// The common case: the link is always inserted into the editor and has no bookmark (-1).
        /// The returned key is discarded.
        /// </summary>
        public void AddLink(string sTitle, string sFileName, LinkType linkType, string sSource)
        {
            int result = AddLink(sTitle, sFileName, linkType, sSource, true, -1);
        }

        public void UpdateSubmissionList()
        {
            submissionMainControl1.UpdateSubmissionList(this.Page);
        }

        #endregion



        #region Submission Code

        void UpdateSubmissionCounts()
        {
        }

        #endregion


        /// <summary>
        /// An invalid form hides the tab control. UserInterface_AddPage calls this with false to
        /// show the tabs again.
        /// </summary>
        public override void InvalidateForm(bool bInvalidate)
        {
            tabControl1.Visible = !bInvalidate;
            IsInvalid = bInvalidate;
        }

        #region Query Code

        public string BuildFilter(string sText, string sCOlumn, string sFINALFilter)
        {
            return BuildFilter(sText, sCOlumn, sFINALFilter, "=");
        }


        /// <summary>
        /// Appends "(column op value)" to the filter, joined by " AND ". sTest is inserted as it
        /// is, so callers quote strings themselves. Values '' , **, empty and 'All' add nothing.
        /// For example, "'Poem'" on column Type with an empty filter gives "(Type = 'Poem')".
        /// Adding "3" on Stars then gives "(Type = 'Poem') AND (Stars = 3)".
        /// </summary>
        private string BuildFilter(string sTest, string sColumn, string sFINALFilter, string sCompare)
        {
            if (sTest != "''" && sTest != "**" && sTest != "" && sTest != "'All'")
            {
                string And = "";
                if (sFINALFilter != "")
                {
                    And = " AND ";
                }

                sFINALFilter = sFINALFilter + And + "(" + sColumn + " " + sCompare + " " + sTest + ")";
            }
            return sFINALFilter;
        }

        #endregion

        #region MainToolstip Code

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.INDEX);
        }

        #endregion


        #region Navigation Code

        #region Click Events
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.PREV);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.NEXT);
        }

        private void buttonLast_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HOME);
        }

        /// <summary>
        /// Passes the opposite of the menu item's current check without changing it.
        /// ClickIndexButton flips the check first and passes the new value, so both ask for the
        /// same target state.
        /// </summary>
        private void buttonHideIndex_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HIDEINDEX, !Main.tableOfContentsToolStripMenuItem.Checked);
        }

        public void ClickIndexButton()
        {
            Main.tableOfContentsToolStripMenuItem.Checked = !Main.tableOfContentsToolStripMenuItem.Checked;
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HIDEINDEX, Main.tableOfContentsToolStripMenuItem.Checked);
        }
        #endregion
        #endregion
        #region Page Based Methods

        /// <summary>
        /// The template is the page saved under the name the user set for this page type. Image
        /// pages get nothing. Text in a template is only copied when the editor is still empty, so
        /// existing text is never overwritten.
        /// </summary>
        private void LoadTemplate(classPageMiddle page)
        {
            string s = UserInfo.LoadUserInfo().GetPageTemplateName(page.PageType);
            if (s != null && s != English.BlankString)
            {
                if (!page.IsTable() && !page.IsImage())
                {
                    classPageMiddle p = Data.GoToPage(s);
                    if ((p != null) && (richText.Text == English.BlankString))
                    {
                        richText.Rtf = p.RichText;
                    }
                }
                else if (page.IsTable())
                {
                    // The template named for a table type is cast to classPageTable, so the
                    // template must itself be a table page. One that no longer exists is skipped.
                    classPageTable p = (classPageTable)Data.GoToPage(s);
                    // A template name that no longer resolves to a page leaves the table page
                    // untouched.
                    if (p == null)
                        return;
                    // The template's data set is copied into the current table page, which makes
                    // the page unsaved.
                    table.OpenTable(p);
                    ((classPageTable)(this.Page)).setDataSet(p.getDataSet());

                    this.PageSaved = false;

                    if (((classPageNote)this.Page).ShowRichEditPartial())
                    {
                        if (richText.Text == English.BlankString)
                        {
                            richText.Rtf = p.RichText;
                        }
                    }
                }
            }
        }

        #endregion

        #region Filter Code
        /// <summary>
        /// Shared TextChanged handler for the filter combo boxes. A notebook change rebuilds the
        /// section list from the layout. Clearing the notebook empties the list but leaves
        /// comboSection's enabled state unchanged. Every call, including from comboAdvanced and
        /// comboTextFilter, forwards FILTERTEXTCHANGED.
        /// </summary>
        private void comboTextFilter_TextChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ComboBox) && ((ComboBox)sender).Name != "comboAdvanced" && ((ComboBox)sender).Name != "comboTextFilter")
            {
                if (((ComboBox)sender).Name == "comboNotebook")
                {
                    comboSection.Items.Clear();
                    if (comboNotebook.Text != "")
                    {
                        Layout l = new Layout();
                        l = Oblazo.Layout.LoadLayout();
                        comboSection.Items.AddRange(l.Sections(comboNotebook.Text));
                        comboSection.Enabled = true;
                    }
                }
            }

            _CORE_HandleUserInterfaceAction(_Header.MdiAction.FILTERTEXTCHANGED);
        }
        #endregion

        #region Easter Egg Methods

        private void buttonRandom_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.RANDOMPAGE);
        }
        #endregion
        #region Richedit Editing Methods

        private void buttonBold_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.BOLD);
        }

        private void buttonItalic_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.ITALIC);
        }

        private void buttonUnderline_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.UNDERLINE);
        }

        private void buttonBullet_Click(object sender, EventArgs e)
        {
        }

        private void buttonLine_Click(object sender, EventArgs e)
        {
        }

        private void buttonHeading1_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HEADING1);
        }

        private void buttonHeading2_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HEADING2);
        }

        private void buttonHeading3_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HEADING3);
        }

        private void buttonHeading4_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HEADING4);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TestSaves only runs on a switch to a tab other than the first while a visual page
            // exists. Submissions are saved on every switch.
            if (tabControl1.SelectedIndex != 0 && this.page_Visual != null)
            {
                // this updates the visual page when exiting from one of the tabs
                TestSaves();
            }

            try
            {
                submissionMainControl1.Save();
            }
            catch (Exception)
            {
                Main.log.ToLog("submissionMainControl1.Save() caused an exception in SelectedIndexChanged on tabControl1");
            }
        }

        #endregion

        #region LinkMethods
        #region link text event handlers

        private void listSubs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GLOBAL_UpdatingSubmissionList)
            {
            }
        }

        private void listDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion



        /// <summary>
        /// Parse turns the clicked link text into a link table key, or null for an invalid link.
        /// Ctrl-click adds an advanced link instead of following it. Shift-click opens a new
        /// window. Each modifier flag is reset after use.
        /// </summary>
        private void richTextLinkHasBeenClicked(string LinkText, bool bForceNewWindow)
        {
            try
            {
                string sLink = LinkText;
                //Parse the link
                sLink = richText.Parse(sLink);
                if (sLink != null)
                {

                    if (this.bControlKeyPressed)
                    {
                        this.AddAdvancedLink(_Header.operationType.ADD, int.Parse(sLink));
                        this.bControlKeyPressed = false;
                        PageSaved = false;
                    }
                    else if (bShiftKeyPressed)
                    {
                        PageSaved = false;
                        LinkClicked(sLink, true);
                        bShiftKeyPressed = false;
                    }
                    else if (bForceNewWindow)
                    {
                        LinkClicked(sLink, true);
                    }
                    else
                    {
                        LinkClicked(sLink, false);
                    }
                }
                else
                {
                    NewMessage.Show(English.LINK_INVALID);
                }
            }
            catch (Exception ex)
            {
                NewMessage.Show(ex.ToString());
            }
        }

        private void richText_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            richTextLinkHasBeenClicked(e.LinkText, false);
        }




        /// <summary>
        /// Looks the record up by key. A lookup error is logged and reported in the status bar.
        /// </summary>
        private void LinkClicked(string sLink, bool bOpenInNewWindow)
        {
            try
            {
                Main.UpdateStatusBar("Loading Link...");
                LinkClicked(sLink, bOpenInNewWindow, Program.AppMainForm.data.linkTable.GetLinkTableRecord(sLink), bOpenInNewWindow);
            }
            catch (Exception dsd)
            {
                ToLog(dsd.ToString()+"LinkClicked");
                Main.UpdateStatusBar(fMain.statusbarStatus.ERRORUSINGLINK);
            }
        }

        /// <summary>
        /// Only bNewWindow decides between windows, and only for INTENTPAD links. PAGE links always
        /// open in a popup.
        /// </summary>
        private void LinkClicked(string sLink, bool bOpenInNewWindow, LinkTableRecord record, bool bNewWindow)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                ToLog(sLink + " traveled ");
                if (record != null)
                {
                    int iBookmark = record.nBookmarkKey;
                    int iReturnPosition = -1;
                    // A bookmark key of -1 means no bookmark. Otherwise the position comes from
                    // that bookmark's row. A missing row throws and ends up in the catch below.
                    if (iBookmark == -1)
                    {
                        iReturnPosition = -1;
                    }
                    else
                    {
                        iReturnPosition = (int)Main.data.Bookmarks.Rows.Find(iBookmark)[Data.BookmarkFields.POSITION];
                    }

                    // Position 0 is treated as no position. For example, a bookmark stored at 0
                    // still gives -1.
                    if (iReturnPosition == 0)
                    {
                        iReturnPosition = -1;
                    }

                    switch (record.linkType)
                    {
                        case LinkType.PAGE:


                            {

                                // For PAGE and INTENTPAD links, sFileName holds the target page's
                                // GUID, which is turned back into a page name.
                                string sPageName = Data.GetPageNameByGUID(record.sFileName, true);
                                classPageMiddle previousPage = Data.GoToPage(sPageName);
                                bool bAlreadyOpen = false;


                                // An open popup with the same title and type is reloaded and
                                // brought forward instead of opening a second one.
                                foreach (Form f in Application.OpenForms)
                                {
                                    if ((f.Text == ((classPageNote)previousPage).Page) && (f.GetType() == typeof(fLinkPopup)))
                                    {
                                        f.Activate();
                                        fLinkPopup lp = f as fLinkPopup;
                                        lp.LoadPage(previousPage, iReturnPosition);
                                        bAlreadyOpen = true;
                                    }
                                }
                                if (bAlreadyOpen == false)
                                {
                                    // New popups open with the autoletter button hidden.
                                    fLinkPopup link = new fLinkPopup();
                                    link.toolStripAutoletter.Visible = false;
                                    link.LoadPage(previousPage, iReturnPosition);
                                    link.Show();
                                }
                            }


                            break;
                        case LinkType.INTENTPAD:

                            {
                                string sPageName = Data.GetPageNameByGUID(record.sFileName, true);

                                // If the GUID no longer matches a page, nothing happens.
                                if (sPageName != null)
                                {
                                    if (bNewWindow)
                                    {
                                        Main.OpenNewWindow(sPageName, iReturnPosition, false);
                                    }
                                    else
                                    {
                                        GoToPage(sPageName, iReturnPosition, false);
                                    }

                                }
                            }


                            break;
                        case LinkType.ANYFILE:

                            // When the file is gone, the user can search for it. On OK the record
                            // is repointed and the link table saved, but the file is not opened
                            // this time.
                            if (System.IO.File.Exists(record.sFileName))
                            {
                                CoreUtilities.General.OpenDocument(record.sFileName, "");
                            }
                            else
                            {
                                fLinkSearchPopup f = new fLinkSearchPopup();
                                f.label1.Text = string.Format(f.label1.Text, record.sText, record.sFileName, ((classPageNote)Page).Page);
                                f.sSourceFileName = record.sFileName;
                                f.sSourceTitle = record.sText;
                                if (f.ShowDialog() == DialogResult.OK)
                                {
                                    record.sFileName = f.sFoundFileName;

                                    Main.data.linkTable.SetLinkTableRecord(record.sKey, record);
                                    Main.data.linkTable.Save();
                                }
                            }

                            break;
                        case LinkType.WEBLINK:

                            // Web links open the stored address in the system's browser.
                            CoreUtilities.General.OpenDocument(record.sFileName, "");
                            break;
                        // UNKNOWN and any other type do nothing.
                        case LinkType.UNKNOWN:
                            break;

                        default:
                            break;

                    }

                }
            }

            catch (Exception g)
            {
                ToLog(g.ToString());
                this.Main.UpdateStatusBar(fMain.statusbarStatus.ERRORUSINGLINK);
            }

            // Placed after the catch, so both cursors are reset on failure as well as on success.
            this.Cursor = Cursors.Default;
            Main.Cursor = Cursors.Default;

        }

        #endregion


        #region Superscript - subscript


        private void buttonSuperscript_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.SUPER);
        }

        private void buttonStrikeout_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.STRIKE);

        }

        private void buttonCenter_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.CENTRE);
        }

        private void buttonSubscript_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.SUB);
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.LEFT);
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.RIGHT);
        }

        private void buttonDate_Click(object sender, EventArgs e)
        {
            //the idea is that this will insert the current date and time into the richtextbox
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.DATE);
        }

        #endregion

        #region Market Code


        private void comboMarket_DropDown(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.SHOWPAGE);
        }

        private void propertySubmission_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
        }
        #endregion


        #region General Page

        private void richTextSubs_TextChanged(object sender, EventArgs e)
        {
            SubmissionChanged();
        }

        void SubmissionChanged()
        {
            SubmissionSaved = false;
            this.UpdateSubmissionCounts();
        }


        #endregion

        #region Contect Strip

        /// <summary>
        /// Backed by bInvalid and set by InvalidateForm.
        /// </summary>
        public override bool IsInvalid
        {
            get { return bInvalid; }
            set { bInvalid = value; }
        }

        /// <summary>
        /// Linking items are hidden when the menu opens on a control tagged "fullscreen", which
        /// also hides the full-screen item, or when the page is visual. The full-screen item is
        /// made visible again each time the menu opens.
        /// </summary>
        private void contextRichText_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bShowLinking = true;

            fullScreenEditorToolStripMenuItem.Visible = true;

            if ((sender as ContextMenuStrip).SourceControl.Tag != null)
            {
                if ((sender as ContextMenuStrip).SourceControl.Tag.ToString() == "fullscreen")
                {
                    bShowLinking = false;
                    fullScreenEditorToolStripMenuItem.Visible = bShowLinking;
                }
            }

            if (((classPageNote)this.Page).PageType == _Header.pagetype.visual)
            {
                bShowLinking = false;
            }

            contextCreateLink.Visible = bShowLinking;
            contextPageCombo.Visible = bShowLinking;
            contextFileLinkToolStripMenuItem.Visible = bShowLinking;
            contextWebLinkToolStripMenuItem.Visible = bShowLinking;
            advancedLinkingToolStripMenuItem.Visible = bShowLinking;

            toolStripSeparator18.Visible = bShowLinking;
            toolStripSeparator6.Visible = bShowLinking;
        }

        private void contextCreateLink_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.LINKTOPAGESELECTED, richText.SelectedText);
        }

        /// <summary>
        /// The flag stops contextPageCombo_SelectedIndexChanged from creating a link while the list
        /// is cleared and refilled. Names are read from the NAME column of the table-of-contents
        /// rows.
        /// </summary>
        private void contextPageCombo_DropDown(object sender, EventArgs e)
        {
            GLOBAL_AddPageLinkDrowDown = true;

            this.Cursor = Cursors.WaitCursor;
            contextPageCombo.Items.Clear();

            string[] valsPageNameList = new string[listTOC.Items.Count];

            for (int i = 0; i < listTOC.Items.Count; i++)
            {
                valsPageNameList[i] = ((DataRowView)listTOC.Items[i]).Row[Data.PageIndexFields.NAME].ToString();
            }

            contextPageCombo.Items.AddRange(valsPageNameList);
            this.Cursor = Cursors.Default;

            GLOBAL_AddPageLinkDrowDown = false;
        }

        /// <summary>
        /// The combo shows page names from this form's view, sorted.
        /// </summary>
        public void FillComboWithPages(ComboBox combo)
        {
            combo.Sorted = true;
            combo.DisplayMember = Data.PageIndexFields.NAME;
            combo.DataSource = thisFormsView;
        }

        private void contextPageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real pick, outside the refill and with a non-empty name, creates a page link.
            if (!GLOBAL_AddPageLinkDrowDown && contextPageCombo.Text != "")
            {
                _CORE_HandleUserInterfaceAction(_Header.MdiAction.LINKTOPAGESELECTED, contextPageCombo.Text);
            }
        }

        private void contextWebLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A web or file link needs text in the editor and a selection that differs from
            // English.BlankString.
            if (richText.Text != null && richText.Text != "")
            {
                if (richText.SelectedText != English.BlankString)
                {
                    _CORE_HandleUserInterfaceAction(_Header.MdiAction.LINKWEBLINK, richText.SelectedText);
                }
            }
        }

        private void contextFileLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (richText.Text != null && richText.Text != "")
            {
                if (richText.SelectedText != English.BlankString)
                {
                    _CORE_HandleUserInterfaceAction(_Header.MdiAction.LINKFILE, richText.SelectedText);
                }
            }
        }

        #endregion

        #region Submission Code

        private void comboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.SELECTEDMARKET);
        }

        private void buttonDeleteSubmission_Click_1(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.DELSUBMISSION);
        }

        private void buttonAddSubmission_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.ADDSUBMISSION);
        }
        #endregion

        #region Other Code
        private void buttonToggleQuery_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region History Code

        private void comboHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.HISTORY);
        }

        private void buttonHistoryBack_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.BACKWARD);
        }

        private void buttonHistoryForward_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.FORWARD);
        }
        #endregion


        #region Deactivate Code

        /// <summary>
        /// When the window loses focus, the page is saved through TestSaves and the submission
        /// control is saved and then cleared.
        /// </summary>
        private void mdi_Deactivate(object sender, EventArgs e)
        {
            ToLog("Saving history file on form deactivation.");
            TestSaves();

            submissionMainControl1.Save();
            submissionMainControl1.Clear();
        }
        #endregion


        #region Property Grid Code

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {

            // Any property edit marks the page unsaved. Labels are matched both with and without
            // spaces.
            PageSaved = false;
            string a = e.ChangedItem.Label;
            if (a == "HighPriority" || a == "High Priority")
            {
                Program.AppMainForm.UpdateMainToolStrip(propertyGrid1.SelectedObject);
            }
            if (a == "Retired")
            {
                EventTable.Add(((classPageNote)this.Page).Page, ((classPageNote)this.Page).PageType.ToString(), 0, 0, 3);
                UpdateRetiredBar();
            }
            if ((a == "On Hiatus") || (a == "Reading Period?"))
            {
                UpdateRetiredBar();
            }
            if (a == "Source")
            {
                textBoxClues.Text = e.ChangedItem.Value.ToString();
            }
            // The else-if chain starts at Finished. Background colour and image changes are
            // handled only when the label is not Finished, while the earlier ifs are all checked
            // on their own.
            if (a == "Finished")
            {
                EventTable.Add(((classPageNote)this.Page).Page, ((classPageNote)this.Page).PageType.ToString(), 0, 0, 4);
                UpdateRetiredBar();
            }
            else if (a == "BackgroundColor" || a == "Background Color")
            {
                // The new colour is applied to the editor and, when there is a visual page, to its
                // canvas.
                richText.BackColor = ((classPageMiddle)propertyGrid1.SelectedObject).BackgroundColor;
                if (this.page_Visual != null)
                {
                    this.page_Visual.Canvas.BackColor = ((classPageMiddle)propertyGrid1.SelectedObject).BackgroundColor;
                }
            }
            else if (a == "Filename" || a == "Image" || a == "Stretch")
            {
                if (((classPageMiddle)propertyGrid1.SelectedObject).PageType == _Header.pagetype.image)
                {
                    ((classPageImage)propertyGrid1.SelectedObject).RefreshpictureBox(pictureBox, false);
                }
            }

            // Market pages get today's date as LastUpdate after any property change.
            if (((classPageNote)this.propertyGrid1.SelectedObject).PageType == _Header.pagetype.market)
            {
                ((classPageMarket)this.propertyGrid1.SelectedObject).LastUpdate = DateTime.Today;
            }
        }


        #endregion

        #region Font Code



        private void richText_TextChanged(object sender, EventArgs e)
        {
            PageSaved = false;
        }
        private void buttonFont_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.FONTDIALOG);
        }

        #endregion

        #region Add / Delete Page

        private void buttonDeletePage_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.DELETE);
        }

        private void buttonAddPage_Click(object sender, EventArgs e)
        {

            _CORE_HandleUserInterfaceAction(_Header.MdiAction.ADD); 
        }


        #endregion

        #region Textbox Size Code


        private void comboSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while GLOBAL_UPDATINGCOMBOSIZE is set. Otherwise the size change is applied
            // and the format toolbars refreshed.
            if (!GLOBAL_UPDATINGCOMBOSIZE)
            {
                _CORE_HandleUserInterfaceAction(_Header.MdiAction.TEXTSIZECHANGE);
                update_RefreshFormatToolbars();
            }

        }




        #endregion

        #region HAL Code

        private void buttonEditKeywords_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.KEYWORDS);
        }

        #endregion







        #region Page Editing Methods
        private void comboSubtypeEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while GLOBAL_UpdateAfterGoingToAPage is set or when no page is selected.
            if (!GLOBAL_UpdateAfterGoingToAPage && propertyGrid1.SelectedObject != null)
            {
                PageSaved = false;
                ((classPageNote)this.propertyGrid1.SelectedObject).SubType = comboSubtypeEdit.Text;
                Main.UpdateMainToolStrip(propertyGrid1.SelectedObject);
            }

        }

        /// <summary>
        /// Changing device moves the page's file to that device's directory. The old file is
        /// deleted first, so the page is held only in memory until the TestSaves call at the end.
        /// </summary>
        private void comboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (!GLOBAL_UpdateAfterGoingToAPage && propertyGrid1.SelectedObject != null)
            {
                ToLog("passive delete happening because Device has changed.");
                classPageNote p = (classPageNote)propertyGrid1.SelectedObject;
                File.Delete(fMain.FixPageFileName(p.FileName, p.DeviceType));

                // The following code tests to see if we have created a duplicate filename.
                _Header.devicetype devType = (_Header.devicetype)EnumDescConverter.GetEnumValue(typeof(_Header.devicetype), comboDevice.Text);
                string fileName = fMain.FixPageFileName(p.FileName, devType);
                // If the target file name already exists, the page takes a unique name there.
                if (File.Exists(fileName))
                {
                    string dir = Program.AppMainForm.paths.PagePathComplete(devType);

                    string unique = CoreUtilities.General.MakeUniqueFileNameForDirectory(dir, "File", "xml",10,100);
                    p.FileName = unique;

                    ToLog("duplicate filename when device changing. Renaming to " + unique);
                }

                PageSaved = false;
                ((classPageNote)this.propertyGrid1.SelectedObject).DeviceType = devType;
                this.update_TestEnabledForDevice((classPageMiddle)this.propertyGrid1.SelectedObject);
                this.TestSaves();
            }
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region AdvancedSearch


        private void buttonEditQueries_Click(object sender, EventArgs e)
        {
            TestSaves();

            fOptions fOp = new fOptions();
            // Opens the options dialog on its third tab (index 2) after saving the current page.
            fOp.tabProperties.SelectedIndex = 2;
            fOp.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Logs event 2, deletes the page file and updates the page table. It clears the grid and
        /// sets PageSaved true before GoToNewPageAfterDelete moves on, so nothing is left pending
        /// for the deleted page.
        /// </summary>
        private void DeletePage()
        {
            classPageMiddle p = (classPageMiddle)propertyGrid1.SelectedObject;
            if (p != null)
            {

                EventTable.Add(((classPageNote)p).Page, ((classPageNote)p).PageType.ToString(), 0, 0, 2);


                File.Delete(fMain.FixPageFileName(((classPageNote)p).FileName, ((classPageNote)p).DeviceType));
                Main.data.UpdatePageTable(p, false, "", true);
                propertyGrid1.SelectedObject = null;
                PageSaved = true;
                GoToNewPageAfterDelete();
            }
        }

        #region Page Editing Methods

        #region Name, Directory, Section

        private void buttonEditName_Click(object sender, EventArgs e)
        {
            _CORE_HandleUserInterfaceAction(_Header.MdiAction.EDITPAGEDETAILS);
        }

        #region Section / Notebook
        private void comboNotebookEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during navigation or for a blank notebook. The page's notebook changes and
            // the section list is rebuilt for it.
            if (!GLOBAL_UpdateAfterGoingToAPage && comboNotebookEdit.Text != "")
            {
                PageSaved = false;

                ((classPageNote)propertyGrid1.SelectedObject).Directory = comboNotebookEdit.Text;
                UpdateUserSectionDropDown();
            }
        }



        /// <summary>
        /// Fills the section list from the layout for the chosen notebook. A blank notebook leaves
        /// the list empty.
        /// </summary>
        private void UpdateUserSectionDropDown()
        {
            comboSectionEdit.Items.Clear();

            if (comboNotebookEdit.Text != "")
            {
                Layout l = new Layout();
                l = Oblazo.Layout.LoadLayout();
                comboSectionEdit.Items.AddRange(l.Sections(comboNotebookEdit.Text));
            }
        }


        private void comboSectionEdit_DropDown(object sender, EventArgs e)
        {
            UpdateUserSectionDropDown();
        }

        private void comboSectionEdit_TextChanged(object sender, EventArgs e)
        {

        }

        private void comboSectionEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while GLOBAL_UpdateAfterGoingToAPage is set. Otherwise the chosen section is
            // written to the selected page.
            if (!GLOBAL_UpdateAfterGoingToAPage)
            {
                PageSaved = false;
                ((classPageNote)propertyGrid1.SelectedObject).Section = comboSectionEdit.Text;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
