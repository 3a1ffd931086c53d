/*
 * Maps a list item to Visibility for bindings. An AssoItem with a non-empty nick gives Visible;
 * anything else, including null or the trailing empty item, gives Collapsed. A converter parameter
 * whose text is "-" inverts the result. One lazily created instance is shared, and ConvertBack
 * returns null, so conversion is one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.WatchPageEx.Association.Converter
{
    /// <summary>
    /// AssoItemToVisibilityConvert
    /// </summary>
    internal class AssoItemToVisibilityConvert : IValueConverter
    {
        private static readonly Lazy<AssoItemToVisibilityConvert> lazy = new Lazy<AssoItemToVisibilityConvert>(() => new AssoItemToVisibilityConvert());
        public static AssoItemToVisibilityConvert Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            AssoItem assoItem = value as AssoItem;
            return GetVisibility((assoItem != null && !string.IsNullOrEmpty(assoItem.sNick)), ((parameter != null) && (parameter.ToString() == "-")));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        private static Visibility GetVisibility(bool bItemValid, bool bInverseResult)
        {
            bItemValid = bInverseResult ? !bItemValid : bItemValid;
            return bItemValid ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
