/*
 * Button subclass that exposes hover and pressed brushes, a hover foreground and a corner radius
 * as dependency properties. A style keyed to TextButton can read these values in triggers and
 * template bindings. Nothing in the class applies them itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.WatchFrame.PropertyView.Ui
{
    public class TextButton : Button
    {
        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PushedBackgroundProperty ;
        public static readonly DependencyProperty HoverForegroundProperty ;
        public static readonly DependencyProperty BorderCornerRadiusProperty ;

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)base.GetValue(TextButton.HoverBackgroundProperty); }
            set { base.SetValue(TextButton.HoverBackgroundProperty, value); }
        }
        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)base.GetValue(TextButton.PushedBackgroundProperty); }
            set { base.SetValue(TextButton.PushedBackgroundProperty, value); }
        }
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)base.GetValue(TextButton.HoverForegroundProperty); }
            set { base.SetValue(TextButton.HoverForegroundProperty, value); }
        }
        /// <summary>
        /// CornerRadius is a value type, so it defaults to a zero radius when unset, while the
        /// three brushes default to null.
        /// </summary>
        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)base.GetValue(TextButton.BorderCornerRadiusProperty); }
            set { base.SetValue(TextButton.BorderCornerRadiusProperty, value); }
        }

         /// <summary>
         /// Each property type is fixed as it is registered here, so SetValue rejects any value for
         /// the three brush properties that isn't a SolidColorBrush. The override that follows
         /// makes WPF use a style keyed to TextButton.
         /// </summary>
         static TextButton()
        {
            TextButton.HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
            TextButton.PushedBackgroundProperty = DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
            TextButton.HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));
            TextButton.BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(TextButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }
    }
}
