/*
 * WPF binding converter for a countdown button label. A positive count gives "重新获取(n)". Zero,
 * negative, null or unparsable input all fall back to "获取验证码". ConvertBack returns null, so it
 * only works one way.
 */
using System.Globalization;
using System.Windows.Data;

namespace BelvaTra.LoginAgent.Converters
{
    internal class CountDownToText : IValueConverter
	{
		public static CountDownToText	Instance = new CountDownToText();
		object? IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (value != null)
					return (int.Parse(value.ToString()) > 0 ? ("重新获取(" + value.ToString() + ")") : "获取验证码");
			}
			catch { }
			return "获取验证码";
		}

		object? IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
