/*
 * Maps a video type to a Visibility for WPF bindings. Which types hide the bound element depends
 * on whether a converter parameter is supplied.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Zenterix.PlayerModel.Convert
{
    public class VideoTypeToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            VideoImpl.VideoTypeEnum videoType;
            try
            {
                // A null value, or a boxed value of another type, throws on this unboxing cast,
                // and the catch below then returns Collapsed.
                videoType = (VideoImpl.VideoTypeEnum)value;
                // With no parameter, both TvReplayVod variants collapse. With any non-null
                // parameter, whatever its value, only MatchRoomReplay collapses.
                if (parameter == null)
                {
                    return videoType != VideoImpl.VideoTypeEnum.TvReplayVod
                        && videoType != VideoImpl.VideoTypeEnum.TvReplayVod1080p
                        ? Visibility.Visible : Visibility.Collapsed;
                }

                return videoType != VideoImpl.VideoTypeEnum.MatchRoomReplay ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
