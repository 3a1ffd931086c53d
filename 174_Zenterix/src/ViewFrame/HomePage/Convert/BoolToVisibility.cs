/*
 * A converter that turns a bool into Visibility, mapping true to Visible, unless a
 * ConverterParameter is present, which inverts the mapping.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ViewFrame.HomePage.Convert
{
    /// <summary>
    /// UI数据转换类
    /// </summary>
    public class BoolToVisibility : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Only whether the parameter is present matters, not its value, so even a
                // parameter of "false" inverts.
                if (parameter == null)
                {
                    return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    return ((bool)value) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            catch
            {
            }

            // Reached when value is null or not a bool, because the cast throws and the catch
            // swallows it, so the element is hidden.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
