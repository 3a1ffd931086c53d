/*
 * A one-way converter that shows ranks 1 to 999 as the number. Every other rank, including null,
 * zero and negatives, shows as "999+"; for example, 1000 gives "999+". Text that cannot be parsed
 * as an int gives an empty string.
 */
using System;
using System.Windows.Data;

namespace Zenterix.JiaoYouRoom.Convert
{
    class PresenterGrowRankToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return "999+";

                var iRank = System.Convert.ToInt32(value.ToString());
                if (iRank <= 0)
                    return "999+";

                if (iRank > 999)
                    return "999+";

                return iRank.ToString();
            }
            catch { }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
