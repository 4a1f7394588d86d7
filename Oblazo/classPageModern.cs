/*
 * Models a game character that a property grid edits and XML serialization stores, and recomputes
 * its derived numbers whenever a rule-relevant input changes. The setters for race, classes,
 * armor, attacks and the six ability scores call MakeCharacter. MakeCharacter zeroes the derived
 * totals, folds in the race file and then one rules-table level per Classes entry from
 * .\RulesTables. It then rebuilds both attacks from weapon files under DataPath\Equip and loads
 * armor from .\Equip. Defense and the three saves add ability modifiers to those totals when read.
 * Setting Override freezes all of this: MakeCharacter returns at once and the getters hand back
 * stored or base values. classDetails and itemDetails are the XML shapes read from those files,
 * and WeaponStructConverter lets the grid expand weapon stats.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Design;

using CoreUtilities;

namespace Oblazo
{
    /// <summary>
    /// Serialized under the root element classPageNote with no namespace; get-only properties such
    /// as TotalPoints, SkillPoints and ActionPoints are not written by XmlSerializer.
    /// </summary>
    [XmlRootAttribute("classPageNote", Namespace="", IsNullable=false)]
    public class classPageModern : classPageMiddle
    {
        /// <summary>
        /// Sets how many level slots a new classDetails allocates before its file replaces them.
        /// </summary>
        public const int NUMBER_OF_CLASSES = 19;
        #region general details
        /// <summary>
        /// The nonzero values are distinct powers of two, so several warnings can be combined with
        /// bitwise OR into one Error value.
        /// </summary>
        public enum errorCodes
        {
            NONE                 = 0,
            WARNING_RACEFILENOTFOUND = 2,
            WARNING_CLASSFILENOTFOUND = 4,
            WARNING_ITEMFILENOUTFOUND = 8
        }
        /// <summary>
        /// Category names passed to the [Category] attributes below, so the property grid groups
        /// related properties under these headings.
        /// </summary>
        private const string ABILITY_SCORES = "Ability Scores";
        private const string COMBAT = "Combat";
        private const string CLASS = "Details - Class"; 
        private const string RACE = "Details - Race & Templates";
        private const string SAVES = "Combat - Saving Throws";
        private const string DESCRIPTION = "Descriptive";
        //vals
        private string sAttackRating;
        /// <summary>
        /// Bare file name, without folder or extension, that MakeCharacter resolves to
        /// .\Equip\&lt;name&gt;.xml.
        /// </summary>
        private string mArmorFile;
        /// <summary>
        /// Replaced on every recompute: stats from the armor file, or a fresh default armor_stats
        /// when the file is absent; Defense reads its EquipmentBonus.
        /// </summary>
        armor_stats mArmor;
        private string mAttack1Details,mAttack2Details;

        /// <summary>
        /// Only mCharisma has an initializer here; the other five start at 0 unless the
        /// parameterless constructor sets them.
        /// </summary>
        private int mStrength, mDexterity, mConstitution, mIntelligence, mWisdom, mCharisma = 8;
        /// <summary>
        /// Base score plus race and class bonuses, rebuilt from 0 by MakeCharacter;
        /// UpdateAbilityScore treats 0 as "not yet seeded with the base score".
        /// </summary>
        private int mStrengthCalculated;
        private int mDexterityCalculated;
        private int mConstitutionCalculated;
        private int mIntelligenceCalculated;
        private int mWisdomCalculated;
        private int mCharismaCalculated;
        private string mAlignment, mAdvancement, mLevelAdjustment, mTreasure, 
            mOrganization, mEnvironment, mTalents, mFeats, mSkills, 
            mSpecialAttacks, mSpecialQualities, mSpace;

        /// <summary>
        /// Sums of per-level bonuses over the race and every class level; Fortitude, Reflex, Will
        /// and Defense add ability modifiers only when read, so these hold the raw totals.
        /// </summary>
        private int mFortitude, mReflex, mWill, mAttackRating, mDefense;    
        /// <summary>
        /// An integer kept as text; the value "0" makes UpdateClassDetails roll a hit die for each
        /// processed level.
        /// </summary>
        private string mHealth;    
        private int mInitiative;    
        private string mSpeed, mCR;    

        private int mTotalSkillpoints;
        private int mTotalActionpoints;
        private string mCategory;
        private string mName;
        private string mSize;
        private string mType;
        private string mDescriptor;

        private attack mAttack1, mAttack2;
        private string mNotes;
        private errorCodes error;
        #endregion
        /// <summary>
        /// Root folder used only for weapon files; class, race and armor files are looked up
        /// relative to the working directory instead.
        /// </summary>
        private string mDataPath;
        /// <summary>
        /// One entry per character level, so a class taken three times appears three times; the
        /// order decides which level row of each class file is read.
        /// </summary>
        private string[] classes;
        /// <summary>
        /// Rules-table file name processed like a class, always at its first level row.
        /// </summary>
        private string race;
        /// <summary>
        /// When true, MakeCharacter does nothing and the derived getters return stored or base
        /// values instead of computed ones.
        /// </summary>
        private bool mOverride;
        /// <summary>
        /// Defense shown while Override is on; otherwise Defense is computed and this field is
        /// ignored.
        /// </summary>
        public string DefenseString;

        public classPageModern(classPageModern modern)
        {
        }

        /// <summary>
        /// Only records the weapon data folder; it neither sets the ability scores to 8 nor runs
        /// MakeCharacter.
        /// </summary>
        public classPageModern(string sDataPath)
        {
            mDataPath = sDataPath;
        }
        private void debug(string s)
        {
            CoreUtilities.NewMessage.Show(s);
        }
        /// <summary>
        /// Sets all six scores to the minimum of 8 and runs a first recompute; with no race or
        /// classes yet, the calculated scores stay 0 and their modifiers come out as -5.
        /// </summary>
        public classPageModern()
        {
            mStrength = mDexterity = mConstitution = mIntelligence = mWisdom = mCharisma = 8;
            MakeCharacter();
        }
        /// <summary>
        /// Passes the note to the base class without setting scores or recomputing.
        /// </summary>
        public classPageModern(classPageNote p)
            : base(p)
        {
        }

        /// <summary>
        /// Recompute without rerolling health; every setter that triggers a recompute goes through
        /// here.
        /// </summary>
        private void MakeCharacter()
        {
            MakeCharacter(false);
        }
        /// <summary>
        /// Rebuilds every derived value from the inputs, in the order race, classes, attacks,
        /// armor; the attacks must come after the classes because they read the summed
        /// mAttackRating and the calculated Strength and Dexterity.
        /// </summary>
        public void MakeCharacter(bool bRerollHealth)
        {
            // Under Override the stored values are kept as they are, which is what lets the save
            // and Defense setters hold manual numbers.
            if (Override)
                return;
            // Setting health to "0" makes the race step and every class level roll a fresh hit die
            // and add it.
            if (bRerollHealth)
                mHealth = "0";

            // Zeroing these first makes UpdateAbilityScore seed each score from its base on the
            // first contributing level, and keeps bonuses from piling up across repeated
            // recomputes.
            mStrengthCalculated = mDexterityCalculated = mConstitutionCalculated = mCharismaCalculated = mIntelligenceCalculated = mWisdomCalculated = 0;
            mReflex = mWill = mFortitude = 0;
            mAttackRating = 0;
            mDefense = 0;
            mClassSummary = "";
            mTotalActionpoints = 0;
            mTotalSkillpoints = 0;

            // The race is handled as a level-0 class row; a reroll is not requested here, but a
            // health of "0" still rolls its hit die.
            if (race != null && race != "")
            {
                UpdateClassDetails(race, 0, false);

            }
            if (classes != null)
            {
                mClassSummary = "";
                // The loop index is passed so UpdateClassDetails can count earlier entries of the
                // same class and pick the matching level row.
                for (int i = 0; i < classes.Length; i++)
                {
                    UpdateClassDetails(classes[i], i, bRerollHealth);
                }
            }

            // Builds one " Name (count)" part per distinct class by searching the text built so
            // far; for Classes {Fighter, Rogue, Fighter} the summary is " Fighter (2) Rogue (1)",
            // with a leading space.
            string sTempClassSummary = "";
            if (classes != null)
                foreach (string s in classes)
                    if (sTempClassSummary.IndexOf(s) < 0)
                        sTempClassSummary = sTempClassSummary + " " + s + " (" + this.CountClasses(s) + ")";
            mClassSummary = sTempClassSummary;

            //update the attack bonuses
            mAttack1 = UpdateAttack(mAttack1);
            // The results are stored back into the fields, so both attacks carry the weapon data
            // read from file.
            mAttack2 = UpdateAttack(mAttack2);

            {
                // The armor path is relative to the working directory, not DataPath. If the file
                // is missing, the character wears no armor.
                string filename = ".\\Equip\\" + mArmorFile + ".xml";
                {
                    // The file is read fresh on every recompute, so edits to it show up on the
                    // next property change.
                    if (File.Exists(filename))
                    {
                        armorStats temparmor = (armorStats)General.DeSerialize(filename,typeof (armorStats));
                        this.mArmor = temparmor.stats;
                    }
                    else
                        this.mArmor = new armor_stats();
                }
            }
        }
        /// <summary>
        /// path to start search for xml files from
        /// </summary>
        public string DataPath
        {
            get
            {
                return mDataPath;
            }
            set
            {
                mDataPath = value;
            }
        }
        /// <summary>
        /// Refreshes an attack from its weapon file: it copies each stat field and recomputes
        /// Attack and Damage. If Weapon is empty or the file does not exist, the attack is returned
        /// unchanged.
        /// </summary>
        private attack UpdateAttack(attack Attack)
        {
            if (Attack.Weapon != "")
            {
                
                // Unlike armor and rules tables, weapon files are found under DataPath, so an
                // unset DataPath makes this a path rooted at \Equip.
                string filename = this.DataPath + @"\Equip\" + Attack.Weapon + ".xml";
                if (File.Exists(filename))
                {
                    itemDetails thedetails = (itemDetails)General.DeSerialize(filename,typeof(itemDetails));
                    Attack.ItemType = thedetails.Type;
                    Attack.WeaponStats = new weapon_stats();
                    Attack.mWeaponStats = new weapon_stats();
                    Attack.mWeaponStats.Critical = thedetails.Stats.Critical;
                    Attack.mWeaponStats.FeatsRequired = thedetails.Stats.FeatsRequired;
                    Attack.mWeaponStats.Notes = thedetails.Stats.Notes;
                    Attack.mWeaponStats.Purchase = thedetails.Stats.Purchase;
                    Attack.mWeaponStats.Weight = thedetails.Stats.Weight;
                    Attack.mWeaponStats.Size = thedetails.Stats.Size;
                    Attack.mWeaponStats.Magazine = thedetails.Stats.Magazine;
                    Attack.mWeaponStats.RateOfFire = thedetails.Stats.RateOfFire;
                    Attack.mWeaponStats.Range = thedetails.Stats.Range;
                    Attack.mWeaponStats.Type= thedetails.Stats.Type;
                    Attack.mWeaponStats.Light = thedetails.Stats.Light;
                    Attack.mWeaponStats.Restriction = thedetails.Stats.Restriction;
                    // Melee weapons add the Strength modifier to both attack and damage; ranged
                    // weapons add the Dexterity modifier to attack only, and other item types keep
                    // the fresh default stats.
                    if (thedetails.Type == itemDetails.enum_itemType.Melee)
                    {
                        // The modifier is appended as text, so damage "2d6" with Strength 14
                        // becomes "2d6 + 2".
                        Attack.mWeaponStats.Damage = thedetails.Stats.Damage + " + " + AbilityScoreBonus(StrengthCalculated);
                        // Weapon attack "1", mAttackRating 3 and Strength 14 (modifier 2) give
                        // "6"; a non-numeric Attack in the file makes int.Parse throw.
                        Attack.mWeaponStats.Attack = ((int.Parse(thedetails.Stats.Attack)) + mAttackRating +AbilityScoreBonus(StrengthCalculated)).ToString();
                    }
                    else if (thedetails.Type == itemDetails.enum_itemType.Ranged)//dexterity bonus to missile weapon attacks
                    {
                        Attack.mWeaponStats.Attack = ((int.Parse(thedetails.Stats.Attack)) + mAttackRating + AbilityScoreBonus(DexterityCalculated)).ToString();
                        Attack.mWeaponStats.Damage = thedetails.Stats.Damage;
                    }
                }
            }
            return Attack;
        }
        /// <summary>
        /// Counts exact, case-sensitive matches in Classes, returning 0 when Classes is null;
        /// MakeCharacter uses it for the summary counts.
        /// </summary>
        public int CountClasses(string sClass)
        {
            int i=0;
            if (classes != null)
            {
                foreach (string s in classes)
                    if (s == sClass)
                        i++;
            }
            return i;
        }
        /// <summary>
        /// Adds one level row of a rules-table file to the running totals; when the file does not
        /// exist the call changes nothing and gives no warning.
        /// </summary>
        private void UpdateClassDetails(string sFile, int i, bool bRerollHealth)
        {
            Random rand = new Random();
            string sClassName = sFile;
            // Relative to the working directory, so the RulesTables folder must sit beside the
            // place the program runs from.
            sFile = @".\RulesTables\" + sFile + ".xml";
            if (File.Exists(sFile))
            {
                classDetails _classDetails= new classDetails();
                _classDetails = (classDetails)General.DeSerialize(sFile,typeof(classDetails));

                //count how many of the same class appear before us
                int nTemp = 0;
                // The level row is the number of earlier entries with the same name: for {Fighter,
                // Rogue, Fighter} the entry at index 2 reads Fighter's Levels[1].
                for (int j = 0; j < i; j++)
                    if (classes[j] == sClassName)
                        nTemp++;
                i = nTemp;

                // The row index must lie inside the file's Levels array, or indexing throws.
                this.mAttackRating += _classDetails.Levels[i].BaseAttackBonus;
                this.mDefense += _classDetails.Levels[i].DefenseBonus;
                this.mFortitude += _classDetails.Levels[i].FortitudeSaveBonus;
                this.mReflex += _classDetails.Levels[i].ReflexSaveBonus;
                this.mWill += _classDetails.Levels[i].WillSaveBonus;

                // Each calculated score chains from its previous value, so bonuses from successive
                // levels accumulate.
                this.mStrengthCalculated = UpdateAbilityScore(_classDetails.Levels[i].StrengthBonus, mStrength, mStrengthCalculated);
                this.mDexterityCalculated = UpdateAbilityScore(_classDetails.Levels[i].DexterityBonus, mDexterity, mDexterityCalculated);
                this.mConstitutionCalculated = UpdateAbilityScore(_classDetails.Levels[i].ConstitutionBonus, mConstitution, mConstitutionCalculated);
                this.mWisdomCalculated = UpdateAbilityScore(_classDetails.Levels[i].WisdomBonus, mWisdom, mWisdomCalculated);
                this.mIntelligenceCalculated = UpdateAbilityScore(_classDetails.Levels[i].IntelligenceBonus, mIntelligence, mIntelligenceCalculated);
                this.mCharismaCalculated = UpdateAbilityScore(_classDetails.Levels[i].CharismaBonus, mCharisma, mCharismaCalculated);


                // Runs on a reroll, or whenever health is still "0"; otherwise the existing health
                // is kept and no die is rolled for this level.
                if (bRerollHealth || this.mHealth == "0")
                {
                    int temp = int.Parse(this.mHealth); 
                    // Random.Next has an exclusive upper bound, so adding 1 gives a roll from 1 to
                    // HitDieBonus inclusive; a HitDieBonus of 8 yields 1 through 8.
                    temp += (rand.Next(1, _classDetails.Levels[i].HitDieBonus + 1));

                    this.mHealth = temp.ToString();
                }

                // Overwritten by each level, so after the last one initiative equals the modifier
                // of the final calculated Dexterity.
                this.mInitiative = AbilityScoreBonus(this.DexterityCalculated);

                _classDetails = null;
            }
        }
        /// <summary>
        /// A nonzero bonus is added to the running value (the base score while that is still 0), so
        /// the base is counted once. A zero bonus seeds the running
        /// value with the base score only while it is still 0. For example, with running 0, base 14
        /// and bonus 0 the result is 14.
        /// </summary>
        private int UpdateAbilityScore(int nBonus, int nBase, int nCalculated)
        {
            int nTemp = nCalculated;
            // Base 12 with bonus 1 on a running 0 gives 13; a later bonus of 2 then gives 15, and
            // later zero bonuses keep 15.
            if (nBonus != 0)
                nTemp = (nCalculated == 0 ? nBase : nCalculated) + nBonus;
            else if (nCalculated == 0)
                nTemp = nBase;
            return nTemp;
        }
        /// <summary>
        /// Integer division truncates before Floor runs, so Floor receives a whole number; for
        /// example 15 gives 7 - 5 = 2, 8 gives -1 and 18 gives 4.
        /// </summary>
        private int AbilityScoreBonus(int nAbilityScore)
        {
            return (int)Math.Floor((double)((nAbilityScore / 2) - 5));
        }
        int mTotalLevel;
        #region ui
        /// <summary>
        /// Switches between computed values and manually entered ones; toggling it does not itself
        /// trigger a recompute.
        /// </summary>
        [Category("Misc")]
        [Description("If true then class details, race details, and tempalte details will NOT be updated")]
        [DisplayName("Override")]
        public bool Override
        {
            get
            {
                return mOverride;
            }
            set
            {
                this.mOverride = value;
            }
        }

        /// <summary>
        /// Changing the race recomputes everything without rerolling health.
        /// </summary>
        [Category(RACE)]
        [Editor(typeof(propertyFileNameEditorResource), typeof(UITypeEditor))]
        [Description(".")]
        [DisplayName("Race")]
        public string Race
        {
            get
            {
                return race;
            }
            set
            {
                race = value;
                MakeCharacter();
            }
        }
        /// <summary>
        /// Assigning a whole new array recomputes; changing an element of the returned array in
        /// place does not.
        /// </summary>
        [Category(CLASS)]
        [DisplayName("Classes")]
        [Description("...Debug only. For now set these only through the [...] button")]
        public string [] Classes
        {
            get
            {
                return classes;
            }
            set
            {
                this.classes = value;
                MakeCharacter();
            }
        }

        [DisplayName("Errors")]
        [Category("Misc")]
        [Description("...bit-field to capture error reproting")]
        public errorCodes Error
        {
            get
            {
                return this.error;
            }
            set
            {
                error = value;
            }
        }
        /// <summary>
        /// MakeCharacter rewrites this on every recompute, so a value typed here lasts only until
        /// the next change unless Override is on.
        /// </summary>
        [Description("...")]
        [DisplayName("Class Summary")]
        [Category(CLASS)]
        public string ClassSummary
        {
            get
            {
                return mClassSummary;
            }
            set
            {
                mClassSummary = value;
            }
        }
        /// <summary>
        /// Stores the armor file name and recomputes, which reloads the armor stats.
        /// </summary>
        [DisplayName("Armor")]
        [Category(COMBAT)]
        [Description("...link to the armor file")]
        public string Armor
        {
            get
            {
                return mArmorFile;
            }
            set
            {
                mArmorFile = value;
                MakeCharacter();
            }
        }

        [Description("...")]
        [DisplayName("Skill Points")]
        [Category(CLASS)]
        public int SkillPoints
        {
            get
            {
                return this.mTotalSkillpoints;
            }
        }
        /// <summary>
        /// After assignment the recompute overwrites the weapon stats with values from the weapon
        /// file, keeping only what the file does not supply.
        /// </summary>
        [TypeConverter(typeof(AttackStructConverter))]
        [DisplayName("Attack #1")]
        [Description("...")]
        [Category(COMBAT)]
        public attack Attack1
        {
            get
            {
                return mAttack1;
            }
            set
            {
                this.mAttack1 = value;
                MakeCharacter();
            }
        }
        /// <summary>
        /// Outside Override the getter rebuilds the text from Attack1 and caches it in the field,
        /// so the cached text is only as current as the last read.
        /// </summary>
        [Category(COMBAT)]
        [Description("...")]
        public string AttackOneDetails
        {
            get
            {
                if (Override)
                    return this.mAttack1Details;
                else
                {
                    string s = createDetailString(mAttack1);
                    mAttack1Details = s;
                    return mAttack1Details;
                    
                }
            }
            set
            {
                mAttack1Details = value;
            }
        }
        

        /// <summary>
        /// Joins weapon name, attack, attack type, damage, critical and range into one line, in the
        /// form "Name +Attack Type (Damage) Critical (...) Range (...)".
        /// </summary>
        private string createDetailString(attack mAttack)
        {
           return mAttack.Weapon + " +" + mAttack.WeaponStats.Attack + " " + mAttack.Type + " (" + mAttack.WeaponStats.Damage + ") Critical (" + mAttack.WeaponStats.Critical + ") Range (" + mAttack.WeaponStats.Range + ")"; 
        }
        [Description("...")]
        [Category(COMBAT)]
        public string AttackTwoDetails
        {
            get
            {
                if (this.Override)
                    return this.mAttack2Details;
                else
                {
                    string s = createDetailString(mAttack2);
                    mAttack2Details = s;
                    return mAttack2Details;
                }
            }
            set
            {
                mAttack2Details = value;
            }
        }
        [Category(COMBAT)]
        [Description("...")]
        [TypeConverter(typeof(AttackStructConverter))]
        [DisplayName("Attack #2")]
        public attack Attack2
        {
            get
            {
                return this.mAttack2;
            }
            set
            {
                mAttack2 = value;
                MakeCharacter();
            }
        }

        /// <summary>
        /// One level per Classes entry, repeats included; null Classes counts as level 0.
        /// </summary>
        [Description("...")]
        [Category(CLASS)]
        [DisplayName("Level - Total")]
        public int TotalLevel
        {
            get
            {
                if (this.classes == null)
                    return 0;
                return this.classes.Length;
            }
            set
            {
                mTotalLevel = value;
            }
        }
        [Description("...")]
        [DisplayName("Category")]
        [Category(DESCRIPTION)]
        public string Category
        {
            get
            {
                return this.mCategory;
            }
            set
            {
                mCategory = value;
            }
        }
        [DisplayName("Name")]
        [Category(DESCRIPTION)]
        [Description("...")]
        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                this.mName = value;
            }
        }
        [DisplayName("Size")]
        [Description("...")]
        [Category(DESCRIPTION)]
        public string Size
        {
            get
            {
                return this.mSize;
            }
            set
            {
                mSize = value;
            }

        }
        [Description("...")]
        [DisplayName("Type")]
        [Category(DESCRIPTION)]
        public string Type
        {
            get
            {
                return this.mType;
            }
            set
            {
                this.mType = value;
            }
        }
        [DisplayName("Descriptor")]
        [Category(DESCRIPTION)]
        [Description("...")]
        public string Descriptor
        {
            get
            {
                return this.mDescriptor;
            }
            set
            {
                mDescriptor = value;
            }
        }
        [Category(DESCRIPTION)]
        [Description("...")]
        [DisplayName("Action Points")]
        public int ActionPoints
        {
            get
            {
                return this.mTotalActionpoints;
            }

        }

        /// <summary>
        /// Text so that "0" can serve as the reroll trigger; it must hold an integer when a roll
        /// happens, since the roll parses it.
        /// </summary>
        [DisplayName("Health")]
        [Category(COMBAT)]
        [Description("...")]
        public string Health
        {
            get
            {
                return this.mHealth;
            }
            set
            {
                this.mHealth = value;
            }
        }
        /// <summary>
        /// Any value set here is replaced by the Dexterity modifier on the next recompute that
        /// processes a class or race file.
        /// </summary>
        [DisplayName("Initiative")]
        [Category(COMBAT)]
        [Description("...")]
        public int Initiative
        {
            get
            {
                return mInitiative;
            }
            set
            {
                mInitiative = value;
            }
        }

       
        [Description("...")]
        [DisplayName("CR")]
        [Category(DESCRIPTION)]
        public string CR
        {
            get
            {
                return mCR;
            }
            set
            {
                mCR = value;
            }
        }

        /// <summary>
        /// Values below 8 are ignored without error, and there is no upper limit; accepted values
        /// trigger a recompute. The other five scores follow the same rule.
        /// </summary>
        [Category(ABILITY_SCORES)]
        [DisplayName("Strength")]
        [Description("...")]
        public int Strength
        {
            get
            {
                return mStrength;
            }
            set
            {
                if (value >= 8)
                {
                    this.mStrength = value;
                    MakeCharacter();
                }
            }
        }

        /// <summary>
        /// Under Override the base score is returned, so modifiers derived from it use the
        /// unadjusted value; the other five calculated scores behave the same way.
        /// </summary>
        [Description("...")]
        [Category(ABILITY_SCORES)]
        [DisplayName("Strength - Calculated")]
        public int StrengthCalculated
        {
            get
            {
                if (Override)
                    return this.Strength;
                else
                    return this.mStrengthCalculated;
            }
            set
            {
                mStrengthCalculated = value;
            }
        }
        [Description("...")]
        [DisplayName("Dexterity - Calculated")]
        [Category(ABILITY_SCORES)]
        public int DexterityCalculated
        {
            get
            {
                if (Override)
                    return this.Dexterity;
                else
                    return this.mDexterityCalculated;
            }
            set
            {
                mDexterityCalculated = value;
            }
        }
        [DisplayName("Constitution - Calculated")]
        [Category(ABILITY_SCORES)]
        [Description("...")]
        public int ConstitutionCalculated
        {
            get
            {
                if (Override)
                    return this.Constitution;
                else
                    return mConstitutionCalculated;
            }
            set
            {
                mConstitutionCalculated = value;
            }
        }
        [Category(ABILITY_SCORES)]
        [Description("...")]
        [DisplayName("Wisdom- Calculated")]
        public int WisdomCalculated
        {
            get
            {
                if (Override)
                    return this.Wisdom;
                else
                    return mWisdomCalculated;
            }
            set
            {
                mWisdomCalculated = value;
            }
        }
        [Description("...")]
        [DisplayName("Intelligence - Calculated")]
        [Category(ABILITY_SCORES)]
        public int IntelligenceCalculated
        {
            get
            {
                if (Override)
                    return this.Intelligence;
                else
                    return mIntelligenceCalculated;
            }
            set
            {
                mIntelligenceCalculated = value;
            }
        }
        [Description("...")]
        [Category(ABILITY_SCORES)]
        [DisplayName("Charisma - Calculated")]
        public int CharismaCalculated
        {
            get
            {
                if (Override)
                    return this.Charisma;
                else
                    return mCharismaCalculated;
            }
            set
            {
                mCharismaCalculated = value;
            }
        }

        /// <summary>
        /// Sums a point-buy cost for each of the six base scores; 15, 14, 13, 12, 10, 8 cost 8 + 6
        /// + 5 + 4 + 2 + 0 = 25.
        /// </summary>
        [Description("25 is the normal number of points for an average character")]
        [DisplayName("Points - Total")]
        [Category(ABILITY_SCORES)]
        public int TotalPoints
        {
            get
            {
                int i=0;
                for(int j=1;j<=6;j++)
                {
                    int z=0;
                    switch(j)
                    {
                        case 1:
                            z=this.mStrength;
                            break;
                        case 2:
                            z=this.mDexterity;
                            break;
                        case 3:
                            z=this.mConstitution;
                            break;
                        case 4:
                            z=this.mIntelligence;
                            break;
                        case 5:
                            z=this.mWisdom;
                            break;
                        case 6:
                            z=this.mCharisma;
                            break;
                    }
                    // Costs rise by one per point up to 14, then 2, 2, 3 and 3 for 15 to 18; any
                    // score outside 8 to 18 adds 1000, so a total of 1000 or more means at least
                    // one score is out of that range.
                    switch(z)
                    {
                        case 8:
                            i+=0;
                            break;
                        case 9:
                            i+=1;
                            break;
                        case 10:
                            i+=2;
                            break;
                        case 11:
                            i+=3;
                            break;
                        case 12:
                            i+=4;
                            break;
                        case 13:
                            i+=5;
                            break;
                        case 14:
                            i+=6;
                            break;
                        case 15:
                            i+=8;
                            break;
                        case 16:
                            i+=10;
                            break;
                        case 17:
                            i+=13;
                            break;
                        case 18:
                            i+=16;
                            break;
                        default:
                            i+=1000;
                            break;
                    }
                }
                return i;
            }
        }
        [Category(ABILITY_SCORES)]
        [Description("...")]
        [DisplayName("Dexterity")]
        public int Dexterity
        {
            get
            {
                return mDexterity;
            }
            set
            {
                if (value >= 8)
                {
                    mDexterity = value;
                    MakeCharacter();
                }
            }
        }
        [Description("...")]
        [DisplayName("Constitution")]
        [Category(ABILITY_SCORES)]
        public int Constitution
        {
            get
            {
                return mConstitution;
            }
            set
            {
                if (value >= 8)
                {
                    mConstitution = value;
                    MakeCharacter();
                }
            }
        }
        [Category(ABILITY_SCORES)]
        [Description("...")]
        [DisplayName("Intelligence")]
        public int Intelligence
        {
            get
            {
                return mIntelligence;
            }
            set
            {
                if (value >= 8)
                {
                    this.mIntelligence = value;
                    MakeCharacter();
                }
            }
        }
        [Category(ABILITY_SCORES)]
        [DisplayName("Wisdom")]
        [Description("...")]
        public int Wisdom
        {
            get
            {
                return this.mWisdom;
            }
            set
            {
                if (value >= 8)
                {
                    this.mWisdom = value;
                    MakeCharacter();
                }
            }
        }
        [Category(ABILITY_SCORES)]
        [DisplayName("Charisma")]
        [Description("...")]
        public int Charisma
        {
            get
            {
                return mCharisma;
            }
            set
            {
                if (value >= 8)
                {
                    this.mCharisma = value;
                    MakeCharacter();
                }
            }
        }
        /// <summary>
        /// Computed as 10 + class defense bonuses + Dexterity modifier + armor bonus; under
        /// Override the stored DefenseString is returned instead.
        /// </summary>
        [Description("...")]
        [Category(COMBAT)]
        [DisplayName("Defense")]
        public string Defense
        {
            get
            {
                if (Override)//overriden 
                    return this.DefenseString;
                // A missing equipment bonus counts as 0; a present one must be numeric text, or
                // int.Parse throws.
                int nArmorBonus=0;
                if (mArmor.EquipmentBonus != null)
                    nArmorBonus = int.Parse(mArmor.EquipmentBonus);
                // Class bonus 2, Dexterity 14 (modifier 2) and armor "3" give 2 + 2 + 10 + 3 = 17.
                return (this.mDefense + AbilityScoreBonus(DexterityCalculated) + 10 + nArmorBonus).ToString();
            }
            set
            {
                // Stored only under Override, as the saves are; otherwise Defense is derived.
                if (Override)
                    DefenseString = value;
            }
        }
        /// <summary>
        /// Lists extra attacks: one per full 6 points of rating, each five below the previous base,
        /// with the base dropping by 4 after each.
        /// </summary>
        [Description("...")]
        [Category(COMBAT)]
        [DisplayName("Attack Rating")]
        public string AttackRating
        {
            get
            {
                string sReturn = mAttackRating.ToString();
                // Rating 12 gives two extras, "12/7/3" (12 - 5, then 8 - 5); rating 13 gives
                // "13/8/4", and anything below 6 is just the number.
                int nNumber = mAttackRating / 6;
                int nBaseVal = mAttackRating;
                for (int i = 1; i <= nNumber; i++)
                {
                    if (nNumber > 0)
                    {
                        sReturn = sReturn + "/" + (nBaseVal - 5).ToString();
                        nBaseVal = nBaseVal - 4;
                    }
                }

                return sReturn;
            }
            set
            {
                sAttackRating = value;
            }
        }

        /// <summary>
        /// Outside Override the Constitution modifier is added to the class total at read time;
        /// under Override the stored value is returned as is and the setter accepts changes.
        /// </summary>
        [Category(SAVES)]
        [Description("...")]
        [DisplayName("Fortitude")]
        public int Fortitude
        {
            get
            {
                int nValue=0;
                if (Override)
                    nValue = mFortitude; 
                else
                    nValue = this.mFortitude + AbilityScoreBonus(ConstitutionCalculated);
                return nValue;
            }
            set
            {
                if (Override)
                    mFortitude = value;
            }
        }
        /// <summary>
        /// Same pattern as Fortitude, using the Dexterity modifier.
        /// </summary>
        [Description("...")]
        [DisplayName("Reflex")]
        [Category(SAVES)]
        public int Reflex
        {
            get
            {
                int nValue=0;
                if (Override)
                    nValue = this.mReflex;
                else
                    nValue = this.mReflex + AbilityScoreBonus(DexterityCalculated);
                return nValue;

            }
            set
            {
                if (Override)
                    mReflex = value;
            }
        }
        /// <summary>
        /// Same pattern as Fortitude, using the Wisdom modifier.
        /// </summary>
        [Category(SAVES)]
        [DisplayName("Will")]
        [Description("...")]
        public int Will
        {
            get
            {
                int nValue=0;
                if (Override)
                    nValue = mWill;
                else
                    nValue = this.mWill + this.AbilityScoreBonus(WisdomCalculated);
                return nValue;
            }
            set
            {
                if (Override)
                    mWill = value;
            }
        }
        /// <summary>
        /// This and the text properties after it are plain stored values that no calculation reads
        /// or changes.
        /// </summary>
        [Description("...")]
        [Category(DESCRIPTION)]
        [DisplayName("Space")]
        public string Space
        {
            get
            {
                return mSpace;
            }
            set
            {
                mSpace = value;
            }
        }
        [DisplayName("Special Attacks")]
        [Category(DESCRIPTION)]
        [Description("...")]
        public string SpecialAttacks
        {
            get
            {
                return mSpecialAttacks;
            }
            set
            {
                mSpecialAttacks = value;
            }
        }
        [DisplayName("Special Qualities")]
        [Description("...")]
        [Category(DESCRIPTION)]
        public string SpecialQualities
        {
            get
            {
                return mSpecialQualities;
            }
            set
            {
                mSpecialQualities = value;
            }
        }
        [Description("...")]
        [DisplayName("Skills")]
        [Category(DESCRIPTION)]
        public string Skills
        {
            get
            {
                return mSkills;
            }
            set
            {
                mSkills = value;
            }
        }
        [Description("...")]
        [Category(DESCRIPTION)]
        [DisplayName("Feats")]
        public string Feats
        {
            get
            {
                return mFeats;
            }
            set
            {
                mFeats = value;
            }
        }
        [Category(DESCRIPTION)]
        [Description("...")]
        [DisplayName("Talents")]
        public string Talents
        {
            get
            {
                return mTalents;
            }
            set
            {
                mTalents = value;
            }
        }
        [Description("...")]
        [Category(DESCRIPTION)]
        [DisplayName("Environment")]
        public string Environment
        {
            get
            {
                return mEnvironment;
            }
            set
            {
                mEnvironment = value;
            }
        }
        [Description("...")]
        [Category(DESCRIPTION)]
        [DisplayName("Speed")]
        public string Speed
        {
            get
            {
                return mSpeed;
            }
            set
            {
                mSpeed = value;
            }
        }
        [Description("...")]
        [DisplayName("Organization")]
        [Category(DESCRIPTION)]
        public string Organization
        {
            get
            {
                return mOrganization;
            }
            set
            {
                mOrganization = value;
            }
        }
        [Description("...")]
        [DisplayName("Alignment")]
        [Category(DESCRIPTION)]
        public string Alignment
        {
            get
            {
                return mAlignment;
            }
            set
            {
                mAlignment = value;
            }
        }
        [Category(DESCRIPTION)]
        [Description("...")]
        [DisplayName("Treasure")]
        public string Treasure
        {
            get
            {
                return mTreasure;
            }
            set
            {
                mTreasure = value;
            }
        }
        [Category(DESCRIPTION)]
        [Description("...")]
        [DisplayName("Advancement")]
        public string Advancement
        {
            get
            {
                return mAdvancement;
            }
            set
            {
                mAdvancement = value;
            }
        }
        [DisplayName("Level Adjustment")]
        [Category(DESCRIPTION)]
        [Description("...")]
        public string LevelAdjustment
        {
            get
            {
                return mLevelAdjustment;
            }
            set
            {
                mLevelAdjustment = value;
            }
        }
        /// <summary>
        /// Free text with no effect on the computed values.
        /// </summary>
        [Category(DESCRIPTION)]
        [DisplayName("Notes")]
        [Description("...")]
        public string Notes
        {
            get
            {
                return mNotes;
            }
            set
            {
                mNotes = value;
            }
        }
        #endregion

        /// <summary>
        /// Backing store for ClassSummary, reset and rebuilt by MakeCharacter.
        /// </summary>
        public string mClassSummary;
        public String pathToClassData;
    }
    
    /// <summary>
    /// Shape of a rules-table file under .\RulesTables, used for both classes and races.
    /// </summary>
    [XmlRootAttribute("classDetails", Namespace = "", IsNullable = false)]
    public class classDetails
    {
        public string[] bonusTalents;
        public string[] bonusFeats;
        public string[] startingFeats;
         
        string mType;
        level[] mLevels;
        public classDetails()
        {
            // Starts with 19 empty slots; a file loaded by XmlSerializer supplies its own Levels
            // array through the setter.
            mLevels = new  level[classPageModern.NUMBER_OF_CLASSES];
        }
        public level[] Levels
        {
            set
            {
                this.mLevels = value;
            }
            get
            {
                return this.mLevels;
            }
        }
        public string Type
        {
            get
            {
                return this.mType;
            }
            set
            {
                this.mType = value;
            }
        }


    }
    /// <summary>
    /// Shape of a weapon file under DataPath\Equip, read by UpdateAttack.
    /// </summary>
    [XmlRootAttribute("itemDetails", Namespace = "", IsNullable = false)]
    public class itemDetails
    {
        weapon_stats mStats;
        enum_itemType mType;
        

        [TypeConverter(typeof(WeaponStructConverter))]
        public weapon_stats Stats
        {
            get
            {
                return mStats;
            }
            set
            {
                mStats = value;
            }
        }
        public enum_itemType Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        /// <summary>
        /// UpdateAttack adds the Strength modifier for Melee and the Dexterity modifier for Ranged.
        /// </summary>
        public enum enum_itemType
        {
            Melee,
            Ranged
        }
        
    }

    /// <summary>
    /// Lets the property grid expand weapon_stats into its sub-properties through
    /// ExpandableObjectConverter.
    /// </summary>
    class WeaponStructConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, destType);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor) || destType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }
        /// <summary>
        /// The typed text is not parsed: any string yields a new default weapon_stats.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return new weapon_stats();
            }
            return base.ConvertFrom(context, culture, value);
        }
        /// <summary>
        /// Any exception raised while building the result is caught, and an empty string is
        /// returned in its place.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            object result;
            try
            {
                if (destType == typeof(InstanceDescriptor))
                {
                    ConstructorInfo ctor = typeof(weapon_stats).GetConstructor(new Type[] { typeof(string) });
                    result = new InstanceDescriptor(ctor, new object[] { (weapon_stats)value });
                }
                else if (destType == typeof(string) && value != null)
                {
                    result = (weapon_stats)value;
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destType);
                }
            }
            catch (Exception)
            {
                result = "";
            }
            return result;
        }
    }
}
