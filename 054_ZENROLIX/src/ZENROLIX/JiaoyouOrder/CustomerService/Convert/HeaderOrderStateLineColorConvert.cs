/*
 * Colors the connecting line of an order step. It uses the highlight brush when the current state
 * has reached or passed the step number given as the parameter, and the light grey brush
 * otherwise. Both brushes are built once per instance and shared through Instance.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class HeaderOrderStateLineColorConvert : IValueConverter
    {
        private static readonly Lazy<HeaderOrderStateLineColorConvert> lazy = new(() => { return new HeaderOrderStateLineColorConvert(); });
        public static HeaderOrderStateLineColorConvert Instance { get { return lazy.Value; } }

        SolidColorBrush brush1;
        SolidColorBrush brush2;

        public HeaderOrderStateLineColorConvert()
        {
            try
            {
                brush1 = new SolidColorBrush(Color.FromArgb(255,238,238,238));
                brush2 = new SolidColorBrush(Color.FromArgb(255, 255, 215, 50));
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Missing input falls back to the grey brush rather than to null, so the line always
            // gets a color.
            if (value == null || parameter == null)
                return brush1;
            try
            {
                int iCurrent = -1;
                int iReach = -1;
                int.TryParse(value.ToString(), out iCurrent);
                int.TryParse(parameter.ToString(), out iReach);
                if (iCurrent <= 0 || iReach <= 0)
                    return brush1;
                // This check uses >=, unlike the equality test in the text converter. With
                // parameter 2, current 2 and current 3 both give brush2, while current 1 gives
                // brush1.
                if (iCurrent >= iReach)
                    return brush2;
            }
            catch
            {
            }
            return brush1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
