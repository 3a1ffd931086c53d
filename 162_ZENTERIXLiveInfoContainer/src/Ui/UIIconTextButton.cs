/*
 * A Button that pairs a caption with a normal and a hover image, all dependency properties without
 * defaults or callbacks. It has no behavior beyond pointing WPF to a style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 带图标的文字按钮
    /// </summary>
    public class UIIconTextButton : Button
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(UIIconTextButton));

        /// <summary>
        /// This class never swaps Icon for HoverIcon; it only stores both.
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(UIIconTextButton));

        public static readonly DependencyProperty BtnTextProperty =
            DependencyProperty.Register("BtnText", typeof(string), typeof(UIIconTextButton));

        static UIIconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UIIconTextButton), new FrameworkPropertyMetadata(typeof(UIIconTextButton)));
        }

        public BitmapImage Icon
        {
            // Returns null while no image is set.
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public string BtnText
        {
            // Separate from Button.Content, so setting Content does not change BtnText, nor the
            // reverse.
            get { return (string)GetValue(BtnTextProperty); }
            set { SetValue(BtnTextProperty, value); }
        }
    }
}
