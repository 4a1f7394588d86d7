using System.Xml.Serialization;

namespace Oblazo
{
    /// <summary>
    /// One level of a class (or race) in a RulesTables\name.xml file: what that level adds.
    /// </summary>
    public class level
    {
        public int BaseAttackBonus, DefenseBonus, FortitudeSaveBonus, ReflexSaveBonus, WillSaveBonus, HitDieBonus;
        public int StrengthBonus, DexterityBonus, ConstitutionBonus, IntelligenceBonus, WisdomBonus, CharismaBonus;
    }

    /// <summary>
    /// An armor file, Equip\name.xml.
    /// </summary>
    public class armorStats
    {
        public armor_stats stats;
    }

    public struct armor_stats
    {
        public string EquipmentBonus;
    }

    /// <summary>
    /// A weapon's figures, as text, as read from an Equip\name.xml item file.
    /// </summary>
    public struct weapon_stats
    {
        public weapon_stats(string type) : this() { Type = type; }

        public string Attack { get; set; }
        public string Damage { get; set; }
        public string Critical { get; set; }
        public string Range { get; set; }
        public string Type { get; set; }
        public string RateOfFire { get; set; }
        public string Magazine { get; set; }
        public string Size { get; set; }
        public string Weight { get; set; }
        public string Purchase { get; set; }
        public string Light { get; set; }
        public string Restriction { get; set; }
        public string FeatsRequired { get; set; }
        public string Notes { get; set; }
    }

    /// <summary>
    /// An attack of a character: the weapon (its Equip file name) and its figures worked out
    /// from the character.
    /// </summary>
    public struct attack
    {
        public string Weapon { get; set; }
        public string Type { get; set; }
        public itemDetails.enum_itemType ItemType { get; set; }

        [XmlIgnore]
        public weapon_stats mWeaponStats;

        public weapon_stats WeaponStats { get { return mWeaponStats; } set { mWeaponStats = value; } }
    }
}
