/*
 * Defines a Button subclass carrying three bitmap dependency properties for its normal, hover and
 * pressed images. The class only stores the images; a theme style keyed on IconButton has to bind
 * them in its template to show them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GiftWorldBanner.Ui
{
    public class IconButton : Button
    {
        /// <summary>
        /// Registered without default values or change callbacks, so each image is null until set
        /// and changing one only takes effect through template bindings.
        /// </summary>
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;
        
        static IconButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage),
                typeof(IconButton));

            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage),
                typeof(IconButton));

            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage),
                typeof(IconButton));


            // Makes WPF look up the default style by the IconButton type rather than Button's;
            // without a matching theme style the control gets no default template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// Each CLR wrapper reads and writes only the dependency property, so bindings and styles
        /// that set the property directly skip these accessors.
        /// </summary>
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
    }
}
