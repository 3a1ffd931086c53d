/*
 * Shows an element only when the bound integer equals the integer in the converter parameter:
 * value 2 with parameter "2" is Visible, and value 3 is Collapsed. A null or unset value, a null
 * parameter and any conversion error all collapse it; ConvertBack returns null.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.GambleView.Convert
{

    /// <summary>
    /// 数值与参数相等时可见，否则隐藏；
    /// </summary>
    public class IntToVisibilityByParam : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {

                if (value == null|| parameter==null||
                    value==DependencyProperty.UnsetValue
                  )
                {
                    return Visibility.Collapsed;
                }

                var state = System.Convert.ToInt32(value);
                // The parameter is parsed from its text, so both a XAML string such as "2" and a
                // boxed int work.
                var para = int.Parse(parameter.ToString());

                if (state == para)
                {
                    return Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
