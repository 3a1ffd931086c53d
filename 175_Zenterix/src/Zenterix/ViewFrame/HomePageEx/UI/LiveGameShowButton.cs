/*
 * A Button that carries the data for one live channel entry as dependency properties: avatar and
 * video images, plus channel description, nickname, game name and attendee count. A style can bind
 * to these properties; the class adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class LiveGameShowButton : Button
    {
        /// <summary>
        /// Registered without metadata, so each of these properties defaults to null and changing
        /// one runs no callback.
        /// </summary>
        public static readonly DependencyProperty AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(LiveGameShowButton));
        public static readonly DependencyProperty VideoIconProperty = DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(LiveGameShowButton));
        public static readonly DependencyProperty ChannelDescProperty = DependencyProperty.Register("ChannelDesc", typeof(string), typeof(LiveGameShowButton));
        public static readonly DependencyProperty NickProperty = DependencyProperty.Register("Nick", typeof(string), typeof(LiveGameShowButton));
        public static readonly DependencyProperty GameNameProperty = DependencyProperty.Register("GameName", typeof(string), typeof(LiveGameShowButton));
        /// <summary>
        /// AttendeeCount is a string, so the caller must format any number before setting it.
        /// </summary>
        public static readonly DependencyProperty AttendeeCountProperty = DependencyProperty.Register("AttendeeCount", typeof(string), typeof(LiveGameShowButton));

        /// <summary>
        /// Both image properties accept any ImageSource, unlike IconButton's properties, which
        /// accept only BitmapImage.
        /// </summary>
        public ImageSource AvatarIcon
        {
            get { return (ImageSource)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }
        public ImageSource VideoIcon
        {
            get { return (ImageSource)GetValue(VideoIconProperty); }
            set { SetValue(VideoIconProperty, value); }
        }
        public string ChannelDesc
        {
            get { return (string)GetValue(ChannelDescProperty); }
            set { SetValue(ChannelDescProperty, value); }
        }
        public string Nick
        {
            get { return (string)GetValue(NickProperty); }
            set { SetValue(NickProperty, value); }
        }
        public string GameName
        {
            get { return (string)GetValue(GameNameProperty); }
            set { SetValue(GameNameProperty, value); }
        }
        public string AttendeeCount
        {
            get { return (string)GetValue(AttendeeCountProperty); }
            set { SetValue(AttendeeCountProperty, value); }
        }

        /// <summary>
        /// Makes WPF look up the default style keyed by LiveGameShowButton instead of Button's.
        /// </summary>
        static LiveGameShowButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LiveGameShowButton), new FrameworkPropertyMetadata(typeof(LiveGameShowButton)));
        }
    }
}
