/*
 * Converts a guild type code into a boolean that is true for the platinum type. When a converter
 * parameter is given, it is instead true for every type other than platinum. Null input and caught
 * exceptions give false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildTypeToOrangeState : IValueConverter
    {
        private static readonly Lazy<GuildTypeToOrangeState> Lazy = new Lazy<GuildTypeToOrangeState>(() => { return new GuildTypeToOrangeState(); });

        public static GuildTypeToOrangeState Instance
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

                int data;
                int.TryParse(value.ToString(), out data);
                // Unparsable values become 0, so with a parameter they count as non-platinum and
                // yield true, unless 0 is itself the platinum code.
                if (parameter == null)
                {
                    return data == (int)GuildType.GUILD_TYPE_PLATINUM;
                }
                else
                {
                    return data != (int)GuildType.GUILD_TYPE_PLATINUM;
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
