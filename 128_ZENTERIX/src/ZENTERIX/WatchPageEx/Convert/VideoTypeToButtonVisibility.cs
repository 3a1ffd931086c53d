/*
 * Decides whether a button is shown for a given video type: the ConverterParameter names the
 * button and the bound value names the type. The refresh, barrage and effect buttons share one
 * rule, shown unless the type is vod or realtimereplay, and any other button name collapses.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BelvaTra.Log;

namespace Zenterix.WatchPageEx.Convert
{
    public class VideoTypeToButtonVisibility : IValueConverter
    {
        private static readonly Lazy<VideoTypeToButtonVisibility> Lazy =
            new Lazy<VideoTypeToButtonVisibility>(() => new VideoTypeToButtonVisibility());

        public static VideoTypeToButtonVisibility Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null||parameter==null)
                {
                    return Visibility.Collapsed;
                }

                // Both strings are lowered first, so "VOD" and "Refresh" match the same as their
                // lowercase forms.
                var o = value.ToString().ToLower();
                var button = parameter.ToString().ToLower();
                if (button == "refresh")
                {
                    // For the value "Live" and the parameter "Refresh", "live" is neither excluded
                    // type, so the button is Visible.
                    if (o != "vod" && o != "realtimereplay")
                    {
                        return Visibility.Visible;
                    }

                    return Visibility.Collapsed;
                }

                if (button == "barrage")
                {
                    if (o != "vod" && o != "realtimereplay")
                    {
                        return Visibility.Visible;
                    }

                    return Visibility.Collapsed;
                }

                if (button == "effect")
                {
                    if (o != "vod" && o != "realtimereplay")
                    {
                        return Visibility.Visible;
                    }

                    return Visibility.Collapsed;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("HyConverter", "VideoTypeToButtonVisibility Convert Exception: " + e.Message);
            }

            // Reached for unknown button names and after a logged exception, so both cases end
            // hidden.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
