/*
 * Button whose hover foreground, its normal, hover and pushed backgrounds, and its corner radius
 * are dependency properties with orange defaults. The static constructor sets the default style
 * key to this type, so a style keyed by OrangeButton supplies the template that applies these
 * values. The class itself holds no visual logic.
 */
namespace Zenterix.AnchorFrame.Ui
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class OrangeButton : Button
    {
        /// <summary>
        /// The default brushes are static and shared by every button that keeps the default. They
        /// are declared before the property fields, so they are already built when those fields
        /// register them as defaults.
        /// </summary>
        private static SolidColorBrush DefaultHoverFore = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
        private static SolidColorBrush DefaultNormalBg = new SolidColorBrush(Color.FromRgb(0xff, 0x88, 0x00));
        /// <summary>
        /// Hover and pushed defaults are the same color, 0xff7700, which is 0x11 lower in green
        /// than the normal 0xff8800. Pressing a hovered button therefore shows no color change
        /// unless one of the two is overridden.
        /// </summary>
        private static SolidColorBrush DefaultHoverBg = new SolidColorBrush(Color.FromRgb(0xff, 0x77, 0x00));
        private static SolidColorBrush DefaultPushedBg = new SolidColorBrush(Color.FromRgb(0xff, 0x77, 0x00));
        /// <summary>
        /// A uniform radius of 4 applies to all four corners.
        /// </summary>
        private static CornerRadius DefaultCorner = new CornerRadius(4);
        // 按钮悬浮时前景色  默认白色
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultHoverFore));
        // 按钮正常时背景色  默认橙色
        public static readonly DependencyProperty NormalBackgroundProperty = DependencyProperty.Register("NormalBackground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultNormalBg));
        // 按钮悬浮时背景色  默认深橙色
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultHoverBg));
        // 按钮按下时背景色  默认深橙色
        public static readonly DependencyProperty PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultPushedBg));
        // 按钮圆角
        public static readonly DependencyProperty CornerProperty = DependencyProperty.Register("Corner", typeof(CornerRadius), typeof(OrangeButton), new PropertyMetadata(DefaultCorner));

        static OrangeButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OrangeButton), new FrameworkPropertyMetadata(typeof(OrangeButton)));
        }

        public SolidColorBrush HoverForeground
        {
            // The property is registered as SolidColorBrush, so the as cast yields null only when
            // the value itself was set to null.
            get { return GetValue(HoverForegroundProperty) as SolidColorBrush; }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public SolidColorBrush NormalBackground
        {
            get { return GetValue(NormalBackgroundProperty) as SolidColorBrush; }
            set { SetValue(NormalBackgroundProperty, value); }
        }

        public SolidColorBrush HoverBackground
        {
            get { return GetValue(HoverBackgroundProperty) as SolidColorBrush; }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public SolidColorBrush PushedBackground
        {
            get { return GetValue(PushedBackgroundProperty) as SolidColorBrush; }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        public CornerRadius Corner
        {
            get { return (CornerRadius)GetValue(CornerProperty); }
            set { SetValue(CornerProperty, value); }
        }
    }
}
