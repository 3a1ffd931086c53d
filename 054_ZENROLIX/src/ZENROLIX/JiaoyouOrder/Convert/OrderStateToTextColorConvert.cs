/*
 * Picks a text brush for a timeline step: grey (153) when StateToStepActive reports before for the
 * step in the parameter, and dark (34) for activing or actived. Unlike the icon and line
 * converters, it also reads the order's state history from the second value.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public class OrderStateToTextColorConvert : IMultiValueConverter
    {
        private static readonly Lazy<OrderStateToTextColorConvert> lazy = new Lazy<OrderStateToTextColorConvert>(() => new OrderStateToTextColorConvert());

        public static OrderStateToTextColorConvert Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values[0] is int && values[1] is string)
                {
                    int iState = (int)values[0];
                    string sPreState = values[1].ToString();
                    // Only steps 1 to 3 get anything other than before from StateToStepActive, so
                    // the default 0 always gives grey.
                    int index = parameter == null ? 0 : int.Parse(parameter.ToString());
                    // Badly formed history makes StateToStepActiveConvert throw; the catch then
                    // returns the same grey as for before.
                    int m = (int)StateToStepActive.StateToStepActiveConvert(iState, sPreState, index);
                    return m == (int)STATUE.before ? new SolidColorBrush(Color.FromRgb(153, 153, 153)) : 
                        new SolidColorBrush(Color.FromRgb(34, 34, 34));
                }
            }
            catch { }
            return new SolidColorBrush(Color.FromRgb(153, 153, 153));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
