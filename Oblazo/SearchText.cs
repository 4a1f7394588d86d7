using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace Oblazo
{
    public static class SearchText
    {
        static public bool SearchFound(string sText, string sWord)
        {
            // Plain ordinal-by-culture substring test, case-sensitive, so "cat" also matches
            // inside "concatenate". Throws if either argument is null.
            if (sText.IndexOf(sWord) > -1) return true;
            else return false;

        }

        static public bool SearchFoundRegex(string sText, string sWord)
        {
            // sWord is escaped, so regex characters in it match literally; \b only fits
            // a word that starts and ends with a word character.
            string s = @"\b" + Regex.Escape(sWord) + @"\b";
            if (System.Text.RegularExpressions.Regex.IsMatch(sText, s, RegexOptions.IgnoreCase)) return true;

            else return false;

        }

        // Search all the text of the entire book
        static public bool SearchRtfForWord(string sWord, ListBox gone, ListBox list2)
        {
            list2.BeginUpdate();

            // Iterates a snapshot array rather than Items directly, because writing FOUNDINSEARCH
            // on a bound row can raise list-change events.
            Object[] o = new Object[list2.Items.Count];
            list2.Items.CopyTo(o, 0);
            // The page's text is searched, not the control words of its RTF.
            RichTextBox plain = new RichTextBox();

            for (int i = 0; i < o.Length; i++)
            {
                System.Data.DataRowView row = (System.Data.DataRowView)o[i];
                string sName = row.Row[Data.PageIndexFields.FILENAME].ToString();
                _Header.devicetype d = (_Header.devicetype)row.Row[Data.PageIndexFields.DEVICETYPE];

                // get correct file
                sName = fMain.FixPageFileName(sName, d);

                // Pages whose file is missing keep whatever FOUNDINSEARCH value they already had.
                if (System.IO.File.Exists(sName))
                {
                    Oblazo.classPageMiddle p = (classPageMiddle)CoreUtilities.General.DeSerialize(sName, typeof(classPageMiddle));
                    plain.Clear();
                    if (p.RichText != null)
                        plain.Rtf = p.RichText;
                    if (SearchFoundRegex(plain.Text, sWord) == true)
                        row.Row[Data.PageIndexFields.FOUNDINSEARCH] = true;
                    else row.Row[Data.PageIndexFields.FOUNDINSEARCH] = false;
                }
            }
            o = null;
            list2.EndUpdate();

            // True whenever the list has any pages, not whether any page matched.
            return (list2.Items.Count > 0) ? true : false;
        }
    }
}
