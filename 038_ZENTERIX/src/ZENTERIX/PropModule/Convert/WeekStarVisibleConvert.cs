/*
 * Turns a bound id into a WPF Visibility: Visible when the week-star view model reports the id,
 * and Collapsed for null, unparseable or failing input. One shared instance comes from a lazy
 * singleton, and ConvertBack returns null.
 */
namespace Zenterix.PropModule.Convert
{
    public class WeekStarVisibleConvert : System.Windows.Data.IValueConverter
    {
        private static readonly System.Lazy<WeekStarVisibleConvert> Lazy =
            new System.Lazy<WeekStarVisibleConvert>(() => new WeekStarVisibleConvert());

        public static WeekStarVisibleConvert Instance
        {
            get { return Lazy.Value; }
        }

        public object Convert(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // The text must parse as an int. "12" gives 12, while "abc" or a number too
                    // large for int throws; the empty catch then leads to Collapsed.
                    int pid = int.Parse(value.ToString());
                    var isweekstar = Module.WeekStar.ViewModel.WeekStarViewModel.Instance.IsWeekStar(pid);
                    var visibleValue = isweekstar
                        ? System.Windows.Visibility.Visible
                        : System.Windows.Visibility.Collapsed;
                    return visibleValue;
                }
            }
            catch (System.Exception)
            {

            }

            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
