/*
 * Maps a numeric gender code to one of two bitmap icons for WPF bindings. Both images are loaded
 * from application pack resources in the constructor and stored in static fields. Any construction
 * therefore reloads them for every user of the class. Binding code reaches a single shared
 * instance through the lazily created `Instance` property.
 */
using BelvaTra.UI;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Person.Converter
{
    class IntToGenderImage : System.Windows.Data.IValueConverter
    {
        private static readonly Lazy<IntToGenderImage> LazyInstance =

new Lazy<IntToGenderImage>(() => new IntToGenderImage());

        public static IntToGenderImage Instance => LazyInstance.Value;

        /// <summary>
        /// Static, so these fields are shared across instances. They remain null if loading in the
        /// constructor threw, in which case Convert returns null for that gender.
        /// </summary>
        private static BitmapImage _maleImge = null;

        private static BitmapImage _femaleImge = null;

        public IntToGenderImage()
        {
            try
            {
                _maleImge = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/Person/PopupWnd/GenderIcon/male.png");
                _femaleImge = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/Person/PopupWnd/GenderIcon/female.png");
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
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

                // The value is parsed from its string form. Text that is not an integer throws;
                // the exception is logged and null is returned.
                int gender = System.Convert.ToInt32(value.ToString());
                // 1 selects the male icon and 0 the female icon. Any other number falls through
                // and returns null, so no image is shown.
                if (gender == 1)
                {
                    return _maleImge;
                }
                else if (gender == 0)
                {
                    return _femaleImge;
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
