/*
 * Maps a number naming an ETVColor member to a Chinese label for that barrage color, for display
 * binding. The value's text is parsed as an int and cast to ETVColor. Null input, and any value
 * with no matching case, give an empty string.
 */
using BelvaTra.Log;
using ZENTERIX;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TVColorToTextColorName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                int iType = 0;
                // Text that cannot be parsed leaves iType at 0, so it is then matched like the
                // value 0.
                int.TryParse(value.ToString(), out iType);
                var textColorName = "";

                // Several members share a label. ETV_RGB_50DBDB and ETV_RGB_1ABBFF both give 蓝色弹幕,
                // and ETV_RGB_FF8300 and ETV_RGB_FFDE00 both give 黄色弹幕. Any other value keeps the
                // empty string.
                switch((ETVColor)iType)
                {
                    case ETVColor.ETV_RGB_FFFFFF:
                        textColorName = "黑白弹幕";
                        break;
                    case ETVColor.ETV_RGB_9FDE33:
                        textColorName = "绿色弹幕";
                        break;
                    case ETVColor.ETV_RGB_33DE65:
                        textColorName = "青色弹幕";
                        break;
                    case ETVColor.ETV_RGB_50DBDB:
                        textColorName = "蓝色弹幕";
                        break;
                    case ETVColor.ETV_RGB_1ABBFF:
                        textColorName = "蓝色弹幕";
                        break;
                    case ETVColor.ETV_RGB_FF76B6:
                        textColorName = "粉色弹幕";
                        break;
                    case ETVColor.ETV_RGB_FF5151:
                        textColorName = "红色弹幕";
                        break;
                    case ETVColor.ETV_RGB_FF8300:
                        textColorName = "黄色弹幕";
                        break;
                    case ETVColor.ETV_RGB_FFDE00:
                        textColorName = "黄色弹幕";
                        break;
                }
                return textColorName;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
