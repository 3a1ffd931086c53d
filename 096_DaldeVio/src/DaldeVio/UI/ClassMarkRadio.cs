/*
 * Defines a radio button whose look is carried entirely by dependency properties for border,
 * background, foreground and icon across normal, hover, checked, pressed and disabled states. The
 * class adds no behaviour of its own. The static constructor points WPF at a theme style keyed by
 * this type, and that style's template is what reads these values. No property is registered with
 * metadata, so each one starts at its type's default and a change to it runs no callback here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DaldeVio.UI
{
    public class ClassMarkRadio : RadioButton
    {
        static ClassMarkRadio()
        {
            // Overriding the default style key makes WPF look up the theme style for
            // ClassMarkRadio instead of the one for RadioButton. These properties therefore only
            // show up if a style for this key supplies a template that binds to them.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ClassMarkRadio),
                new FrameworkPropertyMetadata(typeof(ClassMarkRadio)));

        }

        /// <summary>
        /// Registered without metadata, this reads as a zero Thickness until set. It carries no
        /// layout or render flags, so a change reaches the view only through template bindings.
        /// </summary>
        public static readonly DependencyProperty BorderTickProperty = DependencyProperty.Register(nameof(BorderTick),
            typeof(Thickness),
            typeof(ClassMarkRadio));

        /// <summary>
        /// Defaults to a CornerRadius of 0 on every corner, which gives square corners unless set.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register(nameof(BorderRadius),
            typeof(CornerRadius),
            typeof(ClassMarkRadio));

        /// <summary>
        /// The brush properties are typed SolidColorBrush rather than Brush. SetValue therefore
        /// rejects any other brush, such as a gradient or image brush, with an exception, and each
        /// brush reads null until assigned.
        /// </summary>
        public static readonly DependencyProperty BorderForegroundProperty = DependencyProperty.Register(nameof(BorderForeground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty BorderCheckForegroundProperty = DependencyProperty.Register(nameof(BorderCheckForeground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty BorderHoverBackgroundProperty = DependencyProperty.Register(nameof(BorderHoverBackground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty BorderCheckBackgroundProperty = DependencyProperty.Register(nameof(BorderCheckBackground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty BorderDisableBackgroundProperty = DependencyProperty.Register(nameof(BorderDisableBackground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty BorderClickBackgroundProperty = DependencyProperty.Register(nameof(BorderClickBackground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        /// <summary>
        /// Unset, this reads TextAlignment.Left, the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty TextHoriAlignmentProperty = DependencyProperty.Register(nameof(TextHoriAlignment),
            typeof(TextAlignment),
            typeof(ClassMarkRadio));

        /// <summary>
        /// These per-state text brushes sit beside the inherited Foreground property. Each one
        /// reads null until it is set.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register(nameof(HoverForeground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register(nameof(CheckForeground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register(nameof(DisableForeground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty ClickForegroundProperty = DependencyProperty.Register(nameof(ClickForeground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty BorderBackgroundProperty = DependencyProperty.Register(nameof(BorderBackground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register(nameof(TextMargin),
            typeof(Thickness),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty ArrowBackgroundProperty = DependencyProperty.Register(nameof(ArrowBackground),
            typeof(SolidColorBrush),
            typeof(ClassMarkRadio));

        /// <summary>
        /// Unset, this reads Visibility.Visible, the enum's zero value, so wherever the template
        /// binds to it the icon area is shown by default.
        /// </summary>
        public static readonly DependencyProperty IconVisibilityProperty = DependencyProperty.Register(nameof(IconVisibility),
            typeof(Visibility),
            typeof(ClassMarkRadio));

        /// <summary>
        /// The three image sources each stay null until assigned.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon),
            typeof(ImageSource),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(nameof(HoverIcon),
            typeof(ImageSource),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register(nameof(PushIcon),
            typeof(ImageSource),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register(nameof(IconMargin),
            typeof(Thickness),
            typeof(ClassMarkRadio));


        /// <summary>
        /// The name passed here must equal the wrapper property's name for XAML and bindings to
        /// reach the value. Both icon sizes read 0.0 until set.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth",
            typeof(double),
            typeof(ClassMarkRadio));

        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight",
            typeof(double),
            typeof(ClassMarkRadio));



        /// <summary>
        /// ContentMargin reads as a zero Thickness until set. The alignment reads
        /// HorizontalAlignment.Left until set.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register(nameof(ContentMargin), typeof(Thickness), typeof(ClassMarkRadio));
        public static readonly DependencyProperty ContenHorizontalAlignmentProperty = DependencyProperty.Register(nameof(ContenHorizontalAlignment), typeof(HorizontalAlignment), typeof(ClassMarkRadio));




        /// <summary>
        /// Border厚度
        /// </summary>
        public Thickness BorderTick
        {
            // Every wrapper only forwards to GetValue and SetValue. Styles, triggers and bindings
            // write the dependency property directly, so any logic added to a wrapper's setter
            // would be skipped for them.
            get => (Thickness)GetValue(BorderTickProperty);
            set => SetValue(BorderTickProperty, value);
        }

        public CornerRadius BorderRadius
        {
            get => (CornerRadius)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }


        public SolidColorBrush BorderForeground
        {
            get => (SolidColorBrush)GetValue(BorderForegroundProperty);
            set => SetValue(BorderForegroundProperty, value);
        }


        public SolidColorBrush BorderCheckForeground
        {
            get => (SolidColorBrush)GetValue(BorderCheckForegroundProperty);
            set => SetValue(BorderCheckForegroundProperty, value);
        }

        /// <summary>
        /// The four background brushes cover hover, checked, disabled and pressed.
        /// BorderBackground, further down, is the remaining plain one.
        /// </summary>
        public SolidColorBrush BorderHoverBackground
        {
            get => (SolidColorBrush)GetValue(BorderHoverBackgroundProperty);
            set => SetValue(BorderHoverBackgroundProperty, value);
        }

        public SolidColorBrush BorderCheckBackground
        {
            get => (SolidColorBrush)GetValue(BorderCheckBackgroundProperty);
            set => SetValue(BorderCheckBackgroundProperty, value);
        }

        public SolidColorBrush BorderDisableBackground
        {
            get => (SolidColorBrush)GetValue(BorderDisableBackgroundProperty);
            set => SetValue(BorderDisableBackgroundProperty, value);
        }

        public SolidColorBrush BorderClickBackground
        {
            get => (SolidColorBrush)GetValue(BorderClickBackgroundProperty);
            set => SetValue(BorderClickBackgroundProperty, value);
        }

        /// <summary>
        /// 文字水平对齐方式
        /// </summary>
        public TextAlignment TextHoriAlignment
        {
            // The cast works even when the value is unset, because the registered default is a
            // boxed TextAlignment and never null.
            get => (TextAlignment)GetValue(TextHoriAlignmentProperty);
            set => SetValue(TextHoriAlignmentProperty, value);
        }


        public SolidColorBrush HoverForeground
        {
            get => (SolidColorBrush)GetValue(HoverForegroundProperty);
            set => SetValue(HoverForegroundProperty, value);
        }


        public SolidColorBrush CheckForeground
        {
            get => (SolidColorBrush)GetValue(CheckForegroundProperty);
            set => SetValue(CheckForegroundProperty, value);
        }

        public SolidColorBrush DisableForeground
        {
            get => (SolidColorBrush)GetValue(DisableForegroundProperty);
            set => SetValue(DisableForegroundProperty, value);
        }

        public SolidColorBrush ClickForeground
        {
            get => (SolidColorBrush)GetValue(ClickForegroundProperty);
            set => SetValue(ClickForegroundProperty, value);
        }

        public SolidColorBrush BorderBackground
        {
            get => (SolidColorBrush)GetValue(BorderBackgroundProperty);
            set => SetValue(BorderBackgroundProperty, value);
        }

        public Thickness TextMargin
        {
            get => (Thickness)GetValue(TextMarginProperty);
            set => SetValue(TextMarginProperty, value);
        }

        /// <summary>
        /// 箭头颜色
        /// </summary>
        public SolidColorBrush ArrowBackground
        {
            get => (SolidColorBrush)GetValue(ArrowBackgroundProperty);
            set => SetValue(ArrowBackgroundProperty, value);
        }


        public Visibility IconVisibility
        {
            get => (Visibility)GetValue(IconVisibilityProperty);
            set => SetValue(IconVisibilityProperty, value);
        }

        /// <summary>
        /// 图标数据
        /// </summary>
        public ImageSource Icon
        {
            // An unset icon returns null here, which the cast to a reference type accepts.
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

            
        public ImageSource HoverIcon
        {
            get => (ImageSource)GetValue(HoverIconProperty);
            set => SetValue(HoverIconProperty, value);
        }

        public ImageSource PushIcon
        {
            get => (ImageSource)GetValue(PushIconProperty);
            set => SetValue(PushIconProperty, value);
        }

        public Thickness IconMargin
        {
            get => (Thickness)GetValue(IconMarginProperty);
            set => SetValue(IconMarginProperty, value);
        }
        /// <summary>
        /// 图标宽度
        /// </summary>
        public double IconWidth
        {
            // Unboxing to double succeeds while unset because the default is 0.0. If a template
            // binds an image's size to these properties, an unset value gives that image zero
            // width and height.
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        /// <summary>
        /// 图标高度
        /// </summary>
        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public Thickness ContentMargin
        {
            get => (Thickness)GetValue(ContentMarginProperty);
            set => SetValue(ContentMarginProperty, value);
        }


        /// <summary>
        /// Typed as the layout enum HorizontalAlignment, unlike TextHoriAlignment, which uses
        /// TextAlignment for text.
        /// </summary>
        public HorizontalAlignment ContenHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(ContenHorizontalAlignmentProperty);
            set => SetValue(ContenHorizontalAlignmentProperty, value);
        }

    }
}
