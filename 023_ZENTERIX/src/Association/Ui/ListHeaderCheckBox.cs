/*
 * CheckBox subclass exposing a highlight flag and separate icons for the checked and unchecked
 * looks as dependency properties, for a style keyed by this type to use. The class holds no logic
 * or state beyond these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Association.Ui
{
    /// <summary>
    /// 标题选择自定义控件
    /// </summary>
    public class ListHeaderCheckBox : CheckBox
    {
        #region 本地属性
        /// <summary>
        /// 是否高亮
        /// </summary>
        public static readonly DependencyProperty IsHighLightProperty = DependencyProperty.Register("IsHighLight", typeof(bool), typeof(ListHeaderCheckBox));

        /// <summary>
        /// 图标属性
        /// </summary>
        public static readonly DependencyProperty SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(ImageSource), typeof(ListHeaderCheckBox));

        /// <summary>
        /// 未选择时图片
        /// </summary>
        public static readonly DependencyProperty UnSelectedIconProperty = DependencyProperty.Register("UnSelectedIcon", typeof(ImageSource), typeof(ListHeaderCheckBox));
        #endregion

        #region 静态构造函数
        /// <summary>
        /// Makes WPF look for a style keyed by ListHeaderCheckBox instead of CheckBox's default
        /// one.
        /// </summary>
        static ListHeaderCheckBox()
        {
            //重写默认样式的父类属性
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ListHeaderCheckBox), new FrameworkPropertyMetadata(typeof(ListHeaderCheckBox)));
        }
        #endregion

        #region 属性

#pragma warning disable IDE1006 // 命名样式

        /// <summary>
        /// 是否高亮
        /// </summary>
        public bool IsHighLight
        {
            // Registered without metadata, so an unset IsHighLight reads false.
            get { return (bool)GetValue(IsHighLightProperty); }
            set { SetValue(IsHighLightProperty, value); }
        }

        /// <summary>
        /// 选择状态下图片
        /// </summary>
        public ImageSource SelectedIcon
        {
            // Both icon properties read null until set, since neither registration supplies a
            // default.
            get { return (ImageSource)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        /// <summary>
        /// 未选择时图片
        /// </summary>
        public ImageSource UnSelectedIcon
        {
            get { return (ImageSource)GetValue(UnSelectedIconProperty); }
            set { SetValue(UnSelectedIconProperty, value); }
        }

#pragma warning restore IDE1006 // 命名样式

        #endregion
    }
}
