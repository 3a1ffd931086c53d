/*
 * Multi-value converter that returns Visible when the first value is true or the second is below
 * 3, and Collapsed otherwise; any unexpected input also yields Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ChatView.Converter
{
    public class VipTipVisibleConvert : IMultiValueConverter
    {
        private static Lazy<VipTipVisibleConvert> lazyInstance = new Lazy<VipTipVisibleConvert>(() =>
        {
            return new VipTipVisibleConvert();
        });

        public static VipTipVisibleConvert Instance { get { return lazyInstance.Value; } }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A first value that is not a bool returns Visible before the second value is
                // read.
                if (values[0].GetType() != typeof(bool))
                {
                    return Visibility.Visible;
                }

                bool isMyself = System.Convert.ToBoolean(values[0]);

                //贵族3以下  满足条件的情况
                if (System.Convert.ToInt32(values[1]) < 3 || isMyself)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            catch (Exception ex)
            {
            }
            // Exceptions, such as a null first value or a second value that cannot be converted to
            // an int, fall back to Visible, unlike the Collapsed fallback of ShowNobelOpenConvert.
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
