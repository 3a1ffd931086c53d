using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Association.Ui
{
    /// <summary>
    /// 图标按钮
    /// </summary>
    public class IconButton : Button
    {
        #region 依赖属性
        /// <summary>
        /// icon 依赖属性
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));

        /// <summary>
        /// hovericon 依赖属性
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));

        /// <summary>
        /// pushicon 依赖属性
        /// </summary>
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        /// <summary>
        /// 禁用属性
        /// </summary>
        /// <remarks>是否启用</remarks>
        public static readonly DependencyProperty DisableProperty = DependencyProperty.Register("Enable", typeof(bool), typeof(IconButton));

        /// <summary>
        /// disableicon 依赖属性
        /// </summary>
        public static readonly DependencyProperty DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(IconButton));
        #endregion

        #region 静态构造函数
        /// <summary>
        /// The static constructor makes WPF look up the default style keyed by IconButton instead
        /// of Button's, so the template for this control must come from that style.
        /// </summary>
        static IconButton()
        {
            //重写默认样式的父类属性
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }
        #endregion

        #region 属性

#pragma warning disable IDE1006 // 命名样式
        /// <summary>
        /// icon 属性
        /// </summary>
        public BitmapImage Icon
        {
            // The icon properties are typed BitmapImage, so other ImageSource kinds such as
            // DrawingImage cannot be assigned to them.
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// hovericon 属性
        /// </summary>
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// pushicon 属性
        /// </summary>
        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool Enable
        {
            // This reads the property registered under the name "Enable", so XAML setters and
            // bindings must use Enable; it has no metadata and so defaults to false.
            get { return (bool)GetValue(DisableProperty); }
            set { SetValue(DisableProperty, value); }
        }

        /// <summary>
        /// disableicon 属性
        /// </summary>
        public BitmapImage DisableIcon
        {
            get { return (BitmapImage)GetValue(DisableIconProperty); }
            set { SetValue(DisableIconProperty, value); }
        }
#pragma warning restore IDE1006 // 命名样式

        #endregion
    }
}
