/*
 * Decides visibility of a box's award area, with the converter parameter choosing the region. With
 * parameter 1 the area is visible for every state except 2 and 3. With 2 it is visible only for
 * state 2, and with 3 only for state 3. A null or unset value, a missing parameter, or any other
 * parameter gives Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    public class TrBoxStateToAwardVisibility : IValueConverter
    {
        /// <summary>
        /// Lazy builds one shared converter on first access to Instance.
        /// </summary>
        private static readonly Lazy<TrBoxStateToAwardVisibility> Lazy =
            new Lazy<TrBoxStateToAwardVisibility>(() => new TrBoxStateToAwardVisibility());
        public static TrBoxStateToAwardVisibility Instance => Lazy.Value;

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

                // An unparsable parameter becomes 0, which matches no branch and yields Collapsed.
                int.TryParse(parameter.ToString(), out var iBoxType);
                int trBoxState = -1;
                // TryParse overwrites the -1 with 0 on failure, so value "abc" counts as state 0
                // and is Visible under parameter 1.
                int.TryParse(value.ToString(), out trBoxState);
                
                if (iBoxType == 1)
                {
                    // Example: parameter "1" with state -1, 0 or 1 gives Visible; state 2 or 3
                    // gives Collapsed.
                    return trBoxState != 3 && trBoxState != 2 ? Visibility.Visible : Visibility.Collapsed;
                }

                if (iBoxType == 2)
                {
                    return trBoxState == 2 ? Visibility.Visible : Visibility.Collapsed;
                }

                if (iBoxType == 3)
                {
                    return trBoxState == 3 ? Visibility.Visible : Visibility.Collapsed;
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
