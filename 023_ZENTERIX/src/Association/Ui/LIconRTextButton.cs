/*
 * Button subclass that adds an icon, a hover icon, a hover foreground brush and a corner radius as
 * dependency properties for its template to bind to. Static field initializers run in source
 * order, so DefaultCorner is built before CornerProperty registers it as the default. Moving that
 * field below the registration would make the default an all-zero CornerRadius. The static
 * constructor runs after those initializers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Association.Ui
{
    /// <summary>
    /// 左图标右文字按钮
    /// </summary>
    public class LIconRTextButton : Button
    {
        #region 变量
        /// <summary>
        /// 默认圆角
        /// </summary>
        static CornerRadius DefaultCorner = new CornerRadius(4);
        #endregion

        #region 依赖属性
        /// <summary>
        /// icon属性
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(LIconRTextButton));

        /// <summary>
        /// hovericon属性
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(LIconRTextButton));

        /// <summary>
        /// Hover下前景色
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(LIconRTextButton));

        /// <summary>
        /// 圆角
        /// </summary>
        public static readonly DependencyProperty CornerProperty = DependencyProperty.Register("Corner", typeof(CornerRadius), typeof(LIconRTextButton), new PropertyMetadata(DefaultCorner));
        #endregion

        #region 静态构造函数
        /// <summary>
        /// Points the default style key at this type, so WPF looks up a style keyed by
        /// LIconRTextButton rather than Button's and takes the template from it.
        /// </summary>
        static LIconRTextButton()
        {
            //重写默认样式的父类属性
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LIconRTextButton), new FrameworkPropertyMetadata(typeof(LIconRTextButton)));
        }
        #endregion

        #region 属性
        /// <summary>
        /// Icon属性
        /// </summary>
        public ImageSource Icon
        {
            // Returns null when Icon was never set, because the property was registered without a
            // default value.
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// HoverIcon属性
        /// </summary>
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// Hover下的前景色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            // The property is registered as SolidColorBrush, so the property system rejects any
            // other brush type.
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// 圆角
        /// </summary>
        public CornerRadius Corner
        {
            // Unset buttons return radius 4 on every corner, taken from the registration metadata.
            get { return (CornerRadius)GetValue(CornerProperty); }
            set { SetValue(CornerProperty, value); }
        }
        #endregion
    }
}
