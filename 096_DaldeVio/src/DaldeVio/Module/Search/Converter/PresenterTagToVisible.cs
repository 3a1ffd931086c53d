/*
 * Visibility converter for a profile tag: a non-empty sTagName gives Visible and an empty one
 * gives Collapsed. A null or non-tag value is Collapsed whatever the parameter is, and exceptions
 * are logged and also give Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace DaldeVio.Module.Search.Converter
{
    class PresenterTagToVisible : IValueConverter
    {
        private static readonly Lazy<PresenterTagToVisible> Lazy = new Lazy<PresenterTagToVisible>(() => new PresenterTagToVisible());
        public static PresenterTagToVisible Instance => Lazy.Value;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                ZENTERIX.MSProfileTag? tag = null;
                if (value != null)
                {
                    tag = value as ZENTERIX.MSProfileTag;
                }
                if (tag == null)
                {
                    return Visibility.Collapsed;
                }
                // Any non-null ConverterParameter, even the string "false", inverts the result, so
                // a second element can be shown only when the tag name is empty.
                if (parameter == null)
                {
                    return tag.sTagName.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    return tag.sTagName.Length > 0 ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return Visibility.Collapsed;
        }
        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
