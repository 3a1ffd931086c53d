/*
 * Formats a GuildInfo's member count against its quota as one display string. It returns an empty
 * string for null, for any object that is not a GuildInfo, or when an exception is caught.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildInfoToUerCount : IValueConverter
    {
        private static readonly Lazy<GuildInfoToUerCount> Lazy = new Lazy<GuildInfoToUerCount>(() => { return new GuildInfoToUerCount(); });

        public static GuildInfoToUerCount Instance
        {
            get { return Lazy.Value; }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                GuildInfo gi = value as GuildInfo;
                if(gi == null)
                {
                    return "";
                }

                // The current count comes first and the quota second, so iUserNum 12 with
                // iUserNumQuota 50 gives "12/50".
                return string.Format("{0}/{1}",gi.iUserNum,gi.iUserNumQuota);
            }
            catch { }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
