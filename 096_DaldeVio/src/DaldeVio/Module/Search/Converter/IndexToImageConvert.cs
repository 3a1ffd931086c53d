/*
 * One-way WPF converter, shared through a lazily created Instance, that maps a ranking index to
 * one of two preloaded bitmaps. Indexes 1 to 3 get the first-index image. Everything else,
 * including null or unset bindings, gets the other image. ConvertBack returns null.
 */
using BelvaTra.UI;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Search.Converter
{
    internal class IndexToImageConvert : IValueConverter
    {
        private static readonly Lazy<IndexToImageConvert> Lazy = new Lazy<IndexToImageConvert>(() => new IndexToImageConvert());
        public static IndexToImageConvert Instance => Lazy.Value;
        private static readonly BitmapImage FirstIndexImg;
        private static readonly BitmapImage OtherIndexImg;

        /// <summary>
        /// Runs once, before first use, and takes both images from ImageFunc's application cache.
        /// If loading throws, the exception is swallowed and the fields stay null, so Convert then
        /// hands out null images.
        /// </summary>
        static IndexToImageConvert()
        {
            try
            {
                FirstIndexImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/Search/firstindeximg.png");
                OtherIndexImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/Search/otherindeximg.png");
            }
            catch (Exception)
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return OtherIndexImg;
                }
                // Matches on the string form, so an int 2 and the string "2" both select the first
                // image, while "02" or " 2" fall through to the default.
                switch (value.ToString())
                {
                    case "1":
                        return FirstIndexImg;
                    case "2":
                        return FirstIndexImg;
                    case "3":
                        return FirstIndexImg;
                    default:
                        return OtherIndexImg;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return OtherIndexImg;
        }

        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
