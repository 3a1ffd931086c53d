/*
 * Button with three extra brushes for hover background, pressed background and hover foreground,
 * meant for its default style's triggers. The static constructor registers them and keys the
 * default style to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Subscribe.Ui
{
    public class TextButton : Button
    {
        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PushedBackgroundProperty;
        public static readonly DependencyProperty HoverForegroundProperty;

        /// <summary>
        /// Registered without metadata, so each brush is null until a style or caller sets it.
        /// </summary>
        static TextButton()
        {
            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
            PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton))); 
           
        }

        public SolidColorBrush HoverBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverBackgroundProperty);
            }
            set
            {
                SetValue(HoverBackgroundProperty, value);
            }
        }
        public SolidColorBrush PushedBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(PushedBackgroundProperty);
            }
            set
            {
                SetValue(PushedBackgroundProperty, value);
            }
        }
        public SolidColorBrush HoverForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverForegroundProperty);
            }
            set
            {
                SetValue(HoverForegroundProperty, value);
            }
        }
    }
}
