/*
 * Button with its own default style key that adds two bindable properties, an image and a name
 * string, both null by default. It holds no behaviour of its own, so how the icon and name appear
 * is left to its style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.MiniProgram.UI
{
    public class NamedIconButton : Button
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(@"Icon", typeof(ImageSource), typeof(NamedIconButton), new PropertyMetadata(null));

        public static readonly DependencyProperty IconNameProperty = DependencyProperty.Register(@"IconName", typeof(string), typeof(NamedIconButton), new PropertyMetadata(null));

        static NamedIconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NamedIconButton), new FrameworkPropertyMetadata(typeof(NamedIconButton)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public string IconName
        {
            get { return (string)GetValue(IconNameProperty); }
            set { SetValue(IconNameProperty, value); }
        }
    }
}
