/*
 * A one-way converter that turns an experience count into short text. Values up to 9999 show as
 * they are; larger values are rounded to one decimal with a W suffix, and values above 99999999
 * get an E suffix instead. Null gives "", while unparseable or non-positive input gives "0".
 */
using System;
using System.Windows.Data;

namespace Zenterix.JiaoYouRoom.Convert
{
    class PresenterLevelExpToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                var exp = long.Parse(value.ToString());

                if (exp <= 0)
                {
                    return "0";
                }

                // 超过8位数. 4舍5入到千万.
                if (exp > 99999999)
                {
                    // Adding half a tenth-unit rounds at the first decimal. For example, 123456789
                    // becomes 128456789, whole part 1, decimal 2, so "1.2E". 195000000 rounds to
                    // exactly 2 and the zero decimal is dropped, giving "2E".
                    var exp2 = exp + 5000000;
                    var exp3 = exp2 / 100000000;
                    var exp4 = (exp2 % 100000000) / 10000000;

                    if (exp4 > 0)
                    {
                        return string.Format("{0}.{1}E",exp3,exp4);
                    }

                    return exp3.ToString() + "E";
                }

                // 超过4位数. 4舍5入到千.
                if (exp > 9999)
                {
                    // The same rounding applies at 10000: 12345 plus 500 is 12845, giving "1.2W".
                    // 99999999 also falls in this branch and yields "10000W".
                    var exp2 = exp + 500;
                    var exp3 = exp2 / 10000;
                    var exp4 = (exp2 % 10000) / 1000;

                    if (exp4 > 0)
                    {
                        return string.Format("{0}.{1}W", exp3, exp4);
                    }

                    return exp3.ToString() + "W";
                }

                return exp.ToString();
            }
            catch { }

            return "0";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
