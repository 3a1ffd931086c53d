/*
 * Value converter that maps an IconType to the message-box tip image. One shared instance is
 * exposed through Instance. The three images are loaded into a static dictionary on the first
 * Convert call that gets a non-null value. A value that is not an IconType, a type with no entry,
 * and any load error all yield null, and converting back always yields null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZENROLIX.MsgBox.Convert
{
    public class TypeToIconConvert : IValueConverter
    {
        static private Lazy<TypeToIconConvert> lazyInstance = new Lazy<TypeToIconConvert>(() =>
        {
            return new TypeToIconConvert();
        });

        public static TypeToIconConvert Instance { get => lazyInstance.Value; }

        /// <summary>
        /// Static, so every instance shares one image set, loaded once and kept for the rest of the
        /// process.
        /// </summary>
        static Dictionary<IconType, BitmapImage> imageDict = new Dictionary<IconType, BitmapImage>(); 

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(value != null)
                {
                    if(imageDict.Count == 0)
                    {
                        imageDict.Add(IconType.Information, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/Resources/tips_inform.png"));
                        imageDict.Add(IconType.Warning, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/Resources/tips_warning.png"));
                        imageDict.Add(IconType.Error, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/Resources/tips_error.png"));
                    }
                    if ( value is IconType )
                    {
                        IconType iconType = (IconType)value;
                        // An IconType missing from the dictionary throws KeyNotFoundException,
                        // which the catch turns into a null result.
                        return imageDict[iconType];
                    }
                }
            }
            catch { }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
