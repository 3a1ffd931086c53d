/*
 * Formats a Unix time in milliseconds as a label relative to the local current time: clock time
 * for today, "昨天" (yesterday), a Chinese weekday name within the week, otherwise a full date. A
 * null parameter gives the short label, a "+" parameter appends the clock time to each label that
 * is not for today, and any other parameter gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.Convert
{
    class TimestampToDateConvert : IValueConverter
    {
        /// <summary>
        /// 时间戳转日期文本
        /// </summary>
        ///<param name="value">要转换的毫秒时间戳。</param>
        ///<param name="targetType">要转换成的类型。</param>
        ///<param name="parameter">要使用的转换器参数。</param>
        ///<param name="culture">要用在转换器中的区域性。</param>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // Parse failures, overflow and out-of-range timestamps throw inside this block and
                // end as an empty string through the catch.
                if (value != null && parameter== null)
                {
                    if (value.ToString() == "0")
                    {
                        return "";
                    }
                    //获取1970年1月1日
                    DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0);
                    //将时间戳对应的时间差添加到1970年1月1日时刻
                    DateTime pDate_time = TimeZoneInfo.ConvertTime(new DateTime(dtStart.Ticks + long.Parse(value.ToString()) * 10000, System.DateTimeKind.Utc), TimeZoneInfo.Local);

                    DateTime date_time_now = DateTime.Now;
                    TimeSpan ts1 = date_time_now - pDate_time;
                    // ts1.Days counts whole 24-hour spans, so the same calendar day needs both a
                    // zero span and an equal day of month.
                    if (ts1.Days == 0 && pDate_time.Day == date_time_now.Day)
                    {
                        return pDate_time.ToString("HH:mm"); 
                    }

                    // Covers a 24 to 48 hour gap, or under 24 hours across midnight: day 14 at
                    // 23:00 against day 15 at 01:00 has ts1.Days 0 but a smaller day, so it gives
                    // yesterday.
                    if (1 == ts1.Days || (ts1.Days == 0 && (pDate_time.Day < date_time_now.Day || pDate_time.Month < date_time_now.Month || pDate_time.Year < date_time_now.Year)))
                    {
                        return "昨天";
                    }

                    // Gaps of two to six whole days print the weekday name in zh-CN culture.
                    if (2 <= ts1.Days && ts1.Days < 7)
                    {
                        return pDate_time.ToString("dddd", new CultureInfo("zh-cn"));
                    }

                    // The day has no zero padding, so the fifth prints as 5 while the month keeps
                    // two digits.
                    return pDate_time.ToString("yyyy/MM/d");

                }
                else if(value !=null && parameter.ToString() == "+"){
                    
                    if (value.ToString() == "0")
                    {
                        return "";
                    }

                    //获取1970年1月1日
                    DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0);
                    //将时间戳对应的时间差添加到1970年1月1日时刻
                    DateTime pDate_time = TimeZoneInfo.ConvertTime(new DateTime(dtStart.Ticks + long.Parse(value.ToString()) * 10000, System.DateTimeKind.Utc), TimeZoneInfo.Local);

                    DateTime date_time_now = DateTime.Now;
                    TimeSpan ts1 = date_time_now - pDate_time;
                    if (ts1.Days == 0 && pDate_time.Day == date_time_now.Day)
                    {
                        return  pDate_time.ToString("HH:mm");
                    }

                    if (1 == ts1.Days || (ts1.Days == 0 && (pDate_time.Day < date_time_now.Day || pDate_time.Month < date_time_now.Month || pDate_time.Year < date_time_now.Year)))
                    {
                        // Same tests as the branch above, but each label ends with the clock time,
                        // for example "昨天 23:00".
                        return "昨天 " + pDate_time.ToString("HH:mm");
                    }

                    if (2 <= ts1.Days && ts1.Days < 7)
                    {
                        return pDate_time.ToString("dddd HH:mm", new CultureInfo("zh-cn"));
                    }

                    return pDate_time.ToString("yyyy/MM/d HH:mm");

                }
            }
            catch (Exception ex)
            {

            }
            // Returned for a null value, for a parameter other than "+", or after any exception.
            return "";
        }

        /// <summary>   
        /// 不使用。因为不涉及将目标值传回源属性的方案。
        /// </summary>   
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
