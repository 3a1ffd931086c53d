/*
 * A Button that exposes icon, text layout, state colors and corner radius settings as dependency
 * properties, for a style keyed by UiButton to read. The class holds no logic and no change
 * callbacks. Any visible effect of these properties comes from whatever the style binds to them.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class UiButton : Button
    {
        /// <summary>
        /// The base Icon plus HoverIcon and PushIcon for the pointer-over and pressed states; all
        /// three default to null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiButton));
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(UiButton));

        /// <summary>
        /// Without metadata, an unset IconStretch is Stretch.None, the zero value of the enum.
        /// </summary>
        public static readonly DependencyProperty IconStretchProperty = DependencyProperty.Register("IconStretch", typeof(Stretch), typeof(UiButton));
        /// <summary>
        /// Unset, this is a Thickness of zero on all sides; the same holds for TextMargins below.
        /// </summary>
        public static readonly DependencyProperty IconMarginsProperty = DependencyProperty.Register("IconMargins", typeof(Thickness), typeof(UiButton));
        /// <summary>
        /// Unset alignments take the zero enum values, HorizontalAlignment.Left and
        /// VerticalAlignment.Top. They do not take Stretch, which is the default of the inherited
        /// FrameworkElement.HorizontalAlignment.
        /// </summary>
        public static readonly DependencyProperty IconHAlignmentProperty = DependencyProperty.Register("IconHAlignment", typeof(HorizontalAlignment), typeof(UiButton));
        public static readonly DependencyProperty IconVAlignmentProperty = DependencyProperty.Register("IconVAlignment", typeof(VerticalAlignment), typeof(UiButton));

        public static readonly DependencyProperty TextMarginsProperty = DependencyProperty.Register("TextMargins", typeof(Thickness), typeof(UiButton));
        public static readonly DependencyProperty TextVAlignmentProperty = DependencyProperty.Register("TextVAlignment", typeof(VerticalAlignment), typeof(UiButton));
        /// <summary>
        /// Typed TextAlignment rather than HorizontalAlignment, so it also accepts Justify, and it
        /// defaults to Left.
        /// </summary>
        public static readonly DependencyProperty TextHAlignmentProperty = DependencyProperty.Register("TextHAlignment", typeof(TextAlignment), typeof(UiButton));

        /// <summary>
        /// Typed SolidColorBrush, which is narrower than the Brush type of the inherited Background
        /// and Foreground. Gradient or image brushes therefore cannot be assigned to these four,
        /// and each defaults to null.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(UiButton));
        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof(SolidColorBrush), typeof(UiButton));
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(UiButton));
        public static readonly DependencyProperty PushForegroundProperty = DependencyProperty.Register("PushForeground", typeof(SolidColorBrush), typeof(UiButton));

        /// <summary>
        /// Both default to 0.0 when unset.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(UiButton));
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(UiButton));

        /// <summary>
        /// Defaults to a CornerRadius of zero on every corner.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(UiButton));

        /// <summary>
        /// Makes WPF look up the default style keyed by UiButton instead of Button's.
        /// </summary>
        static UiButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }

        /// <summary>
        /// The CLR wrappers below only forward to GetValue and SetValue. Bindings and style setters
        /// write the dependency property directly and skip these wrappers, so any logic added here
        /// would not run for them.
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

        public Stretch IconStretch
        {
            get { return (Stretch)GetValue(IconStretchProperty); }
            set { SetValue(IconStretchProperty, value); }
        }

        public Thickness IconMargins
        {
            get { return (Thickness)GetValue(IconMarginsProperty); }
            set { SetValue(IconMarginsProperty, value); }
        }

        public HorizontalAlignment IconHAlignment
        {
            get { return (HorizontalAlignment)GetValue(IconHAlignmentProperty); }
            set { SetValue(IconHAlignmentProperty, value); }
        }

        public VerticalAlignment IconVAlignment
        {
            get { return (VerticalAlignment)GetValue(IconVAlignmentProperty); }
            set { SetValue(IconVAlignmentProperty, value); }
        }

        public Thickness TextMargins
        {
            get { return (Thickness)GetValue(TextMarginsProperty); }
            set { SetValue(TextMarginsProperty, value); }
        }

        public VerticalAlignment TextVAlignment
        {
            get { return (VerticalAlignment)GetValue(TextVAlignmentProperty); }
            set { SetValue(TextVAlignmentProperty, value); }
        }

        /// <summary>
        /// The getter casts to TextAlignment, matching the registered type, not the
        /// HorizontalAlignment used by IconHAlignment.
        /// </summary>
        public TextAlignment TextHAlignment
        {
            get { return (TextAlignment)GetValue(TextHAlignmentProperty); }
            set { SetValue(TextHAlignmentProperty, value); }
        }

        /// <summary>
        /// Like the other brush wrappers here, this cast works only because the property is
        /// registered as SolidColorBrush.
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public SolidColorBrush PushBackground
        {
            get { return (SolidColorBrush)GetValue(PushBackgroundProperty); }
            set { SetValue(PushBackgroundProperty, value); }
        }

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public SolidColorBrush PushForeground
        {
            get { return (SolidColorBrush)GetValue(PushForegroundProperty); }
            set { SetValue(PushForegroundProperty, value); }
        }

        /// <summary>
        /// Like IconHeight, this returns 0.0 until a caller or style sets it.
        /// </summary>
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }

    }
}
