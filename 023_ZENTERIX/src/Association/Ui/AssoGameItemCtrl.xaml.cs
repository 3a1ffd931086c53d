/*
 * A Button whose template shows a video image, an avatar, a channel description, a nickname and an
 * attendee figure, all held in dependency properties with no logic of their own. The static
 * constructor registers the five properties and overrides the default style key, so the look comes
 * from a style keyed by AssoGameItemCtrl. Callers or bindings fill the properties, and the
 * template renders them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Association.Ui
{
    public class AssoGameItemCtrl : Button
    {
        public static readonly DependencyProperty VideoIconProperty;
        public static readonly DependencyProperty ChannelDescProperty;
        public static readonly DependencyProperty AvatarIconProperty;
        public static readonly DependencyProperty NickProperty;
        public static readonly DependencyProperty AttendeeCountProperty;

        static AssoGameItemCtrl()
        {
            // The images are typed ImageSource rather than BitmapImage, so any WPF image source
            // can be assigned, not only decoded bitmaps. Without metadata, every property here
            // defaults to null.
            AssoGameItemCtrl.VideoIconProperty = DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(AssoGameItemCtrl));
            AssoGameItemCtrl.ChannelDescProperty = DependencyProperty.Register("ChannelDesc", typeof(string), typeof(AssoGameItemCtrl));
            AssoGameItemCtrl.AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(AssoGameItemCtrl));
            AssoGameItemCtrl.NickProperty = DependencyProperty.Register("Nick", typeof(string), typeof(AssoGameItemCtrl));
            // AttendeeCount is a string rather than a number. Whoever sets it decides the
            // formatting, and the control never parses or sorts it.
            AssoGameItemCtrl.AttendeeCountProperty = DependencyProperty.Register("AttendeeCount", typeof(string), typeof(AssoGameItemCtrl));

            // Makes WPF fetch the default template from a style keyed by this type; without it the
            // control looks like a plain Button.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoGameItemCtrl), new FrameworkPropertyMetadata(typeof(AssoGameItemCtrl)));
        }

        /// <summary>
        /// The accessors only wrap GetValue and SetValue, because data binding writes through
        /// SetValue and never calls these setters.
        /// </summary>
        public ImageSource VideoIcon
        {
            get
            {
                return (ImageSource)GetValue(AssoGameItemCtrl.VideoIconProperty);
            }
            set
            {
                SetValue(AssoGameItemCtrl.VideoIconProperty, value);
            }
        }

        public string ChannelDesc
        {
            get
            {
                return (string)GetValue(AssoGameItemCtrl.ChannelDescProperty);
            }
            set
            {
                SetValue(AssoGameItemCtrl.ChannelDescProperty, value);
            }
        }

        public ImageSource AvatarIcon
        {
            get
            {
                return (ImageSource)GetValue(AssoGameItemCtrl.AvatarIconProperty);
            }
            set
            {
                SetValue(AssoGameItemCtrl.AvatarIconProperty, value);
            }
        }

        public string Nick
        {
            get
            {
                return (string)GetValue(AssoGameItemCtrl.NickProperty);
            }
            set
            {
                SetValue(AssoGameItemCtrl.NickProperty, value);
            }
        }

        public string AttendeeCount
        {
            get
            {
                return (string)GetValue(AssoGameItemCtrl.AttendeeCountProperty);
            }
            set
            {
                SetValue(AssoGameItemCtrl.AttendeeCountProperty, value);
            }
        }
    }
}
