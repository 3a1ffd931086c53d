/*
 * A Button describing one live room: a video snapshot, an avatar, a room description, a nickname
 * and an attendee figure, each a dependency property with no logic attached. The static
 * constructor registers the five properties and overrides the default style key. The template
 * therefore comes from a style keyed by GameLiveItemBtn, and it decides how the values appear.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Association.Ui
{
    public class GameLiveItemBtn : Button
    {
        public static readonly DependencyProperty VideoShotProperty;
        public static readonly DependencyProperty RoomDescProperty;
        public static readonly DependencyProperty AvatarIconProperty;
        public static readonly DependencyProperty NickProperty;
        public static readonly DependencyProperty AttendeeCountProperty;

        static GameLiveItemBtn()
        {
            // The images use ImageSource, so bitmaps, drawings or other WPF image sources can be
            // assigned. Since no metadata is supplied, every property starts as null.
            GameLiveItemBtn.VideoShotProperty = DependencyProperty.Register("VideoShot", typeof(ImageSource), typeof(GameLiveItemBtn));
            GameLiveItemBtn.RoomDescProperty = DependencyProperty.Register("RoomDesc", typeof(string), typeof(GameLiveItemBtn));
            GameLiveItemBtn.AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(GameLiveItemBtn));
            GameLiveItemBtn.NickProperty = DependencyProperty.Register("Nick", typeof(string), typeof(GameLiveItemBtn));
            // AttendeeCount is a string, so counts arrive preformatted and the control does no
            // numeric handling.
            GameLiveItemBtn.AttendeeCountProperty = DependencyProperty.Register("AttendeeCount", typeof(string), typeof(GameLiveItemBtn));

            // Keeps WPF from using the plain Button style; the default template is looked up under
            // this type's key instead.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GameLiveItemBtn), new FrameworkPropertyMetadata(typeof(GameLiveItemBtn)));
        }

        /// <summary>
        /// These accessors only forward to GetValue and SetValue, because bindings and styles set
        /// the value through SetValue without calling the setter.
        /// </summary>
        public ImageSource VideoShot
        {
            get
            {
                return (ImageSource)GetValue(GameLiveItemBtn.VideoShotProperty);
            }
            set
            {
                SetValue(GameLiveItemBtn.VideoShotProperty, value);
            }
        }

        public string RoomDesc
        {
            get
            {
                return (string)GetValue(GameLiveItemBtn.RoomDescProperty);
            }
            set
            {
                SetValue(GameLiveItemBtn.RoomDescProperty, value);
            }
        }

        public ImageSource AvatarIcon
        {
            get
            {
                return (ImageSource)GetValue(GameLiveItemBtn.AvatarIconProperty);
            }
            set
            {
                SetValue(GameLiveItemBtn.AvatarIconProperty, value);
            }
        }

        public string Nick
        {
            get
            {
                return (string)GetValue(GameLiveItemBtn.NickProperty);
            }
            set
            {
                SetValue(GameLiveItemBtn.NickProperty, value);
            }
        }

        public string AttendeeCount
        {
            get
            {
                return (string)GetValue(GameLiveItemBtn.AttendeeCountProperty);
            }
            set
            {
                SetValue(GameLiveItemBtn.AttendeeCountProperty, value);
            }
        }
    }
}
