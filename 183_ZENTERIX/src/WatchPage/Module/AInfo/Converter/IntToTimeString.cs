/*
 * Turns a Unix timestamp in seconds into a local-time label naming the day (today, yesterday, the
 * day before, or N days ago) with hour and minute, for one-way WPF bindings.
 */
using System;
using System.Windows.Data;

namespace Zenterix.WatchPage.Module.AInfo.Converter {
    public class IntToTimeString : IValueConverter {
        public static IntToTimeString Instance {
            get {
                return lazy.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            try {
                if (value == null) return "0:00";

                // Parses the value's string form, so non-numeric input throws and falls through to
                // the catch returning "0:00".
                int liveSec = System.Convert.ToInt32(value.ToString());
                if (liveSec <= 0) return "0:00";

                DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                DateTime liveTime = TimeZoneInfo.ConvertTime(baseTime.AddSeconds(liveSec), TimeZoneInfo.Local);
                int hour = liveTime.Hour;
                int minute = liveTime.Minute;
                TimeSpan span = DateTime.Now - liveTime;
                // Calendar-day checks come first, so a time later today still reads as today.
                if (liveTime.Date == DateTime.Now.Date) return string.Format("今天 {0}:{1:D2}", hour, minute);
                if (liveTime.Date == DateTime.Now.AddDays(-1).Date) return string.Format("昨天 {0}:{1:D2}", hour, minute);
                if (liveTime.Date == DateTime.Now.AddDays(-2).Date) return string.Format("前天 {0}:{1:D2}", hour, minute);
                // For example, 5.3 days ago at 14:07 gives "5天前 14:07"; dates three or more days
                // back always exceed one day of span.
                if (span.TotalDays > 1) return string.Format("{0}天前 {1}:{2:D2}", (int)Math.Floor(span.TotalDays), hour, minute);

                // Reached for times on a future date.
                return "0:00";
            } catch {
                return "0:00";
            }
        }

        private static readonly Lazy<IntToTimeString> lazy = new Lazy<IntToTimeString>(() => { return new IntToTimeString(); });

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }
    }
}
