/*
 * Maps a numeric gender code to one of two bitmap images for WPF bindings: 1 gives the male image,
 * 0 gives the female image, and anything else, including null or text that will not parse, gives
 * null. The constructor loads both images from application pack resources into static fields.
 * Instance returns one lazily created converter shared by every caller that uses it.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.Association.Convert
{
    public class IntToGenderImage : IValueConverter
    {
        public static IntToGenderImage Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<IntToGenderImage> Lazy =
        new Lazy<IntToGenderImage>(() => new IntToGenderImage());

        /// <summary>
        /// The constructor sets both images; they stay null if loading throws, and Convert then
        /// returns null for codes 0 and 1 too.
        /// </summary>
        private static BitmapImage MaleImge = null;
        private static BitmapImage FemaleImge = null;
        public IntToGenderImage()
        {
            try
            {
                MaleImge = BelvaTra.UI.ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Association;Component/Resources/male.png");
                FemaleImge = BelvaTra.UI.ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Association;Component/Resources/female.png");
            }
            catch (Exception)
            {

            }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                // Parsing goes through ToString, so boxed numbers and numeric strings both work;
                // text such as "abc" throws, and the catch below turns it into null.
                int gender = System.Convert.ToInt32(value.ToString());
                if (gender == 1)
                {
                    return MaleImge;
                }
                if (gender == 0)
                {
                    return FemaleImge;
                }
            }
            catch
            {

            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
