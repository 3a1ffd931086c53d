/*
 * Defines a button subclass whose theme style is keyed by its own type and which carries Icon and
 * HoverIcon images for that style to bind; neither property has a default or change callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Ui
{
    public class BorderButton : Button
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof (ImageSource), typeof (BorderButton));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof (ImageSource), typeof (BorderButton));

        static BorderButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BorderButton),
                new FrameworkPropertyMetadata(typeof(BorderButton)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource) GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Kept separate from Icon; nothing in this class switches between the two images.
        /// </summary>
        public ImageSource HoverIcon
        {
            get { return (ImageSource) GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
    }
}
