/*
 * Picks a maximum nick width from two bound values. The result is 75 when the first value reads as
 * true and the second parses above 1, and 100 when the first is true and the second is 1 or less.
 * Every other case, including a parse failure, gives 120.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace Zenterix.RoomInteractive.Convert
{
    class GiftMsgLengthToNickMaxLengthConverts : IMultiValueConverter
    {
        /// <summary>
        /// This is an explicit interface implementation, so WPF reaches it through
        /// IMultiValueConverter.
        /// </summary>
        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length >= 2)
                {
                    if (null != values[0] && null != values[1])
                    {
                        if (values[1] != System.Windows.DependencyProperty.UnsetValue)
                        {
                            // The test compares string forms against "True". A bool true and the
                            // string "True" pass, but lowercase "true" does not, because string
                            // equality is case-sensitive.
                            if (values[0].ToString() == true.ToString())
                            {
                                // For example, {true, 3} gives 75.0, {true, 1} gives 100.0 and
                                // {false, 3} gives 120.0. A non-numeric second value makes
                                // int.Parse throw, and the catch then yields 120.0.
                                if (int.Parse(values[1].ToString()) > 1)
                                {
                                    return 75.0;
                                }
                                else
                                { 
                                    return 100.0;
                                }
                            }
                        }
                    }
                }
                return 120.0;
            }
            catch (Exception) { }
            return 120.0;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
