/*
 * Converts a GuildInfo into a Visibility that is Visible only for the owner of a guild of the
 * GUILD_TYPE_NEW type. It is Collapsed for null, non-GuildInfo values, caught exceptions and every
 * other type or role combination.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildInfoToVisibility : IValueConverter
    {
        private static readonly Lazy<GuildInfoToVisibility> Lazy = new Lazy<GuildInfoToVisibility>(() => { return new GuildInfoToVisibility(); });

        public static GuildInfoToVisibility Instance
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

                GuildInfo gi = value as GuildInfo;
                if(gi == null)
                {
                    return Visibility.Collapsed;
                }

                // This is the same owner test as GuildInfoToEnable but on the other guild type.
                // For an owner, exactly one of the two is true when iType is platinum or new, and
                // neither is true for any other type.
                if (gi.iType == (int)GuildType.GUILD_TYPE_NEW &&
                    gi.iRoleTypeNew == (int)GuildRole.GUILD_USER_OWNER)
                {
                    return Visibility.Visible;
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
