/*
 * Holds application settings that are serialized to XML under a Properties root and shown in a
 * property grid through their Description and DisplayName attributes. The settings are the default
 * appearance for new notes and a registration code.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using Oblazo;

namespace VisualDeskLibrary {
	[XmlRoot("Properties", Namespace="", IsNullable=false)]
	public class classProperties {
		private DrawingTest.Appearance.appearanceType defaultNoteType;
		private string mFishCode="";

		public classProperties() {

		}
	
		[Description("Select the default appearance of all notes created.")]
		[DisplayName("Default Note Type")]
		public DrawingTest.Appearance.appearanceType DefaultNoteType {
			get { return defaultNoteType; }
			set { defaultNoteType = value; }
		}

		[Description("Enter registration code here. Close Visual Desk and restart to gain registration benefits.")]
		[DisplayName("Registration Code")]
		[Browsable(false)]
		public string FishCode {
			get { return mFishCode; }
			set { mFishCode = value; }
		}
	}

}
