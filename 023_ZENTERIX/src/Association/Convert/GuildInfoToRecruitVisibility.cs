/*
 * Converts a GuildInfo into a Visibility for recruit-related elements. It is Visible only when the
 * guild is platinum and its iRecruitState equals 1, and Collapsed for null, for a non-GuildInfo
 * value, for every other state and when an exception is caught.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildInfoToRecruitVisibility : IValueConverter
    {
        private static readonly Lazy<GuildInfoToRecruitVisibility> Lazy = new Lazy<GuildInfoToRecruitVisibility>(() => { return new GuildInfoToRecruitVisibility(); });

        public static GuildInfoToRecruitVisibility Instance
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
                if (gi == null)
                {
                    return Visibility.Collapsed;
                }

                // Only the exact value 1 counts here. Any other iRecruitState, even on a platinum
                // guild, reaches the Collapsed return.
                if (gi.iType == (int)GuildType.GUILD_TYPE_PLATINUM &&
                    gi.iRecruitState == 1)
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
