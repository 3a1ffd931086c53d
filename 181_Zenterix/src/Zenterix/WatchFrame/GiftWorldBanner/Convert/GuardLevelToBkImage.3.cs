/*
 * Maps a numeric level bound from XAML to one of two background images loaded from the
 * application's resources. The constructor fills a static array that every instance shares, so the
 * images are created once, when the first converter is made. Convert parses the value and compares
 * it with 12 to choose an entry. Conversion runs one way only.
 */
#region

using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.Convert
{
    public class GuardLevelToBkImage : IValueConverter
    {
        /// <summary>
        /// Shared by all instances. Index 0 is returned for values of 12 and up, and index 1 for
        /// anything lower.
        /// </summary>
        private static BitmapImage[] vGuardBk;

        public GuardLevelToBkImage()
        {
            try
            {
                // Only the first constructed instance builds the array, and later instances reuse
                // it. If a BitmapImage constructor throws, the array is never assigned and stays
                // null.
                if (vGuardBk == null)
                {
                    vGuardBk = new[]
                                   {
                                       new BitmapImage(
                                           new Uri(
                                               @"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenGuard/openguardbk.png")),
                                       new BitmapImage(
                                           new Uri(
                                               @"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/ReNew/renewbk.png")),
                                   };
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        ///     The hander for convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object Convert(Object value, Type targetType, Object parameter,
                              System.Globalization.CultureInfo culture)
        {
            try
            {
                // The length check requires both images to be present before either one is
                // indexed.
                if (value == null || vGuardBk == null || vGuardBk.Length < 2)
                {
                    return null;
                }
                // The value is parsed from its string form, so a boxed int or a numeric string
                // both work. For example, 12 or "15" give the first image, while 11 or 0 give the
                // second. Text that is not an integer throws and ends at the null return.
                if (int.Parse(value.ToString()) >= 12)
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
            // Reached only when parsing throws.
            return null;
        }

        /// <summary>
        ///     The hander for convert back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            // No reverse conversion; this returns null.
            return null;
        }
    }
}
