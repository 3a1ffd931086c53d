/*
 * Maps a TV type index 0..8 to the Input{index}.png resource through a pack URI that embeds the
 * index. Loaded images are kept in a static cache shared by every instance, so each index is
 * decoded once and later calls return the same object. Null, UnsetValue, out-of-range values and
 * load errors give null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class TVTypeToInputUI : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return null;
                }
                int index = System.Convert.ToInt32(value);
                if (index < 0 || index > 8)
                {
                    return null;
                }
                string sPath = $"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TVView/InputUI/Input{index}.png";
                if (InputImage.ContainsKey(sPath))
                {
                    return InputImage[sPath];
                }
                else
                {
                    // If the image fails to load, Add is never reached, so nothing is cached and
                    // the next call tries again.
                    InputImage.Add(sPath, new BitmapImage(new Uri(sPath)));
                    return InputImage[sPath];
                }
            }
            catch (System.Exception)
            {

            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        static Dictionary<string, BitmapImage> InputImage = new Dictionary<string, BitmapImage>();
    }
}
