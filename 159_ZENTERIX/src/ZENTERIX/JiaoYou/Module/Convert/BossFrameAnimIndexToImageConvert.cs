/*
 * Maps an integer frame index to one of 61 boss-seat glow images for a WPF binding. The
 * constructor fills a static array once, putting resource i.png at slot i - 1, and Convert only
 * reads from that array. Instance hands out a lazily created shared converter, but the array is
 * static, so any instance sees the same frames.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.Log;
using static BelvaTra.Log.Logging;

namespace Zenterix.JiaoYou.Module.Convert
{
    class BossFrameAnimIndexToImageConvert : IValueConverter
    {
        private static readonly Lazy<BossFrameAnimIndexToImageConvert> lazy =
            new Lazy<BossFrameAnimIndexToImageConvert>(
                () => { return new BossFrameAnimIndexToImageConvert(); });

        public static BossFrameAnimIndexToImageConvert Instance => lazy.Value;

        private static BitmapImage[] _bossFrameAnimImages;

        public BossFrameAnimIndexToImageConvert()
        {
            try
            {
                // The null check makes only the first construction load the images, and later
                // instances reuse the array. If a load throws, the error is logged and the
                // remaining slots stay null.
                if (_bossFrameAnimImages == null)
                {
                    _bossFrameAnimImages = new BitmapImage[61];
                    for (int i = 1; i < 62; i++)
                    {
                        _bossFrameAnimImages[i - 1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/boss_seat_glow/" + i + ".png"));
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
                // The unboxing cast needs a boxed int, so a long, a string or a null-free other
                // type throws, is logged and yields null. For example, 0 gives 1.png, 60 gives
                // 61.png and 61 gives null; a negative index throws into the same catch.
                index = (int)value;
                if (index >= _bossFrameAnimImages.Length)
                {
                    return null;
                }
                return _bossFrameAnimImages[index];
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
