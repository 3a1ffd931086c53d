/*
 * Top bar of the room view. The constructor fills ShareControl with a share button, and the button
 * is rebuilt each time ShareControl becomes visible again. The report button asks for a login
 * first when no user is signed in. Exceptions in both handlers are swallowed.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.LiveInfoContainer;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using static Zenterix.MessageBus.CommImpl;
using MsgBus;

namespace Zenterix.JiaoYouRoom
{
    /// <summary>
    /// JYTopLayout.xaml 的交互逻辑
    /// </summary>
    public partial class JYTopLayout
    {
        private JiaoYouVM vm;

        public JYTopLayout()
        {
            InitializeComponent();
            vm = JiaoYouVM.Instance();
            LiveInfoImpl.CreateShareBtn(ShareControl);
        }

        /// <summary>
        ///  举报点击
        /// </summary>
        private void reportBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A guest gets a login-window request posted on the message bus instead of the
                // report window. The report is not reopened after the login.
                if (!CenterInfo.Instance().bLogined)
                {
                    var cmd = new ReqLoginWnd();
                    Impl.PostMessage(cmd);
                }
                else
                {
                    LiveInfoImpl.NewReportWnd().ShowReportWnd();
                }
            }
            catch (System.Exception)
            {
            }
        }
        private void ShareControl_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A false NewValue (the control being hidden) does nothing. The button is only
                // rebuilt on the way back to visible.
                if ((bool)e.NewValue == true)
                {
                    LiveInfoImpl.CreateShareBtn(ShareControl);
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
