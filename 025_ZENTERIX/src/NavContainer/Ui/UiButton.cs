/*
 * A general-purpose Button subclass whose only job is to expose styling settings as dependency
 * properties: three icons for the normal, hover and pushed states, icon stretch, margins,
 * alignment and size, text margins and alignment, hover and pushed background and foreground
 * brushes, and a corner radius. A style keyed by this type can bind its template parts to these
 * values. The class contains no behaviour, so switching between the normal, hover and pushed
 * variants is left to that template's triggers. Every property is registered without metadata, so
 * each default is the CLR default of its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.NavContainer.Ui
{
    public class UiButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;

        public static readonly DependencyProperty IconStretchProperty;
        public static readonly DependencyProperty IconMarginsProperty;
        public static readonly DependencyProperty IconHAlignmentProperty;
        public static readonly DependencyProperty IconVAlignmentProperty;

        public static readonly DependencyProperty TextMarginsProperty;
        public static readonly DependencyProperty TextVAlignmentProperty;
        public static readonly DependencyProperty TextHAlignmentProperty;

        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PushBackgroundProperty;

        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty PushForegroundProperty;

        public static readonly DependencyProperty IconWidthProperty;
        public static readonly DependencyProperty IconHeightProperty;

        public static readonly DependencyProperty BorderCornerRadiusProperty;

        /// <summary>
        /// No PropertyMetadata is passed, so none of these properties has a change callback,
        /// coercion or inheritance. Changing one only re-evaluates the bindings and triggers that
        /// read it.
        /// </summary>
        static UiButton()
        {
            // Icons are typed as ImageSource, so unlike IconButton they accept any image source,
            // such as a DrawingImage, as well as a BitmapImage. All three default to null.
            UiButton.IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiButton));
            UiButton.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiButton));
            UiButton.PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(UiButton));

            // Stretch defaults to None, its zero value, so an image bound to IconStretch draws at
            // its natural size unless a value is set.
            UiButton.IconStretchProperty = DependencyProperty.Register("IconStretch", typeof(Stretch), typeof(UiButton));
            // IconMargins and TextMargins default to a zero Thickness. The alignment enums default
            // to their zero members, Left and Top, rather than Stretch or Center.
            UiButton.IconMarginsProperty = DependencyProperty.Register("IconMargins", typeof(Thickness), typeof(UiButton));
            UiButton.IconHAlignmentProperty = DependencyProperty.Register("IconHAlignment", typeof(HorizontalAlignment), typeof(UiButton));
            UiButton.IconVAlignmentProperty = DependencyProperty.Register("IconVAlignment", typeof(VerticalAlignment), typeof(UiButton));

            UiButton.TextMarginsProperty = DependencyProperty.Register("TextMargins", typeof(Thickness), typeof(UiButton));
            UiButton.TextVAlignmentProperty = DependencyProperty.Register("TextVAlignment", typeof(VerticalAlignment), typeof(UiButton));
            // Unlike IconHAlignment, this is a TextAlignment, the enum used by
            // TextBlock.TextAlignment. It adds Justify, defaults to Left, and cannot be bound
            // straight to a HorizontalAlignment property without a converter.
            UiButton.TextHAlignmentProperty = DependencyProperty.Register("TextHAlignment", typeof(TextAlignment), typeof(UiButton));

            // The hover and pushed brushes default to null, so a trigger that copies one before it
            // is set applies a null brush.
            UiButton.HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(UiButton));
            UiButton.PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof(SolidColorBrush), typeof(UiButton));

            UiButton.HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(UiButton));
            UiButton.PushForegroundProperty = DependencyProperty.Register("PushForeground", typeof(SolidColorBrush), typeof(UiButton));

            // Icon size defaults to 0.0, so an image whose Width and Height are bound to these
            // values takes no space until they are set.
            UiButton.IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(UiButton));
            UiButton.IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(UiButton));

            // CornerRadius defaults to 0 on every corner, which gives square corners wherever a
            // Border binds to it.
            UiButton.BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(UiButton));

            // Without this override the control would keep using Button's default style key and
            // ignore a style defined for UiButton.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }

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

        public TextAlignment TextHAlignment
        {
            get { return (TextAlignment)GetValue(TextHAlignmentProperty); }
            set { SetValue(TextHAlignmentProperty, value); }
        }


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
