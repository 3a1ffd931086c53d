/*
 * Defines a Button that carries the data for one live-stream tile: an avatar image, a video image,
 * and four text values for the channel description, nickname, game name and attendee count. All
 * six values are plain dependency properties, so they can be set directly or bound, and a template
 * can display them. The static constructor points the default style key at this type, so the
 * tile's look comes from a style keyed to LiveGameShowControl rather than from Button's.
 */
using System.Web;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;


namespace Zenterix.MatchContainer.UI
{
    public class LiveGameShowControl : Button
    {
        /// <summary>
        /// None of the six registrations pass metadata, so each value defaults to null and a change
        /// triggers nothing beyond WPF's normal binding and template updates.
        /// </summary>
        public static readonly DependencyProperty AvatarIconProperty =
        DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(LiveGameShowControl));

        public static readonly DependencyProperty VideoIconProperty =
        DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(LiveGameShowControl));

        public static readonly DependencyProperty ChannelDescProperty =
        DependencyProperty.Register("ChannelDesc", typeof(string), typeof(LiveGameShowControl));

        public static readonly DependencyProperty NickProperty =
        DependencyProperty.Register("Nick", typeof(string), typeof(LiveGameShowControl));

        public static readonly DependencyProperty GameNameProperty =
        DependencyProperty.Register("GameName", typeof(string), typeof(LiveGameShowControl));

        /// <summary>
        /// The count is stored as a string, so the caller does any number formatting, such as
        /// thousands separators, before setting it.
        /// </summary>
        public static readonly DependencyProperty AttendeeCountProperty =
        DependencyProperty.Register("AttendeeCount", typeof(string), typeof(LiveGameShowControl));

        static LiveGameShowControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LiveGameShowControl), new FrameworkPropertyMetadata(typeof(LiveGameShowControl)));
        }

        public ImageSource AvatarIcon
        {
            get { return (ImageSource)this.GetValue(AvatarIconProperty); }
            set { this.SetValue(AvatarIconProperty, value); }
        }

        public ImageSource VideoIcon
        {
            get { return (ImageSource)this.GetValue(VideoIconProperty); }
            set { this.SetValue(VideoIconProperty, value); }
        }

        public string ChannelDesc
        {
            get { return (string)this.GetValue(ChannelDescProperty); }
            set { this.SetValue(ChannelDescProperty, value); }
        }

        public string Nick
        {
            get { return (string)this.GetValue(NickProperty); }
            set { this.SetValue(NickProperty, value); }
        }

        public string GameName
        {
            get { return (string)this.GetValue(GameNameProperty); }
            set { this.SetValue(GameNameProperty, value); }
        }

        public string AttendeeCount
        {
            get { return (string)this.GetValue(AttendeeCountProperty); }
            set { this.SetValue(AttendeeCountProperty, value); }
        }
    }
}
