/*
 * Declares a Button subclass that looks up its own default style and adds brush properties for its
 * hover and pressed states.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.MatchContainer.UI
{
    public class TextButton : Button
    {
        /// <summary>
        /// Overriding the default style key makes WPF apply a style keyed by typeof(TextButton)
        /// rather than Button's style.
        /// </summary>
        static TextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// Registered without metadata, so each brush defaults to null. This class only stores
        /// these values, and any visible effect comes from a style that binds them.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
         DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PushedBackgroundProperty =
          DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty HoverForegroundProperty =
           DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
    }
}
