/*
 * A Button subclass adding hover background, pressed background and hover foreground brushes for
 * its default style. The static constructor registers the three dependency properties and sets
 * DefaultStyleKey to this type. No code here reacts to mouse state, so the brushes have an effect
 * only through a style that reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.WatchFrame.ChargeStationView.Ui
{
    /// <summary>
    /// 无背景文本 按钮 自定义视图
    /// </summary>
    public class TextButton : Button
    {
        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PushedBackgroundProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        static TextButton()
        {
            // Typed as SolidColorBrush, not Brush, so assigning a gradient or image brush to these
            // properties is rejected by the property system.
            TextButton.HoverBackgroundProperty = DependencyProperty.Register(
                "HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
            TextButton.PushedBackgroundProperty = DependencyProperty.Register(
                "PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
            TextButton.HoverForegroundProperty = DependencyProperty.Register(
                "HoverForeground", typeof(SolidColorBrush), typeof(TextButton));

            // Makes WPF resolve the style keyed by TextButton rather than Button's, which is where
            // the three brushes can be used.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
    }
}
