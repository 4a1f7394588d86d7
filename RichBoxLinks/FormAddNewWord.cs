/*
 * A modal editor for one dictionary entry: the constructor copies the entry into three text boxes,
 * and Entry builds a new entry from the fixed word and whatever the boxes hold. The two events are
 * optional hooks, checked for null before use.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RichBoxLinks
{
    /// <summary>
    /// Shows a word's entry in the definitions dictionary and lets the user write or change it. The
    /// host picks the page the entry links to (pickLink) and takes words for its grammar list.
    /// </summary>
    public class FormAddNewWord : Form
    {
        public delegate void AddToGrammarList(string sWord);
        public delegate string PickLink();
        public event AddToGrammarList addToGrammarList;
        public event PickLink pickLink;

        public TextBox textDescription = new TextBox { Multiline = true, Dock = DockStyle.Fill };
        public TextBox textSyn = new TextBox { Dock = DockStyle.Bottom };
        public TextBox textLink = new TextBox { Dock = DockStyle.Bottom };
        /// <summary>
        /// The word is fixed at construction and used for the caption, the grammar event and Entry,
        /// so it cannot be edited here.
        /// </summary>
        string word;

        public FormAddNewWord(DictionaryDefinitionClassIndividual entry)
        {
            word = entry.WordIndex;
            Text = word;
            textDescription.Text = entry.Description;
            textSyn.Text = entry.Syn;
            textLink.Text = entry.Link;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            // Buttons with a DialogResult close the modal form with that result; Pick Link and Add
            // to Grammar List have none, so the form stays open.
            buttons.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
            buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
            Button link = new Button { Text = "Pick Link" };
            // With no handler, or an empty answer, the link box keeps its text.
            link.Click += (s, e) => { string l = pickLink == null ? "" : pickLink(); if (l != "") textLink.Text = l; };
            buttons.Controls.Add(link);
            Button grammar = new Button { Text = "Add to Grammar List", AutoSize = true };
            grammar.Click += (s, e) => { if (addToGrammarList != null) addToGrammarList(word); };
            buttons.Controls.Add(grammar);
            // Docking lays controls out from the last added inward, so the buttons sit lowest,
            // then the link box, the synonyms box and its label, and the description fills what is
            // left.
            Controls.Add(textDescription);
            Controls.Add(new Label { Text = "Synonyms (comma separated), then link:", Dock = DockStyle.Bottom });
            Controls.Add(textSyn);
            Controls.Add(textLink);
            Controls.Add(buttons);
            Size = new Size(400, 300);
        }

        public DictionaryDefinitionClassIndividual Entry
        {
            // A new object on each read, so LookupWord reads it only after the dialog closes with
            // OK.
            get { return new DictionaryDefinitionClassIndividual(word, textDescription.Text, textSyn.Text, textLink.Text); }
        }
    }
}
