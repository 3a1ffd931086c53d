/*
 * Formats a rank number for display through one shared instance. Positive integers are shown as
 * their digits, and everything else reads "99+".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class RankingToString : IValueConverter
    {
        public static RankingToString Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<RankingToString> Lazy =
            new System.Lazy<RankingToString>(() =>
            {
                return new RankingToString();
            });
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "99+";
                }
                else
                {
                    int iValue = System.Convert.ToInt32(value.ToString());
                    // Zero or negative ranks map to "99+": 0 gives "99+", while 7 gives "7".
                    if (iValue <= 0)
                    {
                        return "99+";
                    }
                    else
                    {
                        return iValue.ToString();
                    }
                }
            }
            catch
            {

            }
            // Reached only when ToInt32 throws, for example on non-numeric text or a number too
            // large for int, so bad input also reads "99+".
            return "99+";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
