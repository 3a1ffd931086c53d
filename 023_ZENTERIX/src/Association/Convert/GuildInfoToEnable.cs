/*
 * Converts a GuildInfo into a boolean for enabling a control. The result is true only for a
 * platinum guild whose current user role is owner, and false for null, for any other object type,
 * or when an exception is caught.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildInfoToEnable : IValueConverter
    {
        private static readonly Lazy<GuildInfoToEnable> Lazy = new Lazy<GuildInfoToEnable>(() => { return new GuildInfoToEnable(); });

        public static GuildInfoToEnable Instance
        {
            get { return Lazy.Value; }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return false;
                }

                GuildInfo gi = value as GuildInfo;
                if(gi == null)
                {
                    return false;
                }

                // Both conditions must hold. An owner of a non-platinum guild, or a non-owner in a
                // platinum guild, gets false from the fall-through return below.
                if (gi.iType == (int)GuildType.GUILD_TYPE_PLATINUM &&
                    gi.iRoleTypeNew == (int)GuildRole.GUILD_USER_OWNER)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
