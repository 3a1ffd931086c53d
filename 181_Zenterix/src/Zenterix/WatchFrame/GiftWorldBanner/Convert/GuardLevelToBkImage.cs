/*
 * Maps a numeric value to one of two shared background bitmaps for WPF binding: values of 12 or
 * more get the first image, and lower values get the second.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.Convert {
    using System;
	using System.Windows.Media.Imaging;

    public class GuardLevelToBkImage : System.Windows.Data.IValueConverter {
        /// <summary>
        /// 俩张图片
        /// openguardbk.png
        /// renewbk.png
        /// </summary>
		static BitmapImage[] vGuardBk;
        /// <summary>
        /// The first constructor fills the static array, and every instance shares it. Once
        /// assigned, the array is never rebuilt, even if a load below threw and left a slot null.
        /// </summary>
        public GuardLevelToBkImage() {
			try {
				if(vGuardBk == null) {
					vGuardBk = new BitmapImage[2];
					vGuardBk[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenGuard/openguardbk.png"));
					vGuardBk[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/ReNew/renewbk.png"));
				}
			} catch(Exception) {
			}
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
			try {
				if(value == null || vGuardBk == null || vGuardBk.Length < 2) {
					return null;
				}
				// The value's text must parse as an int. For example, "15" gives the first image,
				// "3" gives the second, and "abc" throws and falls through to return null.
				int iUpLegth = int.Parse(value.ToString());
				if(  iUpLegth >= 12) {
					return vGuardBk[0];
				}
				return vGuardBk[1];
			} catch {
			}
			return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting an image back to a value is not done, so this always returns null.
            return null;
        }
    }
}
