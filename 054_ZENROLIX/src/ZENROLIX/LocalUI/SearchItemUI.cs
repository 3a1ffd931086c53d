/*
 * A radio button that stores an avatar image, a nick string and a level image as dependency
 * properties, registered once in the static constructor together with a default style keyed by
 * SearchItemUI. As a RadioButton, only one item in a group can be checked at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class SearchItemUI : RadioButton
    {
        public static readonly DependencyProperty AvatarProperty;

        public static readonly DependencyProperty sNickProperty;

        public static readonly DependencyProperty LevelIconProperty;

        static SearchItemUI()
        {
            AvatarProperty = DependencyProperty.Register("Avatar", typeof(ImageSource), typeof(SearchItemUI));
            // The string and image properties have no metadata, so each starts as null until it is
            // set.
            sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(SearchItemUI));
            LevelIconProperty = DependencyProperty.Register("LevelIcon", typeof(ImageSource), typeof(SearchItemUI));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchItemUI), new FrameworkPropertyMetadata(typeof(SearchItemUI)));
        }

        public ImageSource Avatar
        {
            get
            {
                return (ImageSource)GetValue(AvatarProperty);
            }
            set
            {
                SetValue(AvatarProperty, value);
            }
        }

        /// <summary>
        /// The wrapper name must stay sNick to match the registered name that XAML and bindings
        /// resolve.
        /// </summary>
        public string sNick
        {
            get
            {
                return (string)GetValue(sNickProperty);
            }
            set
            {
                SetValue(sNickProperty, value);
            }
        }

        public ImageSource LevelIcon
        {
            get
            {
                return (ImageSource)GetValue(LevelIconProperty);
            }
            set
            {
                SetValue(LevelIconProperty, value);
            }
        }
    }
}
