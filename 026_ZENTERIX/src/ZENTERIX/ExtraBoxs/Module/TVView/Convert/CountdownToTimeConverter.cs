/*
 * Turns a countdown end into draw-time text for one-way binding. The end is a DateTime tick count
 * taken from any value whose ToString parses as a long. A future time shows as hours and minutes
 * followed by 开奖, and a past or current one shows as 已开奖. Null or unparsable input gives an empty
 * string.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    public class CountdownToTimeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    long lExpireTicksTime;
                    if (long.TryParse(value.ToString(), out lExpireTicksTime))
                    {
                        // The value is compared with local DateTime.Now ticks, so it must hold
                        // local-time ticks. A value equal to now already counts as drawn. A value
                        // ten minutes ahead formats through "HH:mm" as its 24-hour clock time,
                        // e.g. 14:05.
                        long lNowTicksTime = DateTime.Now.Ticks;
                        if (lExpireTicksTime > lNowTicksTime)
                        {
                            DateTime dtFormat = new DateTime(lExpireTicksTime);
                            return (dtFormat.ToString("HH:mm") + "开奖");
                        }
                        else
                        {
                            return "已开奖";
                        }
                    }
                    return "";
                }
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
