/*
 * Shows a gender icon only when the bound gender code is 0 or 1, the same two codes
 * IntToGenderImage turns into images. Null, other numbers and values that will not parse give
 * Hidden, and parse failures are logged through LogHelper rather than thrown.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class IntToGenderImageVisibility : IValueConverter
    {
        public static IntToGenderImageVisibility Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<IntToGenderImageVisibility> Lazy =
        new Lazy<IntToGenderImageVisibility>(() => new IntToGenderImageVisibility());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    // Hidden rather than Collapsed keeps the icon's layout space reserved.
                    return Visibility.Hidden;
                }
                int gender = System.Convert.ToInt32(value.ToString());
                if (gender == 0 || gender == 1)
                {
                    return Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
            return Visibility.Hidden;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
