/*
 * A one-way WPF converter that shortens a count to one decimal place in 万 or 亿 units, truncating
 * rather than rounding.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ViewFrame.HomePage.Convert
{
    /// <summary>
    /// UI数据转换类
    /// </summary>
    public class AttendeeToString : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strT = "";
            try
            {
                // The value must have a whole-number string form. If value is null or its text
                // isn't a whole number, the catch leaves strT empty.
                long t = Int64.Parse(value.ToString());
                strT = t.ToString();
                // 123456789 becomes 1 and 23456789/10000000=2, giving "1.2亿". 56789 becomes 5 and
                // 6789/1000=6, giving "5.6万". 9999 and negative numbers stay as plain digits.
                if (t > 99999999)
                {
                    long t1 = t / 100000000;
                    long t2 = t % 100000000 / 10000000;
                    strT = string.Format("{0}.{1}亿", t1, t2);
                }
                else if (t > 9999)
                {
                    long t1 = t / 10000;
                    long t2 = t % 10000 / 1000;
                    strT = string.Format("{0}.{1}万", t1, t2);
                }
            }
            catch
            {
            }
            return strT;
        }

        /// <summary>
        /// Only used one way, so returning null ends any attempt to push a value back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
