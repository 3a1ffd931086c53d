/*
 * A Button subclass for a match live-stream tile, exposing an avatar, a video image, a channel
 * description, a nickname, a game name and an attendee count for its type-keyed default style. It
 * is a lighter version of GameShowControl, with no background image, change callbacks or derived
 * visibility flags. Showing or hiding any part is therefore left entirely to the style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ViewFrame.HomePage.Ui
{
    public class MatchGameLiveShowControl : Button
    {

        /// <summary>
        /// Every property here is registered without metadata, so each defaults to null and has no
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty AvatarIconProperty =
            DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(MatchGameLiveShowControl));

        public static readonly DependencyProperty VideoIconProperty =
            DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(MatchGameLiveShowControl));

        public static readonly DependencyProperty ChannelDescProperty =
            DependencyProperty.Register("ChannelDesc", typeof(string), typeof(MatchGameLiveShowControl));

        public static readonly DependencyProperty NickProperty =
            DependencyProperty.Register("Nick", typeof(string), typeof(MatchGameLiveShowControl));

        public static readonly DependencyProperty GameNameProperty =
            DependencyProperty.Register("GameName", typeof(string), typeof(MatchGameLiveShowControl));

        public static readonly DependencyProperty AttendeeCountProperty =
            DependencyProperty.Register("AttendeeCount", typeof(string), typeof(MatchGameLiveShowControl));

        /// <summary>
        /// Redirects WPF to a default style keyed by this type. Without it none of these properties
        /// would be rendered.
        /// </summary>
        static MatchGameLiveShowControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MatchGameLiveShowControl),
                new FrameworkPropertyMetadata(typeof(MatchGameLiveShowControl)));
        }


        public ImageSource AvatarIcon
        {
            set { SetValue(AvatarIconProperty, value); }
            get { return (ImageSource)GetValue(AvatarIconProperty); }
        }

        public ImageSource VideoIcon
        {
            set { SetValue(VideoIconProperty, value); }
            get { return (ImageSource)GetValue(VideoIconProperty); }
        }
        public string ChannelDesc
        {
            set { SetValue(ChannelDescProperty, value); }
            get { return (string)GetValue(ChannelDescProperty); }
        }

        public string Nick
        {
            set { SetValue(NickProperty, value); }
            get { return (string)GetValue(NickProperty); }
        }
        public string GameName
        {
            set { SetValue(GameNameProperty, value); }
            get { return (string)GetValue(GameNameProperty); }
        }

        /// <summary>
        /// AttendeeCount is typed as a string, so a numeric count must be formatted before binding.
        /// AttendeeToString is one converter that produces such text, for example "5.6万".
        /// </summary>
        public string AttendeeCount
        {
            set { SetValue(AttendeeCountProperty, value); }
            get { return (string)GetValue(AttendeeCountProperty); }
        }
    }
}
