/*
 * Formats a wait time given in seconds as a two-digit minutes:seconds string, showing the wait
 * label when the value is null, unset or blank.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    public class TrBoxWaitTimeToText : IValueConverter
    {
        /// <summary>
        /// Lazy builds one shared converter on first access to Instance.
        /// </summary>
        private static readonly Lazy<TrBoxWaitTimeToText> Lazy =
            new Lazy<TrBoxWaitTimeToText>(() => new TrBoxWaitTimeToText());
        public static TrBoxWaitTimeToText Instance => Lazy.Value;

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

                string strWaitTime = value.ToString();
                if (string.IsNullOrWhiteSpace(strWaitTime))
                {
                    return "请稍等";
                }

                // Negative or non-numeric text fails uint parsing and becomes 0, displayed as
                // "00:00".
                uint.TryParse(strWaitTime, out var dwWaitTime);
                TimeSpan dt = TimeSpan.FromSeconds(dwWaitTime);
                // Only the minutes and seconds components are shown and hours are dropped. For
                // example, 90 gives "01:30", and 3725 (1 h 2 min 5 s) gives "02:05".
                return $"{dt.Minutes:D2}:{dt.Seconds:D2}";
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }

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
