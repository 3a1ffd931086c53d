/*
 * Computes the seconds from the Unix epoch to local midnight on the first day of a month. One
 * method uses the month before the current one and the other the month of a given time; both
 * return 0 if anything throws.
 */
using System;

namespace Zenterix.Association.Func
{
    class DateTimeHelper
    {
        //获取时间戳
        public static long GetLastMonthFirstTimeStamp()
        {
            try
            {
                DateTime tmpTime = DateTime.Now.AddMonths(-1);
                DateTime dateTime = new DateTime(tmpTime.Year, tmpTime.Month, 1);
                // The epoch is moved to local clock time so that subtracting it from a local date
                // yields epoch seconds. With a UTC+8 offset the epoch reads 08:00, and those eight
                // hours are removed.
                DateTime dateStart = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
                return (long)(dateTime - dateStart).TotalSeconds;
            }
            catch (Exception) { }
            return 0;
        }

        public static long GetMonthFirstTimeStamp(DateTime time)
        {
            try
            {
                DateTime dateTime = new DateTime(time.Year, time.Month, 1);
                DateTime dateStart = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
                return (long)(dateTime - dateStart).TotalSeconds;
            }
            catch (Exception) { }
            return 0;
        }
    }
}
