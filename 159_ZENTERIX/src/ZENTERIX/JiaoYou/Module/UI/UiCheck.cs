/*
 * Defines a CheckBox subclass that exposes separate unchecked and checked icons, each with a hover
 * variant, plus a tooltip string for each check state. All of these are dependency properties
 * meant for its style template. The class itself never switches between them; the template chosen
 * through the overridden default style key decides which one is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYou.Module.UI
{
    public class UiCheck : CheckBox
    {
        /// <summary>
        /// Registered without metadata, so every icon and tooltip starts as null.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiCheck));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiCheck));

        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon", typeof(ImageSource), typeof(UiCheck));

        public static readonly DependencyProperty CheckHoverIconProperty =
            DependencyProperty.Register("CheckHoverIcon", typeof(ImageSource), typeof(UiCheck));


        public static readonly DependencyProperty UnCheckToolTipProperty =
            DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(UiCheck));

        public static readonly DependencyProperty CheckToolTipProperty =
            DependencyProperty.Register("CheckToolTip", typeof(string), typeof(UiCheck));

        /// <summary>
        /// Points the default style key at UiCheck so WPF applies the UiCheck theme style instead
        /// of the plain CheckBox one.
        /// </summary>
        static UiCheck()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UiCheck), new FrameworkPropertyMetadata(typeof(UiCheck)));
        }

        /// <summary>
        /// The wrappers only call GetValue and SetValue, and bindings and XAML bypass them, so
        /// setter logic added here would not run for those.
        /// </summary>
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
    }
}
