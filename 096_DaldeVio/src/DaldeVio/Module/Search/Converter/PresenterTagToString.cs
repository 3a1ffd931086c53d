/*
 * One-way converter that shows a profile tag's name. The bound value is cast with as to
 * ZENTERIX.MSProfileTag and its sTagName is returned. Null or any other type yields an empty
 * string, and exceptions are logged and also give an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace DaldeVio.Module.Search.Converter
{
    class PresenterTagToString : IValueConverter
    {
        private static readonly Lazy<PresenterTagToString> Lazy = new Lazy<PresenterTagToString>(() => new PresenterTagToString());
        public static PresenterTagToString Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                ZENTERIX.MSProfileTag? tag = null;
                if (value != null)
                {
                    // A value of another type becomes null here rather than throwing.
                    tag = value as ZENTERIX.MSProfileTag;
                }
                if (tag == null)
                {
                    return "";
                }
                return tag.sTagName;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }
        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
