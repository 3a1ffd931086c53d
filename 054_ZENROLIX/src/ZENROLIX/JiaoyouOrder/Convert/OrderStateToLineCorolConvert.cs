/*
 * Picks a line brush from the order state using the same step classification as the icons: grey
 * while ConvertStatus reports before for the step in the parameter, and orange for activing or
 * actived.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public class OrderStateToLineCorolConvert : IMultiValueConverter
    {
        private static readonly Lazy<OrderStateToLineCorolConvert> lazy = new Lazy<OrderStateToLineCorolConvert>(() => new OrderStateToLineCorolConvert());

        public static OrderStateToLineCorolConvert Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // At least three values are needed; the string and the bool are only type-checked
                // and never read, and a shorter array throws inside the try.
                if (values[0] is int && values[1] is string && values[2] is bool)
                {
                    int i = int.Parse(values[0].ToString());
                    int index = parameter == null ? 0 : int.Parse(parameter.ToString());
                    int j = (int)OrderStateToImageConvert.ConvertStatus(i, index);
                    return j == (int)STATUE.before ? new SolidColorBrush(Color.FromRgb(217, 218, 219)) :
                        new SolidColorBrush(Color.FromRgb(255, 150, 000));
                }
            }
            catch { }
            // The fallback brush has an alpha of 1 out of 255, so it is almost fully transparent.
            return new SolidColorBrush(Color.FromArgb(1, 238, 239, 242));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
