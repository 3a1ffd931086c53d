/*
 * Decides visibility by pairing each bound value with one "|"-separated segment of the converter
 * parameter, and returns Visible as soon as any single pair passes, so the segments act as
 * alternatives joined by OR. A plain segment passes when it equals the value's ToString text
 * ordinally. A segment starting with "!" passes when that text differs. Missing input, a count
 * mismatch, any exception or no passing pair all give Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{

    public class MuiltiOneValueConvert : IMultiValueConverter
    {
        private static MuiltiOneValueConvert _instance;
        /// <summary>
        /// Created on the first read of Instance and reused for every later binding.
        /// </summary>
        public static MuiltiOneValueConvert Instance => _instance ?? (_instance = new MuiltiOneValueConvert());

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }
                // With parameter "A|!B" and values ["X", "C"], the first pair fails and the second
                // passes because "C" differs from "B", so the result is Visible.
                var contents = parameter.ToString()?.Split("|");
                if (contents == null || values.Length != contents.Length)
                {
                    return Visibility.Collapsed;
                }

                for (int i = 0; i < values.Length; i++)
                {
                    var content = contents[i];
                    var isNot = false;
                    // An empty segment or a null value throws in this loop, and the catch turns
                    // that into Collapsed.
                    if (content.Substring(0, 1) == "!")
                    {
                        isNot = true;
                        content = content.Substring(1);
                    }
                    //等于
                    if (isNot == false)
                    {
                        if (String.Compare(content, values[i].ToString(), StringComparison.Ordinal) != 0)
                        {
                            continue;
                        }
                        return Visibility.Visible;
                    }
                    //不等于
                    else
                    {
                        if (String.Compare(content, values[i].ToString(), StringComparison.Ordinal) == 0)
                        {
                            continue;
                        }
                        return Visibility.Visible;
                    }
                }
            }
            catch
            {
                return Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
