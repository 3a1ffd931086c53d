/*
 * Formats a bound number as "count/total" text, with the total taken from the converter parameter
 * and defaulting to 100.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.JiaoYou.Module.Convert
{
    class CharToText : IValueConverter
    {
        private static readonly Lazy<CharToText> lazy =
           new Lazy<CharToText>(
              () => { return new CharToText(); });

        public static CharToText Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int total = 100;
                if (parameter != null)
                {
                    // A parameter that is not integer text makes TryParse set total to 0, so "abc"
                    // turns 5 into "5/0".
                    int.TryParse(parameter.ToString(), out total);
                }
                if (value == null)
                {
                    return string.Format("0/{0}", total);
                }
                else
                {
                    // The value is parsed from its text, not measured, so 37 with parameter "200"
                    // gives "37/200". Non-numeric text throws and falls through to the fixed
                    // fallback string.
                    int lenght = int.Parse(value.ToString());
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
