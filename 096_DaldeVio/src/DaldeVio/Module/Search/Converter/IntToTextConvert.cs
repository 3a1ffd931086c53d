/*
 * Multi-binding converter that picks a caption from three bound values. It returns "进入直播间" or
 * "进入列表" when its rules match, and an empty string otherwise, including for fewer than three
 * values or any null or unset value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DaldeVio.Module.Search.Converter
{
    internal class IntToTextConvert : IMultiValueConverter
    {
        private static readonly Lazy<IntToTextConvert> Lazy = new Lazy<IntToTextConvert>(() => new IntToTextConvert());

        public static IntToTextConvert Instance => Lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length < 3 || values[0] == null || values[1] == null || values[2] == null)
                {
                    return "";
                }
                //  如果是Unset，无需转换
                if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue || values[2] == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                // Rules are checked in order: values[0] of "1" needs values[2] above 0, and
                // values[0] of "2" needs values[1] above 0. For example, {"2", 5, 0} yields
                // "进入列表", while {"1", 5, 0} yields "". A non-numeric count throws, is logged, and
                // also yields "".
                if (values[0].ToString() == "1" && System.Convert.ToInt64(values[2]) > 0)        // 只有主播才能“进入直播间”
                {
                    return "进入直播间";
                }
                if (values[0].ToString() == "2" && System.Convert.ToInt64(values[1]) > 0)
                {
                    return "进入列表";
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
