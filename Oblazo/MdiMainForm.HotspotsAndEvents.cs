/*
 * Handles importing an exported XML page, image hotspots and text links, and most toolbar, menu,
 * key and search-panel events of the page window. The current page is whatever object sits in
 * propertyGrid1.SelectedObject, and nearly every editing handler sets PageSaved to false after
 * changing it. A hotspot is stored in two places: a LinkTableRecord in the image page's link
 * table, and a hotspot entry on the page holding the point, label, colour and that record's key.
 * DrawHotspot turns the entry into a button whose Tag carries the key as a string, and the click
 * and context-menu handlers read that Tag back to find the record. Many simple handlers pass an
 * MdiAction to _CORE_HandleUserInterfaceAction instead of doing the work here.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using CoreUtilities;
using Incentives;
using RichBoxLinks;
using RichTextBoxLinks;
using WriteThinker;
using namespaceLogs;

namespace Oblazo
{
	public partial class MdiMainForm : fMdiBase
	{
        /// <summary>
        /// imports a page that was exported to an xml file
        /// </summary>
        /// <param name="sFile"></param>
        public void ImportXMLFromFile(string sFile)
        {
            // The save must run first, because further down the property grid and the editor text
            // are overwritten with the imported page.
            TestSaves();  // Save current page

            // A letter page is left for the page named "Cover Letter" before the import goes on.
            if ( this.Page.PageType == _Header.pagetype.Letter )
            {
                GoToPage("Cover Letter");
            }

            _Header.devicetype device = UserInfo.LoadUserInfo().DeviceLabel;
            // This unique name in the page folder for the user's device later replaces the page's
            // FileName. The import is then saved as a new file and not back to the path it was
            // exported to.
            string filename = General.MakeUniqueFileNameForDirectory( Program.AppMainForm.paths.PagePathComplete( device ), "File", "xml", 10, 100 );

            // get the list of approved page subtypes 
            ClassSubtypes SubtypeList = new ClassSubtypes();
            // The list built on the line above is replaced at once by the one loaded from the
            // "subtypes" settings.
            SubtypeList = ClassSubtypes.LoadUserInfo("subtypes");

            // Load the Page from the Export
            classPageMiddle page = null;
            // The exported file is read back as a classPageMiddle. Its SubType, Directory and
            // Section are used before the page is opened below.
            page = (classPageMiddle)General.DeSerialize( sFile, typeof( classPageMiddle ) );

            // Add it's subtype
            if (page.SubType != null && page.SubType != "" && SubtypeList.IndexOf(page.SubType) == -1)
            {
                // The subtype is added and subtypes.xml rewritten only when it is non-empty and
                // not yet listed, so the list never gets duplicates.
                SubtypeList.Add( page.SubType );
                General.Serialize( SubtypeList, Program.AppMainForm.paths.SettingsPath + "\\subtypes.xml" );
            }

            // add it's directory and section if missing
            Layout layout = Oblazo.Layout.LoadLayout();
            // The page's notebook and section are added to the layout, which is then written back
            // to LayoutPath.
            layout.AddNotebookAndSection( page.Directory, page.Section );
            General.Serialize( layout, Main.paths.LayoutPath );

            // Set up the Page
            page = Data.GoToPageByFileName( sFile, page.PageType, page.DeviceType );

            // We can't have a duplicate page name
            if( Program.AppMainForm.data.pageIndex.Rows.Find( page.Page ) != null ) // imports with a title matching an existing title cause too many problems
            {
                // The user is warned first. Then the Dupe text and a counter are appended, and
                // each pass adds its digit onto the name already built. If "Notes" exists, the
                // first try is "Notes" + Dupe + "1", then "…12", then "…123", until Rows.Find no
                // longer matches. At least one digit is always added.
                NewMessage.Show( English.ImportWarning );
                page.Page = page.Page + English.Dupe;
                int i = 0;
                do 
                {
                    i++;
                    page.Page = page.Page + i.ToString();
                } while( Program.AppMainForm.data.pageIndex.Rows.Find(page.Page) != null );
            }

            // When GetPageNameByGUID finds a page with this GUID, the clash is logged and the
            // imported page gets a fresh GUID.
            if( Data.GetPageNameByGUID(page.GUID, false) != null )
            {
                ToLog("The GUID " + page.GUID + " already exists");
                Guid id = Guid.NewGuid();
                page.GUID = id.ToString();
            }

            // Handle linking stuff
            if (page != null)
            {
                // Fix our filename
                page.DeviceType = device;
                // The page takes the current user's device and the unique file name made above, in
                // place of the values stored in the export.
                page.FileName = filename;

                // Setting the grid's object makes this the current page for every handler below
                // that reads propertyGrid1.SelectedObject.
                propertyGrid1.SelectedObject = page;
                this.richText.Rtf = page.RichText;

                PageSaved = false;  // page saved must be FALSE before we call addpagerow
                // The page is added to the page index under its final, possibly renamed, title and
                // its fixed file name.
                Program.AppMainForm.data.AddPageRow( page, fMain.FixPageFileName( page.FileName, page.DeviceType ) );

                // The imported page is opened by its final title, which may differ from the one in
                // the file.
                GoToPage(page.Page, 0, true);
            }
        }

        private void addHotspotToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // A new hotspot is added through the overloads below with no existing key.
            AddHotspot( _Header.operationType.ADD );
        }

        private bool AddHotspot( _Header.operationType type )
        {
            // Key -1 means "no existing hotspot". The edit path in the int overload only runs for
            // keys above -1.
            return this.AddHotspot( type, -1 );
        }

        private bool AddHotspot( _Header.operationType type, string HotspotKey)
        {
            // The key comes from a button's Tag, which DrawHotspot fills with an integer string.
            // int.Parse throws FormatException on text that is not a number.
            return AddHotspot( type, int.Parse(HotspotKey) );
        }

        private bool AddHotspot( _Header.operationType type, int HotspotKey)
        {
            // An added hotspot starts at the cursor's screen position. An edited one takes its
            // stored point below instead.
            Point newPoint = System.Windows.Forms.Cursor.Position;

            // open up a linking popup to get the page to link to
            fAdvancedLinking linkForm = new fAdvancedLinking();
            // The dialog's page combo is filled before it is shown, for both add and edit.
            this.FillComboWithPages( linkForm.comboPages );

            // if its not an add its an edit
            if( type == _Header.operationType.EDIT && HotspotKey > -1 )
            {
                // The record and the hotspot entry are looked up by the same key and prefilled
                // into the dialog. This cast throws InvalidCastException if the current page is
                // not an image page.
                classPageImage page = (classPageImage)this.propertyGrid1.SelectedObject;

                // load the data into the form
                LinkTableRecord record = page.linkTable.GetLinkTableRecord( HotspotKey.ToString() );
                classPageImage.structHotspots hotspot = page.FindHotspotByLinkTableKey( HotspotKey );
                // Edit_Fill loads the existing label, link target and hotspot values into the
                // dialog's controls.
                linkForm.Edit_Fill( record, hotspot );

                // get the point from that hotspot before we delete it from the list
                newPoint = hotspot.point;

                // the hotspot is cleaned out only once the edit is accepted
            }

            // show the edit window
            if( linkForm.ShowDialog() == DialogResult.OK )
            {
                // The current page is read again once the dialog has closed with OK.
                classPageImage page = ( classPageImage )this.propertyGrid1.SelectedObject;

                // clean out the hotspot being edited
                if( type == _Header.operationType.EDIT && HotspotKey > -1 )
                {
                    // The old entry is removed here and re-added below at its old point with the
                    // dialog's new values, so an edit replaces the hotspot and does not duplicate
                    // it.
                    page.DeleteHotspot( HotspotKey );
                }

                // transfer the point (vs adding it to the location of the picturebox)
                // only if its an add
                if( type == _Header.operationType.ADD )
                {
                    // Only a new point is moved from screen coordinates. PointToClient subtracts
                    // the picture box's screen origin from the Location it is given, and the
                    // result is added to the cursor position. With the origin at (300,200) and
                    // Location (10,20), the offset is (-290,-180), so a cursor at (350,260)
                    // becomes (60,80).
                    newPoint.Offset( this.pictureBox.PointToClient( this.pictureBox.Location ) );
                }

                // fix the filename if this is with a page link
                string sFilename = linkForm.sFileName;
                // For word and multi links the dialog's target is swapped for the target page's
                // GUID from the page index. Other link types keep the dialog value as entered.
                if( linkForm.linkType == LinkType.WordLink || linkForm.linkType == LinkType.MultiLink )
                {
                    sFilename = Data.FindAndRetrieve(linkForm.sFileName, Data.PageIndexFields.GUID);
                }

                // If no record is written, -1 stays as the hotspot's key. DrawAllHotspots skips
                // such entries on later redraws.
                int nLinkKey = -1;

                // add the LinkTableRecord and set the linktablekey need to save
                // add or set it here then in media.addhotspot
                if (sFilename != null)
                {
                    // A record is built only when the target is not null. A null lookup above
                    // leaves the hotspot without a link.
                    LinkTableRecord link = new LinkTableRecord();
                    link.sFileName = sFilename;
                    link.sText = linkForm.sButtonLabel;
                    link.linkType = linkForm.linkType;
                    link.nBookmarkKey = linkForm.BookmarkKey;

                    if( type == _Header.operationType.ADD )
                    {
                        // AddLinkTableRecord returns the new record's key as a string, which is
                        // parsed so it can be stored on the hotspot.
                        nLinkKey = int.Parse(page.linkTable.AddLinkTableRecord( link ));
                    }
                    else if( type == _Header.operationType.EDIT )
                    {
                        // An edit overwrites the record under the old key. The returned key
                        // becomes the hotspot's key, and the assert reports if it is -1.
                        nLinkKey = page.linkTable.SetLinkTableRecord(HotspotKey.ToString(), link);
                        General.Assert(nLinkKey != -1, "Key is -1 during an edit");
                    }
                    // The page's links are saved right after the record changes, whether it was
                    // added or edited.
                    page.SaveLinks();
                }

                // add the visible datapoint
                classPageImage.structHotspots hotspot = page.AddHotspot( newPoint, linkForm.sMouseOver, linkForm.sButtonLabel, nLinkKey, linkForm.color );

                // draw the button;
                DrawHotspot( newPoint, hotspot );
                // The page is marked unsaved. The true result tells menuItem2_Click that a new
                // button now exists, so it can dispose the old one.
                this.PageSaved = false;
                return true;
            }

            // On cancel nothing changes: the old hotspot, its record and its button all stay.
            return false;
        }

        /// <summary>
        /// Builds a clickable button over the picture for one hotspot entry. Its position comes
        /// from the entry's stored point.
        /// </summary>
        private void DrawHotspot( Point newPoint, classPageImage.structHotspots hotspot )
        {
            Button button = new Button();
            // With the picture box as parent, Location is in the picture box's client coordinates.
            button.Parent = this.pictureBox;
            button.Visible = true;
            button.Text = hotspot.sButtonLabel;

            // title for the ToolTip will give the linkTableKey
            button.Tag = hotspot.nLinkTableKey.ToString();
            button.Location = hotspot.point;
            // The stored colour string is parsed as an HTML colour, either a name or a #RRGGBB
            // form.
            button.BackColor = ColorTranslator.FromHtml( hotspot.sColor );
            button.FlatStyle = FlatStyle.Flat;
            // Every hotspot button has the same fixed size of 32 by 32 pixels, whatever its label.
            button.Size = new Size( 32, 32 );
            button.MouseClick += new System.Windows.Forms.MouseEventHandler( this.hotspotClick );

            // The shared context menu's items find the clicked button through
            // contextHotspot.SourceControl.
            button.ContextMenu = this.contextHotspot;

            // The entry's mouse-over text becomes the button's tooltip.
            this.toolTip1.SetToolTip( button, hotspot.sMouseOver );
        }

        private void DrawAllHotspots()
        {
            // first we need to get the page
            classPageImage page = ( classPageImage ) this.propertyGrid1.SelectedObject;

            // Only entries with a key of 0 or more get a button. Entries saved with -1, which have
            // no link record, stay in the page data but are not drawn.
            foreach( classPageImage.structHotspots hotspot in page.Hotspots )
            {
                if (hotspot.nLinkTableKey >= 0)
                {
                    DrawHotspot(hotspot.point, hotspot);
                }
            }
        }

        /// <summary>
        /// Clicking on a hotspot whether already set or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hotspotClick( object sender, EventArgs e )
        {
            // Load the page to work on        
            classPageImage page = (classPageImage)this.propertyGrid1.SelectedObject;

            // The button's Tag is the link-table key. The same Tag is used again in the call below
            // to fetch the link record.
            string sHotspotKey = ((Button)sender).Tag.ToString();

            // the only way this button would be active is if a link has already been set in it
            // so always go to its link
            LinkClicked( sHotspotKey, true, page.linkTable.GetLinkTableRecord( ((Button)sender).Tag.ToString() ), true );
        }

        private void advancedLinkingToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // An advanced text link is added to the editor, with no existing key.
            this.AddAdvancedLink( _Header.operationType.ADD );
        }

        private void AddAdvancedLink( _Header.operationType type )
        {
            // As with hotspots, -1 selects the add path.
            this.AddAdvancedLink( type, -1 );
        }

        /// <summary>
        /// Text links use the main data's link table, not the image page's, and have no point or
        /// colour.
        /// </summary>
        private void AddAdvancedLink( _Header.operationType type, int nKey )
        {
            // open up a linking popup to get the page to link to
            fAdvancedLinking linkForm = new fAdvancedLinking();

            // copy any text that's highlighted and put it in the hotspot
            if( this.richText.SelectedText != null )
            {
                // The highlighted text becomes the default label in the dialog.
                linkForm.textBox1.Text = this.richText.SelectedText;
            }

            // never an option to have a mouseover
            linkForm.textBox2.Enabled = false;

            // you cannot give context to a label link
            linkForm.colorButton.Enabled = false;

            // fill the combo with other pages the user has
            this.FillComboWithPages( linkForm.comboPages );

            // if its not an add its an edit
            if( type == _Header.operationType.EDIT && nKey > -1 )
            {
                // load the data into the form
                LinkTableRecord record = Program.AppMainForm.data.linkTable.GetLinkTableRecord( nKey.ToString() );
                // An empty hotspot struct is passed because text links have no point, mouse-over
                // or colour to prefill.
                linkForm.Edit_Fill( record, new classPageImage.structHotspots() );
            }

            // show the edit window
            if( linkForm.ShowDialog() == DialogResult.OK )
            {
                if( type == _Header.operationType.EDIT )
                {
                    // The existing record is changed in place and then written back under its own
                    // key.
                    LinkTableRecord link = Program.AppMainForm.data.linkTable.GetLinkTableRecord( nKey.ToString() );

                    // its either a wordlink or a multilink use the full filename, not sFilename which is the link caption
                    if (linkForm.linkType == LinkType.WordLink || linkForm.linkType == LinkType.MultiLink)
                    {
                        // Word links store the target page's GUID and multi links its file name,
                        // found through the page index; other links keep the dialog value as entered.
                        link.sFileName = Data.FindAndRetrieve(linkForm.sFileName, linkForm.linkType == LinkType.WordLink ? Data.PageIndexFields.GUID : Data.PageIndexFields.FILENAME);
                    }
                    else
                    {
                        // URL and page links keep the target exactly as typed in the dialog.
                        link.sFileName = linkForm.sFileName;
                    }

                    // The link type, bookmark and label are copied from the dialog, whatever the
                    // link type is.
                    link.linkType = linkForm.linkType;
                    link.nBookmarkKey = linkForm.BookmarkKey;
                    link.sText = linkForm.sButtonLabel;

                    // and write it back
                    Main.data.linkTable.SetLinkTableRecord( link.sKey, link );
                }
                else
                {
                    // Word links go through CreateLink, which looks up the GUID and uses the
                    // current page's name. Multi links store the looked-up file name. URL and page
                    // links store the dialog value. Any other link type adds nothing.
                    if( linkForm.linkType == LinkType.WordLink )
                    {
                        this.CreateLink( linkForm.sFileName, linkForm.BookmarkKey, linkForm.sButtonLabel );
                    }
                    else if( linkForm.linkType == LinkType.MultiLink )
                    {
                        string sFilename = Data.FindAndRetrieve(linkForm.sFileName, Data.PageIndexFields.FILENAME);

                        // An empty string is passed as the last argument for every link added in
                        // this branch.
                        this.AddLink( linkForm.sButtonLabel, sFilename, LinkType.MultiLink, "" );
                    }
                    else if( linkForm.linkType == LinkType.URLLink )
                    {
                        this.AddLink( linkForm.sButtonLabel, linkForm.sFileName, LinkType.URLLink, "" );
                    }
                    else if( linkForm.linkType == LinkType.PageLink )
                    {
                        this.AddLink( linkForm.sButtonLabel, linkForm.sFileName, LinkType.PageLink, "" );
                    }
                }
            }
        }

        private void mdi_Activated(object sender, System.EventArgs e)
        {
            // On activation, the main tool strip and the bookmark panel are refreshed for this
            // window's page. The cast to classPageMiddle throws if the grid holds some other type.
            Program.AppMainForm.UpdateMainToolStrip(this.propertyGrid1.SelectedObject);
            this.Main.Update_Bookmarkpanel( ( classPageMiddle )this.propertyGrid1.SelectedObject);

        }

        /// <summary>
        /// creates a link with the passed in parameters (in a MDI you can make links)
        /// </summary>
        /// <param name="s"></param>
        /// <param name="nBookmarkKey"></param>
        private void CreateLink(string s, int nBookmarkKey, string sAlternateLabel)
        {
            // A null target does nothing and shows no message.
            if (s != null)
            {
                // A link can only be made when the page index returns a GUID for the target.
                // Otherwise the user sees CannotMakeLink.
                string sByGUID = Data.FindAndRetrieve(s, Data.PageIndexFields.GUID);

                if (sByGUID != null)
                {
                    // A non-empty alternate label replaces the target name as the link's visible
                    // text.
                    if (sAlternateLabel != "")
                    {
                        s = sAlternateLabel;
                    }

                    // create a link on the current page
                    this.AddLink(s, sByGUID, LinkType.WordLink, this.Page.Page, true, nBookmarkKey);
                }
                else
                {
                    NewMessage.Show( English.CannotMakeLink );
                }
            }
        }

        private void comboTextFilter_TextUpdate(object sender, System.EventArgs e)
        {
        }

        private void comboTextFilter_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Enter runs the search. That path also records the text in the history, which
            // selecting a list item does not do.
            if( e.KeyData == System.Windows.Forms.Keys.Return )
            {
                RefreshTableContentsIndex();
            }
        }

        private void comboTextFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Picking an item from the list re-filters at once, without adding to the search
            // history.
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_FILTER );
        }

		private void cutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_CUT );
		}

		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_COPY );
		}

		private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_PASTE );
		}

		private void richText_SelectionChanged(object sender, System.EventArgs e)
		{
			// Each caret or selection move refreshes the bold, italic, underline and strikeout
			// buttons.
			this.update_RefreshFormatToolbars();		
		}

        /// <summary>
        /// updates the font format toolbar
        /// </summary>
        private void update_RefreshFormatToolbars()
        {
            // SelectionFont is null when the selection mixes fonts, and the toolbar is then left
            // as it is. Mono's throws instead where its own inserts left a line without a font.
            try { if (richText.SelectionFont == null) return; }
            catch (NullReferenceException) { return; }
            if (richText.SelectionFont != null)
            {
                // Each button shows whether its flag is set in the style. A Bold|Underline
                // selection checks bold and underline and unchecks italic and strikeout.
                this.buttonBold.Checked = ((richText.SelectionFont.Style & FontStyle.Bold) == 0 ? false : true);
                this.buttonItalic.Checked = ((richText.SelectionFont.Style & FontStyle.Italic) == 0 ? false : true);
                this.buttonUnderline.Checked = ((richText.SelectionFont.Style & FontStyle.Underline) == 0 ? false : true);
                this.buttonStrikeout.Checked = ((richText.SelectionFont.Style & FontStyle.Strikeout) == 0 ? false : true);

                this.GLOBAL_UPDATINGCOMBOSIZE = false;
            }
        }

        public void CalculateAverageResponseTime()
        {
        }

        private void comboSize_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonResponseTime_Click(object sender, System.EventArgs e)
        {
            // The response-time button runs CalculateAverageResponseTime.
            this.CalculateAverageResponseTime();
        }

        private void contextHotspot_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Find the key of the hotspot
            string sHotspotKey = this.contextHotspot.SourceControl.Tag.ToString();

            // Load the page to work on
            classPageImage page = (classPageImage)this.propertyGrid1.SelectedObject;

            // The hotspot entry is deleted from the page first. Then the button that opened the
            // menu is disposed, which removes it from the picture box.
            if( page != null )
            {
                // delete the point
                page.DeleteHotspot( int.Parse(sHotspotKey) );
                this.contextHotspot.SourceControl.Dispose();

                // The deletion only reaches disk once the page is saved, so it is marked unsaved.
                this.PageSaved = false;
            }
        }

        /// <summary>
        /// Loading a file replaces the box contents, so existing text is copied to the clipboard
        /// first and pasted back after the load, at the caret after the file's text. Whatever was
        /// on the clipboard is overwritten when the box is not empty.
        /// </summary>
        public override void LoadTextFile( string sFileName )
        {
            bool bKeepCopy = false;
            // An empty box skips the clipboard step and leaves the clipboard as it was.
            if( getRichText().Text != "" )
            {
                getRichTextEx(false).SelectAll();
                getRichText().Copy();
                bKeepCopy = true;
            }

            // The file's text is set as Rtf, so it must hold RTF. RichTextBox rejects other
            // content with an ArgumentException.
            getRichTextEx(false).Rtf = File.ReadAllText( sFileName );
            getRichText().Select( getRichText().TextLength, 0 );
            if( bKeepCopy ) { getRichText().Paste(); }
            PageSaved = false;
        }

        private void mdi_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            if( e.Control )
            {
                if( e.KeyCode == System.Windows.Forms.Keys.I )
                {
                    this.Main.fMain_KeyUp( sender, e );
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                } else
                {
                    e.Handled = false;
                }
            }

        }

        public override string Notebook
        {
            // Notebook and Section read and write the combo text directly, with no check against
            // the combo's items.
            get { return comboNotebook.Text;}
            set { comboNotebook.Text = value; }
        }

        public override string Section
        {
            get { return comboSection.Text; }
            set { comboSection.Text = value; }
        }

        private void buttonGenerateCoverLetter_Click(object sender, System.EventArgs e)
        {
            // The cover letter is generated through the shared action handler.
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_GENERATE_COVER_LETTER );
        }

        private void mdi_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        private void mdi_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        private void listTOC_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void insertQuickBookmarkToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // A quick bookmark is inserted through the shared action handler.
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_QUICK_BOOKMARK2_INSERT );
        }

        public override ListBox TableOfContents
        {
            // The table of contents is the listTOC list box, which is bound to thisFormsView when
            // search types change.
            get { return listTOC;}
        }

        private void toolStripButton1_Click_1(object sender, System.EventArgs e)
        {}

        private void comboKeyword_DropDown(object sender, System.EventArgs e)
        {
            // The keyword list is rebuilt each time it drops down, so keywords saved since the
            // last time appear.
            this.FillKeywordDropwdown();
        }

        private void FillKeywordDropwdown()
        {
            ClassSubtypes keywords = new ClassSubtypes();
            // Keywords are stored in the same ClassSubtypes format as subtypes, under the
            // "keywords" name. The object made on the line above is replaced.
            keywords = ClassSubtypes.LoadUserInfo("keywords");

            // After the refill the combo holds every keyword plus one blank entry at the end. With
            // 3 keywords, Items.Count is 4.
            comboKeyword.Items.Clear();
            comboKeyword.Items.AddRange( keywords.getSubtypes() );
            comboKeyword.Items.Add(English.BlankString);
        }

        private void contextHotspot_Popup(object sender, System.EventArgs e)
        {
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Only an accepted edit disposes the old button, since AddHotspot has already drawn a
            // new one. A cancelled edit keeps the old button.
            if( AddHotspot(_Header.operationType.EDIT, this.contextHotspot.SourceControl.Tag.ToString()) )
            {
                this.contextHotspot.SourceControl.Dispose();
            }
        }

        private void editLink_Click(object sender, System.EventArgs e)
        {
        }

        private void newWindowLink_Click(object sender, System.EventArgs e)
        {
        }

        private void textSearchString_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void GoHome()
        {
            // A null or empty home page shows the NoHome message and does not navigate.
            string sHomePage = UserInfo.LoadUserInfo().HomePage;
            if( sHomePage != null && sHomePage != "" )
            {
                GoToPage(sHomePage);
            }
            else
            {
                NewMessage.Show( CoreUtilities.Localization.GetString("NoHome") );
            }
        }

        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            // The buttonSearch button opens the home page.
            this.GoHome();
        }

        private void toolStripWikiLabel_Click(object sender, System.EventArgs e)
        {}

        private void listSearch_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void undoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_UNDO );
        }

        private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Select All acts on the extended rich text box.
            getRichTextEx(false).SelectAll();
        }

        private void comboTextSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A wait cursor shows while every page-index row is reset, and the normal cursor
            // returns at the end.
            this.Cursor = Cursors.WaitCursor;

            if (this.Main != null)
            {
                // The list is detached while each row's FOUNDINSEARCH flag is cleared, then
                // rebound to thisFormsView with the page name as display text. Nothing happens
                // when Main is null.
                listTOC.DataSource = null;

                for (int i = 0; i < Main.data.pageIndex.Rows.Count; i++)
                {
                    DataRow row = Main.data.pageIndex.Rows[i];
                    row[Data.PageIndexFields.FOUNDINSEARCH] = false;
                }

                listTOC.DataSource = this.thisFormsView;
                listTOC.DisplayMember = Data.PageIndexFields.NAME;
            }

            this.Cursor = Cursors.Default;
        }

        public override void FilterForKeyword(string sKey)
        {
            // if its blank or empty, put it back, probably a bug?
            if (this.comboKeyword.Items.Count <= 2)
            {
                this.FillKeywordDropwdown();
            }

            // An unknown keyword shows a message and leaves the combo unchanged. A known one is
            // written to the combo's text.
            if( this.comboKeyword.Items.IndexOf(sKey) == -1 )
            {
                NewMessage.Show( CoreUtilities.Localization.GetString("KeywordNoExists") );
            }
            else
            {
                this.comboKeyword.Text = sKey;
            }
        }

        private void bNoFormatting_Click(object sender, System.EventArgs e)
        {
            if( getRichText() != null )
            {
                // Only the font of the selection is reset to the user's default font. Back and
                // fore colours stay as they are.
                getRichText().SelectionFont = UserInfo.LoadUserInfo().DefaultFont;
                PageSaved = false;
            }
        }

        private void toolStripButton1_Click_2(object sender, System.EventArgs e)
        {
            // The flag sent is the opposite of the main menu's Bookmarks check, so each click
            // flips the display.
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_DISPLAYBOOKMARKS, !this.Main.bookmarksToolStripMenuItem.Checked );
        }

        private void toolStrip1_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
        {

        }

        private void richText_KeyPress( object sender, KeyPressEventArgs e )
        {

        }

        private void richText_KeyUp( object sender, KeyEventArgs e )
        {
            if( e.Control )
            {
                // When the event reports Control, only the control flag is cleared, even if Shift
                // is reported too.
                this.bControlKeyPressed = false;
            }
            else if( e.Shift )
            {
                this.bShiftKeyPressed = false;
            }

            // The key is still passed on to the box.
            e.Handled = false;
        }

        private void richText_KeyDown( object sender, KeyEventArgs e )
        {
            // hook keypress for links
            if( e.Control )
            {
                // Each flag is set or cleared on its own. When both keys are down, the Shift help
                // text is the one left showing, because it is written second.
                this.Main.UpdateStatusHelpText( English.ShiftLink );
                this.bControlKeyPressed = true;
            }
            else
            {
                this.bControlKeyPressed = false;
            }

            if( e.Shift )
            {
                this.Main.UpdateStatusHelpText( English.CtrlLink );
                this.bShiftKeyPressed = true;
            }
            else
            {
                this.bShiftKeyPressed = false;
            }

            // The key is still passed on to the box so typing is not blocked.
            e.Handled = false;
        }

        private void buttonRandomCharacter_Click( object sender, System.EventArgs e )
        {
        }

        // show/hide options panel
        private void linkLabel1_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // The link toggles the search options panel, and its text changes to match the new
            // state.
            if( !panelSearch.Visible )
            {
                panelSearch.Visible = true;
                linkLabel1.Text = English.SearchOptionsHide;
            }
            else
            {
                panelSearch.Visible = false;
                linkLabel1.Text = English.SearchOptions;
            }
        }

        private void buttonToggleQuery_Click( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // show/hide
            this.panelQuery.Visible = !this.panelQuery.Visible;

            // update the label
            if( !this.panelQuery.Visible ) { labelFilter.Text = English.More; }
            else { labelFilter.Text = English.Less; }
        }

        private void tabControl1_Selecting( object sender, TabControlCancelEventArgs e )
        {
            try
            {
                // A tab tagged "subs" or "tabNewSubmission" refreshes the submission list, with
                // GLOBAL_UpdatingSubmissionList set for the length of the call. Any other tab
                // refreshes the linked-from list. Any exception, such as from a tab whose Tag is
                // null, is caught and ignored.
                if (tabControl1.SelectedTab.Tag.ToString() == "subs" || tabControl1.SelectedTab.Tag.ToString() == "tabNewSubmission")
                {
                    this.GLOBAL_UpdatingSubmissionList = true;
                    UpdateSubmissionList();
                    this.GLOBAL_UpdatingSubmissionList = false;
                }
                else
                {
                    this.Update_LinkedFrom();
                }
            }
            catch (Exception)
            { }
        }

        private void linkMarketSearch_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
        }

        private void labelRetired_Click( object sender, EventArgs e )
        {
        }

        private void labelMarket_Click( object sender, EventArgs e )
        {
        }

        private void AddSubmissionMarketPicker()
        {
        }

        private void linkMarket_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // The market link calls AddSubmissionMarketPicker.
            this.AddSubmissionMarketPicker();
        }

        private void buttonBackColor_Click( object sender, EventArgs e )
        {
        }

        private void backgroundColorToolStripMenuItem_Click( object sender, EventArgs e )
        {
            ColorDialog cDlg = new ColorDialog();
            // The colour is applied only when the dialog returns OK and a rich text box exists.
            if( ( cDlg.ShowDialog() == DialogResult.OK ) && ( getRichText() != null ) )
            {
                getRichText().SelectionBackColor = cDlg.Color;
                PageSaved = false;
            }
        }

        private void sectionTitleToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Each line style is drawn by the extended box, and the page is then marked unsaved.
            this.getRichTextEx(false).DrawBlueLine();
            this.PageSaved = false;
        }

        private void comboSize_Click_1( object sender, EventArgs e )
        {
        }

        private void exampleToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.getRichTextEx(false).DrawExampleLine();
            this.PageSaved = false;
        }

        private void linkToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.getRichTextEx(false).DrawLinkLine();
            this.PageSaved = false;
        }

        private void blackLineToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The black line is drawn by the extended box like the other line styles.
            this.getRichTextEx(false).DrawBlackLine();
        }

        private void toolTip1_Popup( object sender, PopupEventArgs e )
        {
            // selection for detailslabel tooltip
            if( e.AssociatedControl != null )
            {
                // For the details label, the tooltip text is replaced by the Status of the page
                // selected in the table of contents, loaded by its name. This overwrites the "look
                // here" text set in UpdateIndexRowDetails.
                if( e.AssociatedControl.Name == "detaillabel" && this.listTOC.SelectedItem != null )
                {
                    classPageMiddle currentPage = Data.GoToPage(((DataRowView)this.listTOC.SelectedItem)[Data.PageIndexFields.NAME].ToString());

                    toolTip1.SetToolTip(detaillabel, currentPage.Status);
                }

                // The tooltip text of every control is sent to the status bar, and the popup
                // itself is always cancelled.
                this.Main.UpdateStatusHelpText( toolTip1.GetToolTip(e.AssociatedControl ) );
                e.Cancel = true;
            }
        }

        private void HighlightToggle()
        {
            // The cast fails when the box is not a RichTextBoxEx. The exception is then logged and
            // the page keeps its saved state.
            try
            {
                ( ( RichTextBoxLinks.RichTextBoxEx ) this.getRichText() ).HighlightToggle();
                this.PageSaved = false;
            }
            catch( Exception err )
            {
                Logs.Line( "HighlightToggle", "Exception - not a richtextboxex?", err.ToString() );
            }
        }

        private void highlightToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.HighlightToggle();
        }

        private void richText_MouseHover( object sender, EventArgs e )
        {
        }

        private void richText_CursorChanged( object sender, EventArgs e )
        {
        }

        private void richText_CursorPositionChanged( object sender, EventArgs e )
        {
        }

        private void richText_MouseMove( object sender, MouseEventArgs e )
        {
        }

        private void lineToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_SPECIALSYMBOL_LINE );
        }

        private void squareToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void arrowToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void blackSquareToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void blackSquareLargeToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void diamondToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void maleNameToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void femaleNameToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        private void lastNameToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }

        public void RandomizeCharacter()
        {
            // Nothing happens when no table is set, when the setting equals BlankString, or when
            // the named page is not a table page.
            string sTableName = UserInfo.LoadUserInfo().RandomTableToUse;
            if( sTableName != null && sTableName != English.BlankString )
            {
                classPageTable page = Data.GoToPage( sTableName ) as classPageTable;

                if( page != null )
                {
                    // The table page gets this form's file-name and follow-link handlers before it
                    // generates its results.
                    page.GetFilename += new classPageTable.CustomEventHandler(PointerFunction_GetFileName);
                    page.FollowLink += new classPageTable.CustomEventHandlerLink( this.PointerFunction_FollowLink );

                    // Generate the result
                    string sResult = page.GenerateAllResults();

                    // The start is read before the insert so the inserted result can be selected
                    // afterwards, without its last line break: Mono puts a selection ending after
                    // it past the text.
                    int nStart = richText.SelectionStart;

                    // Setting SelectedText replaces any selection with the result. The inserted
                    // text is then selected without its trailing line breaks. For "Tall\nShy\n", 9
                    // characters are inserted and 8 are selected from nStart.
                    if (getRichText() != null)
                    {
                        getRichText().SelectedText = sResult;
                        getRichText().Select(nStart, sResult.TrimEnd('\n').Length);
                    }
                }
            }
        }

        private void generatePersonalityToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.RandomizeCharacter();
        }

        private void toolStripFormat_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
        {
        }

        private void comboHistory_Click( object sender, EventArgs e )
        {
        }

        private void linkReset_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            this.UpdateClearFilters();
        }

        private void UpdateClearFilters()
        {
            // Each filter control goes back to its default: search by page name, "*" as text,
            // simple queries, all subtypes, all page types and no keyword.
            this.comboTextSearchType.Text = "By Page Name";
            this.comboTextFilter.Text = "*";
            this.comboAdvanced.Text = "Simple Queries Only";
            this.comboSubtype.Text = English.All2;
            this.comboPageType.Text = _Header.pagetype.All.ToString();
            this.comboKeyword.Text = English.BlankString;
            // A combo whose item is already selected raises no SelectedIndexChanged, so the filter is run here.
            this._CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_FILTER );
        }

        private void toolViewCycle_Click( object sender, EventArgs e )
        {
            // The button's Tag cycles through three layouts, and a missing Tag counts as "0". Tag
            // "0" hides the editor. Tag "1" shows it filling the area and hides panelPieces. Tag
            // "2" shows both, with the editor docked at the bottom, and the next click starts the
            // cycle again.
            if( ( sender as ToolStripButton ).Tag == null )
            {
                ( sender as ToolStripButton ).Tag = "0";
            }

            if( ( sender as ToolStripButton ).Tag.ToString() == "0" )
            {
                richText.Visible = false;
                ( sender as ToolStripButton ).Tag = "1";
            }
            else if( ( sender as ToolStripButton ).Tag.ToString() == "1" )
            {
                richText.Visible = true;
                this.panelPieces.Visible = false;
                richText.Dock = DockStyle.Fill;
                ( sender as ToolStripButton ).Tag = "2";
            }
            else if( ( sender as ToolStripButton ).Tag.ToString() == "2" )
            {
                richText.Visible = true;
                this.panelPieces.Visible = true;
                richText.Dock = DockStyle.Bottom;
                ( sender as ToolStripButton ).Tag = "0";
            }
        }

        private void blackSectionTitleToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.getRichTextEx(false).DrawBlackHeading();
            this.PageSaved = false;
        }

        private void richText_VisibleChanged( object sender, EventArgs e )
        {
            // A hidden editor is sent to the back so it does not sit above the other controls.
            if( !richText.Visible ) { richText.SendToBack(); }
        }

        private void mdi_DragOver( object sender, DragEventArgs e )
        {
        }

        private void toolStripButton1_Click_3( object sender, EventArgs e )
        {
        }

        private void toolButtonDestination_Click( object sender, EventArgs e )
        {
        }

        private void toolButtonSubmission_Click( object sender, EventArgs e )
        {
        }

        private void bZoom_Click( object sender, EventArgs e )
        {
            // Zoom acts on the current rich text box and does nothing when there is none.
            if (getRichText() != null)
            {
                RichBoxLinks.controlRichTextFormatBar.Zoom(getRichText());
            }
        }

        private void linkDetails_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Showing the details panel fills it at once. Hiding it stops refreshes on selection
            // until it is shown again.
            if( !panelDetails.Visible )
            {
                panelDetails.Visible = true;
                UpdateIndexRowDetails();
                linkDetails.Text = English.ShowDetails2;
            }
            else
            {
                panelDetails.Visible = false;
                linkDetails.Text = English.ShowDetails1;
            }
        }

        private void listTOC_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Selection changes refresh the details only while the panel is visible.
            if( panelDetails.Visible ) { this.UpdateIndexRowDetails(); }
        }

        private void submissionMainControl1_Load( object sender, EventArgs e )
        {
        }

        private void bTriggerTextSearch_Click( object sender, EventArgs e )
        {
            // The search button and the Enter key share one path: filter, then update the history.
            RefreshTableContentsIndex();
        }

        private void RefreshTableContentsIndex()
        {
            // The filter runs before the history update, so the search uses the text as typed.
            _CORE_HandleUserInterfaceAction( _Header.MdiAction.iATmdi_FILTER );

            // update the search history
            string sText = comboTextFilter.Text;
            // Text already in the history changes nothing. New text is appended while there are
            // fewer than 10 entries, and each append resets Tag to 0. Once there are 10, Tag
            // points to the next slot to overwrite. With Tag 0, "cat" replaces item 0 and Tag
            // becomes 1; after item 9, 10 % 10 wraps back to 0. A null Tag with 10 items leaves
            // the history unchanged.
            if( comboTextFilter.Items.IndexOf(sText) < 0 )
            {
                if( comboTextFilter.Items.Count < 10 )
                {
                    comboTextFilter.Items.Add( sText );
                    comboTextFilter.Tag = 0;
                }
                else
                {
                    if( comboTextFilter.Tag != null )
                    {
                        int i = (int)comboTextFilter.Tag;
                        i = i % comboTextFilter.Items.Count;
                        comboTextFilter.Items[i] = comboTextFilter.Text;
                        i++;
                        comboTextFilter.Tag = i;
                    }
                }
            }
        }

        private void UpdateIndexRowDetails()
        {
            // With no selection, the details label keeps its previous text.
            DataRowView row = ( DataRowView ) listTOC.SelectedItem;
            if( row != null )
            {
                // The details come straight from the selected index row. The device column is cast
                // to the devicetype enum and shown by its description.
                this.detaillabel.Text = string.Format(
                    "Notebook: {0} \nSection: {1} \nSource: {2} \nSubtype: {3} \nDevice: {4} \nStatus: {5} "
                    , row[Data.PageIndexFields.NOTEBOOK]
                    , row[Data.PageIndexFields.SECTION]
                    , row[Data.PageIndexFields.SOURCE]
                    , row[Data.PageIndexFields.SUBTYPE]
                    , CoreUtilities.EnumDescConverter.GetEnumDescription( (_Header.devicetype) row[Data.PageIndexFields.DEVICETYPE] )
                    , row[Data.PageIndexFields.STATUSTYPE]
                    );

                // This placeholder tooltip is replaced by the page status when toolTip1_Popup runs
                // for the details label.
                this.toolTip1.SetToolTip( this.detaillabel, "look here" );
            }
        }

        public void SaveAsRichText( string sFile )
        {
            // A null or empty name, or a missing editor, saves nothing. Otherwise the whole box is
            // written as RTF.
            if( sFile != null && sFile != "" )
            {
                if( getRichText() != null )
                {
                    getRichText().SaveFile( sFile, RichTextBoxStreamType.RichText );
                }
            }
        }

        public string GenerateUniquePageName( string sSource )
        {
            // generate a page name, iterating through it incrementally to make it unique
            string sPage = sSource;

            // The first pass tries the source name itself. Each later pass builds a new name from
            // the source plus the Space text and the counter; the counter is never appended onto
            // the name already built. With "Notes" and "Notes"+Space+"1" taken, the result is
            // "Notes"+Space+"2".
            int i = -1;
            DataRow oFindRow = null;
            do 
            {
                i++;
                if (i == 0)
                {
                    oFindRow = Program.AppMainForm.data.pageIndex.Rows.Find(sPage);
                }
                else
                {
                    sPage = sSource + English.Space + i.ToString();
                    oFindRow = Program.AppMainForm.data.pageIndex.Rows.Find(sPage);
                }
            } while( oFindRow != null );

            return sPage;
        }

        public void ShowFullScreenEditorFromMain()
        {
            // The main form's request opens the full-screen editor on the extended box returned
            // for true.
            ShowFullScreenEditor(this.getRichTextEx(true));
        }

        private void ShowFullScreenEditor( RichTextBoxLinks.RichTextBoxEx sender )
        {
            // if it's a var hole textbox, we don't want fullscreen
            if ( sender.ReadOnly ) { return; }

            // cleanup any findbar stuff
            this.richText.CleanupFindBar();

            // show a full screen page with the current page
            fFullScreen FullScreen = new fFullScreen();
            // The full-screen window is given the current page's title.
            FullScreen.page = this.Page.Page;

            // The full-screen box shares this window's context menu.
            FullScreen.richText.ContextMenuStrip = this.contextRichText;

            // Key presses in the full-screen box reach the main form's KeyDown handler.
            FullScreen.richText.KeyDown += new KeyEventHandler( this.Main.fMain_KeyDown );

            // have all the savedata handlers use this window
            this.SetupHooksForRichText( FullScreen.richText );

            // setup the other windows copy of the current page
            FullScreen.Setup( new TextBoxBase[] { sender } );
            // Disposed now: the finalizer of its Print Setup header box ended the program under Mono.
            FullScreen.Dispose();
            // Mono raises no TextChanged when the edits are copied back as Rtf.
            this.PageSaved = false;
        }

        private void fullScreenEditorToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The full-screen editor opens for whichever rich text box opened the context menu.
            this.ShowFullScreenEditor( this.GetRichTextOpeningContextMenu( sender ) );
        }

        private void toolStripMenuItem6_Click( object sender, EventArgs e )
        {
        }

        private void randomFemaleNameToolStripMenuItem_Click( object sender, EventArgs e )
        {
        }
    }
}
