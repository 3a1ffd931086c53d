/*
 * Extends RadioButton with four dependency properties that a control template can bind to: a text,
 * a checked foreground brush, a checked border brush and a corner radius. The static constructor
 * registers them and overrides the default style key, so WPF looks for a style keyed by this type
 * instead of the RadioButton one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Zenterix.JiaoYou.OrderModule.UI
{
    public class GuruSearchOptionRadioItem : RadioButton
    {
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty CheckedForegroundProperty;
        public static readonly DependencyProperty CheckedBorderBrushProperty;
        public static readonly DependencyProperty BorderCornerRadiusProperty;
        /// <summary>
        /// XAML and bindings set dependency properties through SetValue directly, so code added
        /// inside these CLR wrappers would not run in those cases.
        /// </summary>
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                this.SetValue(TextProperty, value);
                   
            }
        }
        public SolidColorBrush CheckedForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(CheckedForegroundProperty);
            }
            set
            {
                this.SetValue(CheckedForegroundProperty, value);

            }
        }
        public SolidColorBrush CheckedBorderBrush
        {
            get
            {
                return (SolidColorBrush)GetValue(CheckedBorderBrushProperty);
            }
            set
            {
                this.SetValue(CheckedBorderBrushProperty, value);

            }
        }
        public CornerRadius BorderCornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(BorderCornerRadiusProperty);
            }
            set
            {
                this.SetValue(BorderCornerRadiusProperty, value);

            }
        }

        static GuruSearchOptionRadioItem()
        {
            // Each registered name must equal its wrapper's property name for XAML and bindings to
            // resolve it. The empty metadata gives null as the default for the string and the
            // brushes, and a zero CornerRadius.
            TextProperty = System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(GuruSearchOptionRadioItem), new PropertyMetadata());
            CheckedForegroundProperty = System.Windows.DependencyProperty.Register("CheckedForeground", typeof(SolidColorBrush), typeof(GuruSearchOptionRadioItem), new PropertyMetadata());
            CheckedBorderBrushProperty = System.Windows.DependencyProperty.Register("CheckedBorderBrush", typeof(SolidColorBrush), typeof(GuruSearchOptionRadioItem), new PropertyMetadata());
            BorderCornerRadiusProperty = System.Windows.DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(GuruSearchOptionRadioItem), new PropertyMetadata());
            // Without this override the default style key inherited from RadioButton would apply,
            // and a template written for these new properties would not be picked up.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GuruSearchOptionRadioItem), new FrameworkPropertyMetadata(typeof(GuruSearchOptionRadioItem)));
        }
    }
}
