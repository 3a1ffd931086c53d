/*
 * A RadioButton subclass holding an Avatar image, an sNick string and a LevelIcon image as
 * dependency properties that a style keyed by this type can bind to; within a RadioButton group
 * only one item is checked at a time.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class SearchItemUI : RadioButton
    {
        public static readonly DependencyProperty AvatarProperty;
        public static readonly DependencyProperty sNickProperty;
        public static readonly DependencyProperty LevelIconProperty;

        /// <summary>
        /// All three values default to null. The names passed to Register must match the property
        /// names exactly, since XAML and bindings look properties up by that string; renaming
        /// LevelIcon in one place only would break those lookups.
        /// </summary>
        static SearchItemUI()
        {
            SearchItemUI.AvatarProperty = DependencyProperty.Register("Avatar", typeof (ImageSource),
                                                                       typeof (SearchItemUI));
            SearchItemUI.sNickProperty = DependencyProperty.Register("sNick", typeof (string), typeof (SearchItemUI));
            SearchItemUI.LevelIconProperty = DependencyProperty.Register("LevelIcon", typeof (ImageSource),
                                                                          typeof (SearchItemUI));
            // Without this override the item would use the standard RadioButton style and none of
            // the three values would appear.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (SearchItemUI),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (SearchItemUI)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource) base.GetValue(AvatarProperty); }
            set { base.SetValue(AvatarProperty, value); }
        }

        public string sNick
        {
            get { return (string) base.GetValue(sNickProperty); }
            set { base.SetValue(sNickProperty, value); }
        }

        public ImageSource LevelIcon
        {
            get { return (ImageSource) base.GetValue(LevelIconProperty); }
            set { base.SetValue(LevelIconProperty, value); }
        }
    }
}
