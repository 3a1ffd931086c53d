/*
 * Turns a bound URL string into a BitmapImage, optionally decoded to a size passed as a
 * "width-height" converter parameter. Pack URIs to application resources are decoded once and
 * shared through a static dictionary, while any other URL gets a fresh BitmapImage on each call.
 * Null, empty or failing input yields null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.MatchContainer.Convert
{
    public class ParamsToImageConvert : IValueConverter
    {
        /// <summary>
        /// Static, so every converter instance shares the cached resource images; entries are keyed
        /// by the full URL and nothing here removes them.
        /// </summary>
        static Dictionary<string, BitmapImage> DictImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                string url = value.ToString();
                int imgHeight = 0;
                int imgWidth = 0;

                if (parameter != null)
                {
                    string param = parameter.ToString();
                    // A parameter "60-80" gives width 60 and height 80, and a part that does not
                    // parse leaves 0, which skips that decode size below. Without a "-", IndexOf
                    // returns -1, Substring throws and the catch returns null.
                    int index = param.IndexOf("-");
                    
                    int.TryParse(param.Substring(0, index), out imgWidth);
                    int.TryParse(param.Substring(index + 1), out imgHeight);
                }
                if (url.Length > 0)
                {
                    //默认头像走这里
                    if (url.Contains("pack://application:,,,"))
                    {
                        if (!DictImage.ContainsKey(url))
                        {
                            DictImage.Add(url, new BitmapImage(new Uri(url)));
                        }
                        return DictImage[url];
                    }

                    BitmapImage _result = new BitmapImage();
                    _result.BeginInit();
                    if (imgWidth != 0)
                        _result.DecodePixelWidth = imgWidth;
                    if (imgHeight != 0)
                        _result.DecodePixelHeight = imgHeight;
                    // OnLoad caches the image in memory when it loads rather than on demand.
                    _result.CacheOption = BitmapCacheOption.OnLoad;
                    _result.UriSource = new Uri(url);
                    _result.EndInit();
                    return _result;
                }
            }
            catch (Exception ex)
            {

            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
