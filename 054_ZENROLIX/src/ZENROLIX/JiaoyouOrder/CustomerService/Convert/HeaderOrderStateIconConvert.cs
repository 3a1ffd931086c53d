/*
 * Picks one of three header icons for an order step by comparing the bound current-state number
 * with the step number passed as the converter parameter. The three bitmaps are loaded once, in
 * the constructor, and the lazy Instance lets every binding reuse the same copies.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class HeaderOrderStateIconConvert : IValueConverter
    {
        /// <summary>
        /// Lazy creation puts off loading the images until the first read of Instance. The public
        /// constructor still lets other code build a separate instance that loads its own bitmaps.
        /// </summary>
        private static readonly Lazy<HeaderOrderStateIconConvert> lazy = new(() => { return new HeaderOrderStateIconConvert(); });
        public static HeaderOrderStateIconConvert Instance { get { return lazy.Value; } }

        BitmapImage imgState1;
        BitmapImage imgState2;
        BitmapImage imgState3;

        public HeaderOrderStateIconConvert()
        {
            // A failed load is swallowed and leaves that field null, so Convert then returns null
            // for that state.
            try
            {
                imgState1 = ImageFunc.GetImageCacheFromApplication(@"pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/CustomerService/TopHeader/icon_state_1.png");
                imgState2 = ImageFunc.GetImageCacheFromApplication(@"pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/CustomerService/TopHeader/icon_state_2.png");
                imgState3 = ImageFunc.GetImageCacheFromApplication(@"pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/CustomerService/TopHeader/icon_state_3.png");
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return null;
            try
            {
                int iCurrent = -1;
                int iReach = -1;
                // Text that does not parse makes TryParse write 0, which the next check handles
                // the same way as a missing value.
                int.TryParse(value.ToString(), out iCurrent);
                int.TryParse(parameter.ToString(), out iReach);
                if (iCurrent <= 0 || iReach <= 0)
                    return null;
                // Example with parameter 2: current 2 gives imgState2, current 3 gives imgState3
                // and current 1 gives imgState1. A value of zero or less on either side gives
                // null.
                if (iCurrent == iReach)
                    return imgState2;
                if (iCurrent > iReach)
                    return imgState3;
                return imgState1;
            }
            catch
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
