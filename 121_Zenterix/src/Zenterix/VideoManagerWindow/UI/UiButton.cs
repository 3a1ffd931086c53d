/*
 * A WPF Button subclass that only stores appearance values as dependency properties: normal, hover
 * and pushed icons, hover and pushed brushes for background, text and border, icon size, stretch,
 * margins and alignment, text margins and alignment, and a corner radius. The static constructor
 * points the control at its own default style, so that style draws these values and switches
 * between the normal, hover and pushed looks; no code in this class does either. Each CLR property
 * is a thin wrapper over GetValue/SetValue on its registered field. None is registered with
 * metadata, so each starts at its type's default until a style, XAML or a binding sets it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    public class UiButton : Button
    {
        /// <summary>
        /// Registered with no metadata, so an unset icon reads as null. The name comes from nameof,
        /// so renaming the wrapper property also changes the name that XAML, styles and bindings
        /// must use.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(UiButton));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(nameof(HoverIcon), typeof(ImageSource), typeof(UiButton));

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register(nameof(PushIcon), typeof(ImageSource), typeof(UiButton));

        /// <summary>
        /// Unset, this reads as Stretch.None, the enum's zero value, not Uniform, because no
        /// default is given.
        /// </summary>
        public static readonly DependencyProperty IconStretchProperty = DependencyProperty.Register(nameof(IconStretch), typeof(Stretch), typeof(UiButton));

        /// <summary>
        /// Thickness is a value type, so an unset margin reads as 0 on all four sides.
        /// </summary>
        public static readonly DependencyProperty IconMarginsProperty = DependencyProperty.Register(nameof(IconMargins), typeof(Thickness), typeof(UiButton));

        /// <summary>
        /// Unset alignments read as the enum's zero value: Left for horizontal, Top for vertical.
        /// </summary>
        public static readonly DependencyProperty IconHAlignmentProperty = DependencyProperty.Register(nameof(IconHAlignment), typeof(HorizontalAlignment), typeof(UiButton));

        public static readonly DependencyProperty IconVAlignmentProperty = DependencyProperty.Register(nameof(IconVAlignment), typeof(VerticalAlignment), typeof(UiButton));
        
        public static readonly DependencyProperty TextMarginsProperty = DependencyProperty.Register(nameof(TextMargins), typeof(Thickness), typeof(UiButton));

        public static readonly DependencyProperty TextVAlignmentProperty = DependencyProperty.Register(nameof(TextVAlignment), typeof(VerticalAlignment),typeof(UiButton));

        /// <summary>
        /// Typed as TextAlignment, not HorizontalAlignment like the icon's, so it accepts Left,
        /// Right, Center and Justify and cannot take Stretch. SetValue rejects a
        /// HorizontalAlignment value here with an ArgumentException.
        /// </summary>
        public static readonly DependencyProperty TextHAlignmentProperty = DependencyProperty.Register(nameof(TextHAlignment), typeof(TextAlignment), typeof(UiButton));

        /// <summary>
        /// The hover and push brushes are typed SolidColorBrush, so only solid colours are
        /// accepted; a gradient or image brush fails the type check when set.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(nameof(HoverBackground), typeof(SolidColorBrush), typeof(UiButton));

        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register(nameof(PushBackground), typeof(SolidColorBrush), typeof(UiButton));

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register(nameof(HoverForeground), typeof(SolidColorBrush), typeof(UiButton));

        public static readonly DependencyProperty PushForegroundProperty = DependencyProperty.Register(nameof(PushForeground), typeof(SolidColorBrush), typeof(UiButton));

        public static readonly DependencyProperty HoverBorderBurshProperty = DependencyProperty.Register(nameof(HoverBorderBursh), typeof(SolidColorBrush), typeof(UiButton));

        public static readonly DependencyProperty PushBorderBurshProperty = DependencyProperty.Register(nameof(PushBorderBursh), typeof(SolidColorBrush), typeof(UiButton));

        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register(nameof(BorderCornerRadius), typeof(CornerRadius), typeof(UiButton));

        /// <summary>
        /// Both sizes read as 0.0 until set, since double is registered without a default.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register(nameof(IconWidth), typeof(double), typeof(UiButton));
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register(nameof(IconHeight), typeof(double), typeof(UiButton));

        /// <summary>
        /// Runs once before the type is first used. Overriding the default style key makes WPF look
        /// up a theme style keyed by UiButton instead of inheriting Button's; without it the
        /// control would render with the plain Button template, which reads none of these
        /// properties.
        /// </summary>
        static UiButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }

        /// <summary>
        /// 正常图标
        /// </summary>
        public ImageSource Icon
        {
            // The as cast turns an unset value into null rather than throwing. WPF bindings and
            // styles call GetValue and SetValue directly, so logic added to these wrappers would
            // not run for values set from XAML.
            get => GetValue(IconProperty) as ImageSource;
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// 鼠标移上去显示的图标
        /// </summary>
        public ImageSource HoverIcon
        {
            get => GetValue(HoverIconProperty) as ImageSource;
            set => SetValue(HoverIconProperty, value);
        }

        /// <summary>
        /// 鼠标点击后松开显示的图标
        /// </summary>
        public ImageSource PushIcon
        {
            get => GetValue(PushIconProperty) as ImageSource;
            set => SetValue(PushIconProperty, value);
        }

        /// <summary>
        /// 按钮里面图片的填充方式
        /// </summary>
        public Stretch IconStretch
        {
            // A direct cast works for value-type properties because GetValue returns the boxed
            // enum default when nothing is set.
            get => (Stretch)GetValue(IconStretchProperty);
            set => SetValue(IconStretchProperty, value);
        }

        /// <summary>
        /// 按钮里面图片到button边缘的margin
        /// </summary>
        public Thickness IconMargins
        {
            get => (Thickness)GetValue(IconMarginsProperty);
            set => SetValue(IconMarginsProperty, value);
        }

        /// <summary>
        /// 按钮里面图片水平方向的对其方式
        /// </summary>
        public HorizontalAlignment IconHAlignment
        {
            set { SetValue(IconHAlignmentProperty, value); }
            get { return (HorizontalAlignment)GetValue(IconHAlignmentProperty); }
        }

        /// <summary>
        /// 按钮里面图片垂直方向的对其方式
        /// </summary>
        public VerticalAlignment IconVAlignment
        {
            set { SetValue(IconVAlignmentProperty, value); }
            get { return (VerticalAlignment)GetValue(IconVAlignmentProperty); }
        }

        /// <summary>
        /// 按钮里面文字的margins
        /// </summary>
        public Thickness TextMargins
        {
            set { SetValue(TextMarginsProperty, value); }
            get { return (Thickness)GetValue(TextMarginsProperty); }
        }

        /// <summary>
        /// 按钮里面文字的垂直方向对其方式
        /// </summary>
        public VerticalAlignment TextVAlignment
        {
            set { SetValue(TextVAlignmentProperty, value); }
            get { return (VerticalAlignment)GetValue(TextVAlignmentProperty); }
        }

        /// <summary>
        /// 按钮里面文字的水平方向对其方式
        /// </summary>
        public TextAlignment TextHAlignment
        {
            set { SetValue(TextHAlignmentProperty, value); }
            get { return (TextAlignment)GetValue(TextHAlignmentProperty); }
        }

        /// <summary>
        /// 鼠标移上去按钮的背景色
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            set { SetValue(HoverBackgroundProperty, value); }
            get { return GetValue(HoverBackgroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 鼠标点击后按钮的背景色
        /// </summary>
        public SolidColorBrush PushBackground
        {
            set { SetValue(PushBackgroundProperty, value); }
            get { return GetValue(PushBackgroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 鼠标移上去按钮的文字颜色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            set { SetValue(HoverForegroundProperty, value); }
            get { return GetValue(HoverForegroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 鼠标点击后按钮的文字颜色
        /// </summary>
        public SolidColorBrush PushForeground
        {
            set { SetValue(PushForegroundProperty, value); }
            get { return GetValue(PushForegroundProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 鼠标移上去按钮的边框颜色
        /// </summary>
        public SolidColorBrush HoverBorderBursh
        {
            set { SetValue(HoverBorderBurshProperty, value); }
            get { return GetValue(HoverBorderBurshProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 鼠标点击后按钮的边框颜色
        /// </summary>
        public SolidColorBrush PushBorderBursh
        {
            set { SetValue(PushBorderBurshProperty, value); }
            get { return GetValue(PushBorderBurshProperty) as SolidColorBrush; }
        }

        /// <summary>
        /// 按钮的边角半径
        /// </summary>
        public CornerRadius BorderCornerRadius
        {
            set { SetValue(BorderCornerRadiusProperty, value); }
            // Goes through a nullable cast: if the stored value is not a CornerRadius, the result
            // is default, a radius of 0 on every corner. An unset value is also 0, which gives
            // square corners.
            get { return GetValue(BorderCornerRadiusProperty) as CornerRadius? ?? default; }
        }

        /// <summary>
        /// 图标宽度
        /// </summary>
        public double IconWidth
        {
            // No validation callback is registered, so any double, including NaN or a negative
            // number, is stored as given.
            set { SetValue(IconWidthProperty, value); }
            get { return (double)GetValue(IconWidthProperty); }
        }
        
        /// <summary>
        /// 图标高度
        /// </summary>
        public double IconHeight
        {
            set { SetValue(IconHeightProperty, value); }
            get { return (double)GetValue(IconHeightProperty); }
        }
    }
}
