/*
 * A Button subclass that exposes hover, pressed and disabled brushes, plus a corner radius, as
 * dependency properties that a control template can bind to. The static constructor points the
 * default style key at this type, so WPF looks for a style keyed by TextButton instead of Button's
 * style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.PlayerModel.Ui
{
    public class TextButton : Button
    {
        /// <summary>
        /// These are registered without metadata. The brush properties therefore default to null,
        /// and BorderCornerRadius defaults to all-zero corners, until a style or caller sets them.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
        public static readonly DependencyProperty PushedBackgroundProperty =
            DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));
        public static readonly DependencyProperty DisabledBackgroundProperty =
            DependencyProperty.Register("DisabledBackground", typeof(SolidColorBrush), typeof(TextButton));
        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));
        public static readonly DependencyProperty PushedForegroundProperty =
            DependencyProperty.Register("PushedForeground", typeof(SolidColorBrush), typeof(TextButton));
        public static readonly DependencyProperty DisabledForegroundProperty =
            DependencyProperty.Register("DisabledForeground", typeof(SolidColorBrush), typeof(TextButton));
        public static readonly DependencyProperty BorderCornerRadiusProperty =
            DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(TextButton));

        static TextButton()
        {
            // Without this override, the control keeps the inherited Button style, and nothing in
            // that style uses the state brushes declared here.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. XAML and bindings set the
        /// dependency property directly, so any logic added to a wrapper would be skipped on those
        /// paths.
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

        public SolidColorBrush DisabledBackground
        {
            get { return (SolidColorBrush)GetValue(DisabledBackgroundProperty); }
            set { SetValue(DisabledBackgroundProperty, value); }
        }

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public SolidColorBrush PushedForeground
        {
            get { return (SolidColorBrush)GetValue(PushedForegroundProperty); }
            set { SetValue(PushedForegroundProperty, value); }
        }

        public SolidColorBrush DisabledForeground
        {
            get { return (SolidColorBrush)GetValue(DisabledForegroundProperty); }
            set { SetValue(DisabledForegroundProperty, value); }
        }

        /// <summary>
        /// A single number in XAML applies the same radius to all four corners; for example, 4
        /// becomes CornerRadius(4,4,4,4).
        /// </summary>
        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }
    }
}
