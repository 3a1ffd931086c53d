/*
 * A CheckBox subclass that carries four images and two tooltip strings as dependency properties.
 * The images cover the normal and hover looks for both the unchecked and checked states. The
 * strings are tooltips for each check state. The class has no logic: it never reacts to IsChecked
 * or the mouse. Choosing which image or tooltip to show is left to the style found under its own
 * default style key, which must bind these properties through triggers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.JiaoYou.UI
{
    public class UiCheck : CheckBox
    {
        /// <summary>
        /// All six are registered without metadata, so each is null until XAML or a style assigns
        /// it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiCheck));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiCheck));
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(ImageSource), typeof(UiCheck));
        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register("CheckHoverIcon", typeof(ImageSource), typeof(UiCheck));
        /// <summary>
        /// Nothing in this class swaps UnCheckToolTip and CheckToolTip when the box is checked; a
        /// template trigger has to do that.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty = DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(UiCheck));
        public static readonly DependencyProperty CheckToolTipProperty = DependencyProperty.Register("CheckToolTip", typeof(string), typeof(UiCheck));
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
        public ImageSource CheckIcon
        {
            get { return (ImageSource)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }
        public ImageSource CheckHoverIcon
        {
            get { return (ImageSource)GetValue(CheckHoverIconProperty); }
            set { SetValue(CheckHoverIconProperty, value); }
        }

        public string UnCheckToolTip
        {
            get { return (string)GetValue(UnCheckToolTipProperty); }
            set { SetValue(UnCheckToolTipProperty, value); }
        }
        public string CheckToolTip
        {
            get { return (string)GetValue(CheckToolTipProperty); }
            set { SetValue(CheckToolTipProperty, value); }
        }

        static UiCheck()
        {
            // This makes WPF resolve the default style by UiCheck's type. Without it the base
            // CheckBox template is used and none of the icon properties are shown.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UiCheck), new FrameworkPropertyMetadata(typeof(UiCheck)));
        }
    }
}
