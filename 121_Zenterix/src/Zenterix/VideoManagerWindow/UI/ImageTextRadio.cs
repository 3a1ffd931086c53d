/*
 * A radio button that carries four bitmap icons, one for each pairing of selected or unselected
 * with normal or hovered, plus an icon width and height. All six values are dependency properties,
 * so styles, triggers and bindings can set them. The class adds no rendering or event logic of its
 * own. Any use of these values must therefore come from the default style that the static
 * constructor ties to this type.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.UI
{
    public class ImageTextRadio : RadioButton
    {
        /// <summary>
        /// This is registered without metadata, so an unset icon reads back as null. The registered
        /// name must match the wrapper property name, or XAML and bindings will not resolve it.
        /// </summary>
        public static readonly DependencyProperty UnSelectedIconProperty =
            DependencyProperty.Register("UnSelectedIcon", typeof(BitmapImage), typeof(ImageTextRadio));

        /// <summary>
        /// XAML and bindings call SetValue and GetValue directly and skip this wrapper, so logic
        /// added to the getter or setter would not run for them.
        /// </summary>
        public BitmapImage UnSelectedIcon
        {
            get { return (BitmapImage)GetValue(UnSelectedIconProperty); }
            set { SetValue(UnSelectedIconProperty, value); }
        }

        public static readonly DependencyProperty UnSelectedIconHoverProperty =
            DependencyProperty.Register("UnSelectedIconHover", typeof(BitmapImage), typeof(ImageTextRadio));

        public BitmapImage UnSelectedIconHover
        {
            get { return (BitmapImage)GetValue(UnSelectedIconHoverProperty); }
            set { SetValue(UnSelectedIconHoverProperty, value); }
        }

        public static readonly DependencyProperty SelectedIconProperty =
            DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(ImageTextRadio));

        public BitmapImage SelectedIcon
        {
            get { return (BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        public static readonly DependencyProperty SelectedIconHoverProperty =
            DependencyProperty.Register("SelectedIconHover", typeof(BitmapImage), typeof(ImageTextRadio));

        public BitmapImage SelectedIconHover
        {
            get { return (BitmapImage)GetValue(SelectedIconHoverProperty); }
            set { SetValue(SelectedIconHoverProperty, value); }
        }

        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register("IconWidth", typeof(int), typeof(ImageTextRadio));

        /// <summary>
        /// This is typed int with no metadata, so an unset width or height reads as 0, unlike
        /// FrameworkElement.Width, whose default is NaN.
        /// </summary>
        public int IconWidth
        {
            get { return (int)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register("IconHeight", typeof(int), typeof(ImageTextRadio));

        public int IconHeight
        {
            get { return (int)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        /// <summary>
        /// Overriding the default style key makes WPF look up a style keyed by this type rather
        /// than reusing RadioButton's. Without such a style in the theme resources, the control
        /// gets no default template.
        /// </summary>
        static ImageTextRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageTextRadio),
            new FrameworkPropertyMetadata(typeof(ImageTextRadio)));
        }
    }
}
