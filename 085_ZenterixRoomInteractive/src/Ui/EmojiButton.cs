/*
 * A Button that carries an image and its display size as dependency properties, so a style keyed
 * by EmojiButton can bind to them. The static constructor sets that style key. Being dependency
 * properties, all three can be set from XAML, styles or bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Ui
{
    public class EmojiButton : Button
    {
        static EmojiButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EmojiButton), new FrameworkPropertyMetadata(typeof(EmojiButton)));
        }

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(EmojiButton));
        /// <summary>
        /// Registered without metadata, so width and height default to 0.0 until set, and Icon
        /// defaults to null.
        /// </summary>
        public static readonly DependencyProperty iImageWidthProperty = DependencyProperty.Register("iImageWidth", typeof(double), typeof(EmojiButton));
        public static readonly DependencyProperty iImageHeightProperty = DependencyProperty.Register("iImageHeight", typeof(double), typeof(EmojiButton));
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public double iImageWidth
        {
            get { return (double)GetValue(iImageWidthProperty); }
            set { SetValue(iImageWidthProperty, value); }
        }

        public double iImageHeight
        {
            get { return (double)GetValue(iImageHeightProperty); }
            set { SetValue(iImageHeightProperty, value); }
        }
    }
}
