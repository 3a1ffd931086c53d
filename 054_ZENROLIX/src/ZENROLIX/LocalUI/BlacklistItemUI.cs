/*
 * WPF control that holds an image in Avatar and a string in sNick as dependency properties, so
 * styles, bindings or code can set and read them; neither property is given metadata, so both read
 * null until set.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZENROLIX.LocalUI
{
    public class BlacklistItemUI : Control
    {
        static BlacklistItemUI()
        {
            // Makes WPF look up the default style by BlacklistItemUI rather than by Control, so a
            // theme style keyed on this type applies.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BlacklistItemUI), new FrameworkPropertyMetadata(typeof(BlacklistItemUI)));
        }

        public static readonly DependencyProperty AvatarProperty =
            DependencyProperty.Register("Avatar", typeof(ImageSource), typeof(BlacklistItemUI));

        public ImageSource Avatar
        {
            get { return (ImageSource)GetValue(AvatarProperty); }
            set { SetValue(AvatarProperty, value); }
        }

        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(BlacklistItemUI));

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }


    }
}
