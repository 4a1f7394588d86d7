using System;
using System.ComponentModel;
using System.Globalization;

namespace ObjectViewPanel
{
    /// <summary>
    /// Shows a bool in the property grid as Yes or No, and reads Yes, No, True or False back.
    /// </summary>
    public class YesNoTypeConverter : BooleanConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string s && (s == "Yes" || s == "No"))
                return s == "Yes";
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is bool && destinationType == typeof(string))
                return (bool)value ? "Yes" : "No";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
