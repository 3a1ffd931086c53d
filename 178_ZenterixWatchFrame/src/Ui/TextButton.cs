using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.Ui
{
    /// <summary>
    /// Button subclass that carries seven dependency properties. Six are brushes for the hover,
    /// pushed and disabled background and foreground; the seventh is a border corner radius. The
    /// static constructor makes WPF use a default style keyed to TextButton instead of Button's.
    /// Apart from the wrappers, nothing in the class reads these values. They take effect only
    /// through a style or control template that binds to them, for example with a trigger on
    /// IsMouseOver picking HoverBackground.
    /// </summary>
    public class TextButton : Button
    {
        /// <summary>
        /// Each registration gives no metadata, so the brushes default to null and the corner
        /// radius to zero, and no property change callback runs.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton ) ) ;
        public static readonly DependencyProperty PushedBackgroundProperty =
            DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton)) ;
        public static readonly DependencyProperty DisabledBackgroundProperty =
            DependencyProperty.Register("DisabledBackground", typeof(SolidColorBrush), typeof(TextButton)) ;
        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton)) ;
        public static readonly DependencyProperty PushedForegroundProperty =
            DependencyProperty.Register("PushedForeground", typeof(SolidColorBrush), typeof(TextButton)) ;
        public static readonly DependencyProperty DisabledForegroundProperty =
            DependencyProperty.Register("DisabledForeground", typeof(SolidColorBrush), typeof(TextButton)) ;
        /// <summary>
        /// The registered name must stay identical to the wrapper property's name, or XAML setters
        /// and bindings will not find it.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty =  
            DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(TextButton ) ) ;

        /// <summary>
        /// Without this override, the control would pick up the plain Button style and ignore any
        /// template that uses the added properties.
        /// </summary>
        static TextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TextButton),
                new FrameworkPropertyMetadata( typeof( TextButton ) ) ) ;
        }

        /// <summary>
        /// Bindings and styles call SetValue on the dependency property directly and skip these
        /// wrappers, so logic added here would not run for them.
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)this.GetValue(TextButton.HoverBackgroundProperty); }
            set { this.SetValue(TextButton.HoverBackgroundProperty, value); }
        }

        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)this.GetValue(TextButton.PushedBackgroundProperty); }
            set { this.SetValue(TextButton.PushedBackgroundProperty, value); }
        }

        public SolidColorBrush DisabledBackground
        {
            get { return (SolidColorBrush)this.GetValue(TextButton.DisabledBackgroundProperty); }
            set { this.SetValue(TextButton.DisabledBackgroundProperty, value); }
        }

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)this.GetValue(TextButton.HoverForegroundProperty); }
            set { this.SetValue(TextButton.HoverForegroundProperty, value); }
        }

        public SolidColorBrush PushedForeground
        {
            get { return (SolidColorBrush)this.GetValue(TextButton.PushedForegroundProperty); }
            set { this.SetValue(TextButton.PushedForegroundProperty, value); }
        }

        public SolidColorBrush DisabledForeground
        {
            get { return (SolidColorBrush)this.GetValue(TextButton.DisabledForegroundProperty); }
            set { this.SetValue(TextButton.DisabledForegroundProperty, value); }
        }
        
        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)this.GetValue(TextButton.BorderCornerRadiusProperty); }
            set { this.SetValue(TextButton.BorderCornerRadiusProperty, value); }
        }
    }
}
