/*
 * Converts a guild type code into a Visibility. It is Visible only for the platinum type, or, with
 * any converter parameter, Visible for every non-platinum type. A null value or a caught exception
 * gives Collapsed in both modes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildTypeToVisibility : IValueConverter
    {
        private static readonly Lazy<GuildTypeToVisibility> Lazy = new Lazy<GuildTypeToVisibility>(() => { return new GuildTypeToVisibility(); });

        public static GuildTypeToVisibility Instance
        {
            get { return Lazy.Value; }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Collapsed;
                }

                int data;
                int.TryParse(value.ToString(), out data);

                // Only whether the parameter is null matters, never its content, so a parameter
                // such as "False" still inverts the result. Unparsable text becomes 0 before the
                // comparison.
                if (parameter == null)
                {
                    return data == (int)GuildType.GUILD_TYPE_PLATINUM ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    return data == (int)GuildType.GUILD_TYPE_PLATINUM ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            catch { }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
