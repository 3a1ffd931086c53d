/*
 * Drives a download progress bar from an app state, with the converter parameter selecting the
 * output: "Visibility" shows the bar only while downloading or paused, and "Foreground" picks a
 * grey brush for paused and a blue one otherwise. Null or unparsable input, an unknown parameter
 * or an exception returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameUser.Converter
{
    public class AppStateToProgressBarConverter : IValueConverter
    {
        private static readonly Lazy<AppStateToProgressBarConverter> Lazy = new Lazy<AppStateToProgressBarConverter>(
            () =>
            {
                return new AppStateToProgressBarConverter();
            });

        public static AppStateToProgressBarConverter Instance => Lazy.Value;

        /// <summary>
        /// These are shared static brushes. Every state except Paused gets the normal one,
        /// including states where the bar is collapsed.
        /// </summary>
        private static SolidColorBrush _normalForeground = new SolidColorBrush(Color.FromRgb(0x29, 0x69, 0xff));
        private static SolidColorBrush _pausedForeground = new SolidColorBrush(Color.FromRgb(0x94, 0x99, 0xa0));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The value is matched through its string form, so the enum itself is accepted,
                // and so is its name or number as text.
                if (value != null && parameter != null && Enum.TryParse(value.ToString(), out AppStateEnum appState))
                {
                    string type = parameter.ToString();
                    if (type.Equals("Visibility"))
                    {
                        if (appState == AppStateEnum.Downloading || appState == AppStateEnum.Paused)
                        {
                            return Visibility.Visible;
                        }
                        return Visibility.Collapsed;
                    }
                    else if (type.Equals("Foreground"))
                    {
                        if (appState == AppStateEnum.Paused)
                        {
                            return _pausedForeground;
                        }
                        return _normalForeground;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            // This is reached on every failed check and after a logged exception.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
