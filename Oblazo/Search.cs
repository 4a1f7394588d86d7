/*
 * Provides word search helpers: a case-sensitive substring test and a case-insensitive whole-word
 * regex test. SearchRtfForWord walks the rows bound to a list box and loads each page file from
 * disk. It tests the page's rich text with the regex search and records the result in that row's
 * FOUNDINSEARCH field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using CoreUtilities;


namespace Oblazo
{
    public static class Search
    {
        
        public static bool SearchFound(string sText, string sWord)
       {

           // search for it agaisnt sText
           if (sText.IndexOf(sWord) >= 0)
           {
              return true;
           }
           else
           {
              return false;
           }
       }

        public static bool SearchFoundRegex(string sText, string sWord)
       {

           // Escaping makes regex characters in the word match literally. The word boundaries mean
           // "cat" matches "Cat sat" but not "concat".
           string pattern = "\\b" + Regex.Escape(sWord) + "\\b";

           // search for it agaisnt sText using regular expressions
           if (Regex.IsMatch(sText, pattern, RegexOptions.IgnoreCase))
           {
              return true;
           }
           else
           {
              return false;
           }
       }


        public static bool SearchRtfForWord(string sWord, ListBox gone, ListBox list2)
              {

                  // do search
                  list2.BeginUpdate();

                  // Loops over a copy of the items. Each item is cast to DataRowView, so the list
                  // must be bound to data rows.
                  object[] tempArray = new object[list2.Items.Count];
                  list2.Items.CopyTo(tempArray, 0);

                  for (int i = 0; i < tempArray.Length; i++)
                  {
                     DataRowView row = (DataRowView)tempArray[i];
                     string filename = row.Row[Oblazo.Data.PageIndexFields.FILENAME].ToString();
                     _Header.devicetype dtype = (_Header.devicetype)row.Row[Oblazo.Data.PageIndexFields.DEVICETYPE];
                     // The file path is adjusted for the row's device type. Rows whose files are
                     // missing keep their previous FOUNDINSEARCH value.
                     filename = fMain.FixPageFileName(filename, dtype);
                     if (File.Exists(filename))
                     {

                        classPageMiddle classpage = (classPageMiddle)General.DeSerialize(filename, typeof(classPageMiddle));

                        if (SearchFoundRegex(classpage.RichText, sWord))
                        {
                           row.Row[Oblazo.Data.PageIndexFields.FOUNDINSEARCH] = true;
                        }
                        else
                        {
                           row.Row[Oblazo.Data.PageIndexFields.FOUNDINSEARCH] = false;
                        }

                     }
                  }

                  tempArray = null;

                  list2.EndUpdate();

                  // The result only tells whether the list has any items, not whether any page
                  // matched.
                  if (list2.Items.Count > 0)
                  {
                     return true;
                  }

                  return false;
              }

    }
}
