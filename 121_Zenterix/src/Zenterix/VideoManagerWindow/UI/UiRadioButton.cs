/*
 * A WPF RadioButton subclass that stores appearance values for four visual cases: normal, hovered,
 * checked, and checked while hovered. Each case has its own icon, and there are hover, checked and
 * checked-hover variants of background and foreground alongside the inherited Background and
 * Foreground. The control also carries icon size, stretch, margin and alignment, plus text margin
 * and alignment. The static constructor redirects the default style, so a style keyed by this type
 * decides which variant shows in each state; the class holds no code that switches between them.
 * Each property is registered without metadata and starts at its type's default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    public class UiRadioButton : RadioButton
    {
        /// <summary>
        /// These icons accept any ImageSource. An unset icon reads as null, and this class gives it
        /// no fallback to Icon.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(UiRadioButton));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(nameof(HoverIcon), typeof(ImageSource), typeof(UiRadioButton));

        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register(nameof(CheckIcon), typeof(ImageSource), typeof(UiRadioButton));

        /// <summary>
        /// CheckHoverIcon is a separate value, not derived from CheckIcon or HoverIcon, so each of
        /// the four icons has to be set on its own.
        /// </summary>
        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register(nameof(CheckHoverIcon), typeof(ImageSource), typeof(UiRadioButton));

        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(nameof(HoverBackground), typeof(SolidColorBrush), typeof(UiRadioButton));

        public static readonly DependencyProperty CheckBackgroundProperty = DependencyProperty.Register(nameof(CheckBackground), typeof(SolidColorBrush), typeof(UiRadioButton));

        /// <summary>
        /// Like the icons, the checked-hover brush has no fallback here to CheckBackground or
        /// HoverBackground.
        /// </summary>
        public static readonly DependencyProperty CheckHoverBackgroundProperty = DependencyProperty.Register(nameof(CheckHoverBackground), typeof(SolidColorBrush), typeof(UiRadioButton));

        /// <summary>
        /// Unset, IconStretch reads as Stretch.None, the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty IconStretchProperty = DependencyProperty.Register(nameof(IconStretch), typeof(Stretch), typeof(UiRadioButton));

        public static readonly DependencyProperty IconMarginsProperty = DependencyProperty.Register(nameof(IconMargins), typeof(Thickness), typeof(UiRadioButton));

        public static readonly DependencyProperty IconHAlignmentProperty = DependencyProperty.Register(nameof(IconHAlignment), typeof(HorizontalAlignment), typeof(UiRadioButton));

        public static readonly DependencyProperty IconVAlignmentProperty = DependencyProperty.Register(nameof(IconVAlignment), typeof(VerticalAlignment), typeof(UiRadioButton));

        public static readonly DependencyProperty TextMarginsProperty = DependencyProperty.Register(nameof(TextMargins), typeof(Thickness), typeof(UiRadioButton));

        public static readonly DependencyProperty TextVAlignmentProperty = DependencyProperty.Register(nameof(TextVAlignment), typeof(VerticalAlignment), typeof(UiRadioButton));

        /// <summary>
        /// Typed TextAlignment rather than HorizontalAlignment, so it accepts Justify but not
        /// Stretch, and SetValue rejects a HorizontalAlignment value.
        /// </summary>
        public static readonly DependencyProperty TextHAlignmentProperty = DependencyProperty.Register(nameof(TextHAlignment), typeof(TextAlignment), typeof(UiRadioButton));

        /// <summary>
        /// Only SolidColorBrush values pass the type check; a gradient or image brush is rejected
        /// when set.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register(nameof(HoverForeground), typeof(SolidColorBrush), typeof(UiRadioButton));

        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register(nameof(CheckForeground), typeof(SolidColorBrush), typeof(UiRadioButton));

        public static readonly DependencyProperty CheckHoverForegroundProperty = DependencyProperty.Register(nameof(CheckHoverForeground), typeof(SolidColorBrush), typeof(UiRadioButton));

        /// <summary>
        /// Both sizes read as 0.0 until set. They take any double, because no validation callback
        /// is registered.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register(nameof(IconWidth), typeof(double), typeof(UiRadioButton));
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register(nameof(IconHeight), typeof(double), typeof(UiRadioButton));

        /// <summary>
        /// Without this override the control would use RadioButton's theme style, whose template
        /// never reads these properties.
        /// </summary>
        static UiRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiRadioButton), new FrameworkPropertyMetadata(typeof(UiRadioButton)));
        }

        /// <summary>
        /// 图标
        /// </summary>
        public ImageSource Icon
        {
            // Setters only store the value. The XAML loader and bindings call SetValue directly,
            // so checks added here would be skipped for values set in markup.
            set { SetValue(IconProperty, value); }
            // The as cast yields null when the value is unset.
            get { return GetValue(IconProperty) as ImageSource; }
        }

        /// <summary>
        /// 鼠标移上去图标
        /// </summary>
        public ImageSource HoverIcon
        {
            set { SetValue(HoverIconProperty, value); }
            get { return GetValue(HoverIconProperty) as ImageSource; }
        }

        /// <summary>
        /// 选中图标
        /// </summary>
        public ImageSource CheckIcon
        {
            set { SetValue(CheckIconProperty, value); }
            get { return GetValue(CheckIconProperty) as ImageSource; }
        }

        /// <summary>
        /// 选中后鼠标移上去图标
        /// </summary>
        public ImageSource CheckHoverIcon
        {
            set { SetValue(CheckHoverIconProperty, value); }
            get { return GetValue(CheckHoverIconProperty) as ImageSource; }
        }

        /// <summary>
        /// 鼠标移上去背景色
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            set { SetValue(HoverBackgroundProperty, value); }
            get { return GetValue(HoverBackgroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 选中背景色
        /// </summary>
        public SolidColorBrush CheckBackground
        {
            set { SetValue(CheckBackgroundProperty, value); }
            get { return GetValue(CheckBackgroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 选择后鼠标移上去背景色
        /// </summary>   
        public SolidColorBrush CheckHoverBackground
        {
            set { SetValue(CheckHoverBackgroundProperty, value); }
            get { return GetValue(CheckHoverBackgroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 图片适合方式  
        /// </summary>
        public Stretch IconStretch
        {
            set { SetValue(IconStretchProperty, value); }
            // Value-type getters cast directly, because GetValue returns the boxed default when
            // nothing is set.
            get { return (Stretch)GetValue(IconStretchProperty); }
        }

        /// <summary>
        /// 图片margin
        /// </summary>
        public Thickness IconMargins
        {
            set { SetValue(IconMarginsProperty, value); }
            get { return (Thickness)GetValue(IconMarginsProperty); }
        }

        /// <summary>
        /// 图片水平对齐方式
        /// </summary>
        public HorizontalAlignment IconHAlignment
        {
            set { SetValue(IconHAlignmentProperty, value); }
            get { return (HorizontalAlignment)GetValue(IconHAlignmentProperty); }
        }

        /// <summary>
        /// 图片垂直对齐方式
        /// </summary>
        public VerticalAlignment IconVAlignment
        {
            set { SetValue(IconVAlignmentProperty, value); }
            get { return (VerticalAlignment)GetValue(IconVAlignmentProperty); }
        }

        /// <summary>
        /// 文字margin
        /// </summary>
        public Thickness TextMargins
        {
            set { SetValue(TextMarginsProperty, value); }
            get { return (Thickness)GetValue(TextMarginsProperty); }
        }

        /// <summary>
        /// 文字垂直对齐方式
        /// </summary>
        public VerticalAlignment TextVAlignment
        {
            set { SetValue(TextVAlignmentProperty, value); }
            get { return (VerticalAlignment)GetValue(TextVAlignmentProperty); }
        }

        /// <summary>
        /// 文字水平对齐方式
        /// </summary>
        public TextAlignment TextHAlignment
        {
            set { SetValue(TextHAlignmentProperty, value); }
            get { return (TextAlignment)GetValue(TextHAlignmentProperty); }
        }

        /// <summary>
        /// 鼠标移上去文字颜色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            set { SetValue(HoverForegroundProperty, value); }
            get { return GetValue(HoverForegroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 选中后文字颜色
        /// </summary>
        public SolidColorBrush CheckForeground
        {
            set { SetValue(CheckForegroundProperty, value); }
            get { return GetValue(CheckForegroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 选中后鼠标移上去文字颜色
        /// </summary>
        public SolidColorBrush CheckHoverForeground
        {
            set { SetValue(CheckHoverForegroundProperty, value); }
            // Like the other brush getters, this returns null when unset, with no fallback to the
            // inherited Foreground.
            get { return GetValue(CheckHoverForegroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 图标宽度
        /// </summary>
        public double IconWidth
        {
            set { SetValue(IconWidthProperty, value); }
            get { return (double)GetValue(IconWidthProperty); }
        }

        /// <summary>
        /// 图标高度
        /// </summary>
        public double IconHeight
        {
            set { SetValue(IconHeightProperty, value); }
            // Reads 0.0 unless set; the value is stored as given, with no link to IconWidth.
            get { return (double)GetValue(IconHeightProperty); }
        }
    }
}
