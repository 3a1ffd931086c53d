/*
 * Maps the same selection flag to the thumbnail border width: a uniform thickness of 2 when the
 * value parses as true, and 1 for any other non-null value. Like the brush converter, it is a
 * lazily created singleton reached through Instance, and ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using Zenterix.GameCenter.Helpers;

namespace Zenterix.GameCenter.View.GameBanner.Converter
{
    /// <summary>
    /// 左侧小图片bannerItem的选中变粗边框
    /// </summary>
    internal class IconBorderThicknessConverter : System.Windows.Data.IValueConverter
    {
        #region 单例
        private static readonly Lazy<IconBorderThicknessConverter> Lazy = new Lazy<IconBorderThicknessConverter>(() => new IconBorderThicknessConverter());

        public static IconBorderThicknessConverter Instance => Lazy.Value;
        #endregion
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is not null)
                {
                    // Non-bool values are parsed from their text, so both "True" and "true" count
                    // as selected.
                    bool.TryParse(value.ToString(), out var isSelect);
                    if (isSelect)
                    {
                        return new Thickness(2);
                    }

                    return new Thickness(1);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("IconBorderBrushConverter "+e.Message);
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
