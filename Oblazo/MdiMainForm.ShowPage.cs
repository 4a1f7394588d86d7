/*
 * Refreshes this MDI form after it moves to a page, then routes events from the page's views back
 * into the form. update_AfterGoingToAPage copies the page's fields into the edit combos, rich text
 * box and property grid, then asks the page's Show methods which views to show: the rich text box,
 * the picture box, the data-grid panel, or a VirtualDesktop control named "VisualDesk". The desk
 * and the table page raise events that are handled here; these open links, print or export text,
 * add link-table records and clear PageSaved. GLOBAL_UpdateAfterGoingToAPage is set true while the
 * views are filled, and the PageSaved and SubmissionSaved flags are reset there, so later edits
 * mark the page unsaved again.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WriteThinker;
using CoreUtilities;
using DrawingTest;
using Appearance = DrawingTest.Appearance;

using Incentives;
using messageCenterTool;
using namespaceLogs;
using static Oblazo._Header;

namespace Oblazo
{
    public partial class MdiMainForm : fMdiBase
    {
        /// <summary>
        /// When inlinePage is null, this only runs Cleanup and hides the rich text box. Otherwise
        /// inlinePage is cast to classPageNote throughout, so any other page type throws
        /// InvalidCastException. When sAddCaption is not empty, it is added to the visual desk as a
        /// remote note, using the rich text just loaded.
        /// </summary>
        public override void update_AfterGoingToAPage(classPageMiddle inlinePage, string sAddCaption)
        {
            // Cleanup runs first and the rich text box starts hidden. Later steps show it again
            // only when the page's ShowRichEdit or ShowRichEditPartial returns true.
            Cleanup();
            richText.Visible = false;
            if (inlinePage != null)
            {
                Logs.LineF("Updating page >{0}< update_AfterGoingToAPage", ((classPageNote)inlinePage).Page);
                // The flag stays true from here until it is cleared after UpdateRetiredBar near
                // the end of this block.
                GLOBAL_UpdateAfterGoingToAPage = true;
                comboDevice.Text = EnumDescConverter.GetEnumDescription(((classPageNote)inlinePage).DeviceType);
                comboSubtypeEdit.Text = ((classPageNote)inlinePage).SubType;
                comboNotebookEdit.Text = ((classPageNote)inlinePage).Directory;
                UpdateUserSectionDropDown();
                comboSectionEdit.Text = ((classPageNote)inlinePage).Section;

                // The page's RTF and background colour go into the box before the link pass below
                // runs on it.
                richText.Rtf = inlinePage.RichText;
                richText.BackColor = inlinePage.BackgroundColor;
                try
                {
                    // When ShowLinks returns the value compared here, the page name is logged with
                    // the link-end error message. When it throws, the exception is logged and the
                    // status bar shows the link error state. In every case the update carries on.
                    string sfinal = richText.ShowLinks();
                    if (sfinal == "0001")
                    {
                        this.ToLog(string.Format(English.LogLinkEndError, ((classPageNote)inlinePage).Page));
                    }
                }
                catch (Exception e)
                {
                    this.ToLog(e.ToString());
                    Main.UpdateStatusBar(fMain.statusbarStatus.ERRORSHOWINGLINKS);
                }

                //propertygrid
                propertyGrid1.SelectedObject = inlinePage;
                richText.CleanupFindBar();

                Caption = ((classPageNote)inlinePage).Page;
                this.newMenu.Text = this.Text;
                Program.AppMainForm.UpdateMainToolStrip(inlinePage);
                //run the submission reload regardless, because otherwise if there are 
                //2 keeper windows, the submission list doesn't refresh itself. This
                //forces it to update. If it takes too long while viewing a notes page
                //we might want to do this differently
                try
                {
                    // SelectedTab.Tag can be null, and then ToString throws. The empty catch
                    // swallows that, along with any failure inside UpdateSubmissionList, and the
                    // update continues.
                    if (tabControl1.SelectedTab.Tag.ToString() == "subs" || tabControl1.SelectedTab.Tag.ToString() == "tabNewSubmission")
                    {
                        UpdateSubmissionList();
                    }
                }
                catch (Exception)
                {
                    //I wanted to know about these, but I got too many
                }

                // The read-only state and the edit controls depend on whether the page's device
                // matches this user's device; see update_TestEnabledForDevice below.
                update_TestEnabledForDevice(inlinePage);
               
                // Both saved flags start true for the page just loaded. Later steps set PageSaved
                // back to false, after a legacy link conversion or when a table page is opened, so
                // that leaving the page saves it again.
                SubmissionSaved = true;
                PageSaved = true;
                // The TOC selection and the linked-from strip are refreshed here, once the
                // property grid already holds the new page, because SelectedCurrentPageInToc reads
                // the page from the grid.
                SelectedCurrentPageInToc();
                Update_LinkedFrom();

                Main.Update_Bookmarkpanel(inlinePage);
                //stickit
                bool bOkay = false;
                //just make pictures always show up regadless
                if (((classPageNote)inlinePage).PageType == pagetype.type_image)
                {
                    if (!pictureBox.Visible)
                    {
                        bOkay = true;
                    }
                }
                else if(((classPageNote)inlinePage).PageType == pagetype.type_scrapbook)
                {
                    if (richText.Dock != DockStyle.Bottom)
                    {
                        bOkay = true;
                    }
                }
                else if (richText.Dock != DockStyle.Fill)
                {
                    bOkay = true;
                }
                // Once the page-type checks above are done, bOkay is set true with no condition,
                // so the view setup below runs on every navigation.
                bOkay = true;
                if (bOkay)
                {
                    // The data-grid panel starts hidden. Only the data-grid branch shows it again.
                    panelPieces.Visible = false;
                    switch (((classPageNote)inlinePage).PageType)
                    {
                        // The switch has only a default case, so every page type takes this path,
                        // and the page's Show methods alone choose the views.
                        default:
                            //visuals
                            if (((classPageNote)inlinePage).ShowVisualDesk())
                            {
                                richText.Visible = false;
                                //is a stickit
                                if (panelPageTextOrOther.Controls.Find("VisualDesk", true).Length == 0)
                                {
                                    // The desk is created only when none is found under the name
                                    // "VisualDesk", and page_Visual looks it up by that same name.
                                    // Its event handlers are attached only here, when it is
                                    // created, so a desk kept from an earlier page does not get
                                    // them a second time.
                                    VirtualDesktop desk = new VirtualDesktop();

                                    // This exception leaves the method, so the desk is not created
                                    // and the rest of the update, including clearing the global
                                    // flag, does not run.
                                    if (Main.data.linkTable == null)
                                    {
                                        throw new Exception("linktable was null as we passed it to Set");
                                    }
                                    desk.SetKeeper(Main.paths.DataPath, false, Main.data.linkTable);
                                    desk.AllowFullUse = Main._CORE_TestFlooding();
                                    desk.Name = "VisualDesk";
                                    desk.Visible = true;
                                    desk.Dock = DockStyle.Fill;
                                    desk.BackColor = defaultVisualDeskColor();
                                    //now manually add these things up
                                    panelPageTextOrOther.Controls.Add(desk);
                                    desk.AllowDrop = true;
                                    panelPageTextOrOther.AllowDrop = true;
                                    desk.contextMenu = contextRichText;
                                    desk.NewCanvas("keeper new");
                                    desk.VDLinkClicked += new VirtualDesktop.CustomEventHandler(desk_VDLinkClicked);
                                    desk.InlineLinkClicked += new VirtualDesktop.CustomEventInlineLink(desk_InlineLinkClicked);
                                    desk.PrintSelected += new VirtualDesktop.CustomEventHandler(desk_PrintSelected);
                                    desk.ExportSelected += new VirtualDesktop.CustomEventHandler(desk_ExportSelected);
                                    desk.getCharacters += new VirtualDesktop.GetCharacters(desk_getCharacters);
                                    desk.addToGrammarList += new RichBoxLinks.FormAddNewWord.AddToGrammarList(richText_addToGrammarList);
                                    desk.pickLink += new RichBoxLinks.FormAddNewWord.PickLink(richText_pickLink);
                                    desk.getUniqueGUIDName += new RichTextBoxLinks.RichTextBoxEx.GetUniqueGUIDName(box_getUniqueGUIDName);
                                    desk.Icons = Main.Icon;
                                    desk.PageNeedsSave += new VirtualDesktop.CustomEventHandler(desk_PageNeedsSave);
                                    desk.AddLink += new VirtualDesktop.CustomEventHandler2(desk_AddLink);
                                }
                                // This runs both for a desk just created and for one kept from an
                                // earlier page. A new canvas is started before this page's objects
                                // are loaded onto it.
                                if (panelPageTextOrOther.Controls.Find("VisualDesk", true).Length == 1 && page_Visual != null)
                                {
                                    page_Visual.NewCanvas("keeper new part 2");
                                    // A canvas that already has a colour takes the page's
                                    // background colour. A canvas whose colour is Color.Empty gets
                                    // the default desk colour.
                                    if (page_Visual.Canvas.BackColor != Color.Empty)
                                    {
                                        page_Visual.Canvas.BackColor = inlinePage.BackgroundColor;
                                    }
                                    else
                                    {
                                        page_Visual.Canvas.BackColor = defaultVisualDeskColor();
                                    }
                                    // Only the RTF clipboard data is saved and put back, so other
                                    // clipboard formats are lost when Clear runs.
                                    if (sAddCaption != "")
                                    {
                                        //keeping everything on the clipboard as soon as we add 1 to the stickit page, kills the clipboard contents (answer is to save the contens, clear, add and load)
                                        object temp = Clipboard.GetData(DataFormats.Rtf);
                                        richText.SelectAll(); //cut it since no need to leave it as is. 
                                        richText.Copy();  //nothing was on the clipboard.. copy the text
                                        page_Visual.AddRemoteNote(sAddCaption);
                                        Clipboard.Clear();
                                        if (temp != null)
                                        {
                                            Clipboard.SetData(DataFormats.Rtf, temp);
                                        }
                                    }
                                    // arrayObjects comes from the page read as classPageVisual.
                                    // When it is null or empty, loading is skipped and the new
                                    // canvas stays empty.
                                    Appearance[] page_VisualarrayObjects = (inlinePage as classPageVisual).arrayObjects;
                                    if (page_VisualarrayObjects != null && page_VisualarrayObjects.Length > 0)
                                    {
                                        try
                                        {
                                            page_Visual.LoadScrapbookFromArray(page_VisualarrayObjects, ((classPageNote)inlinePage).Page);
                                            if (page_Visual.Legacy)
                                            {
                                                PageSaved = false; //ensures when you leave this page it will resave and update the last save date which needs to happen since there are links involved
                                                Logs.Line("StickITpage forces PageSaved = false because we had a legacy link conversion.");
                                                TestSaves();
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // Out-of-memory failures close the form. Any other
                                            // error while loading the notes is logged and shown
                                            // to the user.
                                            if (e.GetType() == typeof(OutOfMemoryException))
                                            {
                                                CoreUtilities.NewMessage.Show("Out of memory. Closing down");
                                                Close();
                                            }
                                            else
                                            {
                                                this.ToLog(e.ToString());
                                                CoreUtilities.NewMessage.Show(e.ToString());
                                            }
                                        }

                                    }



                                }

                            }//is a stickit page
                            else
                            {
                                // On a page without the desk, any desk left from an earlier page
                                // is taken out and disposed.
                                Control[] deskcontrol = panelPageTextOrOther.Controls.Find("VisualDesk", true);
                                if (deskcontrol != null && deskcontrol.Length > 0)
                                {
                                    this.Parent.Controls.Remove(deskcontrol[0]);
                                    deskcontrol[0].Dispose();
                                }
                            }
                            //are we showing richtext
                            if (((classPageNote)inlinePage).ShowRichEdit())
                            {
                                // ShowRichEdit docks the box to fill the panel and gives it focus.
                                // ShowRichEditPartial, further down, can then dock it to the
                                // bottom instead.
                                richText.Visible = true;
                                //better in the stickit
                                richText.Dock = DockStyle.Fill;
                                richText.BringToFront();
                                richText.Focus();

                            }
                            pictureBox.Visible = ((classPageNote)inlinePage).ShowImage();
                            // The view-cycle button starts disabled here and is enabled only on
                            // data-grid pages.
                            toolViewCycle.Enabled = false;
                            //are we showing the datagrid
                            if (((classPageNote)inlinePage).ShowDataGrid())
                            {

                                // The handlers are attached to the object the property grid holds,
                                // which is inlinePage, so the table page's GetFilename, FollowLink
                                // and EditColumns events call back into this form.
                                toolViewCycle.Enabled = true;

                                ((classPageTable)this.propertyGrid1.SelectedObject).GetFilename += new classPageTable.CustomEventHandler(PointerFunction_GetFileName);
                                ((classPageTable)this.propertyGrid1.SelectedObject).FollowLink += new classPageTable.CustomEventHandlerLink(PointerFunction_FollowLink);
                                ((classPageTable)inlinePage).EditColumns += new classPageTable.CustomEventHandler(mdi_EditColumns);
                                //Refreshing this removes all the column styles!
                                table.dataGrid1.TableStyles.Clear();
                                // The grid panel is shown and brought to the front before the
                                // table is refreshed and opened into it.
                                panelPieces.Visible = true;
                                panelPieces.BringToFront();
                                table.RefreshAll();
                                //If we are dealing with a page object of an older type without the GUID column add it here. We first had to load it so our look up code will convert it to timestamps
                                if (((classPageNote)inlinePage).HasGUIDColumn())
                                {
                                    ((classPageTable)inlinePage).AddGUIDColumn();
                                }
                                table.OpenTable((classPageTable)this.propertyGrid1.SelectedObject);
                                table.Dock = DockStyle.Fill;

                                PageSaved = false; //propertygrid might have been updated
                                                   //I hate this hard coded freehand stuff
                                if (!((classPageNote)inlinePage).IsQuestionAnswer())
                                {
                                    // Tables that are not question-and-answer get one column style
                                    // per page column from UpdateGenerateColumns.
                                    // Question-and-answer pages get a fixed style with an Answer
                                    // combo column 510 pixels wide.
                                    UpdateGenerateColumns();
                                }
                                else if (((classPageNote)inlinePage).IsQuestionAnswer())
                                {
                                    DataGridTableStyle tabel = new QuestionAndAnswerDataGrid(false, true, 200, "Question", true);

                                    DataGridComboBoxColumn dataGridComboBoxColumn1 = new DataGridComboBoxColumn(this.MyComboValueChanged);
                                    // The template path is SettingsPath, a backslash, the page
                                    // type's template name and .xml; a template name T gives
                                    // SettingsPath\T.xml. When that file is missing, the column
                                    // gets no rowControl.
                                    string ss = Main.paths.SettingsPath + string.Format("\\{0}.xml", UserInfo.LoadUserInfo().GetPageTemplateName(((classPageNote)inlinePage).PageType));
                                    if (File.Exists(ss))
                                    {
                                        Layout nn = (Layout)General.DeSerialize(ss, typeof(Layout));
                                        dataGridComboBoxColumn1.rowControl = nn;
                                        nn = null;
                                    }
                                    dataGridComboBoxColumn1.Width = 510;
                                    dataGridComboBoxColumn1.ReadOnly = false;
                                    dataGridComboBoxColumn1.MappingName = "Answer";
                                    dataGridComboBoxColumn1.HeaderText = dataGridComboBoxColumn1.MappingName;
                                    dataGridComboBoxColumn1.ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                                    dataGridComboBoxColumn1.Page = (classPageTable)inlinePage;
                                    dataGridComboBoxColumn1.dataView = new DataView(Main.data.pageIndex);
                                    tabel.GridColumnStyles.Add(dataGridComboBoxColumn1);
                                    table.dataGrid1.TableStyles.Add(tabel);
                                    dataGridComboBoxColumn1 = null;
                                    // This gets the currency manager for the grid's data source
                                    // and member and turns off AllowNew on its DataView, so
                                    // question-and-answer grids show no new-row line.
                                    CurrencyManager xManager = (CurrencyManager)BindingContext[table.dataGrid1.DataSource, table.dataGrid1.DataMember];
                                    ((DataView)xManager.List).AllowNew = false;
                                }

                            }
                            else
                            {
                                // Pages without a data grid keep the grid panel hidden.
                                panelPieces.Visible = false;
                            }

                            break;
                    }

                    // ShowRichEditPartial splits the view: the rich text is docked at the bottom,
                    // 200 pixels high, and the grid panel fills the rest and takes focus.
                    if (((classPageNote)inlinePage).ShowRichEditPartial())
                    {
                        richText.Visible = true;
                        richText.Dock = DockStyle.Bottom;
                        richText.Height = 200;
                        panelPieces.Dock = DockStyle.Fill;
                        panelPieces.Focus();

                    }
                    // When neither rich-text mode applies, the box is hidden again, even if it was
                    // shown earlier in this block.
                    if (((classPageNote)inlinePage).ShowRichEditPartial() == false && ((classPageNote)inlinePage).ShowRichEdit() == false)
                    {
                        richText.Visible = false;
                    }

                    // The table's toolbar is hidden unless the page's ShowDataGridToolbar returns
                    // true.
                    table.HideToolbar = !((classPageNote)inlinePage).ShowDataGridToolbar();
                    if (((classPageNote)inlinePage).PageType == pagetype.type_image)
                    {
                        // On image pages the rich text holds placeholder text. The picture box is
                        // refreshed from the page, docked to fill and brought to the front before
                        // hotspots are drawn on it.
                        richText.Text = "<image>";
                        ((classPageImage)inlinePage).RefreshpictureBox(pictureBox, true);
                        pictureBox.Focus();
                        pictureBox.BringToFront();
                        pictureBox.Dock = DockStyle.Fill;
                        DrawAllHotspots();
                    }
                }
                // These run only for a non-null page. The global flag is cleared between the
                // retired bar update and the bookmark refresh.
                UpdateRetiredBar();
                GLOBAL_UpdateAfterGoingToAPage = false;
                UpdateBookmarks();
            }
        }

        /// <summary>
        /// The desk gets its character list from the same source as the main rich text box.
        /// </summary>
        private CharacterInDialogClass[] desk_getCharacters()
        {
            return richText_getCharacters();
        }
        /// <summary>
        /// Opens a modal full-screen form in exporting mode, holding the RTF that the desk passes
        /// as sender, with the same character, link-picking and grammar handlers as the main box.
        /// The form is disposed once it closes. The result is always an empty string, and a sender
        /// that is not a string throws on the cast.
        /// </summary>
        string desk_ExportSelected(object sender)
        {
            richText.CleanupFindBar();
            fFullScreen frm = new fFullScreen();
            frm.richText.Icons = Main.Icon;
            frm.richText.getCharacters += new RichTextBoxLinks.RichTextBoxEx.GetCharacters(richText_getCharacters);
            frm.richText.pickLink += new RichBoxLinks.FormAddNewWord.PickLink(richText_pickLink);
            frm.richText.addToGrammarList += new RichBoxLinks.FormAddNewWord.AddToGrammarList(richText_addToGrammarList);
            frm.richText.Rtf = (string)sender;
            frm.richText.ContextMenuStrip = contextRichText;
            frm.SetMode(fFullScreen.FullScreenMode.Exporting);
            frm.ShowDialog();
            frm.Dispose();
            return "";
        }
        /// <summary>
        /// Prints the RTF the desk passes as sender through the main form's PrintPage, then returns
        /// an empty string.
        /// </summary>
        string desk_PrintSelected(object sender)
        {
            Program.AppMainForm.PrintPage(false, (string)sender, "");
            return "";
        }
        /// <summary>
        /// An inline link on the desk is handled like a link clicked in the rich text, with true
        /// passed as the second argument.
        /// </summary>
        void desk_InlineLinkClicked(string sender)
        {
            richTextLinkHasBeenClicked(sender, true);
        }

        /// <summary>
        /// When the box from getRichText is not a RichTextBoxEx, the direct cast throws, and this
        /// logs the error and returns null.
        /// </summary>
        public RichTextBoxLinks.RichTextBoxEx getRichTextEx(bool bIgnoreFocus)
        {
            try
            {
                return (RichTextBoxLinks.RichTextBoxEx)getRichText(bIgnoreFocus);
            }
            catch (Exception e)
            {
                Logs.Line("getRichTextEx", "Exception - not a richtextboxEX?", e.ToString());
            }
            return null;

        }
        public RichTextBox getRichText()
        {
            return getRichText(false);
        }

        /// <summary>
        /// Picks the box that edits go to. An active full-screen form's box comes first. On desk
        /// pages the desk's note box comes next; on other pages, the submission control's active
        /// text. The form's own richText is returned when none of these gives a box. Errors are
        /// shown in a message box and also fall back to richText.
        /// </summary>
        public RichTextBox getRichText(bool bIgnoreFocus)
        {

            try
            {
                // The exact type check means a form derived from fFullScreen does not count as
                // full screen.
                if (Form.ActiveForm != null && Form.ActiveForm.GetType() == typeof(fFullScreen))
                {
                    Logs.Line("We are in full screen mode and are returning that richtext");
                    return ((fFullScreen)Form.ActiveForm).richText;
                }

                if (((classPageNote)Page).ShowVisualDesk())
                {
                    RichTextBox note = page_Visual.getRichText(bIgnoreFocus);
                    if (note != null)
                    {
                        return note;
                    }
                }
                else
                {
                    if (submissionMainControl1.ActiveText != null)
                    {
                        return submissionMainControl1.ActiveText;
                    }
                }

            }
            catch (Exception e)
            {
                CoreUtilities.NewMessage.Show(e.ToString());
            }
            return richText;
        }

        /// <summary>
        /// The clicked link is read from the desk's linkGUID, not from sender. A null GUID shows a
        /// message asking for the link to be added again and returns an empty string. Otherwise the
        /// page for that GUID opens in a new window when Shift alone is held, or in this window,
        /// and the GUID is returned. Any exception is logged and gives an empty result.
        /// </summary>
        string desk_VDLinkClicked(object sender)
        {
            try
            {
                if (this.page_Visual != null)
                {
                    string f = page_Visual.linkGUID;
                    if (f == null)
                    {
                        try
                        {
                            CoreUtilities.NewMessage.Show(string.Format("Sorry. In an attempt to improve {0}'s reliability we needed to break certain links. You will need to re-add this link.", English.Title));
                        }
                        catch (Exception)
                        {
                        }
                        return "";
                    }
                    string fullfilename = Data.GetPageNameByGUID(f, true);
                    // The equality test matches Shift held on its own; Shift with Ctrl or Alt goes
                    // to the same-window branch.
                    if (ModifierKeys == Keys.Shift)
                    {
                        PageSaved = false; //fixes a bug where keeper won't save a note because it thinks nothing changed
                        Main.OpenNewWindow(fullfilename, 0, false);
                        bShiftKeyPressed = false;
                    }
                    else
                    {
                        GoToPage(fullfilename);
                    }

                    return f;
                }
            }
            catch (Exception ee)
            {
                Logs.Line("minor error VDLINKCLICKED probably related to closing the form and doing a Legayc link cleanup on Stickits" + ee.ToString());
            }
            return "";
        }

        /// <summary>
        /// Shows the advanced-linking dialog in desk mode, filled with the page list. On OK it logs
        /// an incentive event named after this page and builds the file name from the dialog's
        /// remote file and device. It then adds a link-table record from the chosen page's GUID to
        /// this page and returns both the file name and the GUID. A failed record add is shown but
        /// still returns info. On cancel, sFilename is empty and sGUID is left unset.
        /// </summary>
        VirtualDesktop.twostring desk_AddLink(object sender)
        {
            VirtualDesktop.twostring info = new VirtualDesktop.twostring();
            info.sFilename = "";
            fAdvancedLinking frm = new fAdvancedLinking();
            frm.SetVisualDesk();
            FillComboWithPages(frm.comboPages);

            if (frm.ShowDialog() == DialogResult.OK)
            {

                Incentives.EventTable.Add(string.Format("{0} StickIt", ((classPageNote)Page).Page), "");


                info.sFilename = (fMain.FixPageFileName(frm.sremoteFile, frm.dev));
                try
                {
                    LinkTableRecord rrecord = new LinkTableRecord();
                    rrecord.sFileName = Data.GetGUIDByPageName(frm.sFileName);
                    rrecord.sSource = ((classPageNote)Page).Page;
                    Main.data.linkTable.AddLinkTableRecord(rrecord);
                }
                catch (Exception ee)
                {
                    CoreUtilities.NewMessage.Show("desk_Addlink " + ee.ToString());
                }
                info.sGUID = Data.GetGUIDByPageName(frm.sFileName);
                return info;
            }
            return info;
        }

        /// <summary>
        /// Each read searches panelPageTextOrOther and its child controls for the Name "VisualDesk"
        /// and returns the first match, or null when there is none.
        /// </summary>
        public override VirtualDesktop page_Visual
        {

            get
            {
                Control[] page_visual = panelPageTextOrOther.Controls.Find("VisualDesk", true);
                if (page_visual != null && page_visual.Length > 0)
                {
                    return (VirtualDesktop)page_visual[0];
                }
                return null;
            }
        }

        /// <summary>
        /// Any change the desk reports marks the page unsaved, so leaving the page will save it.
        /// </summary>
        string desk_PageNeedsSave(object sender)
        {
            PageSaved = false;
            return "";
        }
        /// <summary>
        /// The existing styles are cleared first, so after the rebuild the grid holds only the
        /// newly generated style.
        /// </summary>
        string mdi_EditColumns(object sender, CustomEventArgs e)
        {
            table.dataGrid1.TableStyles.Clear();
            UpdateGenerateColumns();
            return "";
        }
        /// <summary>
        /// Builds one table style from the current page's Columns, which must hold at least one
        /// name because Columns[0] is read first. Link becomes a generic combo over the page index.
        /// _ becomes a combo using the page type's layout template. GUID gets no style, so it is
        /// not shown. Any other name becomes a text column 100 pixels wide. For example, Columns
        /// {Name, Link, GUID} gives a Name text column and a Link combo.
        /// </summary>
        private void UpdateGenerateColumns()
        {

            string s = ((classPageTable)Page).Columns[0];
            DataGridTableStyle tabStyleTableInner = new QuestionAndAnswerDataGrid(true, false, 100, s, false);
            for (int i = 0; i < ((classPageTable)Page).Columns.Length; i++)

            {
                s = ((classPageTable)Page).Columns[i];



                //What tabel do we load prior to this if we know what column to use? If we figure this out we could make an absolute link to the page first column so that if it is changed everywhere in the link... it follows
                //if we add a lot of rows, and have many links, this may be slow... if so we got to fix this
                if (s == "Link")
                {
                    DataGridComboBoxColumnGeneric thing = new DataGridComboBoxColumnGeneric(this.MyComboValueChanged, Main.data.pageIndex);
                    thing.Width = 100;
                    thing.ReadOnly = false;
                    thing.MappingName = s;
                    thing.HeaderText = thing.MappingName;
                    thing.ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    thing.Page = (classPageTable)Page;
                    tabStyleTableInner.GridColumnStyles.Add(thing);
                }
                else if (s == "_")

                {
                    DataGridComboBoxColumn thing = new DataGridComboBoxColumn(this.MyComboValueChanged);
                    string ss = Main.paths.SettingsPath + string.Format("\\{0}.xml", UserInfo.LoadUserInfo().GetPageTemplateName(((classPageNote)Page).PageType));
                    if (File.Exists(ss))
                    {
                        Layout control = (Layout)General.DeSerialize(ss, typeof(Layout));
                        thing.rowControl = control;
                        control = null;
                    }
                    thing.Width = 250;
                    thing.ReadOnly = false;
                    thing.MappingName = "_";
                    thing.HeaderText = thing.MappingName;
                    thing.ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    thing.Page = (classPageTable)Page;
                    thing.dataView = new DataView(Main.data.pageIndex);
                    tabStyleTableInner.GridColumnStyles.Add(thing);
                    thing = null;
                }
                else if (s == "GUID")
                {
                }
                else
                {
                    DataGridColumnStyle thing = new DataGridTextBoxColumn();
                    thing.Width = 100;
                    thing.ReadOnly = false;
                    thing.MappingName = s;
                    thing.HeaderText = thing.MappingName;
                    tabStyleTableInner.GridColumnStyles.Add(thing);
                }
            }
            table.dataGrid1.TableStyles.Add(tabStyleTableInner);

        }



        public void MyComboValueChanged(int rowChanging, object newValue)
        {
        }


        /// <summary>
        /// A retired page shows a red label. When the page is not retired the label is only hidden,
        /// and its old text and colour stay until the market branch below overwrites them. A market
        /// page that is not retired and whose Reading() is false gets an orange hiatus label.
        /// </summary>
        void UpdateRetiredBar()
        {
            if (Page != null)
            {
                this.labelRetired.Visible = ((classPageNote)Page).Retired;
                if (((classPageNote)Page).Retired)
                {
                    this.labelRetired.Text = "This page has been retired";
                    this.labelRetired.BackColor = Color.Red;
                }
            }
            //we rarely set retired on this market page, we just toggle the show/hide switch, so we change the text here
            if (labelRetired.Visible == false && Page.GetType() == typeof(classPageMarket))
            {
                if (((classPageMarket)Page).Reading() == false)
                {
                    labelRetired.Visible = true;
                    labelRetired.Text = "Market on hiatus or outside of reading period";
                    labelRetired.BackColor = Color.Orange;
                }
            }
        }
        /// <summary>
        /// Bookmarks are refreshed only while the bookmark panel is visible. The panel is tied to
        /// this form by the page's GUID, and its view is filtered by that GUID and the selected
        /// category.
        /// </summary>
        private void UpdateBookmarks()
        {
            if (panelBookmark.Visible)
            {
                bookmarkpanel1.UpdateBookmarkPanel();
                if (Page != null)
                {
                    bookmarkpanel1.formGUID = ((classPageNote)Page).GUID;
                    Bookmarkpanel.RefreshFilter(((classPageNote)Page).GUID, bookmarkpanel1.thisFormsView, bookmarkpanel1.comboCategory.Text);
                }
                else
                {
                    this.ToLog("RefreshBookMarkPanel... this page was null");

                }
            }

        }



        /// <summary>
        /// Maps the page name carried in the event message to its file name, for the table page to
        /// use.
        /// </summary>
        string PointerFunction_GetFileName(object sender, CustomEventArgs e)
        {
            string s = Data.GetFileNameByPageName(e.Message);
            return s;
        }

        /// <summary>
        /// The kind of link is chosen from the clicked text. Text containing http anywhere opens as
        /// a web link; "see http docs" counts, because IndexOf finds http at any position. A path
        /// to an existing file opens as a notebook page. In every other case the GUID is read from
        /// the table row, and the result is checked against English.error. The return value is
        /// always English.BlankString.
        /// </summary>
        string PointerFunction_FollowLink(object sender, FollowLinkEvent e)
        {
            LinkTableRecord l = new LinkTableRecord();
            string s = e.Message1;

            l.sFileName = s;
            //first check for web
            if (l.sFileName.IndexOf("http") > -1)
            {
                l.linkType = LinkType.web;
                LinkClicked(l.sFileName, true, l, true);
            }

            else if (File.Exists(l.sFileName))
            {
                l.linkType = LinkType.NotebookPages;
                LinkClicked(l.sFileName, true, l, true);
            }
            else
            {
                string sResults = ((classPageTable)Page).GetGUIDOfLink(e.Row);
                l.sFileName = sResults;
                // Compare returns 0 when the result equals English.error, ignoring case, and
                // such a result is reported as an invalid link.
                if (string.Compare(l.sFileName, English.error, true) == 0)
                {
                    CoreUtilities.NewMessage.Show(English.LINK_INVALID2);
                }
                else
                {
                    l.linkType = LinkType.GUID;
                    LinkClicked(l.sFileName, true, l, true);
                }
            }
            return English.BlankString;
        }


        /// <summary>
        /// This runs only when the selected tab is named tabObject. It rebuilds the links strip,
        /// keeping the leading label and adding a clickable label for every link-table record that
        /// targets this page's GUID and has a non-empty source. It then totals the time spent for
        /// the page name plus its aliases, and shows the finished date for finished pages.
        /// </summary>
        void Update_LinkedFrom()
        {


            if (tabControl1.SelectedTab.Name == "tabObject")
            {

                ToolStripLabel lmain = this.toolStripPagesLinkLabel;
                toolStripLinks.Items.Clear();
                toolStripLinks.Items.Add(lmain);
                // Records are fetched by the string form of each index from 0 to Count minus 1. A
                // null record, or one with an empty source, is skipped.
                for (int ii = 0; ii < Main.data.linkTable.Count(); ii++)
                {
                    LinkTableRecord o = Main.data.linkTable.GetLinkTableRecord(ii.ToString());

                    if (o != null && o.sFileName == ((classPageNote)Page).GUID && o.sSource != null && o.sSource != "")
                    {
                        //HACKS FOR STORYBOARD second link references that we can't hide in visio from working
                        if (Data.GetGUIDByPageName(o.sSource) == English.error)
                        {
                            Main.log.ToLog("UpdateLinkedFrom - hiding 'second' fake link from a storyboard");
                        }
                        else
                        {
                            ToolStripLabel l = new ToolStripLabel(o.sSource, null, true);
                            l.Click += new EventHandler(label_Click);
                            toolStripLinks.Items.Add(l);
                        }
                    }
                }
                int MinutesSpentInApp = 0;
                // Tomorrow's date works as a marker: when GetAliasInformation leaves finishedDate
                // unchanged, the label shows " -" rather than a date.
                DateTime finishedDate = DateTime.Today.AddDays(1);
                System.Collections.ArrayList arrayAlias = new System.Collections.ArrayList();
                arrayAlias.Add(((classPageNote)Page).Page);
                this.textBoxClues.Text = this.Page.Source;

                // Aliases are the comma-separated parts of the page's Source, each trimmed. A
                // Source of "A, B" gives the page name, "A" and "B".
                if (this.textBoxClues.Text != "")
                    arrayAlias.AddRange(textBoxClues.Text.Split(','));

                for (int i = 0; i < arrayAlias.Count; i++)
                {
                    arrayAlias[i] = arrayAlias[i].ToString().Trim();
                }
                Incentives.EventTable.GetAliasInformation(arrayAlias, ref MinutesSpentInApp, ref finishedDate);

                arrayAlias = null;

                // The total minutes are split into hours and the remaining minutes; 135 minutes
                // gives 2 hours and 15 minutes.
                int minutes = MinutesSpentInApp % 60;
                MinutesSpentInApp = MinutesSpentInApp / 60;
                labelHoursSpent.Text = string.Format("{0} hours and {1} minutes", MinutesSpentInApp, minutes);
                string sdate = " -";
                if (((classPageNote)Page).Finished)
                {
                    if (finishedDate != DateTime.Today.AddDays(1))
                    {
                        // The "D" format writes the long date pattern of the current culture.
                        sdate = finishedDate.ToString("D");
                    }
                }
                this.labelFinishedOn.Text = sdate;
                // The jump-to-web button is shown only on market pages.
                if (((classPageNote)Page).PageType == pagetype.market)
                {
                    buttonJumpWeb.Visible = true;
                }
                else
                {
                    buttonJumpWeb.Visible = false;
                }
            }
        }

        /// <summary>
        /// A label in the linked-from strip opens the page named by its text. A label with empty
        /// text is ignored.
        /// </summary>
        void label_Click(object sender, EventArgs e)
        {
            string tex = (sender as ToolStripItem).Text;
            if (tex != "")
                GoToPage(tex);
        }

        /// <summary>
        /// The page is read from the property grid, not from Page. An exception from the selection
        /// lookup is logged as an empty table of contents.
        /// </summary>
        void SelectedCurrentPageInToc()
        {
            // Mono clears the list's selection when the view is filtered again, so an empty
            // selection is set to the page too.
            if (listTOC.Items.Count > 0)
            {
                classPageNote inlinePage = (classPageNote)propertyGrid1.SelectedObject;

                if (inlinePage != null)
                {
                    try
                    {
                        //try catch because this throws an error if you open a compendium page when the toc list is empty
                        string text = ((DataRowView)listTOC.SelectedItem)?.Row[Data.PageIndexFields.NAME].ToString();
                        if (text != inlinePage.Page)
                        {
                            int num = this.listTOC.FindStringExact(inlinePage.Page);
                            // The TOC selection is changed only when the page is found.
                            if (num > -1)
                            {
                                this.listTOC.SelectedIndex = this.listTOC.FindStringExact(inlinePage.Page);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        Main.log.ToLog("There were no pages in table of contents when update_AfterGoingToPage was called");

                    }

                }

            }
        }

        /// <summary>
        /// Editing is allowed only when the page's DeviceType equals the device label in the loaded
        /// user info. The controls change only when the box's ReadOnly state differs from the state
        /// wanted, so repeated calls for the same kind of page leave them alone. The parameter Page
        /// hides the form's Page property inside this method.
        /// </summary>
        public override void update_TestEnabledForDevice(classPageMiddle Page)
        {
            bool testEnabled = false;
            if(((classPageNote)Page).DeviceType != UserInfo.LoadUserInfo().DeviceLabel)
            {
                testEnabled = false;
            }
            else
            {
                testEnabled = true;
            }
            
            if (this.richText.ReadOnly != !testEnabled)
            {
                this.richText.ReadOnly = !testEnabled;
                this.richText.Refresh();
                pictureBox.Enabled = testEnabled;
                this.comboNotebookEdit.Enabled = testEnabled;
                this.comboSectionEdit.Enabled = testEnabled;
                this.comboSubtypeEdit.Enabled = testEnabled;
                this.bEditName.Enabled = testEnabled; //renames would be bad for other devices
                Main.contextKeywordDelete.Enabled = testEnabled;
                this.propertyGrid1.Enabled = testEnabled;
                this.bEditKeyword.Enabled = testEnabled;

                foreach (ToolStripItem v in this.toolStripFormatting.Items)
                {
                    // Only items whose type is exactly ToolStripButton and whose Tag reads
                    // "format" are switched; other toolbar items keep their state.
                    if (v.GetType() == typeof(ToolStripButton))
                    {
                        if (v.Tag != null)
                        {
                            if (v.Tag.ToString() == "format")
                            {
                                v.Enabled = testEnabled;
                            }
                        }
                    }
                }


            }
        }


        /// <summary>
        /// The title bar follows ShowTitleBar, toolStripFormat follows ShowFormatBar, and
        /// toolStripFormatting follows ShowNavBar, all read from a freshly loaded user profile.
        /// </summary>
        public void UpdateViewBasedOnMenu()
        {
            UserInfo userprofile = UserInfo.LoadUserInfo();

            Program.AppMainForm.toolStripHeader.Visible = userprofile.ShowTitleBar;
            toolStripFormat.Visible = userprofile.ShowFormatBar;
            toolStripFormatting.Visible = userprofile.ShowNavBar;

            userprofile = null;
        }


    }
}
