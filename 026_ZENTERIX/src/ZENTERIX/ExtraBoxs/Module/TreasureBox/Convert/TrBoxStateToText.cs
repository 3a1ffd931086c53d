/*
 * Turns a box state number into its label text. State 1 gives the claim label, 2 the
 * already-claimed label, and 3 the bad-luck label. Every other case falls back to the wait label,
 * including null, unset and unparsable values.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    public class TrBoxStateToText : IValueConverter
    {
        /// <summary>
        /// Lazy builds one shared converter on first access to Instance.
        /// </summary>
        private static readonly Lazy<TrBoxStateToText> Lazy =
            new Lazy<TrBoxStateToText>(() => new TrBoxStateToText());
        public static TrBoxStateToText Instance => Lazy.Value;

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
                    || value == DependencyProperty.UnsetValue)
                {
                    return "请稍等";
                }

                // Unparsable text becomes 0, which matches no state and reaches the wait label
                // below.
                int.TryParse(value.ToString(), out var iTrBoxState);

                if (iTrBoxState == 1)
                {
                   return  "领取";
                }
                if (iTrBoxState == 2)
                {
                    return "已领取";
                }
                if (iTrBoxState == 3)
                {
                    return "手气不佳";
                }

                return "请稍等";
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }

            // Reached only when an exception was caught and logged.
            return "请稍等";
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
