/*
 * Holds a note page that describes a person or fictional character, with address, contact, date
 * and character fields shown in a property grid, grouped by category. Both constructors set the
 * page type to PEOPLE, blank every string field except the archetype and set both dates to today.
 * The copying constructor then takes each field from the source page, but only when that page is
 * exactly this type. A death date equal to the birth date means no death was recorded, and both
 * the birth-date setter and Age depend on that rule. The archetype drop-down is filled by the
 * converter at the end of the file.
 */
using Oblazo;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Oblazo
{
    /// <summary>
    /// This class provides support for having a note that has "people" properties.
    /// </summary>
    [XmlRoot("classPageNote", Namespace = "", IsNullable = false)]
    public class classPagePeople : classPageMiddle
    {
        /// <summary>
        /// These strings are the category names passed to the Category attributes below, so the
        /// property grid groups the properties under these headings; AGE appears as "Important
        /// Dates".
        /// </summary>
        const string ADDRESS = "Address";
        const string CONTACT = "Contact Information";
        const string AGE = "Important Dates";
        const string CHARACTER = "Character";
        /// <summary>
        /// Archetype and character flag are not reset by the constructors, so mArchetype stays null
        /// until it is set or copied.
        /// </summary>
        private bool mCharacter = false;
        private string mArchetype;
        /// <summary>
        /// Static, so a single file name is shared by every people page rather than stored per
        /// page.
        /// </summary>
        static private string mArchetypeFileName = "";
        private string mPassword, mAddress, mCity, mPostalCode, mCountry,
            mHomePhone, mWorkPhone, mCellPhone, mFaxPhone,
            mEmail, mWeb;

        /// <summary>
        /// Both dates start out equal, which Age and the birth-date setter read as "no death date
        /// entered".
        /// </summary>
        private DateTime mDeathDate, mBirthDate;

        private string mProvince;

        public classPagePeople()
            : base()
        {
            PageType = _Header.pagetype.PEOPLE;
            mPassword = mAddress = mCity = mPostalCode = mCountry =
            mHomePhone = mWorkPhone = mCellPhone = mFaxPhone =
            mEmail = mWeb = mAddress = mProvince = "";
            mDeathDate = mBirthDate = DateTime.Today.Date;
        }

        /// <summary>
        /// Copies this page's own fields only when p is exactly classPagePeople; a null p, another
        /// note type or a subclass keeps the blank defaults set just above.
        /// </summary>
        public classPagePeople(classPageNote p)
            : base(p)
        {
            PageType = _Header.pagetype.PEOPLE;
            mPassword = mAddress = mCity = mPostalCode = mCountry =
            mHomePhone = mWorkPhone = mCellPhone = mFaxPhone =
            mEmail = mWeb = mProvince = "";
            mDeathDate = mBirthDate = DateTime.Today.Date;

            // GetType() is compared for exact equality, so the cast on the next line cannot yield
            // null here.
            if( p != null && p.GetType() == typeof( classPagePeople ) ) {
                classPagePeople pp = p as classPagePeople;
                mBirthDate = pp.mBirthDate;
                mDeathDate = pp.mDeathDate;
                mPassword = pp.mPassword;
                mAddress = pp.mAddress;
                mCity = pp.mCity;
                mPostalCode = pp.mPostalCode;
                mCountry = pp.mCountry;
                mProvince = pp.mProvince;
                mHomePhone = pp.mHomePhone;
                mWorkPhone = pp.mWorkPhone;
                mCellPhone = pp.mCellPhone;
                mFaxPhone = pp.mFaxPhone;
                mEmail = pp.mEmail;
                mWeb = pp.mWeb;
                // The archetype and character flag are copied here although the blanking step
                // above leaves them untouched.
                mArchetype = pp.mArchetype;
                mCharacter = pp.mCharacter;
            }
        }

        public override string Group()
        {
            return Header.Writing;
        }

        public override string Description()
        {
            return Header.PeopleDescription;
        }

        /// <summary>
        /// Every people page reports icon index 0.
        /// </summary>
        public override int Icon()
        {
            return 0;
        }

        public static string ArchetypeFileName
        {
            get { return mArchetypeFileName; }
            set { mArchetypeFileName = value; }
        }

        #region Properties displayed in the Property window of the application
        /// <summary>
        /// DisplayName, Description and Category only control how the property window labels and
        /// groups this value; the value itself is a plain stored string.
        /// </summary>
        [DisplayName("Address")]
        [Description("Enter the street address or box number for this person")]
        [Category(ADDRESS)]
        public string Address
        {
            get { return mAddress; }
            set { mAddress = value; }
        }

        [Description("Enter the city portion of the address for this person")]
        [DisplayName("City")]
        [Category(ADDRESS)]
        public string City
        {
            get { return mCity; }
            set { mCity = value; }
        }

        [Description("Enter the postal or ZIP code for this person")]
        [Category(ADDRESS)]
        [DisplayName("Postal or ZIP Code")]
        public string PostalCode
        {
            get { return mPostalCode; }
            set { mPostalCode = value; }
        }

        [DisplayName("Country")]
        [Category(ADDRESS)]
        [Description("Enter the country portion of the address")]
        public string Country
        {
            get { return mCountry; }
            set { mCountry = value; }
        }

        [Description("Enter the home phone number")]
        [Category(CONTACT)]
        [DisplayName("Phone#, Home")]
        public string HomePhone
        {
            get { return mHomePhone; }
            set { mHomePhone = value; }
        }

        [Description("Enter the work phone number")]
        [DisplayName("Phone#, Work")]
        [Category(CONTACT)]
        public string WorkPhone
        {
            get { return mWorkPhone; }
            set { mWorkPhone = value; }
        }

        [Description("Enter the cell phone number")]
        [DisplayName("Phone#, Cell")]
        [Category(CONTACT)]
        public string CellPhone
        {
            get { return mCellPhone; }
            set { mCellPhone = value; }
        }

        [DisplayName("Fax#")]
        [Category(CONTACT)]
        [Description("Enter the fax number for this person")]
        public string FaxPhone
        {
            get { return mFaxPhone; }
            set { mFaxPhone = value; }
        }

        [Category(CONTACT)]
        [DisplayName("E-mail")]
        [Description("Enter the e-mail address for this person.")]
        public string Email
        {
            get { return mEmail; }
            set { mEmail = value; }
        }

        [DisplayName("URL")]
        [Category(CONTACT)]
        [Description("If this person has a web-site URL, enter it here")]
        public string Web
        {
            get { return mWeb; }
            set { mWeb = value; }
        }

        [Category(AGE)]
        [DisplayName("Date of Birth")]
        [Description("Enter the date of birth for this person or character")]
        public DateTime DateOfBirth
        {
            get {
                try
                {
                    return mBirthDate;
                }
                catch
                {
                    return DateTime.Now.Date;
                }
            }
            set {
                //Dates are automatically selected in the drop-down, so if the 'birth date' is actually an empty string,
                // it's because the value is invalid and should be rejected.
                // A death date never entered stays equal to the birth date, which Age reads as living.
                try
                {
                    // A DateTime is not empty when turned to text, so this check lets the value
                    // through; it is assigned as long as ToString() does not throw.
                    if (value.ToString() != "")
                    {
                        // The death date moves with the birth date only while the two are equal;
                        // once a separate death date is set, changing the birth date leaves it
                        // alone.
                        if (mDeathDate == mBirthDate)
                            mDeathDate = value;
                        mBirthDate = value;
                    }
                }
                catch { }
                }
        }

        [Description("Enter the date of death (if applicable) for this person")]
        [Category(AGE)]
        [DisplayName("Date of Death")]
        public DateTime DateOfDeath
        {
            get {
                try
                {
                    return mDeathDate;
                }
                catch
                {
                    return DateTime.Now.Date;
                }
            }
            set {
                // Dates are automatically selected in the drop-down, so if the 'death date' is actually an empty string,
                // it's because the value is invalid and should be rejected.
                try
                {
                    // Unlike the birth-date setter, this assigns the death date alone, so setting
                    // it equal to the birth date marks the person as living again.
                    if (value.ToString() != "")
                        mDeathDate = value;
                }
                catch { }
            }
        }

        [DisplayName("Age")]
        [Description("This is how many years old, the person is.")]
        [Category(AGE)]
        public int Age
        {
            // Age is computed on each read and has no setter, so the grid shows it as read-only.
            get {
                DateTime d = DateOfDeath;
                // A death date on or before the birth date counts as no death, so the age is
                // measured to today; for example, 7300 days since birth gives 7300 / 365 = 20.
                if (d <= DateOfBirth) d = DateTime.Today;
                // Integer division by 365 ignores leap days and rounds down, so 364 days gives 0
                // and 730 days gives 2.
                return (d - DateOfBirth).Days / 365;
            }
        }

        [Category(ADDRESS)]
        [Description("Enter the state or province name.")]
        [DisplayName("Province or State")]
        public string Province
        {
            get { return mProvince; }
            set { mProvince = value; }
        }

        /// <summary>
        /// The converter attribute makes the property grid offer a drop-down of archetype names for
        /// this string.
        /// </summary>
        [DisplayName("Archetype")]
        [Category(CHARACTER)]
        [TypeConverterAttribute(typeof(ArchetypeListConverter))]
        [Description("If this is a character, choose an appropriate archetype.")]
        public string Archetype
        {
            get { return mArchetype; }
            set { mArchetype = value; }
        }

        [DisplayName("Is Character")]
        [Category(CHARACTER)]
        [Description("Set this to true if this is actually a fictional character and not a real person.")]
        public bool IsCharacter
        {
            get { return mCharacter; }
            set { mCharacter = value; }
        }

        #endregion
    }

    /// <summary>
    /// Supplies the Archetype property's drop-down; since GetStandardValuesExclusive is not
    /// overridden, the StringConverter default still lets the user type a name that is not in the
    /// list.
    /// </summary>
    public class ArchetypeListConverter : StringConverter
    {
        /// <summary>
        /// Returning true tells the property grid to show a list of standard values for the
        /// property.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is loaded again each time the grid asks for values, so changes to the
            // stored archetypes show the next time the drop-down opens.
            return new StandardValuesCollection(ClassSubtypes.LoadUserInfo("archetypes").Subtypes);
        }
    }
}
