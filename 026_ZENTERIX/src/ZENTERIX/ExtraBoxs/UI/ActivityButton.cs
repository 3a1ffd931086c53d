/*
 * A Button subclass that adds Icon and HoverBackground dependency properties, which a style or
 * template can bind to. The static constructor registers both properties. It also overrides the
 * default style key, so WPF looks up the implicit style keyed to ActivityButton instead of the one
 * for Button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ExtraBoxs.UI
{
    public class ActivityButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        
        public static readonly DependencyProperty HoverBackgroundProperty;
        
        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }
        
        public Brush HoverBackground
        {
            get => (Brush)GetValue(HoverBackgroundProperty);
            set => SetValue(HoverBackgroundProperty, value);
        }
        
        static ActivityButton()
        {
            // Registered without metadata, so both properties default to null until set.
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ActivityButton));
            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(ActivityButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityButton), new FrameworkPropertyMetadata(typeof(ActivityButton)));
        }
    }
}
