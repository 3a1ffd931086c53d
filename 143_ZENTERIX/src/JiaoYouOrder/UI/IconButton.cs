/*
 * Button subclass that carries four images and a content brush as dependency properties, one image
 * per visual state by name, for a type-specific theme style to choose between. The static
 * constructor registers every property before any instance exists, then redirects the default
 * style key so WPF looks up a style keyed by IconButton. The instance properties only wrap
 * GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYouOrder.UI
{
    public class IconButton : Button
    {
        public static readonly DependencyProperty DisableIcoProperty;

        static IconButton()
        {
            // Two registrations share this line. Each name string must match its wrapper property,
            // because XAML and bindings address the property by that name.
            DisableIcoProperty = DependencyProperty.Register("DisableIco", typeof(BitmapImage), typeof(IconButton));       IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

            ContentBrushProperty = DependencyProperty.Register("ContentBrush", typeof(Brush), typeof(IconButton));
            
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));

        }

        


        /// <summary>
        /// Typed as BitmapImage, so SetValue rejects other ImageSource kinds. An unset value reads
        /// null.
        /// </summary>
        public BitmapImage DisableIco
        {
            get { return (BitmapImage)GetValue(DisableIcoProperty); }
            set { SetValue(DisableIcoProperty, value); }
        }

        public static readonly DependencyProperty IconProperty, HoverIconProperty, PushIconProperty;

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

        public static readonly DependencyProperty ContentBrushProperty;

        public Brush ContentBrush
        {
            get { return (Brush)GetValue(ContentBrushProperty); }
            set { SetValue(ContentBrushProperty, value); }
        }
    }
}
