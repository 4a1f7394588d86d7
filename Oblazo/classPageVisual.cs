/*
 * Models a visual brainstorming page that keeps its content as an array of Appearance objects and
 * inherits the project page's fields. GetBrainstormText picks one object at random and returns its
 * text or caption. WordCount adds up the text of every object. GetArrayOfCharacters turns each
 * oval shape's RTF text into plain text and passes it to ParseTextForCharacter, which reads
 * labelled lines into a character record.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using DrawingTest;
using System.Windows.Forms;
using RichTextBoxLinks;
using CoreUtilities;
using WriteThinker;
using Appearance = DrawingTest.Appearance;
namespace Oblazo
{
    [XmlRootAttribute("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageVisual : classPageProject
    {

        private Appearance[] marrayObjects;

        public classPageVisual()
        {
            PageType = _Header.pagetype.VISUAL;
        }

        /// <summary>
        /// base(p) has already set PageType to PROJECT; this overrides it.
        /// </summary>
        public classPageVisual(classPageNote p)
            : base(p)
        {
            PageType = _Header.pagetype.VISUAL;
        }

        [Browsable(false), XmlIgnore]
        public override string GetBrainstormText
        {
            get
            {
                // A board without notes has no array until it is saved with some.
                int nArrayL = arrayObjects == null ? 0 : arrayObjects.Length;
                // The upper bound of Next is exclusive, so any object may be picked; an
                // empty array yields no text.
                if (nArrayL == 0) return "";
                // A null slot, or a slot with neither Text nor Caption, gives an empty string.
                int rndInt = new Random().Next(0, nArrayL);
                string sReturn = "";

                if (arrayObjects[rndInt] != null && arrayObjects[rndInt].Text != null)
                {
                    sReturn = arrayObjects[rndInt].Text;
                }

                // Caption is used only when Text is missing or empty.
                if (sReturn == "" && arrayObjects[rndInt] != null && arrayObjects[rndInt].Caption != null)
                {
                    sReturn = arrayObjects[rndInt].Caption;
                }
                return sReturn;
            }
        }

        /// <summary>
        /// A null array counts as zero words, and null slots are skipped.
        /// </summary>
        public override int WordCount()
        {
            int nReturn = 0;
            if (arrayObjects == null) return nReturn;
            foreach (Appearance ap in arrayObjects)
            {
                if (ap != null)
                {
                    nReturn += RichTextBoxEx.WordCount(ap.Text);
                }
            }
            return nReturn;
        }
        /// <summary>
        /// The array is serialized with the page; null entries are allowed and skipped by the
        /// readers below.
        /// </summary>
        [Browsable(false)]
        public Appearance[] arrayObjects
        {
            get
            {
                return marrayObjects;
            }
            set
            {
                marrayObjects = value;
            }
        }

        public override string Description()
        {
            return "StickIt pages are project pages that also allow images to be dragged onto the canvas, notes added, and links created to other pages for a more visual approach to story brainstorming and organization. Also includes a flexible timeline tool";
        }

        public override int Icon()
        {
            return 13;
        }

        public override bool ShowRichEdit()
        {
            return false;
        }

        public override bool ShowVisualDesk()
        {
            return true;
        }

        /// <summary>
        /// arrayObjects must not be null here. Only OVAL shapes with non-null Text are parsed, and
        /// shapes whose text yields no character are left out.
        /// </summary>
        public override CharacterInDialogClass[] GetArrayOfCharacters()
        {

            ArrayList chars = new ArrayList();

            CharacterInDialogClass c = null;

            RichTextBox rtb = new RichTextBox();

            foreach (Appearance a in arrayObjects)
            {
                if (a != null)
                {
                    if (a.ShapeType == ShapeType.OVAL)
                    {
                        if (a.Text != null)
                        {
                            rtb.Rtf = "";
                            // Text is stored as RTF; loading it into the scratch box makes the
                            // plain text available through rtb.Text.
                            rtb.Rtf = a.Text;

                            c = ParseTextForCharacter(rtb.Text, a.Caption);
                            if (c != null)
                            {
                                chars.Add(c);
                            }
                        }
                    }
                }
            }

            rtb = null;

            CharacterInDialogClass[] arrayOfChars = new CharacterInDialogClass[chars.Count];
            chars.CopyTo(arrayOfChars);
            return arrayOfChars;
        }

        /// <summary>
        /// Returns null unless the text contains "Gender: ". Otherwise the gender defaults to Male
        /// and becomes Female or Other only on a case-insensitive, trimmed match.
        /// </summary>
        public CharacterInDialogClass ParseTextForCharacter(string sText, string sCaption)
        {
            int nNum = sText.IndexOf("Gender: ");
            if (nNum > -1)
            {
                CharacterInDialogClass c = new CharacterInDialogClass();

                c.Gender = CharacterInDialogClass.gender.Male;
                string sGender = General.SubStringBetween(sText, "Gender: ", "\n");

                if (sGender.ToLower().Trim() == "female")
                {
                    c.Gender = CharacterInDialogClass.gender.Female;
                }
                else
                {
                    if (sGender.ToLower().Trim() == "other")
                    {
                        c.Gender = CharacterInDialogClass.gender.Other;
                    }
                }
                int tilt = 0;


                string sTilt = General.SubStringBetween(sText, "Priority: ", "\n");

                // A missing or non-numeric priority makes int.Parse throw, which leaves Tilt at 0.
                try
                {
                    tilt = int.Parse(sTilt);
                }
                catch (Exception e)
                { }

                c.Tilt = tilt;
                c.Name = sCaption;

                string aliases = General.SubStringBetween(sText, "Alias: ", "\n");
                if (aliases.IndexOf(",") != -1)//more than one alias, split them
                {
                    if (aliases != "")
                    {
                        // String.Split does not trim, so the alias text "Bo, Bobby" gives {"Bo", "
                        // Bobby"}.
                        c.Alias = aliases.Split(',');
                    }
                    else
                    {
                        c.Alias = null;
                    }
                }
                else //only one alias or no aliases
                {
                    // An empty alias leaves Alias as it was set by CharacterInDialogClass; only a
                    // non-empty single alias is stored, trimmed.
                    if (aliases != "")
                    {
                        c.Alias = new string[1] { aliases.Trim() };
                    }
                }

                return c;
            }
            else
            {
                return null;
            }
        }
    }
}
