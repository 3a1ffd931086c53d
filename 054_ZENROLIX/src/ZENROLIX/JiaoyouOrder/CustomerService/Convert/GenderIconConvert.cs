/*
 * Maps a bound gender value to one of two icons loaded once in the constructor: a value whose
 * string form is "1" gets the male image, and anything else, including null, gets the female one.
 * The shared Instance is created lazily on first use.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Globalization;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class GenderIconConvert : IValueConverter
    {
        private static readonly Lazy<GenderIconConvert> lazy = new Lazy<GenderIconConvert>(() =>
        {
            return new GenderIconConvert();
        });

        /// <summary>
        /// 实例
        /// </summary>
        public static GenderIconConvert Instance { get => lazy.Value; }

        /// <summary>
        /// If the constructor's load throws, these stay null and Convert returns null for that
        /// gender.
        /// </summary>
        BitmapImage imgMale;
        BitmapImage imgFemale;

        public GenderIconConvert()
        {
            try
            {

                imgMale = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/CustomerService/icon_male.png");

                imgFemale = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/CustomerService/icon_female.png");

            }
            catch
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null)
            {
                return imgFemale;
            }

            try
            {
                // The comparison uses the string form, so both the integer 1 and the string "1"
                // match.
                if(value.ToString() == "1")
                {
                    return imgMale;
                }
            }
            catch
            {

            }

            return imgFemale;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
