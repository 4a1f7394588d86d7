/*
 * Gives the main window a child holding one rich-text box, which loads brainstorm.rtf from the
 * data folder when that file exists and writes the box back to the file when the window closes.
 */
using System.IO;
using System.Windows.Forms;

namespace Oblazo
{
    /// <summary>A scratch pad for ideas, kept in brainstorm.rtf in the data folder.</summary>
    public class fBrainstorm : fMdiBase
    {
        RichTextBox ideas = new RichTextBox();

        public fBrainstorm()
        {
            Text = "Brainstorming";
            ideas.Dock = DockStyle.Fill;
            Controls.Add(ideas);
            string file = Program.AppMainForm.paths.DataPath + "\\brainstorm.rtf";
            if (File.Exists(file))
                ideas.LoadFile(file);
            FormClosed += delegate { ideas.SaveFile(file); };
            Load += delegate { AddMenu(); };
            Activated += delegate { Main.UpdateMainToolStrip(Text); };
        }
    }
}
