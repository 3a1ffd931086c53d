/*
 * Paints a bet button orange when the bound selection equals the button's own value, and gray
 * otherwise. Both values are compared as text, so inputs of different types match when they print
 * the same. Missing, null or unset inputs and any exception give gray, and ConvertBack returns
 * null.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.ExtraBoxs.Module.GambleView.Convert
{
    /// <summary>
    /// 选中项与按钮文本相同时高亮背景，否则灰色；
    /// </summary>
    public class BetBtnResultToBackground : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                
                if (values == null||values.Length < 2||values[0] == null
                    || values[1] == null ||values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
                {
                    return GrayBrush;
                }

                var txtSelected = values[0].ToString();
                var txtBtn = values[1].ToString();
                // This is an ordinal comparison, so case and spacing must match exactly.
                if (txtSelected == txtBtn)
                {
                    return LightBrush;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
            return GrayBrush;
        }

        /// <summary>
        /// Both brushes are static, so every instance and every button that uses this converter
        /// shares them.
        /// </summary>
        private static SolidColorBrush LightBrush = new SolidColorBrush(Color.FromRgb(255, 136, 0));
        private static SolidColorBrush GrayBrush = new SolidColorBrush(Color.FromRgb(190, 190, 190));

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
