/*
 * Shows frozen-presenter entries bound to the shared LiveInfoVM singleton; clicking an entry
 * switches the client to the room stored in that control's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using MsgBus;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// PresenterFreezeView.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterFreezeView : UserControl
    {
        public PresenterFreezeView()
        {
            InitializeComponent();
            this.DataContext = LiveInfoVM.Instance();
        }

        private void PresenterFreezeVideoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clicked control's Tag must hold a GameLiveInfo; any other Tag leaves info
                // null and the click does nothing.
                var info = (sender as Control).Tag as ZENTERIX.GameLiveInfo;
                if (info != null)
                {
                    var lUid = info.lUid;
                    var lChannelId = info.lChannelId;
                    var lSubChannel = info.lSubchannel;
                    global::MsgBus.CenterInfo.Instance().SwitchRoom(lUid, lChannelId, lSubChannel, "");
                }
            }
            catch { }
        }
    }
}
