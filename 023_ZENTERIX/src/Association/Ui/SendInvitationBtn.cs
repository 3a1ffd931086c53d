/*
 * Plain Button subclass whose only code redirects the default style key to this type, so its whole
 * look comes from a style keyed by SendInvitationBtn.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Ui
{
    /// <summary>
    /// 发送邀请按钮模拟
    /// </summary>
    public class SendInvitationBtn : Button
    {
        #region 静态构造函数
        static SendInvitationBtn()
        {
            //重写默认样式的父类属性
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SendInvitationBtn), new FrameworkPropertyMetadata(typeof(SendInvitationBtn)));
        }
        #endregion
    }
}
