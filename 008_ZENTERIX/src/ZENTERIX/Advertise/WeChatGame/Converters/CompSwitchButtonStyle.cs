/*
 * A multi-value converter that returns one of two resources depending on a switch state. values[0]
 * must be the FrameworkElement to search from, and values[1] is parsed as a bool. The converter
 * parameter holds two comma-separated resource keys: the first is used when the switch is on and
 * the second when it is off. A single shared instance is exposed through Instance, and ConvertBack
 * returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Advertise.WeChatGame.Converters
{
    public class CompSwitchButtonStyle : IMultiValueConverter
    {
        public static CompSwitchButtonStyle Instance { get { return Lazy.Value; } }

        private static readonly Lazy<CompSwitchButtonStyle> Lazy
            = new Lazy<CompSwitchButtonStyle>(() => { return new CompSwitchButtonStyle(); });

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length == 0 || parameter == null)
                {
                    return null;
                }

                var resourceKeys = parameter.ToString()?.Split(",");
                if (resourceKeys == null || resourceKeys.Length < 2)
                {
                    return null;
                }
                FrameworkElement element = (FrameworkElement)values[0];
                // Text that does not parse, such as "abc", leaves switchOn false, so the second
                // key is used; "True" selects the first key.
                bool.TryParse(values[1].ToString(), out bool switchOn);
                if (switchOn)
                {
                    return element.TryFindResource(resourceKeys[0]);
                }
                return element.TryFindResource(resourceKeys[1]);
            }
            catch
            {
                // Reached when values[0] is not a FrameworkElement or values[1] is null; the
                // binding then gets null instead of an exception.
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
