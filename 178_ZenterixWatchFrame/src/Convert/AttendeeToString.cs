using System;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.WatchFrame.Convert
{
    public class AttendeeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string tipString = "";
            try
            {
                long num = long.Parse(value.ToString());
                tipString = num.ToString();

                // Counts over 99999999 show in 亿 with one truncated decimal: 123456789 becomes
                // "1.2亿".
                if (num > 99999999) //超过一亿
                {
                    long m = num / 100000000;
                    long n = (num % 100000000) / 10000000;
                    tipString = String.Format("{0}.{1}亿", m, n);
                }
                else if (num > 9999)
                {
                    long m = num/10000;
                    long n = (num % 10000) / 1000;
                    tipString = String.Format("{0}.{1}万", m,n);
                }
            }
            catch
            {
            }
            // A value that is null or not a number gives "".
            return tipString;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
