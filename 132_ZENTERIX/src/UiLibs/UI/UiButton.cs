/*
 * Declares a WPF button that carries extra styling settings as dependency properties: separate
 * icons for normal, hover and pressed states, icon size, stretch, margins and alignment, text
 * margins and alignment, and hover and pressed brushes for background and foreground. The class
 * only stores these values; it draws nothing and reacts to no change itself, so they take effect
 * only through a style or control template that binds to them. The static constructor points WPF
 * at a default style keyed to this type, which is where such a template is looked up.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.UiLibs.UI
{
    public class UiButton : Button
    {
        /// <summary>
        /// Runs once before the first UiButton is used. Overriding the default style key makes WPF
        /// look up a style keyed by typeof(UiButton) instead of reusing the plain Button style,
        /// which knows nothing of the extra properties; without it they could be set but would not
        /// show.
        /// </summary>
        static UiButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }

        /// <summary>
        /// All sixteen properties are registered with no metadata, so each defaults to its type's
        /// default: null for the images and brushes, a zero Thickness, 0.0 for IconWidth and
        /// IconHeight, and the first enum member for the stretch and alignment settings
        /// (Stretch.None, Left, Top). No change callbacks or validation are attached, so any value
        /// of the right type is accepted, negative widths included.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource), typeof (UiButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof (ImageSource), typeof (UiButton));
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof (ImageSource), typeof (UiButton));
        public static readonly DependencyProperty IconStretchProperty = DependencyProperty.Register("IconStretch", typeof (Stretch), typeof (UiButton));
        public static readonly DependencyProperty IconMarginsProperty = DependencyProperty.Register("IconMargins", typeof (Thickness), typeof (UiButton));
        public static readonly DependencyProperty IconHAlignmentProperty = DependencyProperty.Register("IconHAlignment", typeof (HorizontalAlignment), typeof (UiButton));
        public static readonly DependencyProperty IconVAlignmentProperty = DependencyProperty.Register("IconVAlignment", typeof (VerticalAlignment), typeof (UiButton));
        public static readonly DependencyProperty TextMarginsProperty = DependencyProperty.Register("TextMargins", typeof (Thickness), typeof (UiButton));
        public static readonly DependencyProperty TextVAlignmentProperty = DependencyProperty.Register("TextVAlignment", typeof (VerticalAlignment), typeof (UiButton));
        /// <summary>
        /// Typed as TextAlignment rather than HorizontalAlignment, so it takes TextAlignment values
        /// (Left, Right, Center, Justify), unlike IconHAlignment.
        /// </summary>
        public static readonly DependencyProperty TextHAlignmentProperty = DependencyProperty.Register("TextHAlignment", typeof (TextAlignment), typeof (UiButton));
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof (SolidColorBrush), typeof (UiButton));
        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof (SolidColorBrush), typeof (UiButton));
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof (SolidColorBrush), typeof (UiButton));
        public static readonly DependencyProperty PushForegroundProperty = DependencyProperty.Register("PushForeground", typeof (SolidColorBrush), typeof (UiButton));
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof (double), typeof (UiButton));
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof (double), typeof (UiButton));

        /// <summary>
        /// Each wrapper only casts GetValue and forwards to SetValue; WPF bindings, styles and
        /// animations go through the registered property directly, so logic added to these
        /// accessors would be skipped on those paths.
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

        /// <summary>
        /// IconWidth and IconHeight default to 0.0 rather than NaN, so a template that sizes the
        /// icon from them gets a zero size unless a style or the caller sets them.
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
    }
}
