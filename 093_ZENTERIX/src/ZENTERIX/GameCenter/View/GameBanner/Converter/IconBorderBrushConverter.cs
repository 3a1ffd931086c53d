/*
 * Turns a thumbnail's selection flag into the brush for that thumbnail's border: a fixed, fully
 * opaque color when the value reads as true, and transparent otherwise. One shared instance is
 * created lazily and reached through Instance. ConvertBack returns null, so binding back is not
 * supported.
 */
using System;
using System.Windows.Media;
using Zenterix.GameCenter.Helpers;

namespace Zenterix.GameCenter.View.GameBanner.Converter
{
    /// <summary>
    /// 左侧图片Icon的边框颜色转换器
    /// </summary>
    public class IconBorderBrushConverter : System.Windows.Data.IValueConverter
    {
        #region 单例
        private static readonly Lazy<IconBorderBrushConverter> Lazy = new Lazy<IconBorderBrushConverter>(() => new IconBorderBrushConverter());

        public static IconBorderBrushConverter Instance => Lazy.Value;
        #endregion
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value is not null)
                {
                    // The value is parsed from its text, so a bool true or the string "true" in
                    // any letter case counts as selected; unparsable text leaves isSelect false.
                    bool.TryParse(value.ToString(), out var isSelect);
                    if (isSelect)
                    {
                        return new SolidColorBrush(Color.FromArgb(255, 255, 215, 54));
                    }

                    return new SolidColorBrush(Colors.Transparent);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("IconBorderBrushConverter "+e.Message);
            }

            return new SolidColorBrush(Colors.Transparent);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
