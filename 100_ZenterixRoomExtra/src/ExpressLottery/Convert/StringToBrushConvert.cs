/*
 * Parses a colour string into a SolidColorBrush through BrushConverter. Null, empty or unparsable
 * strings fall back to a dark grey default brush held in a static field.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    public class StringToBrushConvert : IValueConverter
    {
        /// <summary>
        /// Static, yet reset by every constructor call, so each new instance replaces the shared
        /// default with a new brush of the same colour.
        /// </summary>
        private static SolidColorBrush defaultBrush;
        public StringToBrushConvert()
        {
            try
            {
                defaultBrush = new SolidColorBrush(Color.FromArgb(255, 52, 52, 52));
            }
            catch (Exception)
            {
            }
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    string sconvert = value.ToString();
                    // An empty string skips parsing and returns the default brush.
                    if (sconvert.Length > 0)
                    {
                        BrushConverter bc = new BrushConverter();
                        SolidColorBrush go = new SolidColorBrush();

                        // Example: "#FF0000" yields a red brush; an unparsable string throws and
                        // the catch returns the default; a result that is not a SolidColorBrush
                        // becomes null, not the default.
                        return bc.ConvertFromString(sconvert) as SolidColorBrush;
                    }
                }
            }
            catch (Exception)
            {
            }
            return defaultBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
