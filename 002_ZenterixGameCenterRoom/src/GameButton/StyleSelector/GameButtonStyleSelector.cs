/*
 * Chooses a button style for a WPF multi-binding from a style version and an app state. Convert
 * parses the version from values[0] and the state from values[1], both via ToString, then passes
 * the state to one of three single-value selectors; any other outcome yields null.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenterix.GameCenterRoom.Model;

namespace Zenterix.GameCenterRoom.GameButton.StyleSelector
{
    public class GameButtonStyleSelector : IMultiValueConverter
    {
        public AppStateToButtonStyleSelectorV1 ButtonStyleV1 {
            get;set;
        }

        public AppStateToButtonStyleSelectorV2 ButtonStyleV2
        {
            get; set;
        }

        public AppStateToButtonStyleSelectorV1 ButtonStyleV3
        {
            get; set;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length > 1)
                {
                    int styleVerion = 0;
                    int.TryParse(values[0].ToString(), out styleVerion);
                    AppStateEnum appStateEnum = AppStateEnum.Downloaded;
                    // If parsing fails, TryParse overwrites appStateEnum with the enum's default
                    // value instead of keeping Downloaded.
                    Enum.TryParse<AppStateEnum>(values[1].ToString(), out appStateEnum);
                    // Version 1 uses ButtonStyleV2 and version 2 uses ButtonStyleV1, so
                    // {"2","Downloaded"} goes to ButtonStyleV1. Any other number, or version text
                    // that fails to parse and becomes 0, returns null.
                    if (styleVerion == 1)
                    {
                        return ButtonStyleV2.Convert(appStateEnum, null, null, null);
                    }
                    else if (styleVerion == 2)
                    {
                        return ButtonStyleV1.Convert(appStateEnum, null, null, null);
                    }
                    else if (styleVerion == 3)
                    {
                        return ButtonStyleV3.Convert(appStateEnum, null, null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches null inputs or an unset selector property, logs the message and returns
                // null.
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
