using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

namespace Oblazo
{
	/// <seealso cref="struct_layout">The structure this converter makes expandable</seealso>
	internal class TestConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(string))
				return true;
			return base.CanConvertFrom(context, destType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) || destType == typeof(string))
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				// The string becomes the notebook name, and the new value gets a fresh empty
				// sections array.
				return new struct_layout((string)value);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
                // The designer rebuilds the value by calling the string constructor with the
                // notebook name, so only the name survives this path and the sections start empty.
                ConstructorInfo ctor = typeof(struct_layout).GetConstructor(new Type[] { typeof(string) });
                object[] args = new object[] { ((struct_layout)value).Notebook };
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, args);
			}
			if (destType == typeof(string))
			{
				return ((struct_layout)value).Notebook.ToString();
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}


	/// <summary>
	/// Defines the notebook design.
	/// </summary>
	/// <seealso cref="TestConverter">The class that handles converting a notebook into text</seealso>
	[TypeConverter(typeof(TestConverter))]
	public struct struct_layout
	{
		/// <summary>
		/// The number of sections each notebook can hold.
		/// </summary>
		public const int SECTIONS = 21;


		/// <seealso cref="Notebook">The variable exposed via a get/set</seealso>
		private string sNotebook;

		/// <seealso cref="Sections">The variable exposed via a get/set</seealso>
		private string[] szSections;

		/// <summary>
		/// Constructor for the layout.
		/// 
		/// After allocating memory for the sections array, set the notebook name.
		/// </summary>
		/// <param name="s">The notebook name</param>
		public struct_layout(string s)
		{
			// A default struct_layout has a null sections array, so every value must come through
			// this constructor before its sections are indexed.
			szSections = new string[SECTIONS];
			sNotebook = s;
		}

		/// <summary>
		/// The name of the notebook
		/// </summary>
		public string Notebook
		{
			get { return this.sNotebook; }
			set { this.sNotebook = value; }
		}

		/// <summary>
		/// The array of sections within the notebook.
		/// </summary>
		public string[] Sections
		{
			get { return this.szSections; }
			set { this.szSections = value; }
		}
	}


	/// <summary>
	/// The top level class for the layout of the notebooks and sections.
	/// </summary>
	[XmlRootAttribute("Layout", Namespace="", IsNullable=false)]
	public class Layout
	{
		/// <summary>
		/// The number of notebooks the layout can hold.
		/// </summary>
		private const int NOTEBOOKS = 20;

		
		/// <summary>
		/// Array of notebook structures: struct_layout
		/// </summary>
		/// <seealso cref="defineNotebooks">Retrieves or sets the notebook information</seealso>
		public struct_layout[] szNotebook;


		/// <summary>Constructor for the NOTEBOOKs structure</summary>
		public Layout()
		{
			szNotebook = new struct_layout[NOTEBOOKS];
			for (int i = 0; i < Layout.NOTEBOOKS; i++)
			{
				// Every slot is built with the constructor so each has a 21-entry sections array
				// and an empty name, which the add and lookup methods treat as a free slot.
				szNotebook[i] = new struct_layout("");
			}
		}


		/// <summary>Fetches the layout file name and path, i.e. "\\layout.xml"</summary>
		public static string LayoutFileName { get { return Program.AppMainForm.paths.SettingsPath + "\\layout.xml"; } }

		/// <summary>Get/Set the notebook settings</summary>
		public struct_layout[] defineNotebooks
		{
			get { return this.szNotebook; }
			set { this.szNotebook = value; }
		}
        

		/// <summary>
		/// A check and set method that verifies whether a notebook exists at each notebook level and also
		/// finds a section to set if one is provided.
		/// </summary>
		/// <param name="sNotebook">The notebook name</param>
		/// <param name="sSection">The section name, if any</param>
		public void AddNotebookAndSection(string sNotebook, string sSection)
		{
			// A notebook is added only if the name is new, into the first free slot; with all 20
			// slots taken nothing is added.
			if (sNotebook != null && sNotebook.Length > 0 && this.NotebookIndexOf(sNotebook) <= -1)
			{
				for (int i = 0; i < this.szNotebook.Length; i++)
				{
					if (szNotebook[i].Notebook == null || szNotebook[i].Notebook == "")
					{
						// Array elements are assigned in place, so this changes the stored struct
						// and not a copy.
						this.szNotebook[i].Notebook = sNotebook;
						break;
					}
				}
			}

			// Duplicate section names within the same notebook are ignored; the same name may
			// still appear in different notebooks.
			if ((sSection != null && sSection != "") && (SectionIndexOf(sNotebook, sSection) <= -1))
			{
				// The index is looked up again after the add; it stays -1 when the notebook could
				// not be placed, so its section is skipped too.
				int notebookIndex = this.NotebookIndexOf(sNotebook);
				if (notebookIndex >= 0) {
					for (int s = 0; s < this.szNotebook[notebookIndex].Sections.Length; s++)
					{
						if (this.szNotebook[notebookIndex].Sections[s] == null || this.szNotebook[notebookIndex].Sections[s] == "")
						{
							// The section goes into the first empty entry; when all 21 are used
							// the call returns without adding it.
							this.szNotebook[notebookIndex].Sections[s] = sSection;
							return;
						}
					}
				}
			}
		}


		/// <summary>
		/// Finds the index value of a section
		/// </summary>
		/// <param name="sNotebook">The notebook name</param>
		/// <param name="sSection">The section name</param>
		/// <returns>An integer index of the section, or -1 if not found.</returns>
		public int SectionIndexOf(string sNotebook, string sSection)
		{
			for (int i = 0; i < this.szNotebook.Length; i++)
			{
				// Names are compared with ==, so matching is exact and case-sensitive.
				if (szNotebook[i].Notebook == sNotebook)
				{
					for (int s = 0; s < szNotebook[i].Sections.Length; s++)
					{
						if (szNotebook[i].Sections[s] == sSection)
							return s;
					}
				}
			}
			// -1 means either that the notebook is not found or that it has no section with that
			// name.
			return -1;
		}


		/// <summary>
		/// Finds the index value of the notebook
		/// </summary>
		/// <param name="sNotebook">The notebook name</param>
		/// <returns>The notebook index, or -1 if not found.</returns>
		public int NotebookIndexOf(string sNotebook)
		{
			for (int i = 0; i < this.szNotebook.Length; i++)
			{
				// The first matching slot wins. Searching for "" finds the first free slot.
				if (szNotebook[i].Notebook == sNotebook)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The names of the notebooks that are set, read from left to right.
		/// </summary>
		/// <value>The notebooks from the XML file</value>
		[Browsable(false)]
		public string[] Notebooks
		{
			get
			{
				string[] psz = new string[Layout.NOTEBOOKS];
				int actualNbCount = 0;
				// Read the entries from the notebooks array
				for (int i = 0; i < Layout.NOTEBOOKS; i++)
				{
					try
					{
						if (this.szNotebook[i].Notebook != null && this.szNotebook[i].Notebook != "")
						{
							psz[actualNbCount] = szNotebook[i].Notebook;
							actualNbCount++;
						}
						else
						{
							psz[i] = "";
						}
					}
					catch (Exception) { }
				}

				// The result holds the first actualNbCount entries in slot order. For example,
				// with slots 0 and 1 named, it has two names.
				string[] result = new string[actualNbCount];
				for (int i = 0; i < actualNbCount; i++)
				{
					result[i] = psz[i];
				}

				return result;
			}
		}


		/// <summary>
		/// Finds the sections in the notebook and returns <b>string[]</b>
		/// </summary>
		/// <param name="sNotebook">The notebook name as shown in the <b>Notebooks</b>field.</param>
		/// <returns>An array of section names or null if the notebook can't be found.</returns>
		public string[] Sections(string sNotebook)
		{
			// Find the entry first
			for (int i = 0; i < Layout.NOTEBOOKS; i++)
			{
				if (this.szNotebook[i].Notebook == sNotebook)
				{
					string[] psz = new string[struct_layout.SECTIONS];
					int j = 0;
					// Read the entries from the notebooks array
					for (int s = 0; s < struct_layout.SECTIONS; s++)
					{
						try
						{
							if (this.szNotebook[i].Sections[s] != null && this.szNotebook[i].Sections[s] != "")
							{
								psz[j] = this.szNotebook[i].Sections[s];
								j++;
							}
						}
						catch (Exception) { }
					}

					// The result holds the first j entries in slot order.
					string[] result = new string[j];
					for (int k = 0; k < j; k++)
					{
						result[k] = psz[k];
					}

					return result;
				}
			}
			// Null, not an empty array, means the notebook was not found.
			return null;
		}

		/// <summary>
		/// Returns all current sections found in any of the notebooks specified.
		/// </summary>
		/// <returns>Section names</returns>
		public string[] AllSections()
		{
			ArrayList rr = new ArrayList();
			for (int i = 0; i < NOTEBOOKS; i++)
			{
				for (int j = 0; j < struct_layout.SECTIONS; j++)
				{
					// Names already collected are skipped, so the result lists each section once,
					// in the order first met across notebooks 0 to 19.
					if (szNotebook[i].Sections[j] != null && szNotebook[i].Sections[j] != "" && rr.IndexOf(szNotebook[i].Sections[j]) == -1)
					{
						rr.Add(szNotebook[i].Sections[j]);
					}
				}
			}
			string[] result = new string[rr.Count];
			for (int i = 0; i < rr.Count; i++)
				result[i] = rr[i].ToString();
			return result;
		}


		/// <summary>
		/// Attempts to open the XML file with the current location and fills the proper arrays
		/// with structures that contain the notebook and section names with their proper heirarchy
		/// </summary>
		/// <returns>Layout settings structure</returns>
		public static Layout LoadLayout()
		{
			// The cast assumes the file holds a serialized Layout, and the loaded arrays replace
			// the ones the constructor built.
			return (Layout)CoreUtilities.General.DeSerialize(Layout.LayoutFileName, typeof(Layout));
		}
	} // End of class
} // End of Layout
