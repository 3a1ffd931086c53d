/*
 * Decides the visibility of two reservation buttons from an app state. Parameter "Get" shows its
 * button in every state except Reserve and Reserved, and "Cancel" shows its button only in
 * Reserved. In Reserve both buttons are collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameUser.Converter
{
    public class AppStateToReserveButtonConverter : IValueConverter
    {
        private static readonly Lazy<AppStateToReserveButtonConverter> Lazy = new Lazy<AppStateToReserveButtonConverter>(
            () =>
            {
                return new AppStateToReserveButtonConverter();
            });

        public static AppStateToReserveButtonConverter Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null && Enum.TryParse(value.ToString(), out AppStateEnum appState))
                {
                    string type = parameter.ToString();
                    if (type.Equals("Get"))
                    {
                        // For example, Downloading shows Get and hides Cancel, while Reserved
                        // hides Get and shows Cancel.
                        if (appState != AppStateEnum.Reserve && appState != AppStateEnum.Reserved)
                        {
                            return Visibility.Visible;
                        }
                        return Visibility.Collapsed;
                    }
                    else if (type.Equals("Cancel"))
                    {
                        if (appState == AppStateEnum.Reserved)
                        {
                            return Visibility.Visible;
                        }
                        return Visibility.Collapsed;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            // Unlike the other converters, this one falls back to Collapsed rather than null. Null
            // input, an unparsable state, an unknown parameter or an exception therefore hides the
            // button.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Only source-to-target conversion is used; ConvertBack always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
