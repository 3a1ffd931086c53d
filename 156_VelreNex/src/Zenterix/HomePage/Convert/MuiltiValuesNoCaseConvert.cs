/*
 * Multi-binding converter that returns Visible only when every bound value meets its condition (an
 * AND across positions); the first failure yields Collapsed. The parameter format matches the OR
 * variant: one "|"-separated condition per binding, a leading "!" for not-equal, and case ignored
 * through lowercasing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.HomePage.Convert
{
    /// <summary>
    /// 多个条件输入"|" 分割
    /// 条件带"!",表示不等于
    /// </summary>
    public class MuiltiValuesNoCaseConvert : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }
                string[] args = parameter.ToString().ToLower().Split("|");

                if (values.Length != args.Length)
                {
                    return Visibility.Collapsed;
                }

                for (int i = 0; i < values.Length; i++)
                {
                    string sValue = args[i];
                    bool isNotEqual = false;
                    // The length check lets an empty segment through as an equals test against "",
                    // which only a value whose text is empty can pass.
                    if (sValue.Length > 0 && sValue.Substring(0, 1) == "!")
                    {
                        isNotEqual = true;
                        sValue = sValue.Substring(1);
                    }

                    if (isNotEqual)
                    {
                        //不等于处理
                        if (sValue.CompareTo(values[i]?.ToString().ToLower()) != 0)
                        {
                            continue;
                        }

                        //表示不等于
                        return Visibility.Collapsed;
                    }

                    //等于处理
                    if (sValue.CompareTo(values[i].ToString().ToLower()) != 0)
                    {
                        return Visibility.Collapsed;
                    }
                }
                // Example: parameter "1|!live" with values 1 and "Idle" passes both tests, so the
                // result is Visible. "Live" as the second value would fail.
                return Visibility.Visible;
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
