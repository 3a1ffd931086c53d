/*
 * A lookless WPF control for one blacklist row, exposing an avatar image and a nickname as
 * dependency properties for its template to bind to. The static constructor points DefaultStyleKey
 * at the class itself, so its look comes from a style keyed by BlacklistItemUI.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.IMEx.LocalUI
{
    public class BlacklistItemUI :Control
    {
        /// <summary>
        /// Registered without metadata, so both properties read null until set.
        /// </summary>
        public static readonly DependencyProperty AvatarProperty = DependencyProperty.Register(
            "Avatar",
            typeof(ImageSource),
            typeof(BlacklistItemUI));

        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register(
            "sNick",
            typeof(string),
            typeof(BlacklistItemUI));

        static BlacklistItemUI()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BlacklistItemUI), new FrameworkPropertyMetadata(typeof(BlacklistItemUI)));
        }

        public ImageSource Avatar { get { return (ImageSource)GetValue(AvatarProperty); } set { SetValue(AvatarProperty, value); } }
        public string sNick { get { return (string)GetValue(sNickProperty); } set { SetValue(sNickProperty, value); } }
    }
}
