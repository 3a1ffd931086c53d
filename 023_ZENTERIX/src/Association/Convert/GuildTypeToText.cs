/*
 * Maps a guild type code to a display label. The platinum type gets the platinum guild text and
 * GUILD_TYPE_NEW gets the ordinary guild text. Null, unparsable values, other codes and caught
 * exceptions all get the "other" text.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildTypeToText : IValueConverter
    {
        private static readonly Lazy<GuildTypeToText> Lazy = new Lazy<GuildTypeToText>(() => { return new GuildTypeToText(); });

        public static GuildTypeToText Instance
        {
            get { return Lazy.Value; }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "其他";
                }

                int data;
                int.TryParse(value.ToString(),out data);

                // Codes are compared after the value's text is parsed as int, so any code outside
                // these two falls through to the shared "other" return at the end.
                if(data == (int)GuildType.GUILD_TYPE_PLATINUM)
                {
                    return "白金公会";
                }
                else if(data == (int)GuildType.GUILD_TYPE_NEW)
                {
                    return "普通公会";
                }
            }
            catch { }

            return "其他";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
