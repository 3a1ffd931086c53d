/*
 * Chooses one of three resources for a task button from three flags. The lookup goes through the
 * first bound value as a FrameworkElement, and the comma-separated converter parameter supplies
 * the keys in order; failures are logged and yield null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DaldeVio.Module.Welfare.Converter;

public class CompSwitchTaskButtonStyle : IMultiValueConverter
{
    /// <summary>
    /// Shared instance, created on first access and exposed through Instance.
    /// </summary>
    private static readonly Lazy<CompSwitchTaskButtonStyle> Lazy = new Lazy<CompSwitchTaskButtonStyle>(() => new CompSwitchTaskButtonStyle());

    public static CompSwitchTaskButtonStyle Instance => Lazy.Value;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            if (values == null || values.Length == 0 || parameter == null)
                return null;

            var strResource = parameter.ToString()?.Split(",");
            if (strResource is not { Length: >= 3 })
                return null;

            FrameworkElement targetElement = (FrameworkElement)values[0];
            bool.TryParse(values[1].ToString(), out var isGreen);
            bool.TryParse(values[2].ToString(), out var isHourBoxTask);
            // Four values are read here; with fewer than four, the indexing throws, and the catch
            // logs it and returns null.
            bool.TryParse(values[3].ToString(), out var isReceived);

            // With parameter "A,B,C": green and hour-box gives A, and green otherwise gives B.
            // When not green, received gives B before the hour-box check, so a received hour-box
            // task also gets B. Not green, not received and hour-box gives A; everything else
            // gives C.
            if (isGreen)
            {
                if (isHourBoxTask)
                    return targetElement.TryFindResource(strResource[0]);
                else
                    return targetElement.TryFindResource(strResource[1]);
            }
            else
            {
                if (isReceived)
                    return targetElement.TryFindResource(strResource[1]);
                if (isHourBoxTask)
                    return targetElement.TryFindResource(strResource[0]);
                return targetElement.TryFindResource(strResource[2]);
            }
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
