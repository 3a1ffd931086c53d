/*
 * Code-behind for a control whose DataContext is the shared FansBadgeVMEx instance. Its one click
 * handler builds an OpenExtraDiyButton message and posts it on the message bus, owned by the
 * current top window when there is one.
 */
extern alias order;

using BelvaTra;
using VelreNex.WelriVo;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using OpenExtraDiyButton = order::VelreNex.WelriVo.OpenExtraDiyButton;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    /// AnchorFanView.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorFanView : UserControl
    {
        /// <summary>
        /// Two ids for the same message field; which one is sent depends only on
        /// FXService.Instance.bDevEnv.
        /// </summary>
        private const int DevFansBadgeTaskActId = 1073;
        private const int ProductFansBadgeTaskActId = 9593;

        public AnchorFanView()
        {
            InitializeComponent();
            DataContext = ViewModel.FansBadgeVMEx.Instance;
        }
        /// <summary>
        /// 守护任务
        /// </summary>
        private void FansTaskBtn_click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenExtraDiyButton msg = new OpenExtraDiyButton();
                msg.iDiyId = FXService.Instance.bDevEnv ? DevFansBadgeTaskActId : ProductFansBadgeTaskActId;
                // Defaults to a zero handle, so the message is still posted when GetTopWnd returns
                // null.
                msg.ownerWindow = IntPtr.Zero;
                var wnd = FXService.Instance.GetTopWnd();
                if (wnd != null)
                {
                    var helper = new WindowInteropHelper(wnd);
                    msg.ownerWindow = helper.Handle;
                }
                BelvaTra.MsgBus.MsgService.PostMsg(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }
        }
    }
}
