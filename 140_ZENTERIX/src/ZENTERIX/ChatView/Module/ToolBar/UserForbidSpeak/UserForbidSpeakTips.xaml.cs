/*
 * Tip control bound to ToolBarVM.Instance; its close button empties ToolBarVM.UserForbidTipText
 * instead of removing the control.
 */
using BelvaTra;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.ToolBar.UserForbidSpeak
{
    /// <summary>
    /// 用户链接被禁言Tips
    /// </summary>
    public partial class UserForbidSpeakTips : UserControl
    {
        public UserForbidSpeakTips()
        {
            try
            {
                // DataContext is set before InitializeComponent, so bindings resolve against
                // ToolBarVM from the start.
                this.DataContext = ToolBarVM.Instance;
                InitializeComponent();
            }
            catch (Exception e)
            {
                LogHelper.LogError("[TMX] UserForbidSpeakTips Contruct Fail->" + e.Message);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolBarVM.Instance.UserForbidTipText = "";
            }
            catch { }
        }
    }
}
