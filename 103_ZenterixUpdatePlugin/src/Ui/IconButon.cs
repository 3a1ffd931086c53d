/*
 * A WPF Button subclass that holds four images, one for each visual state (normal, hover, pressed,
 * disabled), as dependency properties so that styles and bindings can set them. The static
 * constructor registers the properties and points the default style key at this type, so the
 * control's look comes from a style keyed to IconButon rather than from Button's. The class itself
 * never chooses which image is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.UpdatePlugin.Ui
{
    public class IconButon : Button
    {
        public static readonly DependencyProperty NormalImageProperty;
        public static readonly DependencyProperty HoverImageProperty;
        public static readonly DependencyProperty PushedImageProperty;
        public static readonly DependencyProperty DisabledImageProperty;


        /// <summary>
        /// The wrappers only forward to GetValue/SetValue; XAML and bindings call those directly,
        /// so any logic added here would be skipped.
        /// </summary>
        public BitmapImage NormalImage
        {
            get
            {
                return (BitmapImage)GetValue(NormalImageProperty);
            }
            set
            {
                SetValue(NormalImageProperty, value);
            }
        }

        public BitmapImage HoverImage
        {
            get
            {
                return (BitmapImage)GetValue(HoverImageProperty);
            }
            set
            {
                SetValue(HoverImageProperty, value);
            }
        }

        public BitmapImage PushedImage
        {
            get
            {
                return (BitmapImage)GetValue(PushedImageProperty);
            }
            set
            {
                SetValue(PushedImageProperty, value);
            }
        }

        public BitmapImage DisabledImage
        {
            get
            {
                return (BitmapImage)GetValue(DisabledImageProperty);
            }
            set
            {
                SetValue(DisabledImageProperty, value);
            }
        }

        static IconButon()
        {
            // Empty metadata means each image defaults to null until it is set.
            NormalImageProperty = DependencyProperty.Register("NormalImage", typeof(BitmapImage), typeof(IconButon), new PropertyMetadata());
            HoverImageProperty = DependencyProperty.Register("HoverImage", typeof(BitmapImage), typeof(IconButon), new PropertyMetadata());
            PushedImageProperty = DependencyProperty.Register("PushedImage", typeof(BitmapImage), typeof(IconButon), new PropertyMetadata());
            DisabledImageProperty = DependencyProperty.Register("DisabledImage", typeof(BitmapImage), typeof(IconButon), new PropertyMetadata());
            // Without this override the control would keep Button's default style.
            Control.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButon), new FrameworkPropertyMetadata(typeof(IconButon)));
        }
    }
}
