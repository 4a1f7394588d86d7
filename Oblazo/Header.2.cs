using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using namespaceLogs;
using WriteThinker;
using RichBoxLinks;
using CoreUtilities;
using System.Windows.Forms.Design;
using capturer;
using CustomControls.Controls;
using CustomControls.OS;

namespace Oblazo
{
   #region "Events"

/// <summary>
/// Summary description for CustomEventArgs.
/// </summary>
public class CustomEventArgs : EventArgs
{
	/// <summary>
	/// Message text handed to subscribers; the constructor stores it as given, so it may be null.
	/// </summary>
	private string sMessage;

	public CustomEventArgs(string sMessage)
	{
		this.sMessage = sMessage;
	}

	public string Message
	{
		get { return sMessage; }
	}

} // CustomEventArgs

/// <summary>
/// Carries a link target plus row and column, all kept as strings exactly as the raiser passed
/// them; no parsing or range check happens here.
/// </summary>
public class FollowLinkEvent : EventArgs
{ 	
	private string sMessage1;
	private string sRow;
	private string sCol;
	
	public FollowLinkEvent(string sMessage1, string sRow, string sCol)
	{
		this.sMessage1 = sMessage1;
		this.sRow = sRow;
		this.sCol = sCol;
	}

	public string Message1
	{
		get { return sMessage1; }
	}

	public string Row
	{
		get { return sRow; }
	}

	public string Col
	{
		get { return sCol; }
	}
} // FollowLinkEvent

#endregion  // "Events"

           #region "Node classes"
/// <summary>
/// Summary description for propertyFileNameEditorResource.
/// </summary>
class propertyFileNameEditorResource : FileNameEditor
{
	/// <summary>
	/// Lets the property grid pick an XML data file and stores only the bare file name, with no
	/// folder and no extension.
	/// </summary>
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, 
		object value)
	{
		// Without a grid context there is no PropertyDescriptor to build the dialog title from, so
		// the plain FileNameEditor dialog is used instead.
		if (context == null || provider == null || context.Instance == null)
		{
			return base.EditValue(provider, value);
		}	// END IF THEN
		
      using(FormOpenFileProperty frmDialog = new FormOpenFileProperty()) 
		{
			// Use a try-finally to make sure that the objects that are created get disposed
			if (value != null)
			{
				// Seeds the dialog with the current value so it opens on the file already chosen.
				frmDialog.OpenDialog.FileName = value.ToString();
			}	// END IF THEN
            
			frmDialog.OpenDialog.Title = "Select " + context.PropertyDescriptor.DisplayName;

			// Only .xml files are offered, which is why dropping the extension below loses nothing
			// the caller needs.
			frmDialog.OpenDialog.Filter = "Data Files (*.xml)|*.xml";
            
			// On Cancel the incoming value is returned unchanged, so the grid keeps the old
			// setting.
			if (frmDialog.ShowDialog() == DialogResult.OK)
			{
				value = frmDialog.OpenDialog.FileName;			// set to show in the property grid

				// remove extensions
				System.IO.FileInfo fi = new System.IO.FileInfo(value.ToString());
				// FileInfo.Name has already dropped the folder; this strips the extension, so
				// "C:\data\elves.xml" becomes "elves".
				value = General.RemoveExtension(fi.Name);
			}	// END IF THEN
			// The using block disposes the form again on exit; disposing a form twice is harmless.
			frmDialog.Dispose();
		}	// END using
      
		return value;
	}	// END EditValue
    
}   // END class propertyFileNameEditorResource : FileNameEditor
           #endregion 

           #region "Node classes"
/// <summary>
/// Summary description for propertyFileNameEditorImage.
/// </summary>
class propertyFileNameEditorImage : FileNameEditor
{
	/// <summary>
	/// Image picker for the property grid; unlike the data file editor it keeps the full path and
	/// extension.
	/// </summary>
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, 
		object value)
	{
		// Same fallback as the data file editor when the grid supplies no context.
		if (context == null || provider == null || context.Instance == null)
		{
			return base.EditValue(provider, value);
		}	// END IF THEN
		
      FormOpenFileDialog frmDialog = new FormOpenFileDialog();
      
      // The add-on panel with the thumbnail view is placed to the right of the standard open
      // dialog.
      frmDialog.StartLocation = AddonWindowLocation.Right;
			
		frmDialog.OpenDialog.Title = "Select " + context.PropertyDescriptor.DisplayName;
		//Define a View Mode
		frmDialog.DefaultViewMode = FolderViewMode.Thumbnails;
      
      //Add extensions to selected file
      frmDialog.OpenDialog.AddExtension = true;
      
      // define the filter
		frmDialog.OpenDialog.Filter = "Image Files(*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";
		
		// The filter and view mode are set before the current file name, so the dialog opens on
		// the existing image.
		if (value != null)
		{
			frmDialog.OpenDialog.FileName = value.ToString();
		}	// END IF THEN
      
      //Display it and see if the user selected 
		if (frmDialog.ShowDialog() == DialogResult.OK)
		{
			// Full path is kept so the image can be loaded later without a base folder.
			value = frmDialog.OpenDialog.FileName;			// set to show in the property grid
		}	// END IF THEN
      
      frmDialog.OpenDialog.Dispose();

		return value;
	}	// END EditValue
    
}   // END class propertyFileNameEditorImage : FileNameEditor
        #endregion
       #region "class classPageSpecies : classPageMiddle"
	/// <summary>
	/// Summary description for classPageSpecies.
	/// </summary>
[XmlRootAttribute("classPageNote", Namespace="", IsNullable=false)]
public class classPageSpecies : classPageMiddle
{
	#region "Member and Constant Declarations"
   /// <summary>
   /// Grid category shared by every body trait below.
   /// </summary>
   const string BODY = "Physical";

		// Species
	private int mLegs;
	private int mArms;
	private int mHeads;
	private string mBodyType;

	/// <summary>
	/// Centimetres and kilograms are the stored values; the inch and pound properties only convert
	/// them, so only these fields hold data.
	/// </summary>
	private int mHeightMinCent;
	private int mHeightMaxCent;
	private int mWeightMin;
	private int mWeightMax;

	private string mSkinRange;
	private string mHairRange;
	private string mEyeColor;	
	#endregion

   /// <summary>
   /// A page made this way starts with all counts and sizes at zero and all text at null.
   /// </summary>
   public classPageSpecies()
   {
      PageType = _Header.pagetype.SPECIES;
   }   // END constructor

	/// <summary>
	/// The copy constructor leaves species fields at their defaults and does not set PageType here.
	/// </summary>
	public classPageSpecies(classPageNote p) : base(p)
	{
	}	// END constructor

   public override string Group()
   {
      return Header.Worldbuilding;
   }  // END function GetGroup
   
   public override string Description()
   {
      return Header.SpeciesDescription;
   } // END function DescriptionText

   public override int Icon()
   {
      // Index into the page icon list; each page type has its own number.
      return 7;
   } // END function GetIconNumber

		#region "Properties"
   

	#region "Species properties"
   [Category(BODY), Description("How many legs does this species have?"), DisplayName("# Legs")]
	public int Legs
	{
		get { return mLegs; }
		set { mLegs = value; }
	}	// END Properties

   [Category(BODY), Description("How many arms does this species have?"), DisplayName("# Arms")]
	public int Arms
	{
		get { return mArms; }
		set { mArms = value; }
	}	// END Properties

   [Category(BODY), Description("How many heads does this species have?"), DisplayName("# Heads")]
	public int Heads
	{
		get { return mHeads; }
		set { mHeads = value; }
	}	// END Properties
   
   [Category(BODY), Description("This is the type of body that the creature has")]
	[TypeConverter(typeof(BodyTypeListConverter)), DisplayName("Body Type")]
	public string CreatureBodyType
	{
		get 
		{ 
			// Reading or writing a string field cannot throw, so these catches never run.
			try
			{
				return mBodyType; 
			} 
			catch (Exception) 
			{
				return "";
			} // END TRY-CATCH
		} 
		set
		{ 
			try
			{
				mBodyType = value;
			} 
			catch (Exception) {}
		} // END TRY-CATCH
	}	// END Properties
   
   /// <summary>
   /// RefreshProperties.All makes the grid reread every property, so the inch and feet rows update
   /// when centimetres change.
   /// </summary>
   [Category(BODY), Description("This is the minimum height of the creature in centimeters"), 
	DisplayName("Height (Centimeters) - Min"), RefreshProperties(RefreshProperties.All)]
	public int HeightMinCent
	{
		get { return mHeightMinCent; }
		set { mHeightMinCent = value; }
	}	// END Properties
   
   [Category(BODY), Description("This is the minimum height of the creature in inches"), 
	DisplayName("Height (Inches) - Min"), RefreshProperties(RefreshProperties.All), XmlIgnore]
	public int HeightMinCentInches
	{
		//50 / 2.54 = 19.69 inches
		get { return((int)(mHeightMinCent/2.54));  }
		// Truncates both ways, so a round trip can drift: 20 in gives 50 cm, which reads back as
		// 19 in.
		set { mHeightMinCent = (int)(value*2.54); }
	}	// END Properties

   [Category(BODY), Description("This is the maximum height of the creature in centimeters"), 
	DisplayName("Height (Centimeters) - Max"), RefreshProperties(RefreshProperties.All)]
	public int HeightMaxCent
	{
		get { return mHeightMaxCent; }
		set { mHeightMaxCent = value; }
	}	// END Properties
   
   [Category(BODY), Description("This is the maximum height of the creature in inches"), 
	DisplayName("Height (Inches) - Max"), RefreshProperties(RefreshProperties.All), XmlIgnore]
	public int HeightMaxCentInches
	{
		//150 / 2.54 = 59.05 inches
		get { return((int)(mHeightMaxCent/2.54));  }
		// Same truncation as the minimum: 60 in gives 152 cm, which reads back as 59 in.
		set { mHeightMaxCent = (int)(value*2.54); }
	}	// END Properties
   
   /// <summary>
   /// Read-only, so the grid shows it but cannot edit it; it is built on demand from the stored
   /// centimetres.
   /// </summary>
   [Category(BODY), Description("Will display the height range as feet & inches"), 
	DisplayName("Height (Feet) - Range")]
	public string HeightRange
	{
		get 
		{ 
			// 30.48 cm is one foot. Feet and inches are truncated separately, so 150 cm gives 4 ft
			// and 59 - 48 = 11 in, shown as 4'11.
			int iFeet = (int)(HeightMinCent / 30.48);
			int iInches;
			iInches = HeightMinCentInches;
			iInches = iInches - (iFeet*12);

			// Only a foot mark is added, so a 50 to 150 cm range reads "1'7 - 4'11".
			string sOutput = iFeet.ToString() + "'" + iInches.ToString();
			
			iFeet = (int)(HeightMaxCent / 30.48);
			iInches = HeightMaxCentInches;
			iInches = iInches - (iFeet*12);
			
			sOutput = sOutput +	" - " + iFeet.ToString() + "'" + iInches.ToString(); 

			return(sOutput);
		}
	}	// END Properties

   [Category(BODY), Description("The is the minimum weight of the creature in kilograms"), 
	DisplayName("Weight (Kilograms) - Min"), RefreshProperties(RefreshProperties.All)]
	public int WeightMin
	{
		get { return mWeightMin; }
		set { mWeightMin = value; }
	}	// END Properties
	
   [Category(BODY), Description("The is the minimum weight of the creature in pounds."), 
	DisplayName("Weight (Pounds) - Min"), RefreshProperties(RefreshProperties.All), XmlIgnore]
	public int WeightMinPound
	{
		// Kilograms times 2.2046 gives pounds, truncated; 10 kg reads as 22 lb.
		get { return (int)(mWeightMin * 2.2046); }
		// Pounds times 0.4536 gives kilograms, truncated, so 22 lb is stored as 9 kg and then
		// reads back as 19 lb.
		set { mWeightMin = (int)(value * .4536); }
	}	// end properties

   [Category(BODY), Description("The is the maximum weight of the creature in kilograms"), 
	DisplayName("Weight (Kilograms) - Max"), RefreshProperties(RefreshProperties.All)]
	public int WeightMax
	{
		get { return mWeightMax; }
		set { mWeightMax = value; }
	}	// END Properties

   [Category(BODY), Description("The is the maximum weight of the creature in pounds"), 
	DisplayName("Weight (Pounds) - Max"), RefreshProperties(RefreshProperties.All), XmlIgnore]
	public int WeightMaxPounds
	{
		get { return (int)(mWeightMax * 2.2046); }
		// The maximum uses 0.45359 while the minimum uses 0.4536; both truncate to whole
		// kilograms.
		set { mWeightMax = (int)(value * .45359); }
	}	// end properties
   
   [Category(BODY), Description("Indicate the different colors of skin this species may have"), 
	DisplayName("Color - Skin")]
   public string SkinRange
   {
      get { return mSkinRange; }
		set { mSkinRange = value; }
   }   // END Properties
      
   [Category(BODY), Description("Indicate the different colors of hair this species may have"), 
   DisplayName("Color - Hair")]
   public string HairRange
   {
      get { return mHairRange; }
		set { mHairRange = value; }
   }   // END Properties
      
   [Category(BODY), Description("Indicate the different colors of eyes this species may have"), 
   DisplayName("Color - Eye")]
   public string EyeColor
   {
      get { return mEyeColor; }
		set { mEyeColor = value; }
   }   // END Properties

	#endregion
		#endregion

}	// END CLASS classPageSpecies : classPageMiddle
       #endregion
       
       #region "BodyTypeListConverter : GenericTypeListConverter"

/// <summary>
/// The body-type list is read through the base converter using the name "bodytypes".
/// </summary>
public class BodyTypeListConverter : GenericTypeListConverter
{
   protected override string FileName
   {
      get { return "bodytypes"; }
   } // END protected get
} // END class BodyTypeListConverter : GenericTypeListConverter

	#endregion

       #region "classPageLetter : classPageMiddle"
	/// <summary>
	/// Summary description for classPageLetter.
	/// </summary>
[XmlRootAttribute("classPageNote", Namespace="", IsNullable=false)]

/********************************************************************
************** class classPageLetter : classPageMiddle ********************
********************************************************************/

public class classPageLetter : classPageMiddle
{
	#region "Member declarations"
   private string sTitle;
   private string sDescription;
	#endregion

	/// <summary>
	/// The default constructor sets PageType; the copy constructor relies on the base class for
	/// that.
	/// </summary>
	public classPageLetter()
	{
		PageType = _Header.pagetype.LETTER;
	}	// END classPageLetter

	public classPageLetter(classPageNote p) : base(p)
	{
		if (p != null)
		{
			// The match must be exact, so text is copied only from another letter page, not from a
			// subclass or other page type.
			if (p.GetType() == typeof(classPageLetter))
			{
				classPageLetter letter = (classPageLetter)p;

            // Copy the classPageType member variables
				sTitle = letter.sTitle;
				sDescription = letter.sDescription;
			}	// END IF THEN
		}	// END IF THEN
	}	// END classPageLetter

   public override string Group()
   {
      return Header.Organization;
   }  // END function GetGroup
   
   public override string Description()
   {
      return Header.LetterDescription;
   } // END function DescriptionText

   public override int Icon()
   {
      return 1;
   } // END function GetIconNumber

	#region "Properties"
   [Description("This title appears at the top of the report"), Category("Project Details")]
	public string Title
	{
		get { return sTitle; }
		set { sTitle = value; }
	}	// END Properties

   [Category("Project Details"), Description("This description is used to explain how the report is used")]
	public string Details
	{
		get { return sDescription; }
		set { sDescription = value; }
	}
	#endregion
}	// END CLASS classPageLetter : classPageMiddle
       #endregion

       #region "class classPageCoin : classPageMiddle"

	/// <summary>
	/// Summary description for classPageCoin.
	/// </summary>
[XmlRootAttribute("classPageNote", Namespace="", IsNullable=false)]
public class classPageCoin : classPageMiddle
{
	#region "Declarations"
   const string COIN = "Coins";
   const string SAMPLE = "Sample";

	private string mBaseCoin;
	private double mWorldModifier;

	private CoinStruct coin1;
	private CoinStruct coin2;
	private CoinStruct coin3;
	private CoinStruct coin4;
	private CoinStruct coin5;
	#endregion
        
	/// <summary>
	/// All five coins start labelled "Sample" with modifier 0 so the grid always has a value to
	/// expand.
	/// </summary>
	public classPageCoin() : base()
	{
		PageType = _Header.pagetype.COIN;

      coin1 = new CoinStruct(SAMPLE);
      coin2 = new CoinStruct(SAMPLE);
      coin3 = new CoinStruct(SAMPLE);
      coin4 = new CoinStruct(SAMPLE);
      coin5 = new CoinStruct(SAMPLE);
   } // END function classCoin constructor
   
   /// <summary>
   /// Coins are reset to samples rather than copied from p, so copying a coin page does not carry
   /// over its coins.
   /// </summary>
   public classPageCoin(classPageNote p) : base(p)
   {
      PageType = _Header.pagetype.COIN;

      coin1 = new CoinStruct(SAMPLE);
      coin2 = new CoinStruct(SAMPLE);
      coin3 = new CoinStruct(SAMPLE);
      coin4 = new CoinStruct(SAMPLE);
      coin5 = new CoinStruct(SAMPLE);
   }   // END constructor

   // has the properties for this page
   public override string Group() 
   {
      return Header.Worldbuilding;
   }  // END function GetGroup
   
   public override string Description()
   {
      return Header.CoinDescription;
   }  // END function Description

   public override int Icon()
   {
      return 3;
   } // END function GetIconNumber

		#region "Properties"
   
	#region "Coin Properties"
   /// <summary>
   /// Free text; nothing here ties it to any of the five coins.
   /// </summary>
   [Category(COIN), Description("This is the coin that is worth $1 for this nation. All other coin values are modifiers of this coin's value"), DisplayName("Base Coin")]
	public string BaseCoin
	{
		get { return mBaseCoin; }
		set { mBaseCoin = value; }
	}	// end properties

	[Category(COIN), Description("This is the value of the coin when compared to the 'base denomination' accepted by your world"), DisplayName("Base Coin World Modifier")]
	public double WorldModifier
	{
		get { return mWorldModifier; }
		set { mWorldModifier = value; }
	}	// end properties

	[Category(COIN), Description("This is the name of a coin and its value relative to the Base Coin")]
	public CoinStruct Coin1
	{
		// CoinStruct is a struct, so the getter returns a copy; changing a field on that copy does
		// not update this page. Assign a whole value instead.
		get { return coin1; }
		set { coin1 = value; }
	}	// END Properties

	[Category(COIN), Description("This is the name of a coin and its value relative to the Base Coin")]
	public CoinStruct Coin2
	{
		get { return coin2; }
		set { coin2 = value; }
	}	// END Properties

	[Category(COIN), Description("This is the name of a coin and its value relative to the Base Coin")]
	public CoinStruct Coin3
	{
		get { return coin3; }
		set { coin3 = value; }
	}	// END Properties

	[Category(COIN), Description("This is the name of a coin and its value relative to the Base Coin")]
	public CoinStruct Coin4
	{
		get { return coin4; }
		set { coin4 = value; }
	}	// END Properties

	[Category(COIN), Description("This is the name of a coin and its value relative to the Base Coin")]
	public CoinStruct Coin5
	{
		get { return coin5; }
		set { coin5 = value; }
	}	// END Properties

   /// <summary>
	/// Summary description for TestCoinConverter.
	/// </summary>
	// Converts CoinStruct values to and from their label
	internal class TestCoinConverter : ExpandableObjectConverter 
	{

		// Overrides the CanConvertFrom method of TypeConverter.
		// The ITypeDescriptorContext interface provides the context for the
		// conversion. Typically, this interface is used at design time to 
		// provide information about the design-time container.
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type destType) 
		{
			if (destType == typeof(string))
				return true;
			else
				return base.CanConvertFrom(context, destType);
		}

        
		// Returns a value indicating whether this converter can convert an object to the specified type, 
		// using the specified context.
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) 
		{
			if (destType == typeof(InstanceDescriptor) || destType == typeof(string))
				return true;
			else
				return base.CanConvertTo(context, destType);
		}

		// Converts a string to a CoinStruct using it as the label.
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
		{
			// Typed text becomes a new coin with modifier 0, so editing the label row resets the
			// value.
			if (value is string)
				return new CoinStruct((string)value);
			else
				return base.ConvertFrom(context, culture, value);
		}

		// Converts a CoinStruct to an InstanceDescriptor or to its label.
		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value, Type destType) 
		{
			// The design-time descriptor rebuilds a coin from its label alone, so the modifier is
			// not carried over.
			if (destType == typeof(InstanceDescriptor)) 
			{
				ConstructorInfo info = typeof(CoinStruct).GetConstructor(new Type[] { typeof(string)});
				object[] args = new object[]{((CoinStruct)value).Label};

				return new InstanceDescriptor(info, args);
			}
			else if (destType == typeof(string)) 
			{
				// A null value falls through to the base converter.
				if (value != null)
					return ((CoinStruct)value).Label.ToString();
			}

			return base.ConvertTo(context, culture, value, destType);
        }	// END ConvertTo
	}	// END TestCoinConverter

	/// <summary>
	/// A value type, so assignment copies it. Label is hidden in the grid because the converter
	/// shows it as the row text.
	/// </summary>
	[TypeConverter(typeof(TestCoinConverter))]  
	public struct CoinStruct 
	{
		public string mLabel;
		public float mModifier;

		/// <summary>
		/// A struct constructor must set every field; the modifier starts at 0.
		/// </summary>
		public CoinStruct(string s)
		{
			mModifier = 0;
			mLabel = s;
		}	// END CoinStruct

		[DisplayName("Coin Label"), Browsable(false), Description("What is the coin called?")]
		public string Label
		{
			get { return mLabel; }
			set { mLabel = value; }
		} // end property

		[Description("What is the value of the coin?"), DisplayName("Coin Modifier")]
		public float Modifier
		{
			get { return mModifier; }
			set { mModifier = value; }
		} // end property
	}	// END CoinStruct
	#endregion
		#endregion
	
} // class classPageCoin : classPageMiddle
      #endregion
       
}   // END OF NAMESPACE Oblazo
