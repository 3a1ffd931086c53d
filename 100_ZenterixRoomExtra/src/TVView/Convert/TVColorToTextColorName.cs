/*
 * Turns a bound colour code into the display label for that barrage colour. The value is parsed as
 * an int, cast to ETVColor and matched against nine enum members, each with a fixed label. Null
 * input and any exception return an empty string.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Globalization;
using System.Windows.Data;
using ZENTERIX;

namespace Zenterix.RoomExtra.TVView.Convert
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
                int iColor = 0;
                // The TryParse result is ignored: unparsable text leaves iColor at 0, and that 0
                // is then switched on like any other code.
                int.TryParse(value.ToString(), out iColor);
                string result = "";
                // The cast does not check that the int names a defined member. Codes with no case
                // keep the empty string set above, so no label is shown.
                switch ((ZENTERIX.ETVColor)iColor)
                {
                    //黑
                    case ETVColor.ETV_RGB_FFFFFF:
                        result = "黑色弹幕";
                        break;
                    //绿
                    case ETVColor.ETV_RGB_9FDE33:
                        result = "绿色弹幕";
                        break;
                    //青
                    case ETVColor.ETV_RGB_33DE65:
                        result = "青色弹幕";
                        break;
                    //蓝
                    case ETVColor.ETV_RGB_50DBDB:
                        result = "蓝色弹幕";
                        break;
                    //深蓝
                    case ETVColor.ETV_RGB_1ABBFF:
                        result = "蓝色弹幕";
                        break;
                    //粉
                    case ETVColor.ETV_RGB_FF76B6:
                        result = "粉色弹幕";
                        break;
                    //红
                    case ETVColor.ETV_RGB_FF5151:
                        result = "红色弹幕";
                        break;
                    //橙
                    case ETVColor.ETV_RGB_FF8300:
                        result = "黄色弹幕";
                        break;
                    //黄
                    case ETVColor.ETV_RGB_FFDE00:
                        result = "黄色弹幕";
                        break;
                }
                return result;
            }
            catch
            {
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
