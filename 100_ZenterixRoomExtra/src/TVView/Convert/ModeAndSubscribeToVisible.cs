/*
 * Picks visibility from a mode number and a subscribe flag. In mode 2 the flag decides: the
 * element is shown when subscribed, or when not subscribed if the parameter is "-". In other modes
 * the element is shown only when no parameter is set. Every remaining path, and any parse or cast
 * exception, ends Collapsed.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class ModeAndSubscribeToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length == 2 || values[0] != null || values[1] != null)
                {
                    int mode = int.Parse(values[0].ToString());
                    bool subscribe = (bool)values[1];
                    if (mode == 2)
                    {
                        if (parameter == null)
                        {
                            return subscribe ? Visibility.Visible : Visibility.Collapsed;
                        }
                        else if (parameter.ToString() == "-")
                        {
                            return subscribe ? Visibility.Collapsed : Visibility.Visible;
                        }
                    }
                    else
                    {
                        // Outside mode 2 any parameter, "-" included, falls through to Collapsed,
                        // so an inverted element is hidden there.
                        if (parameter == null)
                        {
                            return Visibility.Visible;
                        }
                    }
                }

            }
            catch (System.Exception)
            {

            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
