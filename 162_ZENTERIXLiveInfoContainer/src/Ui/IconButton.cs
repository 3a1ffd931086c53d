/*
 * A Button that carries three images, one for the normal, hover and pressed states, as dependency
 * properties so a style can bind to and trigger on them. It adds no behavior; which image shows
 * when is decided by the style that the static constructor points WPF to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenterix.LiveInfoContainer.Model;
using GalaSoft.MvvmLight.Command;
namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 图标按钮
    /// </summary>
    public class IconButton : Button
    {

        //图标
        public static readonly DependencyProperty IconProperty =
             DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));

        //鼠标悬停时图标
        public static readonly DependencyProperty HoverIconProperty =
             DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));

        //鼠标按下时图标
        public static readonly DependencyProperty PushIconProperty =
             DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        static IconButton()
        {
            // Without this override WPF would apply Button's default style to the control, and
            // none of the three images would be shown.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), 
                new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        //图标
        public BitmapImage Icon
        {
            // No default is registered, so an icon that is never set reads as null.
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        //鼠标悬停时图标
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        //鼠标按下时图标
        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

    }
}
