/*
 * Turns a guild role code into a Visibility. With no parameter the element is shown only for the
 * owner role; when any converter parameter is supplied, it is shown for every role except owner.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildRoleToVisibility : IValueConverter
    {
        private static readonly Lazy<GuildRoleToVisibility> Lazy = new Lazy<GuildRoleToVisibility>(() => { return new GuildRoleToVisibility(); });

        public static GuildRoleToVisibility Instance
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
                // The value is read through its text form, so an int or a numeric string both
                // work. Text that fails to parse becomes 0 and is then compared with the owner
                // code like any other number.
                int.TryParse(value.ToString(),out data);

                if (parameter == null)
                {
                    return data == (int)GuildRole.GUILD_USER_OWNER ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    return data == (int)GuildRole.GUILD_USER_OWNER ? Visibility.Collapsed : Visibility.Visible;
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
