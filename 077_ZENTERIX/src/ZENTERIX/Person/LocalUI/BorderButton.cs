/*
 * Defines a Button subclass that carries a normal image and a hover image as dependency
 * properties, and leaves how they are drawn to a style looked up by this type.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zenterix.Person.LocalUI
{
    public class BorderButton : Button
    {
        #region Property

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            "Icon", typeof(ImageSource), typeof(BorderButton));

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(
            "HoverIcon", typeof(ImageSource), typeof(BorderButton));

        public ImageSource HoverIcon
        {
            get => (ImageSource)GetValue(HoverIconProperty);
            set => SetValue(HoverIconProperty, value);
        }
        #endregion

        /// <summary>
        /// Overriding the default style key makes WPF look for a style keyed to BorderButton
        /// instead of reusing the plain Button style.
        /// </summary>
        static BorderButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BorderButton),
                new FrameworkPropertyMetadata(typeof(BorderButton)));
        }

    }
}
