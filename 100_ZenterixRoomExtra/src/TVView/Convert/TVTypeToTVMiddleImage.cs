/*
 * Builds the pack URI of the middle background slice for a type index 0..8 and returns its
 * BitmapImage, loading each slice once into a static cache keyed by URI. It uses the same index
 * range, checks and caching as the tail-slice converter, differing only in the file name prefix.
 * Null, UnsetValue, out-of-range input and load errors return null.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Zenterix.RoomExtra.TVView.Model;
using System.Windows.Data;
using System.Globalization;
using System.Collections.Generic;

namespace Zenterix.RoomExtra.TVView.Convert
{
    /// <summary>
    /// 通过TV类型转换成 TV弹幕背景背景图中间图
    /// </summary>
    class TVTypeToTVMiddleImage : IValueConverter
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
                string sPath = $"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TVView/BarrageTVBg/TVMiddle{index}.png";
                if (TVMiddleImage.ContainsKey(sPath))
                {
                    return TVMiddleImage[sPath];
                }
                else
                {
                    // A failed load throws before Add, so no entry is cached and the next
                    // conversion retries.
                    TVMiddleImage.Add(sPath, new BitmapImage(new Uri(sPath)));
                    return TVMiddleImage[sPath];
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

        static Dictionary<string, BitmapImage> TVMiddleImage = new Dictionary<string, BitmapImage>();
    }
}
