/*
 * Super-fans-day popup that counts down from 5 seconds on its button and then closes itself
 * through the view model's CloseSuperFansDayWndAction. Its close button and its main button also
 * close it that way. The main button first opens the recharge page when the user has no room
 * super-fans badge.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Zenterix.RoomInteractive.FansBadge
{
    public partial class SuperFansDayWnd : Window
    {
        private DispatcherTimer _delayCloseWndTimer;
        DateTime dtShow;
        string sBtnTextHead = "";
        public SuperFansDayWnd()
        {
            FansBadgeViewModel viewModel = FansBadgeViewModel.Instance;
            DataContext = viewModel;
            InitializeComponent();
            try
            {
                // The button label depends on bHasRoomSuperFansBadge and is reused as the prefix
                // on every countdown update.
                if (viewModel.bHasRoomSuperFansBadge)
                {
                    sBtnTextHead = "我知道了";
                }
                else
                {
                    sBtnTextHead = "立即开通";
                }
                BtnOpenSuperFans.Content = sBtnTextHead + " (5s)";
                dtShow = DateTime.Now;
                // The timer ticks every second; each tick measures the real time since dtShow
                // rather than counting ticks.
                _delayCloseWndTimer = new DispatcherTimer();
                _delayCloseWndTimer.Interval = TimeSpan.FromMilliseconds(1000.0);
                _delayCloseWndTimer.Tick += new EventHandler(_delayCloseWndTimer_Tick);
                _delayCloseWndTimer.Start();
            }
            catch
            {
            }
        }

        private void _delayCloseWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                TimeSpan ts = DateTime.Now - dtShow;
                // The extra 0.2 s keeps late ticks on the expected number: at 1.05 s,
                // 5.2-1.05=4.15 shows 4, not 3. At about 5 s it shows 0, and the next tick, below
                // zero, closes the window.
                double dS = 5 + 0.2 - ts.TotalSeconds;
                if (dS <= 0)
                {
                    _delayCloseWndTimer.Stop();
                    // Closing goes through the view model delegate, which FansPhotoCtrl points at
                    // the code that closes this window and clears its reference.
                    FansBadgeViewModel.Instance.CloseSuperFansDayWndAction?.Invoke();
                }
                else
                {
                    BtnOpenSuperFans.Content = string.Format("{0} ({1}s)", sBtnTextHead, (int)dS);
                }
            }
            catch
            {
            }
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _delayCloseWndTimer.Stop();
                FansBadgeViewModel.Instance.CloseSuperFansDayWndAction?.Invoke();
            }
            catch
            {
            }
        }
        private void BtnOpenSuperFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FansBadgeViewModel viewModel = FansBadgeViewModel.Instance;
                if (!viewModel.bHasRoomSuperFansBadge)
                {
                    MsgBus.DispatcherProxy.ShowToRecharge(MsgBus.UPWork.ShowRecharge.ShowType.empbt_court_new_badge, MsgBus.UPWork.ShowRecharge.RechargeType.supervip);
                }
                // The timer is stopped before closing so no tick runs against a closed window.
                _delayCloseWndTimer.Stop();
                viewModel.CloseSuperFansDayWndAction?.Invoke();
            }
            catch
            {
            }
        }
    }
}
