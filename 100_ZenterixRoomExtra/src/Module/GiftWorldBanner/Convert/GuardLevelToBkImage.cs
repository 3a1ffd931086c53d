/*
 * Converts a guard level bound in XAML into one of two background images. Levels of 12 and up get
 * the first image and lower levels get the second. Both images are loaded once into a static array
 * that every instance shares.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Convert
{
    // 根据守护等级返回对应的续费守护的背景图片
    public class GuardLevelToBkImage : IValueConverter
    {
        /// <summary>
        /// Shared instance created by the static constructor, so bindings can reuse one converter;
        /// creating it also fills the static image array.
        /// </summary>
        public static GuardLevelToBkImage Instance { get; private set; }

        private static BitmapImage[] vGuardBk;

        static GuardLevelToBkImage()
        {
            Instance = new GuardLevelToBkImage();
        }

        public GuardLevelToBkImage()
        {
            try
            {
                // Only the first constructed instance loads the images; later instances reuse the
                // same array.
                if (null == vGuardBk)
                {
                    vGuardBk = new BitmapImage[2];
                    vGuardBk[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/OpenGuard/openguardbk.png"));
                    vGuardBk[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/ReNew/renewbk.png"));
                }
            }
            catch(Exception)
            {

            }             
        }
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (null == value || null == vGuardBk || vGuardBk.Length < 2)
                {
                    return null;
                }

                // The value is parsed from its string form, so an int or a numeric string both
                // work; "12" returns the first image, "11" the second, and non-numeric text throws
                // into the catch and gives null.
                int iGuardLevel = int.Parse(value.ToString());

                if (iGuardLevel >= 12)
                {
                    return vGuardBk[0];
                }
                else
                {
                    return vGuardBk[1];
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// One-way only: converting back always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
