/*
 * Declares a WPF button whose only additions are three image settings for its normal, hover and
 * pressed states, stored as dependency properties. The static constructor gives it its own default
 * style key, so its look comes from a style keyed to this type; the class itself never reads the
 * images.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.UiLibs.UI
{
    public class UiIconButton:Button
    {
        static UiIconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiIconButton), new FrameworkPropertyMetadata(typeof(UiIconButton)));
        }

        /// <summary>
        /// Registered without metadata, so all three start null until set.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiIconButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiIconButton));
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(UiIconButton));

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

        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
    }
}
