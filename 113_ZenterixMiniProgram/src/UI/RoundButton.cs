/*
 * Button with its own default style key and a bindable BorderRadius, which lets a style read a
 * corner radius set per button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MiniProgram.UI
{
    public class RoundButton : Button
    {
        /// <summary>
        /// new CornerRadius() sets all four radii to 0, so that is the value until one is set.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register(@"BorderRadius", typeof(CornerRadius), typeof(RoundButton), new PropertyMetadata(new CornerRadius()));

        static RoundButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RoundButton), new FrameworkPropertyMetadata(typeof(RoundButton)));
        }

        public CornerRadius BorderRadius
        {
            get => (CornerRadius)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }
    }
}
