/*
 * Radio button carrying three bitmap slots, for its normal, hover and selected looks, as
 * dependency properties that a style or template can bind to and switch between. The static
 * constructor makes this type its own default style key, so WPF looks up a style keyed to
 * GambleRadio rather than reusing the RadioButton one; the visuals therefore come from that style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.GambleView.UI
{
    public class GambleRadio : RadioButton
    {
        /// <summary>
        /// Normal图标的依赖属性
        /// </summary>
        public static readonly DependencyProperty NormalIconProperty = DependencyProperty.Register("NormalIcon", typeof(BitmapImage), typeof(GambleRadio));

        /// <summary>
        /// 获取或设置Normal图标
        /// </summary>
        public BitmapImage NormalIcon
        {
            // Registered without metadata, so each icon is null until set, and SetValue rejects
            // anything that is not a BitmapImage.
            get { return (BitmapImage)GetValue(NormalIconProperty); }
            set { SetValue(NormalIconProperty, value); }
        }

        /// <summary>
        /// Hover图标的依赖属性
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(GambleRadio));

        /// <summary>
        /// 获取或设置Hover图标
        /// </summary>
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// Selected图标的依赖属性
        /// </summary>
        public static readonly DependencyProperty SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(GambleRadio));

        /// <summary>
        /// 获取或设置Selected图标
        /// </summary>
        public BitmapImage SelectedIcon
        {
            get { return (BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        static GambleRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GambleRadio), new FrameworkPropertyMetadata(typeof(GambleRadio)));
        }
    }
}
