/*
 * Button subclass whose colours and corner radius for the normal, hover and pressed looks are
 * dependency properties with orange defaults, for a style keyed by this type to bind. The private
 * static brushes and corner are declared above the registrations. Static initializers run in
 * source order, so each default exists when its property is registered. Every instance that leaves
 * a property unset reads the same shared default object. The static constructor runs after these
 * initializers and redirects the default style lookup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Association.Ui
{
    /// <summary>
    /// OrangeButton 橙黑模式下的btn
    /// </summary>
    public class OrangeButton : Button
    {
        #region 本地变量
        /// <summary>
        /// 默认Hover到当前BTN上的前景色的画刷
        /// </summary>
        private static SolidColorBrush DefaultHoverFore = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));

        /// <summary>
        /// 默认正常状态的画刷
        /// </summary>
        private static SolidColorBrush DefaultNormalBg = new SolidColorBrush(Color.FromRgb(0xff, 0x88, 0x00));

        /// <summary>
        /// 默认Hover在该BTN上的背景色的画刷
        /// </summary>
        private static SolidColorBrush DefaultHoverBg = new SolidColorBrush(Color.FromRgb(0xff, 0x77, 0x00));

        /// <summary>
        /// 默认点击状态下的背景
        /// </summary>
        private static SolidColorBrush DefaultPushedBg = new SolidColorBrush(Color.FromRgb(0xff, 0x77, 0x00));

        /// <summary>
        /// 默认BTN的圆角
        /// </summary>
        private static CornerRadius DefaultCorner = new CornerRadius(4);
        #endregion

        #region 依赖属性
        /// <summary>
        /// Hover下BTN的前景色
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultHoverFore));

        /// <summary>
        /// 正常状态的背景色
        /// </summary>
        public static readonly DependencyProperty NormalBackgroundProperty = DependencyProperty.Register("NormalBackground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultNormalBg));

        /// <summary>
        /// Hover下BTN的背景色
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultHoverBg));

        /// <summary>
        /// 点击下BTN的背景色
        /// </summary>
        public static readonly DependencyProperty PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(OrangeButton), new PropertyMetadata(DefaultPushedBg));

        /// <summary>
        /// 圆角
        /// </summary>
        public static readonly DependencyProperty CornerProperty = DependencyProperty.Register("Corner", typeof(CornerRadius), typeof(OrangeButton), new PropertyMetadata(DefaultCorner));
        #endregion

        #region 静态构造函数
        static OrangeButton()
        {
            // Makes WPF look up the style keyed by OrangeButton, so the template that uses these
            // extra properties must come from that style rather than Button's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(OrangeButton), new FrameworkPropertyMetadata(typeof(OrangeButton)));
        }
        #endregion

        #region 属性
#pragma warning disable IDE1006 // 命名样式
        /// <summary>
        /// Hover下的前景色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            // Reads white (0xFFFFFF) when unset.
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// 正常状态下的背景色
        /// </summary>
        public SolidColorBrush NormalBackground
        {
            // Unset, this is 0xFF8800, the same orange as ChartLineSerieInfo's default line colour
            // RGB(255,136,0).
            get { return (SolidColorBrush)GetValue(NormalBackgroundProperty); }
            set { SetValue(NormalBackgroundProperty, value); }
        }

        /// <summary>
        /// Hover下的背景色
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            // Defaults to 0xFF7700; its green channel is 0x77 against 0x88 in the normal
            // background, so hover is slightly darker.
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        /// <summary>
        /// 点击下的背景色
        /// </summary>
        public SolidColorBrush PushedBackground
        {
            // The pressed default equals the hover default (0xFF7700), so unless one of them is
            // overridden, pressing a hovered button shows no colour change.
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        /// <summary>
        /// 圆角
        /// </summary>
        public CornerRadius Corner
        {
            // Unset, all four corners use radius 4.
            get { return (CornerRadius)GetValue(CornerProperty); }
            set { SetValue(CornerProperty, value); }
        }
#pragma warning restore IDE1006 // 命名样式
        #endregion
    }
}
