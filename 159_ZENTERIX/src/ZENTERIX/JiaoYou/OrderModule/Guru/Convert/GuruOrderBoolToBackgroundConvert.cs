/*
 * Maps a bound bool to a background brush: true gives the high brush, while false or an unreadable
 * value gives the low one. ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    /// <summary>
    /// 订单弹窗文字背景颜色
    /// </summary>
    class GuruOrderBoolToBackgroundConvert : IValueConverter
    {
        private static readonly Lazy<GuruOrderBoolToBackgroundConvert> lazy = new Lazy<GuruOrderBoolToBackgroundConvert>(() => { return new GuruOrderBoolToBackgroundConvert(); });
        public static GuruOrderBoolToBackgroundConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both brushes are built anew on every call, so no brush instance is shared between
            // bound elements.
            SolidColorBrush hightBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xff, 0x96, 0x00));
            SolidColorBrush lowBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xd9, 0xda, 0xdb));
            try
            {
                // A null or non-bool value throws on unboxing and falls through to the low brush.
                return (bool)value ? hightBrush : lowBrush;
            }
            catch
            { }
            return lowBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
