/*
 * A Button subclass that adds six WPF dependency properties: a bitmap for each visual state
 * (normal, hover, pushed, disabled) plus an image width and height. The class only stores these
 * values through the dependency-property system, so they can be set in XAML, bound or styled. It
 * has no code that picks an image for the current state. With the empty metadata, each image reads
 * null and each size reads 0 until set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using MinoVia;

namespace MinoVia
{
    public class ImageButton : Button
    {
        /// <summary>
        /// Each registered name must match its CLR wrapper below. XAML and bindings address the
        /// property by that name, while the wrapper reads and writes the same value through
        /// GetValue and SetValue.
        /// </summary>
        public readonly static DependencyProperty NormalImageProperty = DependencyProperty.Register(
            "NormalImage",
            typeof(BitmapImage),
            typeof(ImageButton),
            new PropertyMetadata());

        public readonly static DependencyProperty HoverImageProperty = DependencyProperty.Register(
            "HoverImage",
            typeof(BitmapImage),
            typeof(ImageButton),
            new PropertyMetadata());

        public readonly static DependencyProperty PushedImageProperty = DependencyProperty.Register(
            "PushedImage",
            typeof(BitmapImage),
            typeof(ImageButton),
            new PropertyMetadata());

        public readonly static DependencyProperty DisabledImageProperty = DependencyProperty.Register(
            "DisabledImage",
            typeof(BitmapImage),
            typeof(ImageButton),
            new PropertyMetadata());

        public readonly static DependencyProperty ImageWidthProperty = DependencyProperty.Register(
            "ImageWidth",
            typeof(int),
            typeof(ImageButton),
            new PropertyMetadata());

        public readonly static DependencyProperty ImageHeightProperty = DependencyProperty.Register(
            "ImageHeight",
            typeof(int),
            typeof(ImageButton),
            new PropertyMetadata());

        static ImageButton()
        {
            // Replaces Button's default style key, so WPF looks for a default style keyed by
            // ImageButton. Without one, the control has no template and renders nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        public BitmapImage NormalImage
        {
            get
            {
                // The cast relies on the registered type BitmapImage. An unset value comes back as
                // null.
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

        public int ImageWidth
        {
            get
            {
                // Unboxes the stored int. When the property is unset, this returns 0, the default
                // of the registered type.
                return (int)GetValue(ImageWidthProperty);
            }

            set
            {
                SetValue(ImageWidthProperty, value);
            }
        }

        public int ImageHeight
        {
            get
            {
                return (int)GetValue(ImageHeightProperty);
            }

            set
            {
                SetValue(ImageHeightProperty, value);
            }
        }
    }
}
