/*
 * Chooses the label color of an order step. It returns the dark brush only when the current state
 * equals the step number passed as the parameter, and the grey brush in every other case,
 * including missing or unparsable input. The brushes are created once per instance, and Instance
 * shares one instance.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class HeaderOrderStateTextColorConvert : IValueConverter
    {
        private static readonly Lazy<HeaderOrderStateTextColorConvert> lazy = new(() => { return new HeaderOrderStateTextColorConvert(); });
        public static HeaderOrderStateTextColorConvert Instance { get { return lazy.Value; } }

        SolidColorBrush brush1;
        SolidColorBrush brush2;

        public HeaderOrderStateTextColorConvert()
        {
            try
            {
                brush1 = new SolidColorBrush(Color.FromArgb(255, 153, 153, 153));
                brush2 = new SolidColorBrush(Color.FromArgb(255, 34, 34, 34));
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return brush1;
            try
            {
                int iCurrent = -1;
                int iReach = -1;
                int.TryParse(value.ToString(), out iCurrent);
                int.TryParse(parameter.ToString(), out iReach);
                // Unparsable input becomes 0 and ends here, as does a step number of zero or less.
                if (iCurrent <= 0 || iReach <= 0)
                    return brush1;
                // Example with parameter 3: current 3 gives brush2, while current 2 or 4 falls
                // through to brush1, so only the matching step's text is darkened.
                if (iCurrent == iReach)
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
