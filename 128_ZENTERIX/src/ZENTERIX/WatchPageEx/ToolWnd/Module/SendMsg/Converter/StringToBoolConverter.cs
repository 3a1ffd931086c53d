/*
 * WPF value converter that reports whether a bound value's text is non-blank, or blank when the
 * parameter is "-".
 */
using System;
using System.Windows.Data;

namespace Zenterix.WatchPageEx.ToolWnd.Module.SendMsg.Converter
{
    public class StringToBoolConverter :IValueConverter
    {
        private static readonly Lazy<StringToBoolConverter> LazyInstance = new Lazy<StringToBoolConverter>(() => new StringToBoolConverter());

        public static StringToBoolConverter Instance => LazyInstance.Value;

        /// <summary>
        /// Example: "abc" gives true and "  " gives false; with parameter "-" those results flip.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    if (parameter != null && parameter.ToString() == "-")
                    {
                        return string.IsNullOrWhiteSpace(value.ToString());
                    }
                    else
                    {
                        return !string.IsNullOrWhiteSpace(value.ToString());
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError("StringToVisibilityConverter Convert Exception: " + e.Message);
            }

            // Reached for a null value or after a logged exception, so both count as true whatever
            // the parameter.
            return true;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
       
    }
}
