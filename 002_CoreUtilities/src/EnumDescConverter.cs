using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace CoreUtilities
{
    /// <summary>
    /// Shows an enum by the [Description] of its members (the member's name when it has none) and
    /// reads such a text back into the member.
    /// </summary>
    public class EnumDescConverter : EnumConverter
    {
        public EnumDescConverter(Type t) : base(t) { }

        public static string GetEnumDescription(Enum e)
        {
            FieldInfo field = e.GetType().GetField(e.ToString());
            if (field == null) return e.ToString();
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : e.ToString();
        }

        /// <summary>
        /// The member whose description or name is s; throws when there is none.
        /// </summary>
        public static object GetEnumValue(Type t, string s)
        {
            foreach (Enum e in Enum.GetValues(t))
            {
                if (GetEnumDescription(e) == s) return e;
            }
            return Enum.Parse(t, s);
        }

        public static string[] GetEnumAsStringArray(Type t)
        {
            Array values = Enum.GetValues(t);
            string[] texts = new string[values.Length];
            for (int i = 0; i < values.Length; i++) texts[i] = GetEnumDescription((Enum)values.GetValue(i));
            return texts;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum) return GetEnumDescription((Enum)value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string) return GetEnumValue(EnumType, (string)value);
            return base.ConvertFrom(context, culture, value);
        }
    }
}
