using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
	/// <summary>
	/// RadioToPayGuradWnd.xaml 的交互逻辑
	/// </summary>
	public partial class RadioToPayGuradWnd : Window
    {
        public RadioToPayGuradWnd()
		{
            this.DataContext = WatchVM.Instance();
            InitializeComponent();
		}

        /// <summary>
        /// Both radio buttons are set explicitly, so exactly one is checked. Regular guard is the
        /// default.
        /// </summary>
        public void ShowWnd(bool bIsHighGurad = false)
        {
            if (bIsHighGurad)
            {
                HighGuradBtn.IsChecked = true;
                GuradBtn.IsChecked = false;
            }
            else
            {
                HighGuradBtn.IsChecked = false;
                GuradBtn.IsChecked = true;
            }
            Show();
        }

        /// <summary>
        /// Every hide path goes through here, so guard state is re-queried whenever the window
        /// closes.
        /// </summary>
        public void HideWnd()
        {
            Hide();
            WatchVM.Instance().getGuardStateInRadioRoom(null);
        }

        private void ToHighGuardClickBtn(object sender, RoutedEventArgs e)
        {
            HideWnd();
            // HideWnd runs first, so the state refresh is issued before the other window is
            // requested.
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new toOpenGuradWnd() { lUid = WatchVM.Instance().ReceptionSeat.lUid });
        }

        private void ToGuardClickBtn(object sender, RoutedEventArgs e)
        {
            HideWnd();
            // The gift message is posted only when a reception seat exists and holds a user.
            if (WatchVM.Instance().ReceptionSeat != null && WatchVM.Instance().ReceptionSeat.bHasUser)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new toSendGiftToAhchor() {lUid = WatchVM.Instance().ReceptionSeat.lUid });
            } 
        }

        private void ApplyHighGuradListClick(object sender, RoutedEventArgs e)
        {
            // The state is re-queried unless it is already high guard. The tab switches either
            // way.
            if (WatchVM.Instance().iGuardStateInRadio != ZENTERIX.EGuardStateType.E_HIGH_GUARD_PRIVILEGE)
            {
                WatchVM.Instance().getGuardStateInRadioRoom(null);
            }
            HighGuradBtn.IsChecked = true;
            GuradBtn.IsChecked = false;
        }

        private void ApplyGuradListClick(object sender, RoutedEventArgs e)
        {
            // The state is re-queried only when it is already regular guard. Otherwise this only
            // switches tabs.
            if (WatchVM.Instance().iGuardStateInRadio == ZENTERIX.EGuardStateType.E_GUARD_PRIVILEGE)
            {
                WatchVM.Instance().getGuardStateInRadioRoom(null);
            }
            HighGuradBtn.IsChecked = false;
            GuradBtn.IsChecked = true;
        }

     


        private void TitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The second click of a double click starts no drag. DragMove throws if the button
                // is released, and the catch ignores that.
                if (e.ClickCount != 2 && e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideWnd();
        }

        private void ToGuradMaixuClick(object sender, RoutedEventArgs e)
        {
            // The window hides and refreshes before the seat request. The ?. skips the request
            // when the command is not set.
            HideWnd();
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"从开通守护页面申请上麦操作.申请守护"));
            WatchVM.Instance().ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_GUARD);
        }
        private void ToHighGuardMaixuClick(object sender, RoutedEventArgs e)
        {
            HideWnd();
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"从开通守护页面申请上麦操作.申请高级守护"));
            WatchVM.Instance().ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_HIGHGUARD);
        }
    }
}
