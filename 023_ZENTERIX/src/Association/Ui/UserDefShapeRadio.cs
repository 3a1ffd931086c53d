/*
 * RadioButton subclass with no members of its own beyond pointing the default style key at this
 * type, so its shape comes from that style's template.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Ui
{
    /// <summary>
    /// UserDefShapeRadio 自定义形状的RadioBtn
    /// </summary>
    public class UserDefShapeRadio : RadioButton
    {
        #region 静态构造函数
        static UserDefShapeRadio()
        {
            //重写默认样式的父类属性
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UserDefShapeRadio), new FrameworkPropertyMetadata(typeof(UserDefShapeRadio)));
        }
        #endregion
    }
}
