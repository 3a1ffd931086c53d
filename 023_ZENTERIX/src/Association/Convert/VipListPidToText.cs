/*
 * Formats a value for display: it returns the value in ASCII parentheses when the value has text,
 * or the ConverterParameter's text as a fallback when the value's text is empty. A null value or a
 * null parameter gives an empty string, even when the value itself has text.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class VipListPidToText : IValueConverter
    {
        public static VipListPidToText Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<VipListPidToText> Lazy =
        new Lazy<VipListPidToText>(() => new VipListPidToText());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return "";
                }
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    return parameter.ToString();
                }
                // e.g. value 123 gives "(123)", while value "" with parameter "none" gives "none".
                return string.Format("({0})", value);
            }
            catch { }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
