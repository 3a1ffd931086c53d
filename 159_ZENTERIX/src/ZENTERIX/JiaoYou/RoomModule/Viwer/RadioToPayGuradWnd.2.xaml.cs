/*
 * A window bound to WatchVM for the guard purchase prompt. From it the user can open the guard
 * window or send a gift for the user in ReceptionSeat, switch between two toggle buttons, or apply
 * for a seat as guard or high guard. Each handler whose name starts with To hides the window
 * first. It then either posts a message through CommImpl.Impl or runs the view model's apply
 * command.
 */
using System.Windows;
using System.Windows.Input;
using ZENTERIX;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.MessageBus.CmdLog;
using System.Windows.Controls;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
    /// <summary>
    /// RadioToPayGuradWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RadioToPayGuradWnd : Window
    {
        public RadioToPayGuradWnd()
        {
            DataContext = WatchVM.Instance();
            InitializeComponent();
        }




        void ToHighGuardClickBtn(object sender, RoutedEventArgs e)
        {
            HideWnd();

            CommImpl.Impl.PostMessage(new toOpenGuradWnd() { lUid = WatchVM.Instance().ReceptionSeat.lUid });
        }
        void ToGuardClickBtn(object sender, RoutedEventArgs e)
        {
            HideWnd();
            //赠送礼物
            if (WatchVM.Instance().ReceptionSeat != null && WatchVM.Instance().ReceptionSeat.bHasUser)
            {
                // The gift message is posted only when a reception seat exists and holds a user;
                // otherwise the click just hides the window.
                CommImpl.Impl.PostMessage(new toSendGiftToAhchor() { lUid = WatchVM.Instance().ReceptionSeat.lUid });
            }
        }

        private void ApplyHighGuradListClick(object sender, RoutedEventArgs e)
        {
            //删除申请上麦高守护选择的勾
            if (WatchVM.Instance().iGuardStateInRadio != EGuardStateType.E_HIGH_GUARD_PRIVILEGE)
            {
                // The view model refreshes its guard state only when that state is not the
                // high-guard privilege. The two toggles are then set so exactly one is checked.
                WatchVM.Instance().getGuardStateInRadioRoom();
            }
            this.HighGuradBtn.IsChecked = true;
            this.GuradBtn.IsChecked = false;
        }

        private void ApplyGuradListClick(object sender, RoutedEventArgs e)
        {
            //删除申请上麦守护选择的勾
            if (WatchVM.Instance().iGuardStateInRadio == EGuardStateType.E_GUARD_PRIVILEGE)
            {
                // Here the refresh runs only when the state equals the ordinary guard privilege,
                // the opposite test from the high-guard handler.
                WatchVM.Instance().getGuardStateInRadioRoom();
            }
            this.HighGuradBtn.IsChecked = false;
            this.GuradBtn.IsChecked = true;
        }



        private void ToGuradMaixuClick(object sender, RoutedEventArgs e)
        {
            HideWnd();

            CommImpl.Impl.PostMessage(new TafLog(string.Format("从开通守护页面申请上麦操作.申请守护"),false));
            // The null-conditional call silently skips the request if the command is not set; the
            // argument picks the seat type applied for.
            WatchVM.Instance().ApplyUserMeetingSeatCmd?.Execute(MFApplySeatType.MFApplySeat_GUARD);
        }

        private void ToHighGuardMaixuClick(object sender, RoutedEventArgs e)
        {
            HideWnd();

            CommImpl.Impl.PostMessage(new TafLog(string.Format("从开通守护页面申请上麦操作.申请高级守护"),false));
            WatchVM.Instance().ApplyUserMeetingSeatCmd?.Execute(MFApplySeatType.MFApplySeat_HIGHGUARD);
        }
    }
}
