/*
 * Maps a gender code to one of two icon images for binding: 1 yields the male icon and 0 the
 * female icon. Any other number, null input or unparsable text yields null. The converter is
 * reached through a lazily created shared instance.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace DaldeVio.Module.Person.Converter
{
    class IntToGenderImage : IValueConverter
    {
        public static IntToGenderImage Instance
        {
            get
            {
                return LazyInstance.Value;
            }
        }

        /// <summary>
        /// The images go into static fields, so each construction reloads both; a load failure is
        /// logged and can leave a field null, which Convert then returns.
        /// </summary>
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

                // The value is parsed from its text, so a boxed 1 and the string "1" behave alike;
                // text such as "abc" throws, is logged and ends in null.
                int gender = System.Convert.ToInt32(value.ToString());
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
        private static readonly Lazy<IntToGenderImage> LazyInstance = new Lazy<IntToGenderImage>(() =>
        {
            var instance = new IntToGenderImage();
            return instance;
        });

        static BitmapImage _maleImge = null;
        static BitmapImage _femaleImge = null;
    }

}
