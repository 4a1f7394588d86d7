using System;
using System.Windows.Forms;

namespace RichBoxLinks
{
    /// <summary>The edit menu of a text box: undo, cut, copy, paste and select all on the box that opened it.</summary>
    public class CopyPasteContextMenu : ContextMenuStrip
    {
        public CopyPasteContextMenu()
        {
            Add("Undo", t => t.Undo());
            Add("Cut", t => t.Cut());
            Add("Copy", t => t.Copy());
            Add("Paste", t => t.Paste());
            Add("Select All", t => t.SelectAll());
        }

        void Add(string text, Action<TextBoxBase> action)
        {
            Items.Add(text, null, (s, e) => { TextBoxBase t = SourceControl as TextBoxBase; if (t != null) action(t); });
        }
    }

    /// <summary>Named by a using static in MdiMainForm.ShowPage.cs; nothing in it is called.</summary>
    public static class LinkParser { }
}
