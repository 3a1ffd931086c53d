/*
 * Wraps the bound value's text in full-width parentheses （ ）, and shows empty parentheses when the
 * value is null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class TextToParenThesesText : IValueConverter
    {
        public static TextToParenThesesText Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<TextToParenThesesText> Lazy =
        new Lazy<TextToParenThesesText>(() => new TextToParenThesesText());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "（）";
                }
                // The value's ToString is used, so the number 5 becomes （5）, and an empty string
                // becomes （）, the same as null.
                return string.Format("（{0}）", value.ToString());
            }
            catch { }
            return "（）";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
