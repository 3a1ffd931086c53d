/*
 * Formats a number for display, returning an empty string for null, unset or unparsable input. A
 * value whose rounded integer has five or more characters is shown in units of ten thousand, with
 * one decimal and a 万 suffix; smaller values are returned as the plain invariant-culture number.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DaldeVio.Module.Welfare.Converter;

public class LongToStringText : IValueConverter
{
    private static readonly Lazy<LongToStringText> Lazy = new Lazy<LongToStringText>(() => new LongToStringText());

    public static LongToStringText Instance => Lazy.Value;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            if (value == null || value == DependencyProperty.UnsetValue)
                return "";

            if (!double.TryParse(value.ToString(), out double numberValue))
                return "";

            var longNumber = (long)Math.Round(numberValue);
            // For example, 12345 has five digits, and 1.2345 rounds to 1.2, giving "1.2万". By
            // contrast, 1234.5 rounds to 1234, which has four digits, so "1234.5" is returned
            // unrounded.
            if (longNumber.ToString().Length >= 5)
                return (Math.Round(longNumber / (double)10000, 1).ToString(CultureInfo.InvariantCulture) + "万");
            return numberValue.ToString(CultureInfo.InvariantCulture);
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
