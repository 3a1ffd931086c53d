/*
 * Picks a button brush from a bound boolean: true gives the orange hover brush and false gives the
 * white one. Any value that is not a bool also falls back to white.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.WatchFrame.Convert
{
    class RecommendVideoBtnColorConvert : IValueConverter
    {
        /// <summary>
        /// These brushes are static, so every instance shares them, and each new converter replaces
        /// both with fresh brushes.
        /// </summary>
        static SolidColorBrush NormalBrush;
        static SolidColorBrush HoverBrush;

        public RecommendVideoBtnColorConvert()
        {
            try
            {
                NormalBrush = new SolidColorBrush(Color.FromRgb(255, 255, 255)); //#FFFFFF
                HoverBrush = new SolidColorBrush(Color.FromRgb(255, 150, 0));
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null or non-bool value makes the cast throw, and the catch below lets control
                // fall through to NormalBrush.
                var bool2 = (bool)value; return bool2 ? HoverBrush : NormalBrush;
            }
            catch
            {
            }
            return NormalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
