/*
 * RadioButton subclass adding a hover foreground brush for a theme style keyed by RadioText, which
 * the static constructor selects by overriding the default style key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYouOrder.UI
{
    public class RadioText : RadioButton
    {

        static RadioText() 
        {

            // Typed as SolidColorBrush, so gradient or image brushes are rejected. An unset value
            // reads null.
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(RadioText));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadioText), new FrameworkPropertyMetadata(typeof(RadioText)));

        }

        public static readonly DependencyProperty HoverForegroundProperty;

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

    }
}
