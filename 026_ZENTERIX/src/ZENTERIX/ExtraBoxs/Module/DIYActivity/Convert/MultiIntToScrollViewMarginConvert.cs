/*
 * Holds three multi-binding converters that each read the first two bound values as integers and
 * build a Thickness from them for layout margins. Each is a stateless singleton reached through
 * Instance. Each returns null when fewer than two values arrive or one cannot be read, because the
 * exception is swallowed. The three differ only in how the two numbers are spread over the four
 * sides.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class MultiIntToScrollViewMarginConvert : System.Windows.Data.IMultiValueConverter
    {
        public static MultiIntToScrollViewMarginConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<MultiIntToScrollViewMarginConvert> Lazy =
            new System.Lazy<MultiIntToScrollViewMarginConvert>(() =>
            {
                return new MultiIntToScrollViewMarginConvert();
            });
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // ToInt32 on the string form accepts any bound type whose text is an integer. Text
                // like "12.5" or a null entry throws and ends in the catch.
                int size = System.Convert.ToInt32(values[0].ToString());
                int size1 = System.Convert.ToInt32(values[1].ToString());
                // values[0] only adds to the top, while values[1] pads every side and adds 12 more
                // on the left. Example: values 30 and 10 give Thickness(22, 40, 10, 10).
                int left = size1+12;
                int top = size + size1;
                int right = size1;
                int bottom = size1;
                return new Thickness(left, top, right, bottom);
            }
            catch (Exception)
            {

            }
            // Missing, null or unreadable values end here with null instead of a Thickness.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }


    /// <summary>
    /// The inputs are used in the opposite order from the scroll-view converter: values[0] becomes
    /// the top, values[1] becomes the left and right, and there is no bottom margin.
    /// </summary>
    public class MultiIntToRankHeaderMarginConvert : System.Windows.Data.IMultiValueConverter
    {
        public static MultiIntToRankHeaderMarginConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<MultiIntToRankHeaderMarginConvert> Lazy =
            new System.Lazy<MultiIntToRankHeaderMarginConvert>(() =>
            {
                return new MultiIntToRankHeaderMarginConvert();
            });
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int size1 = System.Convert.ToInt32(values[0].ToString());
                int size = System.Convert.ToInt32(values[1].ToString());
                // Example: values 40 and 6 give Thickness(6, 40, 6, 0).
                int left = size;
                int top = size1;
                int right = size;
                int bottom = 0;
                return new Thickness(left, top, right, bottom);
            }
            catch (Exception)
            {

            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Same layout as the rank-header converter, except that the top gets 20 extra units. Example:
    /// values 40 and 6 give Thickness(6, 60, 6, 0).
    /// </summary>
    public class MultiIntToRankItemsMarginConvert : System.Windows.Data.IMultiValueConverter
    {
        public static MultiIntToRankItemsMarginConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<MultiIntToRankItemsMarginConvert> Lazy =
            new System.Lazy<MultiIntToRankItemsMarginConvert>(() =>
            {
                return new MultiIntToRankItemsMarginConvert();
            });
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int size1 = System.Convert.ToInt32(values[0].ToString());
                int size = System.Convert.ToInt32(values[1].ToString());
                int left = size;
                int top = size1+20;
                int right = size;
                int bottom = 0;
                return new Thickness(left, top, right, bottom);
            }
            catch (Exception)
            {

            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
