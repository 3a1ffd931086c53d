/*
 * A Button with a normal image and a hover image, stored as dependency properties so its default
 * style can bind them. The static constructor registers both with a null default and makes WPF
 * look for a style keyed on TextIconButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.GambleView.Ui
{
    public class TextIconButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;

        static TextIconButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(TextIconButton));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(TextIconButton));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextIconButton), new FrameworkPropertyMetadata(typeof(TextIconButton)));
        }

        /// <summary>
        /// XAML and bindings call SetValue directly and skip this wrapper, so logic placed here
        /// would not run for them.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Icon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public System.Windows.Media.Imaging.BitmapImage HoverIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
    }
}
