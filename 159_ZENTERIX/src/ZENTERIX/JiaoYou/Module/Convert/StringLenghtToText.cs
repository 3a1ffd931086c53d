/*
 * Formats the character length of a bound value's text against a limit, as "length/limit", with
 * the limit taken from the converter parameter and defaulting to 100.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.JiaoYou.Module.Convert
{
    class StringLenghtToText : IValueConverter
    {
        private static readonly Lazy<StringLenghtToText> lazy =
           new Lazy<StringLenghtToText>(
              () => { return new StringLenghtToText(); });

        public static StringLenghtToText Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int total = 100;
                if (parameter != null)
                {
                    // Non-integer parameter text makes TryParse leave total at 0.
                    int.TryParse(parameter.ToString(), out total);
                }
                if (value == null)
                {
                    return string.Format("0/{0}", total);
                }
                else
                {
                    // Counts UTF-16 code units of the value's ToString result, so "hello" with
                    // parameter "50" gives "5/50". A non-string such as the int 1234 counts its
                    // digits, giving "4/50".
                    int lenght = value.ToString().Length;
                    return string.Format("{0}/{1}", lenght, total);
                }
            }
            catch
            {
                   
            }
            return "0/1000";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
