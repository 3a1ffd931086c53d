/*
 * VIP guest panel, kept as one lazily created instance bound to VipVM and placed into a caller's
 * Grid by CreateView. Nickname clicks open the guest's user card through ShowUserInfoTip. The
 * noble button posts an empty ShowNobel message.
 */
using System.Windows.Controls;
using Zenterix.RoomRankView.ViewModel;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.RoomRankView.Ui;
using Zenterix.MessageBus;
using MsgBus;
using Zenterix.MessageBus.CmdRenew;
namespace Zenterix.RoomRankView.Views
{
    public partial class VipView : UserControl
    {
        private static VipView _instance = null;
        internal static VipView Instance()
        {
            return _instance ?? (_instance = new VipView());
        }

        /// <summary>
        /// Moves the single instance: it is added when parentless, taken out of its old Grid when
        /// elsewhere, and left untouched when already in gr.
        /// </summary>
        internal static void CreateView(Grid gr)
        {
            try
            {
                if (Instance().Parent == null)
                {
                    gr.Children.Add(Instance());
                }
                else if (Instance().Parent != gr)
                {
                    (Instance().Parent as Grid).Children.Remove(Instance());
                    gr.Children.Add(Instance());
                }
            }
            catch { }
        }

        public VipView()
        {
            InitializeComponent();
            this.DataContext = VipVM.Instance();
        }

        private void VipNickButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var temp = sender as ButtonText;
                if (null == temp)
                    return;

                // The row's ModelVipItem comes from the button Tag; any other sender or tag ends
                // the handler without posting.
                var item = temp.Tag as ModelVipItem;
                if (null == item)
                    return;

                var iLog = CenterInfo.Instance();
                // The card is skipped for uid 0, for the signed-in user's own uid and for
                // lRoomPid, the same rule the fans and week views use.
                if (item.lUid == 0 || item.lUid == iLog.UserId(false).lUid || item.lUid == iLog.lRoomPid)
                    return;
                ShowUserInfoTip tips = new ShowUserInfoTip{ lUserId = item.lUid, sUserSpeak = "贵宾"};
              
                CommImpl.Impl.PostMessage(tips);
            }
            catch
            { }
        }

        private void OnNobleClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // ShowNobel is posted with no fields set; posting it is the whole action.
            ShowNobel renew = new ShowNobel();
            CommImpl.Impl.PostMessage(renew);
        }
    }
}
