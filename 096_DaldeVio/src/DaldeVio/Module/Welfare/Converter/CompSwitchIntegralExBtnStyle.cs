/*
 * Picks one of two resources by a flag. The converter parameter holds two comma-separated resource
 * keys, and the first bound value is the element whose resource lookup is used. The second value
 * is parsed as a bool to choose between the keys, and any failure is logged and yields null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DaldeVio.Module.Welfare.Converter;

public class CompSwitchIntegralExBtnStyle : IMultiValueConverter
{
    /// <summary>
    /// A single shared instance is created on first access and exposed through Instance.
    /// </summary>
    private static readonly Lazy<CompSwitchIntegralExBtnStyle> Lazy = new Lazy<CompSwitchIntegralExBtnStyle>(() => new CompSwitchIntegralExBtnStyle());
    public static CompSwitchIntegralExBtnStyle Instance => Lazy.Value;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            if (values == null || values.Length == 0 || parameter == null)
                return null;

            var strResource = parameter.ToString()?.Split(",");
            if (strResource is not { Length: >= 2 })
                return null;

            FrameworkElement targetElement = (FrameworkElement)values[0];
            // With parameter "On,Off", a second value of "True" looks up On, while "False" or any
            // text that does not parse looks up Off.
            bool.TryParse(values[1].ToString(), out var isStyle1);

            if (isStyle1)
                return targetElement.TryFindResource(strResource[0]);
            return targetElement.TryFindResource(strResource[1]);

        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
        return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        return null;
    }
}
