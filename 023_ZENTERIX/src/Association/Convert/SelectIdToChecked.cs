/*
 * Multi-binding converter that checks an item when two bound ids match. values[0] is the selected
 * id and values[1] is the current item's id, and both are converted to long before the comparison.
 * Fewer than two values, a null in either slot, or a value Convert.ToInt64 cannot handle gives
 * false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class SelectIdToChecked : IMultiValueConverter
    {
        public static SelectIdToChecked Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<SelectIdToChecked> Lazy =
        new Lazy<SelectIdToChecked>(() => new SelectIdToChecked());

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null array throws on Length, and the catch returns false.
                if (values.Length < 2)
                {
                    return false;
                }
                if (values[0] == null)
                {
                    return false;
                }
                if (values[1] == null)
                {
                    return false;
                }
                // Convert.ToInt64 accepts numbers and numeric strings, so a selected id of "42"
                // matches an item id of 42L; DependencyProperty.UnsetValue is not IConvertible, so
                // it throws here and ends in false.
                long selectId = System.Convert.ToInt64(values[0]);
                long currentId = System.Convert.ToInt64(values[1]);

                if (selectId == currentId)
                {
                    return true;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
