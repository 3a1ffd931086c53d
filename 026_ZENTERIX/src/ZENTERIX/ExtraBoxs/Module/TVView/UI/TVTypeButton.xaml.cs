/*
 * A Button subclass that exposes Icon, HoverIcon and ClickIconVisible as dependency properties for
 * its default style to bind. Clicking is plain Button behaviour.
 */
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.TVView.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Imaging;

    public class TVTypeButton : Button
    {
        public TVTypeButton()
        {
         

        }

        //通常状态下的图标
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(TVTypeButton));
        /// <summary>
        /// Icon and HoverIcon both accept only BitmapImage and default to null.
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty,value); }
        }


        //高亮时的图标
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(TVTypeButton));
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        //选中高亮显示
        public static readonly DependencyProperty ClickIconVisibleProperty = DependencyProperty.Register("ClickIconVisible", typeof(Visibility), typeof(TVTypeButton));
        /// <summary>
        /// With no metadata, the default is default(Visibility), which is Visible. A template
        /// element bound to this therefore shows until Hidden or Collapsed is set.
        /// </summary>
        public Visibility ClickIconVisible
        {
            get { return (Visibility)GetValue(ClickIconVisibleProperty); }
            set { SetValue(ClickIconVisibleProperty, value); }
        }
        /// <summary>
        /// 声明依赖属性和验证方式
        /// </summary>
        static TVTypeButton()
        {
            // As with GiftInfoRadio, the look comes from the style keyed by TVTypeButton, not
            // Button's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TVTypeButton), new FrameworkPropertyMetadata(typeof(TVTypeButton)));
        }
    }
}
