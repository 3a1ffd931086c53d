/*
 * Turns a bound string into a WPF BitmapImage, returning null for a null value, an empty string or
 * any exception. Application pack URIs are built once and kept in a static dictionary shared by
 * all conversions, while other URIs get a fresh image, optionally decoded at a size taken from the
 * converter parameter. ConvertBack returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.Association.Convert
{
    /// <summary>
    /// 图片转换
    /// </summary>
    public class ParamsToImageConvert : IValueConverter
    {
        /// <summary>
        /// Builds one shared converter the first time Instance is read.
        /// </summary>
        private static readonly Lazy<ParamsToImageConvert> Lazy = new Lazy<ParamsToImageConvert>(() =>
        {
            return new ParamsToImageConvert();
        });

        public static ParamsToImageConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null) { return null; }
                string url = value.ToString();
                int height = 0;
                int width = 0;
                if (parameter != null)
                {
                    string str = parameter.ToString();
                    // The parameter has the form "width-height", so "120-80" gives width 120 and
                    // height 80; a part that fails to parse stays 0, and 0 leaves that axis
                    // unscaled.
                    int cindex = str.IndexOf("-");
                    int.TryParse(str.Substring(0, cindex), out width);
                    int.TryParse(str.Substring(cindex + 1), out height);
                }

                if (url.Length > 0)
                {
                    if (url.Contains("pack://application"))
                    {
                        // Keyed by the URL alone, so the size parameter is not applied to pack
                        // images and the first image built is reused.
                        if (!DictImage.ContainsKey(url))
                        {
                            DictImage.Add(url, new BitmapImage(new Uri(url)));
                        }
                        return DictImage[url];
                    }
                    else
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        if (width != 0) { image.DecodePixelWidth = width; }
                        if (height != 0) { image.DecodePixelHeight = height; }
                        // OnLoad reads the whole image during EndInit.
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        image.UriSource = new Uri(url);
                        image.EndInit();
                        return image;
                    }
                }
            }
            catch { }
            return null;
        }

        private static Dictionary<string, BitmapImage> DictImage = new Dictionary<string, BitmapImage>();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
