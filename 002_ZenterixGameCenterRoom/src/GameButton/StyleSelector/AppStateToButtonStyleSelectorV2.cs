using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenterix.GameCenterRoom.Model;

namespace Zenterix.GameCenterRoom.GameButton.StyleSelector
{
    /// <summary>
    /// The app state's button style: idle, done, error and running states take the first, a
    /// download the second, busy or reserved states the third (as the game center's own selector).
    /// </summary>
    public class AppStateToButtonStyleSelectorV2 : IValueConverter
    {
        public Style ButtonStyleV1 { get; set; }
        public Style ButtonStyleV2 { get; set; }
        public Style ButtonStyleV3 { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            AppStateEnum state;
            Enum.TryParse(value.ToString(), out state);
            switch (state)
            {
                case AppStateEnum.Downloading:
                    return ButtonStyleV2;
                case AppStateEnum.Installing:
                case AppStateEnum.Launching:
                case AppStateEnum.Uninstalling:
                case AppStateEnum.Reserved:
                    return ButtonStyleV3;
                default:
                    return ButtonStyleV1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>The code gives no other mapping for the first style version.</summary>
    public class AppStateToButtonStyleSelectorV1 : AppStateToButtonStyleSelectorV2
    {
    }
}
