/*
 * Compares two bound values as integers for a WPF multi-binding. It yields true when they match,
 * false when they differ or cannot be read, and null for a null array; Instance lazily creates one
 * shared converter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    /// <summary>
    /// 2个数值匹配bool
    /// </summary>
    class AcOrderGenderToBoolMultiConvert : IMultiValueConverter
    {
        private static readonly Lazy<AcOrderGenderToBoolMultiConvert> lazy = new Lazy<AcOrderGenderToBoolMultiConvert>(() => { return new AcOrderGenderToBoolMultiConvert(); });
        public static AcOrderGenderToBoolMultiConvert Instance { get { return lazy.Value; } }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null)
                {
                    return null;
                }

                // Unboxing needs boxed ints, so any other type, an unresolved binding value or
                // fewer than two entries throws and ends as false. Example: 2 and 2 give true.
                int Gender = (int)values[0];
                int iCurGender = (int)values[1];
                return Gender == iCurGender;
            }
            catch
            { }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
