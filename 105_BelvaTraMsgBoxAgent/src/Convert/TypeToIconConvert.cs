/*
 * Converts an IconType value into a cached bitmap for XAML bindings, with a lazily created shared
 * instance exposed through Instance. The three images are loaded from application resources on the
 * first non-null conversion and kept in a static dictionary shared by all instances, so later
 * calls only look them up. Conversion is one-way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using BelvaTra.MsgBox;
using BelvaTra.UI;

namespace BelvaTra.MsgBoxAgent.Convert
{
    public class TypeToIconConvert : System.Windows.Data.IValueConverter
    {
        private static Lazy<TypeToIconConvert> lazyInstance = new Lazy<TypeToIconConvert>(
                    () =>
                    {
                        return new TypeToIconConvert();
                    });
        static Dictionary<IconType, BitmapImage> imageDict = new Dictionary<IconType, BitmapImage>();
        public static TypeToIconConvert Instance
        {
            get { return lazyInstance.Value; }
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            
            try
            {
                if (value != null)
                {
                    // Fills the cache only while it is empty, so the images are loaded once per
                    // process.
                    if (imageDict.Count==0)
                    {
                        imageDict.Add(IconType.Info, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/BelvaTra.MsgBoxAgent;Component/Resource/tips_inform.png"));
                        imageDict.Add(IconType.Warning, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/BelvaTra.MsgBoxAgent;Component/Resource/tips_warning.png"));
                        imageDict.Add(IconType.Error, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/BelvaTra.MsgBoxAgent;Component/Resource/tips_error.png"));
                    }
                    // A non-IconType value, or an IconType with no dictionary entry (the indexer
                    // throws and the catch swallows it), yields null.
                    if (value is IconType tips)
                    {
                        return imageDict[tips];
                    }
                }
            }
            catch
            {
                // ignored
            }
            return null;
        }
        /// <summary>
        /// Returns null for any input, because only the forward direction is supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
