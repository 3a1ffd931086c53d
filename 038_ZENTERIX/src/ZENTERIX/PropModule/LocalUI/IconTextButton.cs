/*
 * Extends the WPF Button with thirteen dependency properties for normal, hover and pushed states:
 * icon images, text brushes, background brushes, plus an image width and height. The class adds no
 * behaviour of its own, so these values only take effect through a style or template that binds to
 * them. The static constructor registers every property without metadata, then points the default
 * style key at this type so instances look up their own style rather than Button's. No property
 * has a change callback, so setting one only stores the value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.LocalUI
{
    public class IconTextButton : Button
    {
        /// <summary>
        /// These identifiers are filled in by the static constructor, which the runtime runs once
        /// before the type is first used; the name passed to Register for each must match its CLR
        /// wrapper below, since XAML and bindings resolve properties by that name.
        /// </summary>
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;
        public static readonly DependencyProperty NormalTxtColorProperty;
        public static readonly DependencyProperty HoverTxtColorProperty;
        public static readonly DependencyProperty PushTxtColorProperty;
        public static readonly DependencyProperty ImageIconProperty;
        public static readonly DependencyProperty HoverImageIconProperty;
        public static readonly DependencyProperty PushImageIconProperty;
        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PushBackgroundProperty;
        public static readonly DependencyProperty ImageIconWidthProperty;
        public static readonly DependencyProperty ImageIconHeightProperty;

        static IconTextButton()
        {
            // Registered without metadata, so an unset image reads back as null; only BitmapImage
            // values pass the type check, and assigning another ImageSource type such as a
            // DrawingImage makes SetValue throw.
            IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconTextButton));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconTextButton));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconTextButton));
            // Typed as SolidColorBrush rather than Brush, so a gradient or image brush is rejected
            // by SetValue with an exception, whereas PropNumTextBox's watermark brush accepts any
            // Brush.
            NormalTxtColorProperty = DependencyProperty.Register("NormalTxtColor", typeof(SolidColorBrush), typeof(IconTextButton));
            HoverTxtColorProperty = DependencyProperty.Register("HoverTxtColor", typeof(SolidColorBrush), typeof(IconTextButton));
            PushTxtColorProperty = DependencyProperty.Register("PushTxtColor", typeof(SolidColorBrush), typeof(IconTextButton));
            ImageIconProperty = DependencyProperty.Register("ImageIcon", typeof(BitmapImage), typeof(IconTextButton));
            HoverImageIconProperty = DependencyProperty.Register("HoverImageIcon", typeof(BitmapImage), typeof(IconTextButton));
            PushImageIconProperty = DependencyProperty.Register("PushImageIcon", typeof(BitmapImage), typeof(IconTextButton));
            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(IconTextButton));
            PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof(SolidColorBrush), typeof(IconTextButton));
            // Value-typed properties registered without metadata default to 0.0, so ImageIconWidth
            // and ImageIconHeight read as zero until set, and their getters' unboxing casts never
            // meet null.
            ImageIconWidthProperty = DependencyProperty.Register("ImageIconWidth", typeof(double), typeof(IconTextButton));
            ImageIconHeightProperty = DependencyProperty.Register("ImageIconHeight", typeof(double), typeof(IconTextButton));
            // Without this override the control would keep Button's default style key and render
            // as a plain button, leaving the properties above unused by any template; it sits in
            // the static constructor so it applies before the first instance exists.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton), new FrameworkPropertyMetadata(typeof(IconTextButton)));
        }

        /// <summary>
        /// Each wrapper only forwards to GetValue or SetValue; XAML attributes, bindings and styles
        /// set values through the property system directly and skip these accessors, so logic added
        /// here would not run for them.
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                // Returns null when neither a local value nor a style setter supplied an image.
                return (BitmapImage)base.GetValue(IconProperty);
            }
            set
            {
                base.SetValue(IconProperty, value);
            }
        }

        public BitmapImage HoverIcon
        {
            get
            {
                return (BitmapImage)base.GetValue(HoverIconProperty);
            }
            set
            {
                base.SetValue(HoverIconProperty, value);
            }
        }

        public BitmapImage PushIcon
        {
            get
            {
                return (BitmapImage)base.GetValue(PushIconProperty);
            }
            set
            {
                base.SetValue(PushIconProperty, value);
            }
        }

        public SolidColorBrush NormalTxtColor
        {
            get
            {
                return (SolidColorBrush)base.GetValue(NormalTxtColorProperty);
            }
            set
            {
                base.SetValue(NormalTxtColorProperty, value);
            }
        }

        public SolidColorBrush HoverTxtColor
        {
            get
            {
                return (SolidColorBrush)base.GetValue(HoverTxtColorProperty);
            }
            set
            {
                base.SetValue(HoverTxtColorProperty, value);
            }
        }

        public SolidColorBrush PushTxtColor
        {
            get
            {
                return (SolidColorBrush)base.GetValue(PushTxtColorProperty);
            }
            set
            {
                base.SetValue(PushTxtColorProperty, value);
            }
        }

        public BitmapImage ImageIcon
        {
            get
            {
                return (BitmapImage)base.GetValue(ImageIconProperty);
            }
            set
            {
                base.SetValue(ImageIconProperty, value);
            }
        }

        public BitmapImage HoverImageIcon
        {
            get
            {
                return (BitmapImage)base.GetValue(HoverImageIconProperty);
            }
            set
            {
                base.SetValue(HoverImageIconProperty, value);
            }
        }

        public BitmapImage PushImageIcon
        {
            get
            {
                return (BitmapImage)base.GetValue(PushImageIconProperty);
            }
            set
            {
                base.SetValue(PushImageIconProperty, value);
            }
        }

        public SolidColorBrush HoverBackground
        {
            get
            {
                return (SolidColorBrush)base.GetValue(HoverBackgroundProperty);
            }
            set
            {
                base.SetValue(HoverBackgroundProperty, value);
            }
        }

        public SolidColorBrush PushBackground
        {
            get
            {
                return (SolidColorBrush)base.GetValue(PushBackgroundProperty);
            }
            set
            {
                base.SetValue(PushBackgroundProperty, value);
            }
        }

        public double ImageIconWidth
        {
            get
            {
                return (double)base.GetValue(ImageIconWidthProperty);
            }
            set
            {
                base.SetValue(ImageIconWidthProperty, value);
            }
        }

        public double ImageIconHeight
        {
            get
            {
                return (double)base.GetValue(ImageIconHeightProperty);
            }
            set
            {
                base.SetValue(ImageIconHeightProperty, value);
            }
        }
    }
}
