using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Login.Convert
{
    /// <summary>
    /// Enables the login button once the code the server asks for is typed: values are the picture
    /// code, the mobile token and UIStrategy (1 picture code, 2 mobile token, else nothing asked).
    /// </summary>
    public class UIStrategyToLoginBtnEnable : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 3 || !(values[2] is int))
            {
                return true;
            }

            switch ((int)values[2])
            {
                case 1:
                    return !string.IsNullOrEmpty(values[0] as string);
                case 2:
                    return !string.IsNullOrEmpty(values[1] as string);
                default:
                    return true;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
