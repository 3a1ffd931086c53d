/*
 * A button with nine extra dependency properties: a corner radius plus brushes for foreground and
 * background in hover, pressed and disabled states, and for the border in hover and pressed
 * states. The static constructor registers them all and sets the default style key to TextButton,
 * so the framework looks for that type's style. The class only stores and returns these values,
 * while the base Button still supplies the ordinary Foreground, Background and BorderBrush.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class TextButton : Button
    {
        public static readonly DependencyProperty BorderRadiusProperty;

        public static readonly DependencyProperty HoverForegroundProperty;

        public static readonly DependencyProperty PushForegroundProperty;

        public static readonly DependencyProperty DisableForegroundProperty;

        public static readonly DependencyProperty HoverBackgroundProperty;

        public static readonly DependencyProperty PushBackgroundProperty;

        public static readonly DependencyProperty DisableBackgroundProperty;

        public static readonly DependencyProperty HoverBorderBrushProperty;

        public static readonly DependencyProperty PushBorderBrushProperty;

        static TextButton()
        {
            // CornerRadius is a struct registered without metadata, so it defaults to a zero
            // radius on all four corners and the unboxing cast in the getter never sees null.
            BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(TextButton));
            // The brush properties are typed as Brush, so any brush kind is accepted, and with no
            // metadata each one defaults to null.
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(TextButton));
            PushForegroundProperty = DependencyProperty.Register("PushForeground", typeof(Brush), typeof(TextButton));
            DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(Brush), typeof(TextButton));
            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(TextButton));
            PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof(Brush), typeof(TextButton));
            DisableBackgroundProperty = DependencyProperty.Register("DisableBackground", typeof(Brush), typeof(TextButton));
            HoverBorderBrushProperty = DependencyProperty.Register("HoverBorderBrush", typeof(Brush), typeof(TextButton));
            PushBorderBrushProperty = DependencyProperty.Register("PushBorderBrush", typeof(Brush), typeof(TextButton));
            // Each name can be registered only once per owner type, and the static constructor's
            // single run keeps that rule, because a second Register call with the same name would
            // throw.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// From XAML this takes one number for all corners or four comma-separated numbers, for
        /// example "4" or "4,4,0,0", parsed by CornerRadius's type converter.
        /// </summary>
        public CornerRadius BorderRadius
        {
            get
            {
                return (CornerRadius)GetValue(BorderRadiusProperty);
            }
            // Markup and bindings write through SetValue directly, so code added to this or any
            // other setter here would be skipped for those values.
            set
            {
                SetValue(BorderRadiusProperty, value);
            }
        }

        public Brush HoverForeground
        {
            get
            {
                return (Brush)GetValue(HoverForegroundProperty);
            }
            set
            {
                SetValue(HoverForegroundProperty, value);
            }
        }

        public Brush PushForeground
        {
            get
            {
                return (Brush)GetValue(PushForegroundProperty);
            }
            set
            {
                SetValue(PushForegroundProperty, value);
            }
        }

        /// <summary>
        /// Nothing in this class checks IsEnabled, so the disabled brushes are only stored for a
        /// style to read.
        /// </summary>
        public Brush DisableForeground
        {
            get
            {
                return (Brush)GetValue(DisableForegroundProperty);
            }
            set
            {
                SetValue(DisableForegroundProperty, value);
            }
        }

        public Brush HoverBackground
        {
            get
            {
                return (Brush)GetValue(HoverBackgroundProperty);
            }
            set
            {
                SetValue(HoverBackgroundProperty, value);
            }
        }

        public Brush PushBackground
        {
            get
            {
                return (Brush)GetValue(PushBackgroundProperty);
            }
            set
            {
                SetValue(PushBackgroundProperty, value);
            }
        }

        public Brush DisableBackground
        {
            get
            {
                return (Brush)GetValue(DisableBackgroundProperty);
            }
            set
            {
                SetValue(DisableBackgroundProperty, value);
            }
        }

        public Brush HoverBorderBrush
        {
            get
            {
                return (Brush)GetValue(HoverBorderBrushProperty);
            }
            set
            {
                SetValue(HoverBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// There is no disabled border brush, so only the hover and pressed states have a border
        /// brush of their own here.
        /// </summary>
        public Brush PushBorderBrush
        {
            get
            {
                return (Brush)GetValue(PushBorderBrushProperty);
            }
            set
            {
                SetValue(PushBorderBrushProperty, value);
            }
        }
    }
}
