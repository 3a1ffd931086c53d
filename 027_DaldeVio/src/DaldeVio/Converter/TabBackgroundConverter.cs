/*
 * Multi-binding converter that turns a tab's game id and the current game id into a background
 * brush. A faint white fill (alpha 20) marks the matching tab, and every other outcome gives a
 * transparent brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DaldeVio.Converter
{
    public class TabBackgroundConverter : IMultiValueConverter
    {
        private static readonly Lazy<TabBackgroundConverter> LazyInstance = new Lazy<TabBackgroundConverter>();

        public static TabBackgroundConverter Instance => LazyInstance.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values != null && values.Length > 0)
                {
                    // TryParse leaves 0 on failure, so two unparsable values compare equal and get
                    // the highlight.
                    int.TryParse(values[0].ToString(), out var gameId);
                    int.TryParse(values[1].ToString(), out var curGameId);
                    // With the "-" parameter the highlight is still chosen when the ids match, as
                    // in the default branch.
                    if (parameter != null && parameter.ToString() == "-")
                    {
                        return curGameId == gameId ? new SolidColorBrush(Color.FromArgb(20, 255, 255, 255)) : new SolidColorBrush(Colors.Transparent);
                    }
                    return curGameId != gameId ? new SolidColorBrush(Colors.Transparent) :
                        new SolidColorBrush(Color.FromArgb(20, 255, 255, 255));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            // This is reached when values is null or empty, or after an exception has been logged.
            return new SolidColorBrush(Colors.Transparent);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
