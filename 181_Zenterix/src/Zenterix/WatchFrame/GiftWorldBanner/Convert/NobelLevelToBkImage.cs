/*
 * Maps a level number to one of three background images. The images sit in a static array that the
 * first constructed converter loads from application resources and every later instance reuses.
 * Convert parses the bound value as an integer, and only the values 4, 5 and 6 produce an image.
 * Any other value, including unparsable text, yields null, so the bound target gets no image.
 * ConvertBack does not convert in reverse.
 */
#region

using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.Convert
{
    public class NobelLevelToBkImage : IValueConverter
    {
        /// <summary>
        /// Indexes 0, 1 and 2 line up with the values 4, 5 and 6 in Convert.
        /// </summary>
        private static BitmapImage[] vNobleBk;

        public NobelLevelToBkImage()
        {
            try
            {
                // The static null check means the three images are built once and then shared by
                // all instances.
                if (vNobleBk == null)
                {
                    vNobleBk = new[]
                                   {
                                       new BitmapImage(
                                           new Uri(
                                               @"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenNoble/gongju.png")),
                                       new BitmapImage(
                                           new Uri(
                                               @"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenNoble/junwang.png")),
                                       new BitmapImage(
                                           new Uri(
                                               @"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenNoble/dihuang.png"))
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
                // All three images are required. If loading throws in the constructor, the array
                // is never assigned, and every conversion returns null.
                if (value == null || vNobleBk == null || vNobleBk.Length < 3)
                {
                    return null;
                }
                // For example, 5 or "5" returns the second image. Values such as 3 or 7 reach the
                // default branch and fall through to the null return.
                switch (int.Parse(value.ToString()))
                {
                    case 4: return vNobleBk[0];
                    case 5:
                        return vNobleBk[1];
                    case 6:
                        return vNobleBk[2];
                    default:
                        break;
                }
            }
            catch
            {
            }
            // The shared result for values outside 4 to 6, for a null value, and for any parse
            // failure.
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
            // The converter is one-way, so reverse conversion returns null.
            return null;
        }
    }
}
