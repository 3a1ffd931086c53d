/*
 * Maps an integer frame index to one of 45 boss sofa animation images for a WPF binding. The
 * images are loaded once into a static array, with resource i.png at slot i - 1. Convert only
 * indexes into that array, so every instance, including the lazy shared Instance, serves the same
 * frames.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.Log;
using static BelvaTra.Log.Logging;

namespace Zenterix.JiaoYou.Module.Convert
{
    class BossSofaAnimIndexToImageConvert : IValueConverter
    {
        private static readonly Lazy<BossSofaAnimIndexToImageConvert> lazy =
            new Lazy<BossSofaAnimIndexToImageConvert>(
                () => { return new BossSofaAnimIndexToImageConvert(); });

        public static BossSofaAnimIndexToImageConvert Instance => lazy.Value;

        private static BitmapImage[] _bossSofaAnimImages;

        public BossSofaAnimIndexToImageConvert()
        {
            try
            {
                // Only the first construction loads the images, because later instances find the
                // array already assigned. A load failure is logged, and the slots after it stay
                // null.
                if (_bossSofaAnimImages == null)
                {
                    _bossSofaAnimImages = new BitmapImage[45];
                    for (int i = 1; i < 46; i++)
                    {
                        _bossSofaAnimImages[i - 1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/boss_sofa/" + i + ".png"));
                    }
                }
            }
            catch (Exception e)
            {
                Impl.Exception($"异常:{e.ToString()}", null);
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index = 0;
            try
            {
                if (value == null)
                {
                    return null;
                }
                // The value must be a boxed int, or the cast throws and the result is null. For
                // example, 0 gives 1.png, 44 gives 45.png, 45 or more gives null, and a negative
                // index throws and is logged.
                index = (int)value;
                if (index >= _bossSofaAnimImages.Length)
                {
                    return null;
                }
                return _bossSofaAnimImages[index];
            }
            catch (Exception e)
            {
                Impl.Exception($"异常:{e.ToString()}", null);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
