/*
 * Multi-binding converter that joins a game name (values[0]) and a deadline (values[1], in seconds
 * since the Unix epoch) into one registration notice sentence. Instance returns one shared
 * converter, created lazily through the parameterless constructor.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    public class DataAndValueToText : IMultiValueConverter
    {
        public static DataAndValueToText Instance
        {
            get { return LazyInstance.Value; }
        }

        private static readonly Lazy<DataAndValueToText> LazyInstance = new Lazy<DataAndValueToText>();

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null)
                {
                    return "";
                }
                // An empty array skips the sentence and falls through to the empty result.
                if (values.Length > 0)
                {
                    string strGameName = values[0].ToString();
                    long lTime;
                    // If parsing fails, lTime stays 0 and no time is formatted.
                    long.TryParse(values[1].ToString(), out lTime);
                    string strTime = "";
                    // Zero or negative seconds leave strTime empty; the sentence is still built,
                    // just with nothing between 需要在 and 前.
                    if (lTime > 0)
                    {
                        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                        DateTime dt = start.AddSeconds(lTime).ToLocalTime();
                        // The seconds are added to the UTC epoch and then converted to local time.
                        // The pattern has no zero padding, so hour 9 prints as 9, not 09.
                        strTime = dt.ToString("yyyy年M月d日H点");
                    }
                    return (strGameName + "需要在" + strTime + "前注册游戏才可获得");
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }

            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
