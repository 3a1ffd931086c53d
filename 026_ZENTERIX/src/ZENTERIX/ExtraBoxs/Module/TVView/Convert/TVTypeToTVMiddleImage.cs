/*
 * Maps a bound integer type to the middle background image of a TV view. Each image is built once
 * from the ExtraBoxs resources and reused afterwards; the binding is one-way only, because
 * ConvertBack returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
  internal class TVTypeToTVMiddleImage : IValueConverter
  {
    /// <summary>
    /// This cache is static, so every instance of the converter shares it. It is keyed by pack URI
    /// and can hold at most nine images.
    /// </summary>
    private static Dictionary<string, ImageSource> TVMiddleImage = new Dictionary<string, ImageSource>();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (value == null || value == DependencyProperty.UnsetValue)
        {
          return null;
        }
        int nDiaoDengType = System.Convert.ToInt32(value);
        if (nDiaoDengType < 0 || nDiaoDengType > 8)
        {
          return null;
        }
        // For example, value 3 passes the range check and builds the URI ending in TVMiddle3.png.
        string uriString = string.Format("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/BarrageTVBg/TVMiddle{0}.png", nDiaoDengType);
        if (TVMiddleImage.ContainsKey(uriString))
        {
          return TVMiddleImage[uriString];
        }
        TVMiddleImage.Add(uriString, new System.Windows.Media.Imaging.BitmapImage(new Uri(uriString)));
        return TVMiddleImage[uriString];
      }
      catch (Exception)
      {
      }
      // Reached when conversion or image loading throws, such as for a non-numeric string, so the
      // binding gets null instead of an exception.
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
