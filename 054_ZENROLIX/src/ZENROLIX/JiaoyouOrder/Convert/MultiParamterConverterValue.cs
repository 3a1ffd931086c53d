/*
 * Packs every bound value into one object array for a multi-binding, handed out through a lazily
 * created shared instance; it works one way only, so ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public class MultiParamterConverterValue : IMultiValueConverter
    {
        private static readonly Lazy<MultiParamterConverterValue> lazy = new Lazy<MultiParamterConverterValue>(() => new MultiParamterConverterValue());

        public static MultiParamterConverterValue Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Clone makes a shallow copy, so the result is a separate array holding the same value
            // references.
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
