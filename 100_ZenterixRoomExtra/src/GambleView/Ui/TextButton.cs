/*
 * A Button with extra brushes for the hover background, pressed background and hover foreground,
 * plus a corner radius, all kept as dependency properties for its default style to read. The
 * static constructor registers them and points the default style lookup at a TextButton style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.GambleView.Ui
{
    public class TextButton : Button
    {
        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PushedBackgroundProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        /// <summary>
        /// CornerRadius is a value type registered without a default, so it reads as zero on every
        /// corner, a square outline, until set.
        /// </summary>
        public static readonly DependencyProperty CornerProperty;

        static TextButton()
        {
            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
            PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));
            CornerProperty = DependencyProperty.Register("Corner", typeof(CornerRadius), typeof(TextButton));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// Typed as SolidColorBrush rather than Brush, so only solid colours fit, and gradient or
        /// image brushes cannot be assigned.
        /// </summary>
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

        /// <summary>
        /// Like every wrapper here, this only calls GetValue and SetValue, because XAML bypasses
        /// the wrapper.
        /// </summary>
        public CornerRadius Corner
        {
            get { return (CornerRadius)GetValue(CornerProperty); }
            set { SetValue(CornerProperty, value); }
        }
    }
}
