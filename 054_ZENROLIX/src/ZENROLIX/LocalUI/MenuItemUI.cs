/*
 * A button with an image and a flag for showing it, both stored as dependency properties that are
 * registered once in the static constructor, which also makes the framework look up a style keyed
 * by MenuItemUI.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class MenuItemUI : Button
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty bShowIconProperty;

        static MenuItemUI()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(MenuItemUI));
            // No metadata is given, so bShowIcon defaults to false and the unboxing cast in its
            // getter never meets null.
            bShowIconProperty = DependencyProperty.Register("bShowIcon", typeof(bool), typeof(MenuItemUI));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuItemUI), new FrameworkPropertyMetadata(typeof(MenuItemUI)));
        }

        public ImageSource Icon
        {
            get
            {
                return (ImageSource)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public bool bShowIcon
        {
            get
            {
                return (bool)GetValue(bShowIconProperty);
            }
            set
            {
                SetValue(bShowIconProperty, value);
            }
        }
    }
}
