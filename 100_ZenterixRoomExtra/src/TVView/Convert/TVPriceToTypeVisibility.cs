/*
 * Shows the price option at position N, taken from the parameter, only when the bound list holds
 * more than N entries; for example, a two-entry list shows parameters 0 and 1 and hides 2. A null
 * parameter or value returns null, and a non-numeric parameter collapses through the catch.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class TVPriceToTypeVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (parameter == null || value == null)
                {
                    return null;
                }
                int iType = System.Convert.ToInt32(parameter);
                // Anything that is not a List<TVPrice>, such as an array, is treated as having no
                // entries.
                List<ZENTERIX.TVPrice> vecHitPhrase = value as List<ZENTERIX.TVPrice>;
                if (vecHitPhrase == null)
                {
                    return Visibility.Collapsed;
                }
                else if (vecHitPhrase.Count > iType)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            catch (System.Exception)
            {

            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
