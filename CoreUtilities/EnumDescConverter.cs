using System;
using System.Collections;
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

        /// <summary>
        /// A value with several names is shown by the first one declared (Mono's ToString may pick any).
        /// </summary>
        public static string GetEnumDescription(Enum e)
        {
            foreach (FieldInfo field in e.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!field.GetValue(null).Equals(e)) continue;
                DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                return attributes.Length > 0 ? attributes[0].Description : field.Name;
            }
            return e.ToString();
        }

        static ArrayList DistinctValues(Type t)
        {
            ArrayList values = new ArrayList();
            foreach (object value in Enum.GetValues(t))
                if (!values.Contains(value)) values.Add(value);
            return values;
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
            ArrayList values = DistinctValues(t);
            string[] texts = new string[values.Count];
            for (int i = 0; i < values.Count; i++) texts[i] = GetEnumDescription((Enum)values[i]);
            return texts;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(DistinctValues(EnumType));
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
