/*
 * Multi-value converter that maps two bound values to a visibility: Visible when the second value
 * parses below 3, or else when the first parses above 150, and Collapsed otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ChatView.Converter
{
    public class ShowNobelOpenConvert : IMultiValueConverter
    {
        /// <summary>
        /// One shared instance, created on first read of Instance.
        /// </summary>
        private static Lazy<ShowNobelOpenConvert> lazyInstance = new Lazy<ShowNobelOpenConvert>(() =>
        {
            return new ShowNobelOpenConvert();
        });

        public static ShowNobelOpenConvert Instance { get { return lazyInstance.Value; } }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int iuid = 0;
                // A value that fails to parse stays 0; for the second value that gives 0 < 3, so
                // Visible.
                int.TryParse(values[0].ToString(), out iuid);
                int iNobelLv = 0;
                int.TryParse(values[1].ToString(), out iNobelLv);

                // Example: second value 2 shows whatever the first is; second value 5 shows for
                // 151 but not for 150.
                if (iNobelLv < 3)
                {
                    return Visibility.Visible;
                }
                else if (iuid > 150)
                {
                    return Visibility.Visible;
                }

            }
            catch
            {
            }
            // Also reached when a null or missing value throws and the exception is swallowed.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
