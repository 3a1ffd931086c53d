/*
 * Turns a bound URL into a BitmapImage for display. Pack-application URIs are loaded once and
 * shared through a static cache. Any other URL gets a new image, decoded at the size given in the
 * parameter. Null, empty or failing input yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace Zenterix.Subscribe.Convert
{
    /// <summary>
    /// 参数转图片
    /// paramter：targetWidth-targetHeight
    /// value：URL
    /// </summary>
    public class ParamsToImageConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                string strUrl = value.ToString();

                //default
                int targetHeight = 0;
                int targetWidth = 0;

                // The parameter has the form width-height, so "120-80" gives width 120 and height
                // 80. A side that fails to parse stays 0. A parameter with no '-' makes Substring
                // throw, and the catch then returns null.
                if (parameter != null)
                {
                    string tmpParam = parameter.ToString();
                    int atIndex = tmpParam.IndexOf("-");
                    int.TryParse(tmpParam.Substring(0,atIndex), out targetWidth);
                    int.TryParse(tmpParam.Substring(atIndex + 1), out targetHeight);
                }

                if (strUrl.Length > 0)
                {
                    // Embedded resources are cached by URL and returned without applying the
                    // decode size.
                    if (strUrl.Contains("pack://application"))
                    {
                        if (!DictImage.ContainsKey(strUrl))
                        {
                            DictImage.Add(strUrl, new BitmapImage(new Uri(strUrl)));
                        }
                        return DictImage[strUrl];
                    }
                    BitmapImage bImg = new BitmapImage();
                    bImg.BeginInit();
                    // A zero side is left unset, and setting just one side makes WPF scale the
                    // other to keep the aspect ratio.
                    if (targetWidth != 0)
                    {
                        bImg.DecodePixelWidth = targetWidth;
                    }

                    if (targetHeight != 0)
                    {
                        bImg.DecodePixelHeight = targetHeight;
                    }
                    // OnLoad keeps the full decoded image in memory at load time, so the source is
                    // not read again later.
                    bImg.CacheOption = BitmapCacheOption.OnLoad;
                    bImg.UriSource = new Uri(strUrl);
                    bImg.EndInit();
                
                    return bImg;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Shared by all converter instances and never pruned, so each distinct pack URI stays
        /// loaded for the life of the process.
        /// </summary>
        static Dictionary<string, BitmapImage> DictImage = new Dictionary<string, BitmapImage>();

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
