/*
 * Returns random words from the four word tables held by the main form's data object. A type key
 * picks the table, and the word comes from the first column of a randomly chosen row. The name
 * methods join a first name and a surname with a space. The shared randomizer is also used by
 * fRandom for numbers.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Oblazo
{
   public class RandomStuff
   {
      public Random randomizer;

      public RandomStuff()
      {
         randomizer = new Random();
      }

      public string RandomWord(string sType)
      {
         DataTable wordsTable = new DataTable();
         // An unknown key keeps the new empty table, which falls through to the
         // log-and-return-empty branch.
         if (sType == "female")
         {
            wordsTable = Program.AppMainForm.data.femaleWords;
         }
         else if (sType == "male")
         {
            wordsTable = Program.AppMainForm.data.maleWords;
         }
         else if (sType == "last")
         {
            wordsTable = Program.AppMainForm.data.lastWords;
         }
         else if (sType == "any")
         {
            wordsTable = Program.AppMainForm.data.anyWords;
         }
         if (wordsTable.Rows.Count > 0)
         {
            int nLength = wordsTable.Rows.Count;
            // The upper bound of Next is exclusive, so the index ranges from 0 to Count-1.
            int nIndex = randomizer.Next(0, nLength);
            string sWord = wordsTable.Rows[nIndex][0].ToString();

            return sWord;
         }
         else
         {
            Program.AppMainForm.log.ToLog(" no data table exists for table " + sType);
            return "";
         }
      }

      public string FemaleName()
      {
         // If either table is empty, the result has a leading or trailing space.
         return RandomWord("female") + " " + LastName();
      }

      public string MaleName()
      {
         return RandomWord("male") + " " + LastName();
      }

      public string LastName()
      {
         return RandomWord("last");
      }

      public string Any()
      {
         return RandomWord("any");
      }
   }

}
