/*
 * A WPF value converter that gives true when the bound value and the converter parameter have the
 * same string form and false otherwise; it is reached through one lazily created shared instance
 * and only converts one way.
 */
using BelvaTra;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DaldeVio.Converter
{
    class EqualToBoolConverter : IValueConverter
    {
        #region Instance
        private static readonly Lazy<EqualToBoolConverter> Lazy = new Lazy<EqualToBoolConverter>(() => new EqualToBoolConverter());

        public static EqualToBoolConverter Instance => Lazy.Value;

        #endregion

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return false;
                }

                // Compares the ToString results ordinally and case-sensitively, so a value of 3
                // and a parameter of "3" match, but "abc" and "ABC" do not.
                return value.ToString() == parameter.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("EqualToBoolConverter Convert Exception: " + ex.Message);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Gives null for every input; no mapping from bool back to a value is made.
            return null;
        }
    }
}
