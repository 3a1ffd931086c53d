/*
 * Turns a list of decorations into a bitmap loaded from the icon URL of its first entry, for use
 * in a binding.
 */
using ZENTERIX;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace Zenterix.JiaoYou.OrderModule.Convert
{
    public class MasterItemDecorationListConvert : IValueConverter
    {
        private static readonly Lazy<MasterItemDecorationListConvert> lazy = new Lazy<MasterItemDecorationListConvert>(() => new MasterItemDecorationListConvert());

        public static MasterItemDecorationListConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only element 0 is used. A null value, an empty list or a value that is not this
                // List type returns null, and any exception while loading, such as a malformed or
                // null URL, is caught and also yields null.
                var tmpList = value as List<MasterItemDecoration>;
                if (tmpList!= null && tmpList.Count > 0)
                {
                    BitmapImage logo = new BitmapImage();
                    logo.BeginInit();
                    // OnLoad caches the whole image in memory when EndInit runs.
                    logo.CacheOption = BitmapCacheOption.OnLoad;
                    logo.UriSource = new Uri(tmpList[0].sIconUrl);
                    logo.EndInit();
                    return logo;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception) {}

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
