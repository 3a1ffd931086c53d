/*
 * Maps a progress step number to one of eleven images, progress/0.png through progress/10.png,
 * clamping values outside 0 to 10. Each image is created once and kept in a static dictionary
 * keyed by its URI, so all converter instances share one image per step.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    public class ProgressToImg : IValueConverter
    {
        /// <summary>
        /// Static cache shared across converter instances; at most 11 entries, one per clamped
        /// step.
        /// </summary>
        private static Dictionary<string, BitmapImage> _progressImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // UnsetValue arrives before a binding source is resolved; it is treated like null.
                if (value == null || value == DependencyProperty.UnsetValue) { return null; }
                // Convert.ToInt32 accepts numeric strings and rounds fractional numbers to the
                // nearest even integer, so 2.5 becomes 2.
                int Index = System.Convert.ToInt32(value);//下标
                if (Index < 0)
                {
                    Index = 0;
                }
                // Example: 15 clamps to 10 and -3 was already raised to 0, so the URI always names
                // an image between 0 and 10.
                Index = Math.Min(Index, 10);
                string willUri = string.Format("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/progress/{0}.png", Index);
                if (_progressImage.ContainsKey(willUri))
                {
                    return _progressImage[willUri];
                }

                _progressImage.Add(willUri, new BitmapImage(new Uri(willUri)));

                return _progressImage[willUri];
            }
            catch (Exception)
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
