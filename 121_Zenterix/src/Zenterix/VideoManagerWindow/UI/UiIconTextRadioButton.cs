/*
 * A WPF RadioButton subclass that holds the settings for an icon-and-label item: original, hover
 * and selected icons, a name string, hover and selected foreground and background brushes, icon
 * and text margins, and a horizontal text alignment. The static constructor redirects the default
 * style key to this type, so that style decides how these values are drawn and when the hover or
 * selected variants appear; the class itself only stores them. Grouping and checked state come
 * unchanged from RadioButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.VideoManagerWindow.UI
{
    public class UiIconTextRadioButton : RadioButton
    {
        /// <summary>
        /// Icons here are typed BitmapImage rather than the broader ImageSource, so SetValue
        /// rejects a DrawingImage or any other non-bitmap source. Unset, each icon reads as null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(BitmapImage), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(nameof(HoverIcon), typeof(BitmapImage), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty SelectedIconProperty = DependencyProperty.Register(nameof(SelectedIcon), typeof(BitmapImage), typeof(UiIconTextRadioButton));

        /// <summary>
        /// ItemName is separate from the inherited Content and reads as null until set.
        /// </summary>
        public static readonly DependencyProperty ItemNameProperty = DependencyProperty.Register(nameof(ItemName), typeof(string), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register(nameof(HoverForeground), typeof(SolidColorBrush), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(nameof(HoverBackground), typeof(SolidColorBrush), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty SelectedForegroundProperty = DependencyProperty.Register(nameof(SelectedForeground), typeof(SolidColorBrush), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyProperty.Register(nameof(SelectedBackground), typeof(SolidColorBrush), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register(nameof(IconMargin), typeof(Thickness), typeof(UiIconTextRadioButton));

        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register(nameof(TextMargin), typeof(Thickness), typeof(UiIconTextRadioButton));

        /// <summary>
        /// Uses HorizontalAlignment rather than TextAlignment, so Stretch is allowed and Justify is
        /// not; unset, it is Left.
        /// </summary>
        public static readonly DependencyProperty TextHorizontalAlignmentProperty = DependencyProperty.Register(nameof(TextHorizontalAlignment), typeof(HorizontalAlignment), typeof(UiIconTextRadioButton));

        /// <summary>
        /// Runs once per type. Without the key override WPF would apply RadioButton's theme style,
        /// whose template reads none of the properties declared here.
        /// </summary>
        static UiIconTextRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiIconTextRadioButton), new FrameworkPropertyMetadata(typeof(UiIconTextRadioButton)));
        }

        /// <summary>
        /// 小图标，原始
        /// </summary>
        public BitmapImage Icon
        {
            // Casting null gives null, so an unset icon returns null rather than throwing. A value
            // of a type derived from BitmapImage still passes.
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// 小图标，鼠标经过时显示的
        /// </summary>
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// 小图标 选择后显示的
        /// </summary>
        public BitmapImage SelectedIcon
        {
            get { return (BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        /// <summary>
        /// 项目名
        /// </summary>
        public string ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        /// <summary>
        /// 鼠标经过时文字颜色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            // The brush getters also use direct casts. Because only a SolidColorBrush can be
            // stored, the cast meets either that type or null.
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// 鼠标经过时背景颜色
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        /// <summary>
        /// 选择后文字颜色
        /// </summary>
        public SolidColorBrush SelectedForeground
        {
            get { return (SolidColorBrush)GetValue(SelectedForegroundProperty); }
            set { SetValue(SelectedForegroundProperty, value); }
        }

        /// <summary>
        /// 选择后背景颜色
        /// </summary>
        public SolidColorBrush SelectedBackground
        {
            get { return (SolidColorBrush)GetValue(SelectedBackgroundProperty); }
            set { SetValue(SelectedBackgroundProperty, value); }
        }

        /// <summary>
        /// 图标的margin
        /// </summary>
        public Thickness IconMargin
        {
            // Unset margins read as 0 on all sides.
            get { return (Thickness)GetValue(IconMarginProperty); }
            set { SetValue(IconMarginProperty, value); }
        }

        /// <summary>
        /// 文字的margin
        /// </summary>
        public Thickness TextMargin
        {
            // As with every wrapper here, values set from XAML or bindings go straight to
            // SetValue, so code added to this setter would be skipped.
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

        /// <summary>
        /// 文字的水平对齐方式
        /// </summary>
        public HorizontalAlignment TextHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(TextHorizontalAlignmentProperty); }
            set { SetValue(TextHorizontalAlignmentProperty, value); }
        }
    }
}
