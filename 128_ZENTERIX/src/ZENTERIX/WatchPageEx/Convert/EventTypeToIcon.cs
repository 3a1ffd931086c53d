/*
 * Loads three replay event icons (blue kill, red kill and team fight) from the assembly's
 * resources and exposes a shared converter instance for XAML bindings. The constructor fills the
 * static image fields, so they are loaded once Instance is first read.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.WatchPageEx.Convert
{
    internal class EventTypeToIcon : IValueConverter
    {
        /// <summary>
        /// No factory is passed, so Lazy creates the instance through the public parameterless
        /// constructor, which runs the image loading.
        /// </summary>
        private static readonly Lazy<EventTypeToIcon> Lazy = new Lazy<EventTypeToIcon>();
        private static BitmapImage _imgBlueKill;
        private static BitmapImage _imgRedKill;
        private static BitmapImage _imgTeamFight;

        public EventTypeToIcon()
        {
            // The loads run in order; if one throws, the rest are skipped and only the message is
            // logged, leaving the later fields as they were.
            try
            {
                _imgBlueKill = ImageFunc.GetImageCacheFromApplication(
                    "pack://application:,,,/Zenterix.WatchPageEx;Component/Resources/Replay/blue_kill.png");
                _imgRedKill = ImageFunc.GetImageCacheFromApplication(
                    "pack://application:,,,/Zenterix.WatchPageEx;Component/Resources/Replay/red_kill.png");
                _imgTeamFight = ImageFunc.GetImageCacheFromApplication(
                    "pack://application:,,,/Zenterix.WatchPageEx;Component/Resources/Replay/team_fight.png");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static EventTypeToIcon Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //判断传入的绑定值为空
            try
            {
                // A null binding value yields null.
                if (value == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
