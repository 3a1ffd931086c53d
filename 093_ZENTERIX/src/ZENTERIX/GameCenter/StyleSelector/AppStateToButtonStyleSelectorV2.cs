/*
 * Converts an app state into one of three WPF styles for binding. Idle, finished, error and
 * running states give ButtonStyleV1, downloading gives ButtonStyleV2, and busy states such as
 * installing or launching give ButtonStyleV3.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.StyleSelector
{
    public class AppStateToButtonStyleSelectorV2: IValueConverter
    {
        #region Public 属性

        public System.Windows.Style ButtonStyleV1 { get; set; }
        public System.Windows.Style ButtonStyleV2 { get; set; }
        public System.Windows.Style ButtonStyleV3 { get; set; }

        #endregion

        #region Implements of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return null;
                AppStateEnum state;
                // Parsing goes through ToString, so an enum value, its name or a numeric string
                // all work. An unparsable value leaves state at the enum's zero value, which is
                // then matched like any other. A number defined by no member parses successfully,
                // falls to default and returns null.
                Enum.TryParse(value.ToString(), out state);
                switch (state)
                {
                    case AppStateEnum.None:
                    case AppStateEnum.Paused:
                    case AppStateEnum.Downloaded:
                    case AppStateEnum.DownloadError:
                    case AppStateEnum.InstallError:
                    case AppStateEnum.Installed:
                    case AppStateEnum.Running:
                    case AppStateEnum.NeedUpdate:
                    case AppStateEnum.Reserve:
                        return ButtonStyleV1;

                    case AppStateEnum.Downloading:
                        return ButtonStyleV2;

                    case AppStateEnum.Installing:
                    case AppStateEnum.Launching:
                    case AppStateEnum.Uninstalling:
                    case AppStateEnum.Reserved:
                        return ButtonStyleV3;

                    // Any state not listed returns null, as do exceptions, which are logged.
                    default:
                        return null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// One-way only: converting back always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
