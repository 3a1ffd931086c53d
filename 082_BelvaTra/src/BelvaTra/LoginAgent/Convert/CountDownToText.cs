/*
 * Turns a countdown value into the text of the verification-code button, with the remaining count
 * shown in the retry label while it is above zero.
 */
using System;
using System.Text;
using System.Windows.Data;

namespace BelvaTra.LoginAgent.Converters
{
    class CountDownToText : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Example: 5 gives the retry label with "(5)". A value of 0 or below gives the
                    // request label, and so does non-numeric text, whose parse exception is
                    // swallowed before the return at the end.
                    return (int.Parse(value.ToString()) > 0) ? "重新获取(" + value.ToString() + ")" : "获取验证码";
                }
            }
            catch
            {
            }

            return "获取验证码";
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way converter; nothing is converted back from the button text.
            return null;
        }

        /// <summary>
        /// Holds no state, so one shared instance can serve every binding.
        /// </summary>
        public static CountDownToText Instance = new CountDownToText();
    }
}
