/*
 * Two WPF value converters pick an image or a visibility from a bound value. This one turns a
 * guard level into one of two background images. Both images are loaded once into a static array
 * shared by every converter instance, so only the first constructor call reads the pack resources.
 * Convert parses the bound value's text as an integer and compares it with 12. It returns null
 * when there is no value, the images failed to load, or parsing throws. ConvertBack always returns
 * null, so the binding can only run one way.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GiftWorldBanner.Convert
{
    /// <summary>
    /// 将守护等级显示成背景图
    /// </summary>
    public class GuardLevelToBkImage : IValueConverter
    {
        /// <summary>
        /// Shared by all instances; index 0 is used for levels 12 and above, index 1 for lower
        /// levels. It stays null if loading throws in the constructor.
        /// </summary>
        private static BitmapImage[] vGuardBk;

        public GuardLevelToBkImage()
        {
            try
            {
                // The null check means later instances reuse the images built by the first one.
                if (null == vGuardBk)
                {
                    vGuardBk = new BitmapImage[2] {
                        new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenGuard/openguardbk.png")),
                        new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/ReNew/renewbk.png"))
                    };
                }
            }
            catch(Exception ex)
            {
                
            }
        }

        /// <summary>
        /// 将守护等级转成背景图
        /// </summary>
        /// <param name="value">守护等级（限数字类）</param>
        /// <param name="targetType">目标类型</param>
        /// <param name="parameter">参数（可为空）</param>
        /// <param name="culture">目标区域</param>
        /// <returns>空 或者 背景图</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The length check guards the two fixed indexes used below.
                if (null == value || null == vGuardBk || vGuardBk.Length < 2)
                {
                    return null;
                }

                // The value is parsed from its text, so an int 15 or a string "15" both give index
                // 0, 3 gives index 1, and non-numeric text throws into the catch and yields null.
                if (Int32.Parse(value.ToString()) >= 12)
                {
                    return vGuardBk[0];
                }
                else
                {
                    return vGuardBk[1];
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// 此为单项显示，此函数未实现
        /// </summary>
        /// <param name="value">源值</param>
        /// <param name="targetType">源值</param>
        /// <param name="parameter">源值</param>
        /// <param name="culture">源值</param>
        /// <returns>未实现返回null</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
