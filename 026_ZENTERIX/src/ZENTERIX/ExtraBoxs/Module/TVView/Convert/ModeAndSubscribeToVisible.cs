/*
 * Multi-value converter that turns a mode value and a subscription flag into a Visibility for a
 * WPF multi-binding. The first value is parsed as an integer from its string form and the second
 * is unboxed as bool. Only mode 2 uses the flag, and the converter parameter decides whether the
 * flag shows or hides the element.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    //翻牌桌绑定
    internal class ModeAndSubscribeToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length == 2 || values[0] != null || values[1] != null)
                {
                    // int.Parse on ToString accepts both a boxed int and a numeric string; a null
                    // or non-numeric value throws and ends in Collapsed through the catch.
                    var mode = int.Parse(values[0].ToString());
                    var bSubscribeRoom = (bool)values[1];
                    if (mode == 2)
                    {
                        if (parameter == null)
                        {
                            return bSubscribeRoom ? Visibility.Visible : Visibility.Collapsed;
                        }
                        else
                        {
                            // With parameter "-" the result is inverted, so subscribed gives
                            // Collapsed and not subscribed gives Visible; any other non-null
                            // parameter falls through to Collapsed.
                            if (parameter.ToString() == "-")
                            {
                                return bSubscribeRoom ? Visibility.Collapsed : Visibility.Visible;
                            }
                        }
                    }
                    else
                    {
                        // For every mode other than 2, only the binding without a parameter shows
                        // the element: mode 1 with no parameter gives Visible, and mode 1 with "-"
                        // gives Collapsed.
                        if (parameter == null)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            // Default for each unmatched case and for any exception.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
