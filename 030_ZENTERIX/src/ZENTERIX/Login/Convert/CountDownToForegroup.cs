/*
 * Maps a countdown number to a text brush for one-way bindings. A positive count gives the
 * disabled brush, and anything else gives the normal one.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;


namespace Zenterix.Login.Convert
{
    /// <summary>
    /// 用于控制有倒计时时，文字颜色变成灰色禁用状态
    /// </summary>
    class CountDownToForegroup : IValueConverter
    {
        /// <summary>
        /// Static, so every instance and every bound element gets the same two brush objects.
        /// </summary>
        private static SolidColorBrush normalBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 55, 154, 244));
        private static SolidColorBrush disableBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 153, 153, 153));


        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Parses the value's text, so an int or a string both work. "30" gives
                    // disableBrush, "0" or "-5" gives normalBrush, and "abc" throws and falls
                    // through to normalBrush.
                    int nCount = int.Parse(value.ToString());
                    if (nCount > 0)
                    {
                        return disableBrush;
                    }
                    return normalBrush;
                }
            }
            catch (Exception)
            {
            }

            return normalBrush;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
