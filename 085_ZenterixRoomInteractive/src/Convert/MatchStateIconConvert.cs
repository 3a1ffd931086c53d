/*
 * Turns a match-state value into the icon image shown for it in WPF bindings. Convert compares the
 * value's ToString text against four fixed state keys. For a match it returns a BitmapImage loaded
 * from the application's pack resources. Each image is built only on its first request and then
 * kept in a static field that all converter instances share. Unknown text, null input or any
 * exception while loading yields null, and ConvertBack always returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Convert
{
    class MatchStateIconConvert : IValueConverter
    {

        /// <summary>
        /// These four static caches start null and are filled lazily by Convert; once an image is
        /// set, this class never replaces it.
        /// </summary>
        private static BitmapImage imgReplay;//回放
        private static BitmapImage imgInGame;//直播中
        private static BitmapImage imgCanSubscribe;//可以预约
        private static BitmapImage imgHasSubscribed;//已预约
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                // Matching is on the exact ToString text and is case-sensitive; text that matches
                // no case falls out of the switch to the final null.
                var str = value.ToString();

                switch (str)
                {
                    case "kReplay":
                        if (imgReplay == null)
                        {
                            imgReplay = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Competition/icon_replay.png"));
                        }
                        return imgReplay;
                    case "kInGame":
                        if (imgInGame == null)
                        {
                            imgInGame = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Competition/icon_in_game.png"));
                        }
                        return imgInGame;
                    case "kCanSubscribe":
                        if (imgCanSubscribe == null)
                        {
                            imgCanSubscribe = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Competition/icon_can_subscribe.png"));
                        }
                        return imgCanSubscribe;
                    case "kHasSubscribed":
                        if (imgHasSubscribed == null)
                        {
                            imgHasSubscribed = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Competition/icon_subscribed.png"));
                        }
                        return imgHasSubscribed;
                }
            }
            catch
            {

            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
