/*
 * Turns a numeric value into Visibility, with the parameter choosing the rule. With no parameter,
 * positive values show; with "-", zero or negative values show; with a nonzero number, values at
 * or below it show. Example: value 5 with parameter 10 is Visible, and with parameter 3 it is
 * Collapsed. A null value, a parameter that parses to zero or fails to parse, or an error gives
 * Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePageEx2.Convert
{
    public class DoubleToVisiblility : IValueConverter
    {
        private static readonly System.Lazy<DoubleToVisiblility> LazyInstance = new System.Lazy<DoubleToVisiblility>(() => new DoubleToVisiblility());
        public static DoubleToVisiblility Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Text that does not parse leaves the value at 0, which counts as not
                    // positive.
                    double.TryParse(value.ToString(), out var iIntValue2);
                    if (parameter == null)
                    {
                        return iIntValue2 > 0 ? Visibility.Visible : Visibility.Collapsed;
                    }

                    if (parameter.ToString() == "-")
                    {
                        return iIntValue2 > 0 ? Visibility.Collapsed : Visibility.Visible;
                    }

                    double.TryParse(parameter.ToString(), out var iIntParam);
                    if (iIntParam != 0)
                    {
                        return iIntValue2 <= iIntParam ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("HyConverter", "IntToVisiblility Convert Exception: " + ex.Message);
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
