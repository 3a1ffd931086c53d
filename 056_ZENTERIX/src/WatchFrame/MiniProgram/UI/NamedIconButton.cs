/*
 * A button with an image and a caption, both exposed as dependency properties for its template.
 * The static constructor points the default style key at this type so that template is found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.WatchFrame.MiniProgram.UI
{
    /// <summary>
    /// 带图标和名称的按钮
    /// </summary>
    public class NamedIconButton : Button
    {
        /// <summary>
        /// `Icon` takes any `ImageSource`, not just a bitmap, and defaults to null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(NamedIconButton), new PropertyMetadata(null));
        /// <summary>
        /// Caption text shown with the icon. It defaults to null.
        /// </summary>
        public static readonly DependencyProperty IconNameProperty = DependencyProperty.Register("IconName", typeof(string), typeof(NamedIconButton), new PropertyMetadata(null));

        /// <summary>
        /// 初始化<see cref="NamedIconButton"/>构造函数。
        /// </summary>
        static NamedIconButton()
        {
            //获取依赖属性的元数据的时候，获取到的是其真正类型的原数据（不会获取到附属类（基类的）原数据）
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (NamedIconButton), new FrameworkPropertyMetadata(typeof (NamedIconButton)));
        }


        /// <summary>
        /// 图片资源
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string IconName
        {
            get { return (string)GetValue(IconNameProperty); }
            set { SetValue(IconNameProperty, value); }
        }
    }
}
