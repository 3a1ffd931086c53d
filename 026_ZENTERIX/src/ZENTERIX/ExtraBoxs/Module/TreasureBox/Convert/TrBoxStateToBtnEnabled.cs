/*
 * Produces a button's enabled flag from the bound state. It is true only when the value parses to
 * 1; a null or unset value, any other number, or unparsable text gives false.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    public class TrBoxStateToBtnEnabled : IValueConverter
    {
        /// <summary>
        /// Lazy builds one shared converter on first access to Instance.
        /// </summary>
        private static readonly Lazy<TrBoxStateToBtnEnabled> Lazy =
            new Lazy<TrBoxStateToBtnEnabled>(() => new TrBoxStateToBtnEnabled());
        public static TrBoxStateToBtnEnabled Instance => Lazy.Value;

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
                    return false;
                }

                // The bound value is parsed here, not a parameter. For example, "1" gives true,
                // while "2" and "abc" (parsed to 0) give false.
                int.TryParse(value.ToString(), out var iBoxType);

                return iBoxType == 1;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }

            return false;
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
