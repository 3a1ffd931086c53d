/*
 * Formats a count for display. Values from ten thousand up use the 万 unit and values from one
 * hundred million up use the 亿 unit, each with one truncated decimal digit.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace DaldeVio.Module.Person.Converter
{
    class BeanCountToString : IValueConverter
    {

        public static BeanCountToString Instance
        {
            get
            {
                return LazyInstance.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strResult = "";
            try
            {
                if (value == null)
                {
                    return strResult;
                }

                double dmesg;
                // A value that fails to parse leaves dmesg at 0 and shows as "0"; values up to
                // 9999 keep their plain text, fractions included.
                double.TryParse(value.ToString(), out dmesg);
                strResult = dmesg.ToString();

                var _100million = 10000 * 10000;
                if (dmesg > _100million - 1)
                {
                    var unit = (long)dmesg / _100million;
                    // The tenth digit is truncated, not rounded: 123,456,789 gives unit 1 and
                    // number 23,456,789 / 10,000,000 = 2, shown as 1.2亿.
                    var number = ((long)dmesg % _100million) / 10000000;
                    strResult = string.Format("{0}.{1}亿", unit, number);
                }
                else if (dmesg > 9999)
                {
                    var unit = (long)dmesg / 10000;
                    // Likewise 56,789 gives unit 5 and number 6,789 / 1,000 = 6, shown as 5.6万.
                    var number = ((long)dmesg % 10000) / 1000;
                    strResult = string.Format("{0}.{1}万", unit, number);
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
            return strResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
        private static readonly Lazy<BeanCountToString> LazyInstance = new Lazy<BeanCountToString>(() =>
        {
            var instance = new BeanCountToString();
            return instance;
        });
    }

}
