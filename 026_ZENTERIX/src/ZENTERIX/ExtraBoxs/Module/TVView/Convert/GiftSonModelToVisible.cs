/*
 * Maps a send type to visibility for one option among several. Types outside 0 to 3 are treated as
 * 0. The control is then visible when the type equals the integer converter parameter, or, with no
 * parameter, only when the type is 1.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class GiftSonModelToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    // A null value yields null rather than a Visibility value.
                    return null;
                }
                int iSendType = System.Convert.ToInt32(value);
                if (iSendType != 0
                    && iSendType != 1
                    && iSendType != 2
                    && iSendType != 3)
                {
                    // For example, value 7 becomes 0, so parameter "0" gives Visible and parameter
                    // "3" gives Collapsed.
                    iSendType = 0;
                }
                if (parameter != null)
                {
                    int iParameter = System.Convert.ToInt32(parameter);
                    if (iSendType == iParameter)
                    {
                        return Visibility.Visible;
                    }

                    return Visibility.Collapsed;
                }

                if (iSendType == 1)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
            catch (Exception ex)
            {
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
