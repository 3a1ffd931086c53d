/*
 * Three WPF value converters turn a bound value into a Visibility by comparing string forms. One
 * checks the value against the text of true, or of false when the parameter is "-". The other two
 * show the element when the value equals, or differs from, the parameter's text. Each returns
 * Collapsed for a null input or when the comparison throws, and none converts back.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.WatchFrame.ChargeStationView.Convert
{
    /// <summary>
    /// bool值 返回可见类型（参数为"-"时取反）
    /// </summary>
    public class BoolToVisibleConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    if (parameter != null && parameter.ToString() == "-")
                    {
                        // With parameter "-" the value is compared with false.ToString(), so a
                        // bound false becomes Visible and true becomes Collapsed; a value whose
                        // text is neither, such as "1", is Collapsed in both modes.
                        return value.ToString() == false.ToString() ? Visibility.Visible : Visibility.Collapsed;
                    }

                    // Because the texts are compared, a bool true or the string "True" shows the
                    // element, but the lowercase string "true" does not, since string equality
                    // here is case-sensitive.
                    return value.ToString() == true.ToString() ? Visibility.Visible : Visibility.Collapsed;

                }
            }
            catch (System.Exception ex)
            {
                
            }
            // A null value, or an exception raised above, ends here as Collapsed.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 值对比 返回可见类型
    /// </summary>
    public class CompareToVisibleConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    // Comparing ToString() forms lets an int 3 match the XAML parameter string
                    // "3"; a null value or a null parameter falls through to Collapsed.
                    return value.ToString() == parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;

                }
            }
            catch (System.Exception ex)
            {

            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 值对比 返回不能见类型
    /// </summary>
    public class UnCompareToVisibleConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    // This inverts CompareToVisibleConvert only for non-null inputs: when the
                    // value or the parameter is null, the result is still Collapsed, not Visible.
                    return value.ToString() != parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (System.Exception ex)
            {

            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
