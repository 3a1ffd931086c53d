/*
 * Button subclass with a default style keyed to its own type. It adds dependency properties for
 * how its background, foreground and border look when hovered or pressed, plus a corner radius for
 * the border. The class only stores these values and handles no events itself; state changes have
 * no effect unless a style or template reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.RoomRankView.Ui
{
    public class TextButton : Button
    {
        static TextButton()
        {
            // This lets WPF resolve a style keyed by typeof(TextButton) in the theme resources
            // instead of the base Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// Every brush property here is typed SolidColorBrush and defaults to null, so a gradient
        /// brush can't be assigned and an unset brush draws nothing.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so an unset radius is a zero CornerRadius, which gives
        /// square corners.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(TextButton));
        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }

        public static readonly DependencyProperty HoverBorderBrushProperty = DependencyProperty.Register("HoverBorderBrush", typeof(SolidColorBrush), typeof(TextButton));
        public SolidColorBrush HoverBorderBrush
        {
            get { return (SolidColorBrush)GetValue(HoverBorderBrushProperty); }
            set { SetValue(HoverBorderBrushProperty, value); }
        }

        public static readonly DependencyProperty PushBorderBrushProperty = DependencyProperty.Register("PushBorderBrush", typeof(SolidColorBrush), typeof(TextButton));
        public SolidColorBrush PushBorderBrush
        {
            get { return (SolidColorBrush)GetValue(PushBorderBrushProperty); }
            set { SetValue(PushBorderBrushProperty, value); }
        }


    }
}
