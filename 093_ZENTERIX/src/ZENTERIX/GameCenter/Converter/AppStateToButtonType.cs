/*
 * Picks the visual ButtonType for a game button from an app state. Only the Downloading state
 * gives ButtonType.download; every other parsed state gives ButtonType.normal.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameButton.UI;

namespace Zenterix.GameCenter.Converter
{
    public class AppStateToButtonType : IValueConverter
    {
        private static readonly Lazy<AppStateToButtonType> Lazy = 
            new Lazy<AppStateToButtonType>(() => new AppStateToButtonType());
        public static AppStateToButtonType Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value, and any exception, give an empty string, so in those cases the
                // target receives a string rather than a ButtonType.
                if (value == null) return "";
                var _val = AppStateEnum.None;
                Enum.TryParse(value.ToString(), out _val);
                if( _val == AppStateEnum.Downloading )
                    return ButtonType.download;
                return ButtonType.normal;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
