using System;

namespace Oblazo
{
    /// <summary>
    /// The enums shared by the page classes and windows, and the factories that make the page
    /// class for a page type.
    /// </summary>
    public static class _Header
    {
        /// <summary>
        /// Saved by name in page files and by number in the page index. The numbers follow each
        /// page class's Icon(). Older spellings come after the names the page classes set, since
        /// XmlSerializer writes the first name of a value.
        /// </summary>
        public enum pagetype
        {
            PEOPLE, LETTER, MARKET, COIN, NOTE, IMAGE, PROJECT, SPECIES, TABLE, NATION,
            FAITH = 11, CULTURE, VISUAL, Template, All, CompoundTable, EXTERNAL, type_scrapbook, type_webbrowser,
            note = NOTE, Note = NOTE, image = IMAGE, type_image = IMAGE, market = MARKET, t_0200_Market = MARKET,
            visual = VISUAL, Letter = LETTER
        }

        /// <summary>The device a page belongs to; pages of another device than UserInfo.DeviceLabel are read-only.</summary>
        public enum devicetype { UNKNOWN, DEVICEA, DEVICEB }

        public enum operationType { ADD, EDIT }

        [Flags]
        public enum MarketSearchOptions
        {
            ByMarketPageOnly = 1, ByWords = 2, WithoutRetired = 4, ByPublishType = 8, ByMarketType = 16,
            ByKeyword = 32, WithoutSubmissions = 64, WithoutSuggestions = 128
        }

        public enum ActionType
        {
            Today, Menu_Finance, WordCount, Menu_Print, Menu_HomePage, Menu_CurrentMarket, Option_Help,
            MenuActions_OpenNew, MenuWindow_TileHorizontally, MenuWindow_TileVertically, MenuWindow_Cascade,
            MenuActions_Exit, MenuTools_Options, Misc_NoFormLoadedOnMdi, Help_About, Option_Register,
            MenuTools_BrainstormWindow, Menu_Backup, Bookmarks, MenuBookmarkForm
        }

        /// <summary>
        /// The actions a window handles. The first one is what a new notebook window does first
        /// (the first page of its index). The menus, keys and toolbars send older names, which are
        /// the same values as the names the window handles; a name with no handler does nothing.
        /// </summary>
        public enum MdiAction
        {
            First_PAGE, HighlightToggle, InsertBlueShape, InsertSquareShape, InsertPost, InsertOvalShape,
            Last_PAGE, Next_PAGE, Previous_PAGE, IndexPanelHasBeenClosed, RefreshTOC, FindInPages, RandomPage,
            Undo, BoldText, ItalicText, UnderlineText, Heading1, Heading2, Heading3, Heading4, Bullet, Delete,
            SelectAll, Bookmark, DrawLine, CenterAlignment, RightAlignment, LeftAlignment, StrikethroughText,
            InsertDate, RefreshSubmissions, AddLinkByName, AddStringLink, AddExternalLink, ComboHistoryChanged,
            SelectFont, RemovePage, AddPage, EditPage, Cut, Copy, Paste, FindPage, GoToNextOccWord,
            ShowWordNumber, Menu_Bookmark, KeyWordWindow, BooksmarkPanelHasBeenClosed, FilterOnKeyword, SUPER,
            SUB, SHOWPAGE, SELECTEDMARKET, DELSUBMISSION, ADDSUBMISSION, BACKWARD, FORWARD,
            TEXTSIZECHANGE, iATmdi_GENERATE_COVER_LETTER, ALL_FORM_HISTORY_UP, ALL_FORM_HISTORY_DOWN,
            ALL_FORM_HISTORY_RIGHT, ALL_FORM_HISTORY_LEFT, MENU_FORMAT_TIMELINE, MENU_FORMAT_GRAPHTIMELINE,
            MENU_FORMAT_HISTORY, MENU_FORMAT_MAP, FONTCOLOR, LINK_CHANGESUBTYPE, MENU_FORMAT_CHARACTER,
            MENU_WINDOW_TIMELINE, MENU_WINDOW_CUSTOMREPORT, MENU_WINDOW_SUBMISSIONS, MENU_WINDOW_STATUS,
            MENU_ACTIONS_WHOWHERE, INDEX = First_PAGE, PREV = Previous_PAGE, NEXT = Next_PAGE, HOME = Last_PAGE,
            RANDOMPAGE = RandomPage, ADD = AddPage, LINK_ADDTO = AddPage, DELETE = RemovePage,
            EDITPAGEDETAILS = EditPage, LINK_EDIT = EditPage, HIDEINDEX = IndexPanelHasBeenClosed,
            MENU_WINDOW_TABLEOFCONTENTS = IndexPanelHasBeenClosed,
            iATmdi_DISPLAYBOOKMARKS = BooksmarkPanelHasBeenClosed,
            MENU_ACTIONS_BOOKMARKS = BooksmarkPanelHasBeenClosed, FILTERTEXTCHANGED = RefreshTOC,
            iATmdi_FILTER = RefreshTOC, MENU_ACTIONS_SEARCH = FindInPages, HISTORY = ComboHistoryChanged,
            BOLD = BoldText, FONTBOLD = BoldText, ITALIC = ItalicText, FONTITALICS = ItalicText,
            UNDERLINE = UnderlineText, FONTUNDERLINE = UnderlineText, STRIKE = StrikethroughText,
            LEFT = LeftAlignment, CENTRE = CenterAlignment, RIGHT = RightAlignment, HEADING1 = Heading1,
            HEADING2 = Heading2, HEADING3 = Heading3, HEADING4 = Heading4, insertNormalBullet = Bullet,
            KEYWORDS = KeyWordWindow, LINK_ADDKEYWORD = KeyWordWindow,
            MENU_WINDOW_FINDKEYWORD = FilterOnKeyword, LINKTOPAGESELECTED = AddLinkByName,
            LINKFILE = AddExternalLink, LINKWEBLINK = AddStringLink, iATmdi_QUICK_BOOKMARK2_INSERT = Bookmark,
            iATmdi_CUT = Cut, iATmdi_COPY = Copy, iATmdi_PASTE = Paste, iATmdi_UNDO = Undo, MENU_EDIT_CUT = Cut,
            MENU_EDIT_COPY = Copy, MENU_EDIT_PASTE = Paste, MENU_EDIT_CLEAR = Delete,
            MENU_EDIT_SELECTALL = SelectAll, MENU_EDIT_UNDO = Undo, MENU_FORMAT_WORDCOUNT = ShowWordNumber,
            MENU_ACTIONS_FIND = FindPage, FONTDIALOG = SelectFont, MENU_EDIT_FONT = SelectFont,
            DATE = InsertDate, iATmdi_SPECIALSYMBOL_LINE = DrawLine
        }

        /// <summary>
        /// The class a page file of this type is read as; types without a class of their own are
        /// plain text pages.
        /// </summary>
        public static Type GetClassTypeByPageType(pagetype type)
        {
            switch (type)
            {
                case pagetype.PEOPLE: return typeof(classPagePeople);
                case pagetype.LETTER: return typeof(classPageLetter);
                case pagetype.MARKET: return typeof(classPageMarket);
                case pagetype.COIN: return typeof(classPageCoin);
                case pagetype.IMAGE: return typeof(classPageImage);
                case pagetype.PROJECT: return typeof(classPageProject);
                case pagetype.SPECIES: return typeof(classPageSpecies);
                case pagetype.TABLE: return typeof(classPageTable);
                case pagetype.NATION: return typeof(classPageNation);
                case pagetype.FAITH: return typeof(classPageFaith);
                case pagetype.CULTURE: return typeof(classPageCulture);
                case pagetype.VISUAL: return typeof(classPageVisual);
                default: return typeof(classPageMiddle);
            }
        }

        public static classPageMiddle GetNewObjectByPageType(pagetype type)
        {
            classPageMiddle page = (classPageMiddle)Activator.CreateInstance(GetClassTypeByPageType(type));
            page.PageType = type;
            return page;
        }

        /// <summary>
        /// A new page of the class for page.PageType, made by that class's copy constructor.
        /// </summary>
        public static classPageMiddle GetNewObjectByPageTypeAndCopy(classPageNote page)
        {
            return (classPageMiddle)Activator.CreateInstance(GetClassTypeByPageType(page.PageType), page);
        }
    }
}
