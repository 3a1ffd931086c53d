/*
 * Maps an AppStateEnum value plus a button name given as the converter parameter to Visible or
 * Collapsed, so one converter can drive the visibility of every action button for a game. Convert
 * parses the state and picks a branch by the exact parameter text. It returns Visible only for the
 * states that branch lists. Everything else ends in Collapsed, including parse failures, unknown
 * button names and thrown exceptions. ConvertBack does no reverse mapping.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameUser.Converter
{
    public class AppStateToButtonVisibilityConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Shared instance built on the first read of Instance; Lazy&lt;T&gt; in its default mode
        /// creates it only once, even when several threads read it at the same moment.
        /// </summary>
        private static readonly Lazy<AppStateToButtonVisibilityConverter> Lazy = new Lazy<AppStateToButtonVisibilityConverter>(
            () =>
            {
                return new AppStateToButtonVisibilityConverter()
;
            });


        /// <summary>
        /// AppStateEnum to ButtonVisibility
        /// </summary>
        public static AppStateToButtonVisibilityConverter Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        /// <summary>
        /// Several buttons can be visible for the same state. For example, Paused shows both
        /// Continue and Delete, and Running shows Launch and Uninstall. NeedUpdate shows Uninstall
        /// and Update but not Launch.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Calling ToString and then TryParse accepts either an AppStateEnum value or a
                // string holding its name; a null value or null parameter skips straight to the
                // Collapsed fallback.
                if (value != null && parameter != null && Enum.TryParse(value.ToString(), out AppStateEnum appState))
                {
                    var buttonType = parameter.ToString();
                    // Button names are compared case-sensitively, so a parameter of "pause"
                    // matches no branch and yields Collapsed.
                    if (buttonType == "Pause")
                    {
                        if (appState == AppStateEnum.Downloading)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Continue")
                    {
                        if (appState == AppStateEnum.Paused)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Install")
                    {
                        if (appState == AppStateEnum.Downloaded)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Retry")
                    {
                        // Both error states share the Retry button, and they also make Delete
                        // visible below.
                        if (appState == AppStateEnum.DownloadError || appState == AppStateEnum.InstallError)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Delete")
                    {
                        // Delete covers the states from an active download up to a finished but
                        // not installed one; Installed, Running and NeedUpdate use Uninstall
                        // instead.
                        if (appState == AppStateEnum.Downloading || appState == AppStateEnum.Paused || appState == AppStateEnum.DownloadError || appState == AppStateEnum.InstallError || appState == AppStateEnum.Downloaded)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Uninstall")
                    {
                        if (appState == AppStateEnum.Installed || appState == AppStateEnum.Running || appState == AppStateEnum.NeedUpdate)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Launch")
                    {
                        if (appState == AppStateEnum.Installed || appState == AppStateEnum.Running)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Launching")
                    {
                        if (appState == AppStateEnum.Launching)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Uninstalling")
                    {
                        if (appState == AppStateEnum.Uninstalling)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    else if (buttonType == "Update")
                    {
                        if (appState == AppStateEnum.NeedUpdate)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; control then falls through to the Collapsed return.
                LogHelper.LogError(e.Message);
            }
            
            // Reached when no branch returned, so an unrecognised button name hides the button
            // rather than showing it.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Returns null for any input, so no state is written back from the view.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
