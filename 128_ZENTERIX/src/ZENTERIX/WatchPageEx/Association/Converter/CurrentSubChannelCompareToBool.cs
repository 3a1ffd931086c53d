/*
 * Tells whether a card's stream is on the sub-channel currently being watched. values[0] is the
 * current sub-channel id in any form whose text parses as a long, and values[1] is the AssoItem. A
 * wrong value count, a non-AssoItem, or a null or unparsable id all give false, because every
 * exception is caught. ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.WatchPageEx.Association.Converter
{
    /// <summary>
    /// CurrentSubChannelCompareToBool
    /// </summary>
    internal class CurrentSubChannelCompareToBool : IMultiValueConverter
    {
        private static readonly Lazy<CurrentSubChannelCompareToBool> lazy = new Lazy<CurrentSubChannelCompareToBool>(() => new CurrentSubChannelCompareToBool());
        public static CurrentSubChannelCompareToBool Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length != 2)
                {
                    return false;
                }
                AssoItem assoItem = values[1] as AssoItem;
                if (assoItem == null)
                {
                    return false;
                }
                return (long.Parse(values[0].ToString()) == assoItem.lSubchannel) ? true : false;
            }
            catch
            {
                return false;
            }
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
