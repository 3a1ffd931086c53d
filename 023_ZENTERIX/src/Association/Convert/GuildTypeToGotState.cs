/*
 * Converts a guild type code into a boolean state flag. Without a parameter it is true only for
 * the platinum type; null values and caught exceptions give false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using ZENTERIX;

namespace Zenterix.Association.Convert
{
    public class GuildTypeToGotState : IValueConverter
    {
        private static readonly Lazy<GuildTypeToGotState> Lazy = new Lazy<GuildTypeToGotState>(() => { return new GuildTypeToGotState(); });

        public static GuildTypeToGotState Instance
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
                // With any non-null parameter the parsed type is ignored, and the result is true
                // for every non-null value, including text that does not parse.
                if (parameter == null)
                {
                    return data == (int)GuildType.GUILD_TYPE_PLATINUM;
                }
                else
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
