/*
 * Decides a button's visibility from the bound state, with the converter parameter choosing the
 * button. Parameter 1 shows it for states 2 and 3. Parameter 2 shows it for states 1 and -1, and
 * parameter 3 only for state 0. A null or unset value, a missing parameter, or any other parameter
 * gives Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using BelvaTra.Log;
namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    public class TrBoxStateToBtnVisibility : IValueConverter
    {
        /// <summary>
        /// Lazy builds one shared converter on first access to Instance.
        /// </summary>
        private static readonly Lazy<TrBoxStateToBtnVisibility> Lazy =
            new Lazy<TrBoxStateToBtnVisibility>(() => new TrBoxStateToBtnVisibility());
        public static TrBoxStateToBtnVisibility Instance => Lazy.Value;

        /// <summary>
        /// 值转换器
        /// </summary>
        /// <param name="value">ININB值</param>
        /// <param name="targetType">INTYPE类型</param>
        /// <param name="parameter">INPARAM参数</param>
        /// <param name="culture">INLANG语言</param>
        /// <returns>转换结果</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null
                    || value == DependencyProperty.UnsetValue
                    || parameter == null)
                {
                    return Visibility.Collapsed;
                }

                // An unparsable parameter becomes 0 and falls through to Collapsed.
                int.TryParse(parameter.ToString(), out var iBoxType);
                int trBoxState = -1;
                // Failed parsing yields 0, not the initial -1, so -1 matches only a literal "-1"
                // value. Text "x" therefore counts as state 0, visible only under parameter 3.
                int.TryParse(value.ToString(), out trBoxState);
                
                if (iBoxType == 1)
                {
                    return trBoxState == 3 || trBoxState == 2 ? Visibility.Visible : Visibility.Collapsed;
                }

                if (iBoxType == 2)
                {
                    // Example: parameter 2 with value "-1" or "1" gives Visible; value "0" gives
                    // Collapsed.
                    return trBoxState == 1 || trBoxState == -1 ? Visibility.Visible : Visibility.Collapsed;
                }

                if (iBoxType == 3)
                {
                    return trBoxState == 0 ? Visibility.Visible : Visibility.Collapsed;
                }

                return Visibility.Collapsed;

            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// 值转换器（反向转换）
        /// </summary>
        /// <param name="value">INValue值</param>
        /// <param name="targetType">INType类型</param>
        /// <param name="parameter">INParam参数</param>
        /// <param name="culture">INLang语言</param>
        /// <returns>转换结果</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; returns null.
            return null;
        }
    }
}
