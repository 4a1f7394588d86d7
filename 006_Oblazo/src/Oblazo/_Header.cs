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

        public enum devicetype { UNKNOWN, DEVICEA }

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

        public enum MdiAction
        {
            HighlightToggle, InsertBlueShape, InsertSquareShape, InsertPost, InsertOvalShape, First_PAGE, Last_PAGE,
            Next_PAGE, Previous_PAGE, IndexPanelHasBeenClosed, RefreshTOC, FindInPages, RandomPage, Undo, BoldText,
            ItalicText, UnderlineText, Heading1, Heading2, Heading3, Heading4, Bullet, Delete, SelectAll, Bookmark,
            DrawLine, CenterAlignment, RightAlignment, LeftAlignment, StrikethroughText, InsertDate, RefreshSubmissions,
            AddLinkByName, AddStringLink, AddExternalLink, ComboHistoryChanged, SelectFont, RemovePage, AddPage,
            EditPage, Cut, Copy, Paste, FindPage, GoToNextOccWord, ShowWordNumber, Menu_Bookmark, KeyWordWindow,
            BooksmarkPanelHasBeenClosed, FilterOnKeyword, INDEX, PREV, NEXT, HOME, HIDEINDEX, FILTERTEXTCHANGED,
            RANDOMPAGE, BOLD, ITALIC, UNDERLINE, HEADING1, HEADING2, HEADING3, HEADING4, SUPER, STRIKE, CENTRE, SUB,
            LEFT, RIGHT, DATE, SHOWPAGE, LINKTOPAGESELECTED, LINKWEBLINK, LINKFILE, SELECTEDMARKET, DELSUBMISSION,
            ADDSUBMISSION, HISTORY, BACKWARD, FORWARD, FONTDIALOG, DELETE, ADD, TEXTSIZECHANGE, KEYWORDS,
            EDITPAGEDETAILS, iATmdi_FILTER, iATmdi_CUT, iATmdi_COPY, iATmdi_PASTE, iATmdi_GENERATE_COVER_LETTER,
            iATmdi_QUICK_BOOKMARK2_INSERT, iATmdi_UNDO, iATmdi_DISPLAYBOOKMARKS, iATmdi_SPECIALSYMBOL_LINE,
            MENU_FORMAT_WORDCOUNT, MENU_ACTIONS_FIND, MENU_ACTIONS_SEARCH, MENU_ACTIONS_BOOKMARKS, LINK_EDIT,
            LINK_ADDKEYWORD, MENU_EDIT_FONT, MENU_WINDOW_TABLEOFCONTENTS, LINK_ADDTO, MENU_WINDOW_FINDKEYWORD,
            ALL_FORM_HISTORY_UP, ALL_FORM_HISTORY_DOWN, ALL_FORM_HISTORY_RIGHT, ALL_FORM_HISTORY_LEFT,
            MENU_FORMAT_TIMELINE, MENU_FORMAT_GRAPHTIMELINE, MENU_FORMAT_HISTORY, MENU_FORMAT_MAP, FONTBOLD, FONTITALICS,
            FONTUNDERLINE, FONTCOLOR, LINK_CHANGESUBTYPE, MENU_FORMAT_CHARACTER, MENU_WINDOW_TIMELINE,
            MENU_WINDOW_CUSTOMREPORT, MENU_WINDOW_SUBMISSIONS, MENU_WINDOW_STATUS, MENU_ACTIONS_WHOWHERE, MENU_EDIT_CUT,
            MENU_EDIT_COPY, MENU_EDIT_PASTE, MENU_EDIT_SELECTALL, MENU_EDIT_CLEAR, MENU_EDIT_UNDO, insertNormalBullet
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
