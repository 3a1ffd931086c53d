using System;
using System.Collections;
using System.Windows;

namespace Zenterix.CloudGame.Converter
{
    /// <summary>
    /// The Converter for IEnumerable to visible state
    /// [ parameter ] => 
    /// if parameter is "-" , return 'IEnumerable Count == 0 ,Visible“
    /// default, return 'IEnumerable Count > 0 ,Visible“
    /// </summary>
    class CollectionToVisible : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>object.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True means the list has items; parameter "-" inverts this so an empty list is the
            // visible one.
            bool status = ParseValue(value);
            if (!ParseParam(parameter))
            {
                status = !status;
            }

            return status ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Parses the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Boolean.</returns>
        private static bool ParseValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            // Only generic IList values count; arrays and other collections read as empty.
            if (!(value is IList list))
            {
                return false;
            }

            // Arrays implement IList but are not generic types, so they read as empty here.
            if (!value.GetType().IsGenericType)
            {
                return false;
            }

            return list.Count > 0;
        }

        /// <summary>
        /// Any parameter other than the exact string "-", including null, keeps the normal sense.
        /// </summary>
        private static bool ParseParam(object parameter)
        {
            if (parameter is string value)
            {
                if (value == "-")
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>System.Object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
