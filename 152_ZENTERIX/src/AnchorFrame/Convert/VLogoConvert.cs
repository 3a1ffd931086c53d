/*
 * Turns a string holding an absolute URI into a BitmapImage. Each result is cached in a static
 * dictionary keyed by that string, so the same URI is loaded once and the same image object is
 * returned on later calls. Null or empty input gives null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.AnchorFrame.Convert
{
    class VLogoConvert : IValueConverter
    {
        private static Dictionary<string, BitmapImage> VLogoBmp = new Dictionary<string, BitmapImage>();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    string sVFlageString = value.ToString();
                    if (sVFlageString == null || sVFlageString.Length == 0)
                    {
                        return null;
                    }
                    if (VLogoBmp.ContainsKey(sVFlageString))
                    {
                        return VLogoBmp[sVFlageString];
                    }
                    // A string that is not a well-formed absolute URI is not loaded and gets no
                    // cache entry, so the lookup below throws and the catch returns null.
                    if (Uri.IsWellFormedUriString(sVFlageString, UriKind.Absolute))
                    {
                        BitmapImage targetBitmapImage = new BitmapImage()
                            {
                                CacheOption = BitmapCacheOption.OnLoad
                            };

                        // BeginInit and EndInit wrap setting UriSource, and OnLoad caching makes
                        // the image read its data when initialization ends.
                        targetBitmapImage.BeginInit();
                        targetBitmapImage.UriSource = new Uri(sVFlageString, UriKind.Absolute);
                        targetBitmapImage.EndInit();
                        VLogoBmp[sVFlageString] = targetBitmapImage;
                    }
                    return VLogoBmp[sVFlageString];
                }
            }
            catch (Exception)
            { }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
