/*
 * Provides a tool window that inserts random names, words and numbers into a multiline text box
 * and can copy its contents to the clipboard. Each button gets a value from the main form's
 * RandomStuff and passes it to AddText. AddText replaces the current selection and then selects
 * the inserted text, so the next insert overwrites it. Activating the window refreshes the main
 * tool strip.
 */
using System;
using System.Windows.Forms;
using CoreUtilities;

namespace Oblazo
{
   public partial class fRandom : fMdiBase
   {
      public fRandom()
      {
         InitializeComponent();
      }

      private void fRandom_Load(object sender, EventArgs e)
      {
         AddMenu();
      }

      private void AddText(string s)
      {
         int nOriginalPosition = textOutput.SelectionStart;
               
         // Replaces any selected text, or inserts at the caret if nothing is selected.
         textOutput.SelectedText = s;
               
         textOutput.SelectionStart = nOriginalPosition;
         textOutput.SelectionLength = s.Length;

         // An empty result, such as one from an empty word table, selects the whole text instead.
         if (textOutput.SelectionLength == 0)
         {
            // if nothing is selected highlight entire text
            textOutput.SelectionStart = 0;
            textOutput.SelectionLength = textOutput.Text.Length;
         }
      }

      
      private void buttonFemale_Click(object sender, EventArgs e)
      {
         AddText(Program.AppMainForm.randomStuff.FemaleName());
      }

      private void buttonMale_Click(object sender, EventArgs e)
      {
         AddText(Program.AppMainForm.randomStuff.MaleName());
      }

      private void bCopyToRich_Click(object sender, EventArgs e)
      {
         

      }

      private void buttonLast_Click(object sender, EventArgs e)
      {
         AddText(Program.AppMainForm.randomStuff.LastName());
      }

      private void buttonNumber_Click(object sender, EventArgs e)
      {
         int nBottomRange = 0;
         int nTopRange = 0;
         
         try
         {
            // Non-numeric input throws here, and every failure writes "0".
            nBottomRange = int.Parse(toolStripTextBox1.Text);
            nTopRange = int.Parse(toolStripTextBox2.Text);

            // Adding 1 makes the top value inclusive: 1 and 100 give 1 to 100. A bottom value
            // above the top makes Next throw, which is caught below.
            int nNumber = Program.AppMainForm.randomStuff.randomizer.Next(nBottomRange, nTopRange + 1);

            AddText(nNumber.ToString());
         }
         catch (Exception)
         {
            // silently fail
            AddText("0");
         }

      }

      private void buttonAnyword_Click(object sender, EventArgs e)
      {
         // Shows the wait cursor while the word is looked up.
         Cursor = Cursors.WaitCursor;

         AddText(Program.AppMainForm.randomStuff.Any());

         Cursor = Cursors.Default;
      }

      private void fRandom_Activated(object sender, EventArgs e)
      {
         Program.AppMainForm.UpdateMainToolStrip(English.RandomStuff);
      }

      /// <summary>
      /// Skips empty text, because Clipboard.SetText rejects null or empty strings.
      /// </summary>
      private void copyrich_Click(object sender, EventArgs e)
      {
         // copy contents to clipboard
         if (!string.IsNullOrEmpty(textOutput.Text))
            Clipboard.SetText(textOutput.Text);
      }










   }

    
}
