/*
 * Holds one dictionary entry (a headword, description, link and synonyms) that XML serialization
 * writes under an "Entry" root, with the description as an attribute. Synonyms are kept as a list
 * but exposed through Syn as one comma-joined string, and setting Syn splits and replaces that
 * list. Equality and hashing use only the headword.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using CoreUtilities;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RichBoxLinks
{
	[XmlRootAttribute("Entry")]
	public class DictionaryDefinitionClassIndividual
	{
		/// <summary>
		/// XmlSerializer needs this parameterless constructor; the synonym list stays null until
		/// Syn is assigned.
		/// </summary>
		public DictionaryDefinitionClassIndividual()
		{
		
		}
		public override bool Equals(object obj)
		{
			bool ret = true;
			if (((DictionaryDefinitionClassIndividual)obj).wordindex != this.wordindex)
			{
				ret = false;
			}
			return (ret);
		}

		public override int GetHashCode()
		{
			return (this.wordindex.GetHashCode());
		}
		public DictionaryDefinitionClassIndividual(string _word,string _desc, string _syn, string _link)
		{
			this.wordindex = _word;
			this.description = _desc;
			SetSynomyns(_syn);
			this.link = _link;
		}
		/// <summary>
		/// Clearing before adding makes each call replace the earlier synonyms. Split keeps spaces
		/// and empty pieces, so "a, b" yields "a" and " b".
		/// </summary>
		private void SetSynomyns(string source)
		{
			if (source == null)
			{
				throw new Exception("no source");
			}
			if (synomyns == null)
			{
				synomyns = new ArrayList();
			}
			synomyns.Clear();
			synomyns.AddRange(source.Split(','));
		}
		public string Link
		{
			get
			{
				return link;
			}
			set
			{
				link = value;
			}
		}
		public string WordIndex
		{
			get
			{
				return wordindex;
			}
			set
			{
				wordindex = value;
			}
		}
		[XmlAttribute]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		public string Syn
		{
			get
			{
				string ret = "";
				// A comma goes only between items, so ["a","b"] gives "a,b".
				foreach (string s in synomyns)
				{
					string x = "";
					if (ret != "")
					{
						x = ",";
					}
					ret += x + s;
				}	
				return ret;
			}
			set
			{
				SetSynomyns(value);
			}
		}
		string wordindex;
		string link;
		string description;
		ArrayList synomyns;
	}
}
