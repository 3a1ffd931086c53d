/*
 * A Button subclass with a bindable Icon dependency property, which defaults to null. Its default
 * style key points to BottomBarButton, so the style keyed to this type applies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ExtraBoxs.UI
{
    public class BottomBarButton : Button
    {
        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }
        
        public static readonly DependencyProperty IconProperty;

        static BottomBarButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(BottomBarButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BottomBarButton), new FrameworkPropertyMetadata(typeof(BottomBarButton)));
        }
    }
}
