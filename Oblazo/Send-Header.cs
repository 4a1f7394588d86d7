using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Xml.Serialization;
using CoreUtilities;

namespace Oblazo
{
	/// <summary>
	/// Lets a property grid show an attack as expandable text and lets designer code recreate it.
	/// </summary>
	internal class AttackStructConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type destType)
		{
			if( destType == typeof( string ) )
				return true;
			return base.CanConvertFrom( context, destType );
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if( destType == typeof(InstanceDescriptor) ||
				destType == typeof(string) )
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Any string becomes a new default attack. The text itself is not parsed, so editing
			// the string in a grid does not carry its content over.
			if( value is string )
				return new attack();

			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			try {
				if( destType == typeof(InstanceDescriptor) ) {
					// The descriptor rebuilds the value through a constructor taking one string,
					// fed with the attack's Type.
					ConstructorInfo ci = typeof( weapon_stats ).GetConstructor( new Type[] { typeof(string) } );
					return new InstanceDescriptor( ci, new object[] { ( ( attack )value ).Type});
				} else if( destType == typeof( string ) && value != null ) {
					// A null value is not formatted here and falls through to the base converter.
					return ( ( attack )value ).Type.ToString();
				} else {
					return base.ConvertTo( context, culture, value, destType );
				}
			} catch( Exception ) {
				// Any failure during conversion, such as a value that is not an attack, yields an
				// empty string instead of an exception. This applies even when an
				// InstanceDescriptor was requested.
				return "";
			}
		}
	}
 
	/// <summary>
	/// Represents one submission attempt to a single market. Worgan specific.
	/// </summary>
	[XmlRootAttribute("classSubmission", Namespace="", IsNullable=false)]
	public class classSubmission
	{

		/// <summary>
		/// DaysOut compares ReplyType against this value to decide whether a reply has arrived.
		/// Changing the text changes which submissions count as still out.
		/// </summary>
		public static String DEFAULT_REPLYTYPE = "Invalid";
		public static String DEFAULT_SUBTYPE = "Submission";
		public static String DESTINATION_SUBTYPE = "Destination";
		public static String DEFAULT_ACCEPTANCE = "Accepted";
		private const String SENDING = "Step 1 - Submission Details";
		private const String REPLYING = "Step 2 - Reply Details";

		/// <summary>
		/// The kind of feedback a reply contained.
		/// </summary>
		public enum ReplyFeedbackEnum
		{
			/// <summary>
			/// XmlSerializer writes enum members by name, so renaming a member stops saved
			/// submissions with that feedback from loading.
			/// </summary>
			Form = 0,
			Personal = 1,
			Encouraging = 2,
			Almost = 3
		}

		private string mProjectKey;
		private int   mMarketKey;
		private DateTime mDateSent;
		private DateTime mDateReplied;
		private string mSubmissionType;
		private string mReplyType;
		private bool mReminderActive;
		private double mAmountOfSale, mExpenses;
		private string mNotes;
		private string mMarketName;
		private int mPriority;
		private string mMarketGUID, mProjectGUID;
		private string sFile;
		private string sRights;
		private float mDestinationPriority;
		private ReplyFeedbackEnum mReplyFeedback;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public  classSubmission()
		{		
			// Only FileName starts non-null. The other string fields of a new submission stay null
			// until assigned.
			sFile = "";
		}

		/// <summary>Foreign key referencing the projects table</summary>
		[Description("ProjectKey")]
		[Browsable(false)]
		public string ProjectKey
		{
			get { return mProjectKey; }
			set { mProjectKey = value; }
		}

		/// <summary>Foreign key referencing the markets table</summary>
		[Browsable(false)]
		[Description("MarketKey")]
		public int MarketKey
		{
			get { return mMarketKey; }
			set { mMarketKey = value; }
		}

		/// <summary>Date that the project was sent to this market</summary>
		[DisplayName("Submission Date")]
		[Description("This is the date in which you submitted this project to the indicated market")]
		[Category("Step 1 - Submission Details")]
		public DateTime DateSent
		{
			get { return mDateSent; }
			set { mDateSent = value; }
		}

		/// <summary>
		/// Gets the number of days out.
		/// </summary>
		[DisplayName("Days Out")]
		[Description("How many days have passed since you sent this story out (or if returned, how many days it was out)")]
		[Category("Step 1 - Submission Details")]
		public int DaysOut
		{
			// Counts from DateSent to today while no reply is recorded, otherwise to DateReplied.
			// A submission sent ten days before today with ReplyType still "Invalid" gives 10.
			get {
				DateTime tmp = DateTime.Today;
				// Only the exact DEFAULT_REPLYTYPE text means "no reply yet". A null ReplyType is
				// treated as replied, so with DateReplied unset (DateTime.MinValue) the result is
				// large and negative.
				if( ReplyType != DEFAULT_REPLYTYPE )
					tmp = DateReplied;
				// TimeSpan.Days keeps whole days only, so the fraction of a day is dropped rather
				// than rounded.
				int x = (tmp - DateSent).Days;
				return x; 
			}
		}

		/// <summary>Date that the market responded</summary>
		[DisplayName("Reply Date")]
		[Description("That is the date when you received a reply from the market")]
		[Category("Step 2 - Reply Details")]
		public DateTime DateReplied
		{
			get { return mDateReplied; }
			set { mDateReplied = value; }
		}

		/// <summary>Charactarized by <see cref="SubTypeListConverter"/></summary>
		[DisplayName("Submission Type")]
		[Description("Indicate what kind of submission you made. 'Destinations' are a special submission type -- if you choose this the market is added to your wish-list of possible destinations for this project")]
		[Category("Step 1 - Submission Details")]
		[TypeConverter(typeof(SubTypeListConverter))]
		public string SubmissionType
		{
			get { return mSubmissionType; }         
			set { mSubmissionType = value; }
		}

		/// <summary>The preferred order for potential submissions</summary>
		[Browsable(false)]
		public float DestinationPriority
		{
			get { return mDestinationPriority; }
			set { mDestinationPriority = value; }
		}

		/// <summary>Charactarized by <see cref="ReplyTypeListConverter"/></summary>
		[DisplayName("Reply Type")]
		[Description("What sort of reply did you receive?")]
		[Category("Step 2 - Reply Details")]
		[TypeConverter(typeof(ReplyTypeListConverter))]
		public string ReplyType
		{
			get { return mReplyType; }
			set { mReplyType = value; }
		}

		/// <summary>Generic or Personal form letter</summary>
		[DisplayName("Reply Feedback")]
		[Description("Was the reply generic or personalized")]
		[Category("Step 2 - Reply Details")]
		public ReplyFeedbackEnum ReplyFeedback
		{
			get { return mReplyFeedback; }
			set { mReplyFeedback = value; }
		}

		/// <summary>What rights did they acquire (and which they may try to negotiate later)</summary>
		[DisplayName("Rights Sold")]
		[Description("What rights did you sell to this market (i.e., First North American)?")]
		[Category("Step 2 - Reply Details")]
		public string Rights
		{
			get { return sRights;  }
			set { sRights = value; }
		}

		/// <summary>Should we remind them after 90 days</summary>
		[Browsable(false)]
		[Description("ReminderActive")]
		public bool ReminderActive
		{
			get { return mReminderActive; }
			set { mReminderActive = value; }
		}

		/// <summary> How much of a sale was made </summary>
		[DisplayName("Amount of Sale")]
		[Category("Step 2 - Reply Details")]
		[Description("How much money did you earn?")]
		public double AmountOfSale
		{
			get { return mAmountOfSale; }
			set { mAmountOfSale = value; }
		}

		/// <summary> What were your expenses for this submission (stamps, fees, etc.)? </summary>
		[Category("Step 1 - Submission Details")]
		[Description("How much did it cost you to submit this project?")]
		public double Expenses
		{
			get { return mExpenses; }
			set { mExpenses = value; }
		}

		/// <summary> Any notes attached to this submission </summary>
		[Browsable(false)]
		public string Notes
		{
			get { return mNotes; }
			set { mNotes = value; }
		}

		/// <summary> The name of the market </summary>
		[Browsable(false)]
		public string MarketName
		{
			get { return mMarketName; }
			set { mMarketName = value; }
		}

		/// <summary>Priority of the sub, a term of the market. High=5,low=1, 0=na.
		/// </summary>
		[Browsable(false)]
		public int Priority
		{
			get { return mPriority; }
			set { mPriority = value; }
		}

		/// <summary>The GUID of the market (due to the mKey being unreliable) 
		/// </summary>
		[Browsable(false)]
		public string MarketGUID
		{
			get { return mMarketGUID; }
			set { mMarketGUID = value; }
		}

		/// <summary>The GUID of the project (due to the mKey being unreliable) 
		/// </summary>
		[Browsable(false)]
		public string ProjectGUID
		{
			get { return mProjectGUID; }
			set { mProjectGUID = value; }
		}

		/// <summary>The Filename as used by the new, unified data model.
		/// </summary>
		[Browsable(false)]
		public string FileName
		{
			get { return sFile; }
			set { sFile = value; }
		}

	}



	/// <summary>
	/// Each list converter only names the list that GenericTypeListConverter reads to fill the
	/// choice field. The name must match an existing list for the choices to appear.
	/// </summary>
	public class ReplyTypeListConverter : GenericTypeListConverter 
	{
		protected override string FileName
		{
			// Names the list behind the Reply Type choices. That list should contain
			// DEFAULT_REPLYTYPE so that unanswered submissions can be marked as such.
			get { return "sub_replytype"; }
		}
	}
	public class SubTypeListConverter : GenericTypeListConverter 
	{
		protected override string FileName
		{
			// Names the list behind the Submission Type choices, where DESTINATION_SUBTYPE marks a
			// wish-list entry rather than an actual send.
			get { return "sub_subtype";}
		}
	}
	public class StatusTypeListConverter : GenericTypeListConverter 
	{
		protected override string FileName
		{
			get { return "statustypes"; }
		}
	}


	/// <summary>
	/// Represents a nation page.
	/// </summary>
	[XmlRootAttribute("classPageNote", Namespace="", IsNullable=false)]
	public class classPageNation : classPageCulture
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public classPageNation() : base()
		{
			// The table is built before PageType is set, as in the copy constructor's fallback
			// path.
			BuildBaseTable();
			PageType = _Header.pagetype.NATION;
		}

		/// <summary>
		/// Sloppy Constructor.
		/// </summary>
		public classPageNation( classPageNote p ) : base( p )
		{
			// Set before the copy. None of the copied fields touch PageType, so the page is always
			// marked as a nation.
			PageType = _Header.pagetype.NATION;
			// Copies only when the source is exactly a classPageNation. Any other page type keeps
			// whatever the base copy constructor left.
			if( p != null && p.GetType() == typeof( classPageNation ) ) {
				mColumns   = ((classPageNation)p).mColumns;
				sTitle     = ((classPageNation)p).sTitle;
				mDebug     = ((classPageNation)p).mDebug;
				PageSaved  = ((classPageNation)p).PageSaved;
				// The data source is shared, not rebuilt, so both pages refer to the same table
				// object.
				mdataSource = ((classPageNation)p).mdataSource;                
			}
			// Builds a fresh table only when nothing was copied. This keeps a copied table from
			// being replaced.
			if( mdataSource == null)
				BuildBaseTable();			
		}

		/// <summary>
		/// Returns the description of this page data
		/// </summary>
		/// <returns></returns>
		override public string Description() { return Header.NationDescription; }

		/// <summary>
		/// Returns an icon index
		/// </summary>
		/// <returns></returns>
		override public int Icon()      { return 9; }

	}



	/// <summary>
	/// Represents a market page. 
	/// </summary>
	[XmlRootAttribute("classPageNote", Namespace="", IsNullable=false)]
	public class classPageMarket : classPageMiddle
	{
		private const String MARKETDETAILS = "Market Details";
		private const String ADDRESS = "Market Address";
		private const String CONTACT = "Market Contact Information";
		private const String ADRESSS = "Market Address";
		private const String DATES = "Market Dates";

		private string mEditor, mAddress, mCity, mProvince, mPostalCode, mCountry;
		private string mWorkPhone, mFaxPhone, mEmail, mWeb;
		private bool   mUnsolicited,mSimultaneous,mMultiple,mQuery, mClosed, mOnHiatus, mAcceptEmail;
		private int    mAvgRespTime;
		private double mPayment;
		private int    mMinimumWord, mMaximumWord;
		private DateTime mReadingDateStart, mReadingDateEnd;
		private DateTime mLastUpdate;
		private bool bHasReadingPeriod;
		private bool bIsAnthology;
		private string publishtype;
		private string markettype;
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public classPageMarket() : base()
		{			
			// Strings start empty rather than null, so code reading a fresh market gets "" for
			// contact and address fields.
			PageType = _Header.pagetype.MARKET;
			mEditor = mAddress = mCity = mPostalCode = mProvince = mEmail = "";
			mWorkPhone = mWeb = mCountry = mFaxPhone = "";
			mAcceptEmail = mUnsolicited = mMultiple = mOnHiatus= mClosed = false;
			mAvgRespTime=mMinimumWord=mMaximumWord=0;mPayment=0.0;
			IsAnthology = false;
			// Runs after the blanking above, so a new market starts with Header.Editor instead of
			// an empty editor.
			Editor = Header.Editor;
		}

		/// <summary>
		/// Sloppy Constructor (kills old data)
		/// </summary>
		public classPageMarket( classPageNote p ) : base ( p )
		{
			// Only the word limits are carried over, and only from an exact classPageMarket, not
			// from a subclass. The other market fields are not set here, so their strings stay
			// null and their flags false.
			if( p != null && p.GetType() == typeof(classPageMarket ) )
			{
				// Goes through the public properties, so any logic later added to their setters
				// also runs during copying.
				MinimumWord = ((classPageMarket)p).MinimumWord;
				MaximumWord = ((classPageMarket)p).MaximumWord;
			}
		}

		/// <summary>
		/// Is the market currently accepting submissions (as far as we know)?
		/// </summary>
		public bool Reading()
		{						
			// Hiatus wins over everything, including an open reading period.
			if( OnHiatus )
				return false;
			// Both ends are inclusive. A period from day 10 to day 20 of a month reads on day 20
			// but not on day 21. If start is after end, no day qualifies, so the market never
			// reads.
			if( HasReadingPeriod && ReadingPeriodStart <= DateTime.Today
				&& ReadingPeriodEnd >= DateTime.Today )
				return true;
			else if( HasReadingPeriod )
				if( ReadingPeriodStart > DateTime.Today
					|| ReadingPeriodEnd < DateTime.Today )
					return false;
			// A market without a reading period, and not on hiatus, always counts as reading.
			return true;
		}

		/// <summary>
		/// The group the header designates for this data structure
		/// </summary>
		/// <returns></returns>
		override public string Group() { return Header.Writing; }
		
		/// <summary>
		/// Returns the description of this page data
		/// </summary>
		/// <returns></returns>
		override public string Description() { return Header.MarketDescription; }

		/// <summary>
		/// Returns an icon index
		/// </summary>
		/// <returns></returns>
		override public int Icon()      { return 2; }

		/// <summary>Start Date for reading period.</summary>
		/// <value>DateTime default to Today</value>
		[DisplayName("Reading Period, Start")]
		[Description("When does the reading period for this market open?")]
		[Category("Market Dates")]
		public DateTime ReadingPeriodStart
		{
			get { return mReadingDateStart; }
			set { mReadingDateStart = value; }
		}

		/// <summary>
		/// Gets the title of the market -- duplicated to Page.
		/// </summary>
		[Browsable(false)]
		public String MarketName
		{
			// Read-only, with no setter. XmlSerializer skips get-only properties, so the name is
			// saved only through Page.
			get { return Page; }
		}

		/// <summary>Does the market have a reading period?</summary>
		[Category("Market Dates")]
		[DisplayName("Reading Period?")]
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		[Description("Does this market have a reading period? If so, specify the dates when it accepts submissions.")]
		public bool HasReadingPeriod
		{
			get { return bHasReadingPeriod; }
			set { bHasReadingPeriod = value; }
		}

		/// <summary>End Date for reading period.</summary>
		/// <value>DateTime default to Today</value>
		[DisplayName("Reading Period, End")]
		[Category("Market Dates")]
		[Description("When does the reading period for this market end?")]
		public DateTime ReadingPeriodEnd
		{
			get { return mReadingDateEnd; }
			set { mReadingDateEnd = value; }
		}

		/// <summary>Name of editor to address submission to</summary>
		[Category("Market Contact Information")]
		[Description("Enter the name of the editor, if known.")]
		[DisplayName("Editor")]
		public string Editor
		{
			get { return mEditor; }
			set { mEditor = value; }
		}

		/// <summary>Street piece of the market's address</summary>
		[DisplayName("Address")]
		[Category("Market Address")]
		[Description("Enter the street address or box number.")]
		public string Address
		{
			get { return mAddress; }
			set { mAddress = value; }
		}

		/// <summary>City piece of the market's address</summary>
		[Category("Market Address")]
		[DisplayName("City")]
		[Description("Enter the city portion of the market's address.")]
		public string City
		{
			get { return mCity; }
			set { mCity = value; }
		}

		/// <summary>Provincial piece of the market's address</summary>
		[Category("Market Address")]
		[DisplayName("State or Province")]
		[Description("Enter the state or province for the market.")]
		public string Province
		{
			get { return mProvince; }
			set { mProvince = value; }
		}

		/// <summary>POBox or ZIP piece of the market's address</summary>
		[Category("Market Address")]
		[DisplayName("ZIP or Postal Code")]
		[Description("Enter the ZIP or Postal Code for the market.")]
		public string PostalCode
		{
			get { return mPostalCode; }
			set { mPostalCode = value; }
		}

		/// <summary>Country portion of the market's address</summary>
		[DisplayName("Country")]
		[Category("Market Address")]
		[Description("Enter the country portion of the market's address.")]
		public string Country
		{
			get { return mCountry; }
			set { mCountry = value; }
		}

		/// <summary>Telephone number sigil</summary>
		[Category("Market Contact Information")]
		[DisplayName("Phone#, Work")]
		[Description("Enter the phone number.")]
		public string WorkPhone
		{
			get { return mWorkPhone; }
			set { mWorkPhone = value; }
		}

		/// <summary>Fax number sigil</summary>
		[DisplayName("Fax#")]
		[Category("Market Contact Information")]
		[Description("Enter the fax number.")]
		public string FaxPhone
		{
			get { return mFaxPhone; }
			set { mFaxPhone = value; }
		}

		/// <summary>The e-mail for this market</summary>
		[Category("Market Contact Information")]
		[DisplayName("E-mail")]
		[Description("The e-mail address for this market.")]
		public string Email
		{
			get { return mEmail; }
			set { mEmail = value; }
		}

		/// <summary>Their website</summary>
		[DisplayName("URL")]
		[Category("Market Contact Information")]
		[Description("Enter the URL for the market's web-site.")]
		public string Web
		{
			get { return mWeb; }
			set { mWeb = value; }
		}

		/// <summary>Is It an anthology?</summary>
		[DisplayName("Is Anthology?")]
		[Category("Market Details")]
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		[Description("Is this market an anthology?")]
		public bool IsAnthology
		{
			get { return bIsAnthology; }
			set { bIsAnthology = value; }
		}

		/// <summary>Does it accept unsolicited works?</summary>
		[Description("Does this market accept unsolicited submissions?")]
		[DisplayName("Accepts Unsolicited")]
		[Category("Market Details")]
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		public bool Unsolicited
		{
			get { return mUnsolicited; }
			set { mUnsolicited = value; }
		}

		/// <summary>Does it accept simultaneous submissions?</summary>
		[Category("Market Details")]
		[Description("Does this market allow submissions to be sent to it while the same submission has been submitted to another market?")]
		[DisplayName("Accepts Simultaneous")]
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		public bool Simultaneous
		{
			get { return mSimultaneous; }
			set { mSimultaneous = value; }
		}

		/// <summary>Does it accept multiple simultaneous submissions?</summary>
		[DisplayName("Accepts Multiple")]
		[Description("Does this market accept multiple submissions at the same time?")]
		[Category("Market Details")]
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		public bool Multiple
		{
			get { return mMultiple; }
			set { mMultiple = value; }
		}

		/// <summary>Does it accept query letters?</summary>
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		[Category("Market Details")]
		[DisplayName("Accepts Queries")]
		[Description("Does this market accept/encourage queries?")]
		public bool Query
		{
			get { return mQuery; }
			set { mQuery = value; }
		}

		/// <summary>Has the editor retired or closed?</summary>
		[Category("Market Details")]
		[Browsable(false)]
		public bool Closed { get { return bRetired; } 	}

		/// <summary>Does the market accept e-mail submissions?</summary>
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		[Description("Does this market accept e-mail submissions?")]
		[Category("Market Details")]
		[DisplayName("Accepts E-Mail submissions")]
		public bool AcceptsEmail
		{
			get { return mAcceptEmail; }
			set { mAcceptEmail = value; }
		}

		/// <summary>Is the market accepting submissions as per their website?</summary>
		[Category("Market Details")]
		[TypeConverter(typeof(ObjectViewPanel.YesNoTypeConverter))]
		[Description("Is this market current on hiatus (not accepting submissions)?")]
		[DisplayName("On Hiatus")]
		public bool OnHiatus
		{
			get { return mOnHiatus; }
			set { mOnHiatus = value; }
		}

		/// <summary>Average days it takes for the market to respond</summary>
		[Description("The average number of days to receive a response.")]
		[Category("Market Details")]
		[DisplayName("Average Response Time")]
		public int AverageResponeTime
		{
			get { return mAvgRespTime; }
			set { mAvgRespTime = value; }
		}

		/// <summary>Rate paid per word when selling to this market</summary>
		[Category("Market Details")]
		[Description("How much per word will you be paid when the market accepts your submission.")]
		[DisplayName("Payment per word")]
		public double Payment
		{
			get { return mPayment; }
			set { mPayment = value; }
		}

		/// <summary>Minimum Wordage this market accepts (before padding becomes-- well--padding)</summary>
		[DisplayName("Words, Minimum")]
		[Category("Market Details")]
		[Description("What is the minimum sized submission the market considers?")]
		public int MinimumWord
		{
			get { return mMinimumWord; }
			set { mMinimumWord = value; }
		}

		/// <summary>Maximum wordage this market accepts (rejection letter if you exceed)</summary>
		[DisplayName("Words, Maximum")]
		[Category("Market Details")]
		[Description("What is the maximum sized submission the market considers?")]
		public int MaximumWord
		{
			get { return mMaximumWord; }
			set { mMaximumWord = value; }
		}

		/// <summary>The date the editor was last updated</summary>
		[DisplayName("Last Updated On...")]
		[Category("Market Dates")]
		[Description("When was this market last updated by you? This field is set automatically.")]
		public DateTime LastUpdate
		{
			get { return mLastUpdate; }
			set { mLastUpdate = value; }
		}

		/// <summary>Online or Print publication</summary>
		[TypeConverter( typeof( PublishTypeListConverter) )]
		[Category("Market Details")]
		[Description("Indicate whether this ia print or online magazine")]
		[DisplayName("Publishing Type")]
		public string PublishType
		{
			get { return publishtype; }
			set { publishtype = value; }
		}
		
		/// <summary>Paying or Non-paying market</summary>
		[DisplayName("Pay Category/Market Type")]
		[Category("Market Details")]
		[Description("Indicate the type of market")]
		[TypeConverter( typeof( MarketTypeListConverter) )]
		public string MarketType
		{
			get { return markettype; }
			set { markettype = value; }
		}


	}
	public class PublishTypeListConverter : GenericTypeListConverter 
	{
		protected override string FileName
		{
			// Names the list behind the Publishing Type choices on market pages.
			get { return "publishtypes";}
		}
	}
	public class MarketTypeListConverter : GenericTypeListConverter 
	{
		protected override string FileName
		{
			// Names the list behind the Pay Category/Market Type choices on market pages.
			get { return "markettypes"; }
		}
	}



	/// <summary>
	/// Holds user interface strings.
	/// </summary>
	public static class strings
	{
		public static string tab_NotebookName = "Notebook Layout";	
	}
	
}
