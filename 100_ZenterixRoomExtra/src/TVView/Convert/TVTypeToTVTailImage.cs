/*
 * Returns the tail slice of a TV barrage background for a type index 0..8. It reads
 * TVTail{index}.png from the BarrageTVBg folder and caches each BitmapImage in a static
 * dictionary, so repeated bindings share one object. Null, UnsetValue, indexes outside the range
 * and load errors give null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.RoomExtra.TVView.Convert
{
    /// <summary>
    /// 通过TV类型转换成 TV弹幕背景背景图结尾图
    /// </summary>
    class TVTypeToTVTailImage : IValueConverter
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
                // Example: value 0 maps to TVTail0.png and value -1 returns null; a value that is
                // not numeric throws, and the catch also returns null.
                if (index < 0 || index > 8)
                {
                    return null;
                }
                string sPath = $"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TVView/BarrageTVBg/TVTail{index}.png";
                if (TVTailImage.ContainsKey(sPath))
                {
                    return TVTailImage[sPath];
                }
                else
                {
                    TVTailImage.Add(sPath, new BitmapImage(new Uri(sPath)));
                    return TVTailImage[sPath];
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

        static Dictionary<string, BitmapImage> TVTailImage = new Dictionary<string, BitmapImage>();
    }
}
