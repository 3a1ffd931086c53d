/*
 * Multi-binding converter that returns Visible as soon as any one bound value meets its own
 * condition (an OR across positions), and Collapsed otherwise. The parameter holds one condition
 * per binding, split on "|" and paired by position. A leading "!" turns an equals test into a
 * not-equals test. Both sides are lowercased, so case is ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.HomePage.Convert
{
    /// <summary>
    /// 输入1个变量
    /// 转换Visibility
    /// 可输入多个条件"|"分割
    /// 条件带"!",表示不等于
    /// </summary>
    public class MuiltiOneValueNoCaseConvert : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }
                string[] args = parameter.ToString().ToLower().Split('|');

                // Conditions pair with values by index, so their counts must agree. For example,
                // "a|b" against three bindings returns Collapsed without any comparison.
                if(values.Length != args.Length)
                {
                    return Visibility.Collapsed;
                }

                for (int i = 0; i < values.Length; i++)
                {
                    string sValue = args[i];
                    bool isNotEqual = false;
                    // An empty segment, such as the middle of "a||b", makes Substring throw, and
                    // the catch turns the whole result into Collapsed.
                    if (sValue.Substring(0, 1) == "!")
                    {
                        isNotEqual = true;
                        sValue = sValue.Substring(1);
                    }
                    if (!isNotEqual)
                    {
                        //等于处理
                        if (sValue.CompareTo(values[i]?.ToString().ToLower()) == 0)
                        {
                            // Example: parameter "Live|!0" with values "idle" and 3 fails the
                            // first test, then "0" differs from "3", so the result is Visible.
                            return Visibility.Visible;
                        }
                    }
                    else
                    {
                        //不等于处理
                        if (sValue.CompareTo(values[i]?.ToString().ToLower()) != 0)
                        {
                            return Visibility.Visible;
                        }
                    }
                }

            }
            catch
            { }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
