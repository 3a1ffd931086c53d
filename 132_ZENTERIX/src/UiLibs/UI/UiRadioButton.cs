/*
 * Extends the WPF RadioButton with extra dependency properties that a control template can bind
 * to: icons, backgrounds and foregrounds for the hover, checked and checked-hover states, plus
 * sizing, margins and alignment for the icon and the text. The static constructor points the
 * default style lookup at this type, so the look comes from a style keyed to UiRadioButton. None
 * of the registrations supply metadata or callbacks, so each property starts at its type's
 * default, and changing it only affects whatever a template or trigger reads.
 */
using System.Windows;
using System.Windows.Media;

namespace Zenterix.UiLibs.UI
{
    public class UiRadioButton : System.Windows.Controls.RadioButton
    {
        static UiRadioButton()
        {
            // Without this override the inherited RadioButton style would be used, and no template
            // would read the properties below.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiRadioButton), new FrameworkPropertyMetadata(typeof(UiRadioButton)));
        }

        /// <summary>
        /// Registered without metadata, so an unset icon is null; the same holds for the other
        /// ImageSource properties here.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
           DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiRadioButton));

        /// <summary>
        /// XAML and bindings call GetValue and SetValue directly, so logic added to these wrappers
        /// would not run for them; such logic belongs in property metadata instead.
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Nothing in this class switches between Icon, HoverIcon, CheckIcon and CheckHoverIcon;
        /// that choice rests entirely with the template or style.
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty =
          DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiRadioButton));

        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon", typeof(ImageSource), typeof(UiRadioButton));

        public ImageSource CheckIcon
        {
            get { return (ImageSource)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public static readonly DependencyProperty CheckHoverIconProperty =
           DependencyProperty.Register("CheckHoverIcon", typeof(ImageSource), typeof(UiRadioButton));

        public ImageSource CheckHoverIcon
        {
            get { return (ImageSource)GetValue(CheckHoverIconProperty); }
            set { SetValue(CheckHoverIconProperty, value); }
        }

        /// <summary>
        /// Typed as SolidColorBrush rather than Brush, so the property system rejects a gradient or
        /// image brush with an exception.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(UiRadioButton));

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty CheckBackgroundProperty =
            DependencyProperty.Register("CheckBackground", typeof(SolidColorBrush), typeof(UiRadioButton));

        public SolidColorBrush CheckBackground
        {
            get { return (SolidColorBrush)GetValue(CheckBackgroundProperty); }
            set { SetValue(CheckBackgroundProperty, value); }
        }

        public static readonly DependencyProperty CheckHoverBackgroundProperty =
            DependencyProperty.Register("CheckHoverBackground", typeof(SolidColorBrush), typeof(UiRadioButton));

        public SolidColorBrush CheckHoverBackground
        {
            get { return (SolidColorBrush)GetValue(CheckHoverBackgroundProperty); }
            set { SetValue(CheckHoverBackgroundProperty, value); }
        }


        /// <summary>
        /// With no metadata the default is Stretch.None, the zero value of the enum.
        /// </summary>
        public static readonly DependencyProperty IconStretchProperty =
               DependencyProperty.Register("IconStretch", typeof(Stretch), typeof(UiRadioButton));

        public Stretch IconStretch
        {
            get { return (Stretch)GetValue(IconStretchProperty); }
            set { SetValue(IconStretchProperty, value); }
        }

        /// <summary>
        /// Unset margins are a zero Thickness on all four sides.
        /// </summary>
        public static readonly DependencyProperty IconMarginsProperty =
          DependencyProperty.Register("IconMargins", typeof(Thickness), typeof(UiRadioButton));

        public Thickness IconMargins
        {
            get { return (Thickness)GetValue(IconMarginsProperty); }
            set { SetValue(IconMarginsProperty, value); }
        }


        /// <summary>
        /// Defaults to HorizontalAlignment.Left, and IconVAlignment below defaults to
        /// VerticalAlignment.Top, since both are the zero enum values.
        /// </summary>
        public static readonly DependencyProperty IconHAlignmentProperty =
            DependencyProperty.Register("IconHAlignment", typeof(HorizontalAlignment), typeof(UiRadioButton));

        public HorizontalAlignment IconHAlignment
        {
            get { return (HorizontalAlignment)GetValue(IconHAlignmentProperty); }
            set { SetValue(IconHAlignmentProperty, value); }
        }


        public static readonly DependencyProperty IconVAlignmentProperty =
           DependencyProperty.Register("IconVAlignment", typeof(VerticalAlignment), typeof(UiRadioButton));

        public VerticalAlignment IconVAlignment
        {
            get { return (VerticalAlignment)GetValue(IconVAlignmentProperty); }
            set { SetValue(IconVAlignmentProperty, value); }
        }

        public static readonly DependencyProperty TextMarginsProperty =
            DependencyProperty.Register("TextMargins", typeof(Thickness), typeof(UiRadioButton));

        public Thickness TextMargins
        {
            get { return (Thickness)GetValue(TextMarginsProperty); }
            set { SetValue(TextMarginsProperty, value); }
        }


        public static readonly DependencyProperty TextVAlignmentProperty =
           DependencyProperty.Register("TextVAlignment", typeof(VerticalAlignment), typeof(UiRadioButton));

        public VerticalAlignment TextVAlignment
        {
            get { return (VerticalAlignment)GetValue(TextVAlignmentProperty); }
            set { SetValue(TextVAlignmentProperty, value); }
        }

        /// <summary>
        /// Uses TextAlignment rather than HorizontalAlignment, so it also accepts Justify but has
        /// no Stretch option; when unset it is TextAlignment.Left.
        /// </summary>
        public static readonly DependencyProperty TextHAlignmentProperty =
            DependencyProperty.Register("TextHAlignment", typeof(TextAlignment), typeof(UiRadioButton));

        public TextAlignment TextHAlignment
        {
            get { return (TextAlignment)GetValue(TextHAlignmentProperty); }
            set { SetValue(TextHAlignmentProperty, value); }
        }

        /// <summary>
        /// Has the same SolidColorBrush restriction as the background properties; unset foreground
        /// brushes are null.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty =
          DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(UiRadioButton));

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public static readonly DependencyProperty CheckForegroundProperty =
            DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(UiRadioButton));

        public SolidColorBrush CheckForeground
        {
            get { return (SolidColorBrush)GetValue(CheckForegroundProperty); }
            set { SetValue(CheckForegroundProperty, value); }
        }

        public static readonly DependencyProperty CheckHoverForegroundProperty =
            DependencyProperty.Register("CheckHoverForeground", typeof(SolidColorBrush), typeof(UiRadioButton));

        public SolidColorBrush CheckHoverForeground
        {
            get { return (SolidColorBrush)GetValue(CheckHoverForegroundProperty); }
            set { SetValue(CheckHoverForegroundProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.0 rather than NaN, so a template that binds an element's Width to it would
        /// size that element to zero until a value is set; the same holds for IconHeight.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register("IconWidth", typeof(double), typeof(UiRadioButton));

        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register("IconHeight", typeof(double), typeof(UiRadioButton));

        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }
    }
}
