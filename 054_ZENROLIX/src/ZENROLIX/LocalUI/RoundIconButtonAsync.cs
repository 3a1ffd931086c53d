/*
 * Holds the same single Icon image property as RoundIconButton but registers it and its default
 * style key under its own type, so the two can be styled separately, and nothing in the class
 * itself runs asynchronously.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class RoundIconButtonAsync : Button
    {
        public static readonly DependencyProperty IconProperty;

        static RoundIconButtonAsync()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(RoundIconButtonAsync));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RoundIconButtonAsync), new FrameworkPropertyMetadata(typeof(RoundIconButtonAsync)));
        }

        public ImageSource Icon
        {
            get
            {
                return (ImageSource)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }
    }
}
