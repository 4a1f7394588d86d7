using System;
using System.Windows.Forms;
using DrawingTest;

namespace Oblazo
{
    /// <summary>
    /// Base of the MDI child windows of fMain: their entry in the Window menu and the members
    /// fMain calls on whichever child is active. A child that does not override a member gets
    /// the do-nothing body here.
    /// </summary>
    public class fMdiBase : Form
    {
        protected ToolStripMenuItem newMenu;

        public fMain Main { get { return Program.AppMainForm; } }

        /// <summary>Adds this window to the Window menu; the entry goes again when it closes.</summary>
        public void AddMenu()
        {
            newMenu = new ToolStripMenuItem(this.Text);
            newMenu.Click += delegate { Activate(); };
            Main.menuWindow.DropDownItems.Add(newMenu);
            FormClosed += delegate { Main._CORE_HandleUserInterfaceAction(_Header.ActionType.Misc_NoFormLoadedOnMdi, newMenu, false); };
        }

        /// <summary>Reloads the page shown in f, after another window saved it.</summary>
        public void RefreshIfAlreadyOpen(fMdiBase f)
        {
            if (f.Page != null)
                f.GoToPage(((classPageNote)f.Page).Page, f.LinePosition(), true);
        }

        public virtual void _CORE_HandleUserInterfaceAction(_Header.MdiAction actionType, object oAdditional, bool bRemote) { }
        public virtual void _CORE_HandleUserInterfaceAction(_Header.MdiAction actionType) { }
        public virtual classPageMiddle Page { get { return null; } }
        public virtual VirtualDesktop page_Visual { get { return null; } }
        public virtual ListBox TableOfContents { get { return null; } }
        public virtual bool PageSaved { get; set; }
        public virtual bool IsInvalid { get; set; }
        public virtual string Notebook { get; set; }
        public virtual string Section { get; set; }
        public virtual void TestSaves() { }
        public virtual void GoToPage(string sPage, int nCharacterPosition, bool bAdding) { }
        public virtual void GoToPage(string sPage, int nCharacterPosition, bool bAdding, string sBookmark) { }
        public virtual void GoToPageAfterLoading() { }
        public virtual void UserInterface_AddPage(object oAdditional, _Header.pagetype pageType) { }
        public virtual void UserInterface_AddPage(object oAdditional, _Header.pagetype pageType, int Special) { }
        public virtual void InvalidateForm(bool bInvalidate) { }
        public virtual int LinePosition() { return 0; }
        public virtual void LoadTextFile(string sFileName) { }
        public virtual void FilterForKeyword(string sKey) { }
        public virtual void update_AfterGoingToAPage(classPageMiddle inlinePage) { }
        public virtual void update_AfterGoingToAPage(classPageMiddle inlinePage, string sAddCaption) { }
        public virtual void update_RefreshTableOfContentsComboBoxes() { }
        public virtual void update_TestEnabledForDevice(classPageMiddle Page) { }
    }
}
