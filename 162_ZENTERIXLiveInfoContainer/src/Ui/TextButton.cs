/*
 * A Button that adds brushes for the hover background, pressed background and hover foreground,
 * plus a corner radius, as dependency properties for its style to use. The class only stores them;
 * applying each brush when the state changes is left to the style selected by the static
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 文字按钮
    /// </summary>
    public class TextButton : Button
    {
        /// <summary>
        /// 鼠标悬停时背景色
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));

        /// <summary>
        /// 鼠标按下时背景色
        /// </summary>
        public static readonly DependencyProperty PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
        
        /// <summary>
        /// 鼠标悬停时前景色
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));

        /// <summary>
        /// 圆角背景
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(TextButton));

        static TextButton()
        {
            // Without it WPF would use Button's style, and the brushes and radius would not be
            // drawn.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// 鼠标悬停时背景色
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            // The value must be a SolidColorBrush; a gradient or image brush cannot be stored,
            // because the property is registered with that type.
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        /// <summary>
        /// 鼠标按下时背景色
        /// </summary>
        public SolidColorBrush PushedBackground
        {
            // Null until set, since no default is registered.
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        /// <summary>
        /// 鼠标悬停时的前景色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// 圆角背景
        /// </summary>
        public CornerRadius BorderCornerRadius
        {
            // Unset, this gives a CornerRadius of 0 on all four corners.
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }
    }
}
