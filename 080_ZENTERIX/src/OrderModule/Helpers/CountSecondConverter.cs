using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Zenterix.OrderModule.Helpers
{
    /// <summary>
    /// Seconds as "1小时4分21秒"; the hour and minute parts are left out while they are zero.
    /// Used in XAML as a markup extension, {Helpers:CountSecondConverter}.
    /// </summary>
    public class CountSecondConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !int.TryParse(value.ToString(), out int iSeconds) || iSeconds < 0)
            {
                return "";
            }

            var sText = "";
            var iHour = iSeconds / 3600;
            var iMinutes = iSeconds % 3600 / 60;
            if (iHour > 0)
            {
                sText += iHour.ToString() + "小时";
            }
            if (iHour > 0 || iMinutes > 0)
            {
                sText += iMinutes.ToString() + "分";
            }
            return sText + (iSeconds % 60).ToString() + "秒";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
