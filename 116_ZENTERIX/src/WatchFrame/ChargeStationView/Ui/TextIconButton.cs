/*
 * A Button subclass holding a normal image and a hover image as dependency properties, with
 * DefaultStyleKey pointed at this type so a style keyed by TextIconButton supplies the template
 * that shows them. It stores values only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.ChargeStationView.Ui
{
    /// <summary>
    /// 文字 按钮 自定义视图
    /// </summary>
    public class TextIconButton : Button
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;
        
        static TextIconButton()
        {
            // No metadata is given, so both images default to null until set or bound.
            TextIconButton.IconProperty = DependencyProperty.Register(
                "Icon", typeof(BitmapImage), typeof(TextIconButton));
            TextIconButton.HoverIconProperty = DependencyProperty.Register(
                "HoverIcon", typeof(BitmapImage), typeof(TextIconButton));
            
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextIconButton), new FrameworkPropertyMetadata(typeof(TextIconButton)));
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

    }
}
