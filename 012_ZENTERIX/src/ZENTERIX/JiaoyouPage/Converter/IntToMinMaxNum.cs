/*
 * A WPF value converter that caps an integer for display using a "min@max" parameter. It returns
 * the value's text, "max+" when the value is above the maximum, or the minimum when it is below.
 * Non-integer values and parameters without '@' pass through as text. A null value, or an
 * exception logged through LogUtils, yields Visibility.Collapsed. Instance gives one lazily
 * created shared converter, and ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BelvaTra.Log;

namespace Zenterix.JiaoyouPage.Converter
{
    /// <summary>
    /// 按参数"最小值@最大值"限制数值的显示范围
    /// </summary>
    public class IntToMinMaxNum : IValueConverter
    {
        /// <summary>
        /// With the default mode, Lazy&lt;T&gt; runs the factory once, even if several threads read
        /// Instance at the same moment.
        /// </summary>
        private static readonly Lazy<IntToMinMaxNum> LazyInstance = new Lazy<IntToMinMaxNum>(() => new IntToMinMaxNum());
        public static IntToMinMaxNum Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    int.TryParse(value.ToString(), out int val1);
                    if (parameter == null)
                    {
                        return value.ToString();
                    }
                    string param = parameter.ToString();
                    // A parameter with no '@', such as "99", leaves the value uncapped and returns
                    // it as text.
                    if (string.IsNullOrEmpty(param) || !param.Contains("@"))
                    {
                        return value.ToString();
                    }
                    // Contains("@") guarantees at least two parts, so arrayData[1] exists. Only
                    // the first two parts are read, so "1@5@9" uses min 1 and max 5.
                    var arrayData = param.Split('@');
                    string minNumS = arrayData[0];
                    string maxNumS = arrayData[1];
                    int minNum = 0;
                    int maxNum = 999999;
                    int curValue = 0;
                    // A non-integer such as "12.5", or a number beyond int range, is shown
                    // unchanged.
                    if (!int.TryParse(value.ToString(), out curValue))
                    {
                        return value.ToString();
                    }
                    // On failure TryParse writes 0 into its out argument, so the fallback must be
                    // set here. An empty minimum, as in "@99", becomes -999999.
                    if(!int.TryParse(minNumS, out minNum))
                    {
                        minNum = -999999;
                    }
                    if(!int.TryParse(maxNumS, out maxNum))
                    {
                        maxNum = 999999;
                    }
                    // With "0@999", 1200 gives "999+", -5 gives "0" and 500 gives "500". The
                    // maximum is checked first, so if min exceeds max, a value above max still
                    // shows "max+".
                    if(curValue > maxNum)
                    {
                        return maxNum.ToString()+"+";
                    }
                    if(curValue < minNum)
                    {
                        return minNum.ToString();
                    }
                    return value.ToString();
                }
            }
            catch(Exception ex)
            {
                LogUtils.Error("HyConverter", "IntToVisiblility Convert Exception: " + ex.Message);
            }
            // Reached when value is null or an exception was caught, so the caller gets a
            // Visibility rather than a string.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
