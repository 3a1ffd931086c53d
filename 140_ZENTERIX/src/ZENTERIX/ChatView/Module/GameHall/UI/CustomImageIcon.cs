/*
 * Adds a bindable BitmapImage Icon to a bare Control so a template can draw it. The static
 * constructor maps the default style key to this type, so a theme style keyed by this type
 * supplies that template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// 自定义图标Icon
    /// </summary>
    public class CustomImageIcon : System.Windows.Controls.Control
    {
        /// <summary>
        /// Registered without metadata, so Icon defaults to null.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(CustomImageIcon));
        
        /// <summary>
        /// 按钮Icon
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }


        /// <summary>
        /// Runs once per type, before the first instance is created.
        /// </summary>
        static CustomImageIcon()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(CustomImageIcon),
                new System.Windows.FrameworkPropertyMetadata(typeof(CustomImageIcon)));
        }
    }
}
