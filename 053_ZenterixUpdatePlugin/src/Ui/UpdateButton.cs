/*
 * Defines a WPF button type that adds two dependency properties, a corner radius and a string
 * content, which styles and bindings can target. The static constructor makes default style lookup
 * use this type instead of Button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.UpdatePlugin.Ui
{
    public class UpdateButton:Button
    { 
        /// <summary>
        /// Registered without metadata, so BorderRadius defaults to CornerRadius's default value
        /// (all corners zero) until a style or caller sets it.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty =
            DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(UpdateButton));

        public static readonly DependencyProperty ButtonContentProperty =
            DependencyProperty.Register("ButtonContent", typeof(string), typeof(UpdateButton), new PropertyMetadata(null));

        static UpdateButton()
        {
            // Without this override the control keeps Button's default style key, so a theme style
            // keyed on UpdateButton would not apply.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UpdateButton),new FrameworkPropertyMetadata(typeof(UpdateButton)));
        }

        public CornerRadius BorderRadius
        {
            get => (CornerRadius) GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public string ButtonContent
        {
            get => (string) GetValue(ButtonContentProperty);
            set => SetValue(ButtonContentProperty, value);
        }
    }
}
