/*
 * Multi-binding converter that decides a tab element's visibility from the tab's game id, the
 * current game id and an optional flag. A true flag always collapses the element. The "-"
 * parameter shows the element only on tabs that do not match.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DaldeVio.Converter
{
    public class TabVisibilityConverter : IMultiValueConverter
    {
        private static readonly Lazy<TabVisibilityConverter> LazyInstance = new Lazy<TabVisibilityConverter>();

        public static TabVisibilityConverter Instance => LazyInstance.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values != null && values.Length > 0)
                {
                    int.TryParse(values[0].ToString(), out var gameId);
                    int.TryParse(values[1].ToString(), out var curGameId);
                    // The flag is read only when a third binding value is supplied, and a missing
                    // or unparsable value counts as false.
                    var blongNavi = false;
                    if (values.Length > 2)
                    {
                        bool.TryParse(values[2].ToString(), out blongNavi);
                    }
                    if (blongNavi)
                    {
                        return Visibility.Collapsed;
                    }
                    if (parameter != null && parameter.ToString() == "-")
                    {
                        // With "-", for example ids 5 and 5 give Collapsed, while 5 and 7 give
                        // Visible.
                        return curGameId == gameId ? Visibility.Collapsed : Visibility.Visible;
                    }
                    return curGameId != gameId ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            // Null or empty input, or a logged exception, hides the element by default.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
