/*
 * Chooses a foreground brush. The orange highlight is returned when values[0] parses to 1 and the
 * text of values[1] equals the text of values[2]. Otherwise the result is the dark grey normal
 * brush. Both brushes are static, so every binding that uses this converter shares the same two
 * brush objects.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.Association.Convert
{
    public class VipListModelToForeground : IMultiValueConverter
    {
        public static VipListModelToForeground Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<VipListModelToForeground> Lazy =
        new Lazy<VipListModelToForeground>(() => new VipListModelToForeground());

        private static SolidColorBrush NorBrush = new SolidColorBrush(Color.FromRgb(68, 68, 68));
        private static SolidColorBrush HighLightBrush = new SolidColorBrush(Color.FromRgb(255, 137, 0));
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null array or a null among the first three values gives the normal brush; an
                // array shorter than three throws IndexOutOfRangeException, and the catch also
                // turns that into the normal brush.
                if (values == null || values[0] == null ||
                    values[1] == null || values[2] == null)
                {
                    return NorBrush;
                }
                int processTag = 0;
                int.TryParse(values[0].ToString(), out processTag);
                // Values are compared by their ToString text, so 100 and "100" count as equal;
                // values[0] given as "1" or as 1 both parse to 1.
                if (processTag == 1 && values[1].ToString() == values[2].ToString())
                {
                    return HighLightBrush;
                }
            }
            catch { }
            return NorBrush;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
