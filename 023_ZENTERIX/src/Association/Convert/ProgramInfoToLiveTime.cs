/*
 * Shows how long a live session has been running, in whole minutes, counted from
 * tGameLiveInfo.iStartTime of a ZENTERIX.ProgramInfo. Each of these shows 0 minutes: null input, a
 * value of another type, a missing tGameLiveInfo, a start time later than now, or any exception.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class ProgramInfoToLiveTime : IValueConverter
    {
        public static ProgramInfoToLiveTime Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<ProgramInfoToLiveTime> Lazy =
        new Lazy<ProgramInfoToLiveTime>(() => new ProgramInfoToLiveTime());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "直播时长：0分钟";
                }
                ZENTERIX.ProgramInfo info = value as ZENTERIX.ProgramInfo;
                if (info == null || info.tGameLiveInfo == null)
                {
                    return "直播时长：0分钟";
                }
                // iStartTime is added as Unix seconds and moved to local time, so the subtraction
                // from DateTime.Now compares two local times.
                var time = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(info.tGameLiveInfo.iStartTime), TimeZoneInfo.Local);
                var liveTime = DateTime.Now - time;
                if (liveTime.TotalMinutes < 0)
                {
                    return "直播时长：0分钟";
                }
                // Floor drops partial minutes; a start 125 seconds ago gives about 2.08 minutes,
                // shown as 2.
                return string.Format("直播时长：{0}分钟", (int)Math.Floor(liveTime.TotalMinutes));
            }
            catch { }
            return "直播时长：0分钟";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
