/*
 * A Button that holds what a style needs to draw one room entry: three state images, a caption, an
 * ordering index, a numeric id and a selected flag, all as dependency properties without change
 * callbacks. Nothing here reacts to the values; IsSelected and the icons are only data for the
 * triggers and bindings in the style that the static constructor selects.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 赛场按钮
    /// </summary>
    public class MatchRoomButton : Button
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(MatchRoomButton));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(MatchRoomButton));

        /// <summary>
        /// Nothing in this class switches between Icon, HoverIcon and SelectedIcon; the three
        /// images are only stored.
        /// </summary>
        public static readonly DependencyProperty SelectedIconProperty =
            DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(MatchRoomButton));

        public static readonly DependencyProperty BtnTextProperty =
            DependencyProperty.Register("BtnText", typeof(string), typeof(MatchRoomButton));

        /// <summary>
        /// Registered without a default value, so it reads 0 until set.
        /// </summary>
        public static readonly DependencyProperty ShowIndexProperty =
            DependencyProperty.Register("ShowIndex", typeof(int), typeof(MatchRoomButton));

        /// <summary>
        /// Holds 0 unless assigned, since the registration supplies no default value.
        /// </summary>
        public static readonly DependencyProperty lPidProperty =
            DependencyProperty.Register("lPid", typeof(long), typeof(MatchRoomButton));

        /// <summary>
        /// Defaults to false; setting it changes no other property, so selecting one button does
        /// not clear the others.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(MatchRoomButton));

        static MatchRoomButton()
        {
            // Without this override the control falls back to Button's style, and none of these
            // properties would be shown.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MatchRoomButton), new FrameworkPropertyMetadata(typeof(MatchRoomButton)));
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public BitmapImage SelectedIcon
        {
            get { return (BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        public string BtnText
        {
            get { return (string)GetValue(BtnTextProperty); }
            set { SetValue(BtnTextProperty, value); }
        }

        public int ShowIndex
        {
            get { return (int)GetValue(ShowIndexProperty); }
            set { SetValue(ShowIndexProperty, value); }
        }

        /// <summary>
        /// VGame房间LivingInfo.lPid赋值
        /// 其他房间lPid默认为0
        /// </summary>
        public long lPid
        {
            get { return (long)GetValue(lPidProperty); }
            set { SetValue(lPidProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
