/*
 * Shows a popup whose main button counts down and which closes itself about five to six seconds
 * after InitSuperFansDayWnd runs. The constructor creates a one-second DispatcherTimer and calls
 * InitSuperFansDayWnd, which picks the label from HasRoomSuperFansBadge, records the show time and
 * starts the timer. Each tick derives the remaining seconds from elapsed time. Both buttons stop
 * the timer and clear ShowSuperFansDayWindow; the open button first requests a recharge window
 * when the room has no super fan badge.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    /// SuperFansDayEx.xaml 的交互逻辑
    /// </summary>
    public partial class SuperFansDayEx : UserControl
    {
        private readonly DispatcherTimer _delayCloseWndTimer;
        private string _sBtnTextHead = "";
        private DateTime _dtShow;
        public SuperFansDayEx()
        {
            DataContext = ViewModel.FansBadgeVMEx.Instance;
            InitializeComponent();
            _delayCloseWndTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(1000) };
            _delayCloseWndTimer.Tick += _delayCloseWndTimer_Tick;
            InitSuperFansDayWnd();
        }
        public void InitSuperFansDayWnd()
        {
            try
            {
                _sBtnTextHead = ViewModel.FansBadgeVMEx.Instance.HasRoomSuperFansBadge ? "我知道了" : "立即开通";
                // The label starts at 5s, and the first tick, about one second later, computes
                // roughly 4s.
                BtnOpenSuperFans.Content = _sBtnTextHead + " (5s)";
                _dtShow = DateTime.Now;
                _delayCloseWndTimer?.Start();
            }
            catch
            {
            }
        }

        private void _delayCloseWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                TimeSpan tsDelta = DateTime.Now - _dtShow;
                // Remaining time is 6 - (elapsed + 0.8). At 1 s it is 4.2, shown as 4s; at 5 s it
                // is 0.2, shown as 0s. At 6 s it is -0.8, so that tick stops the timer and hides
                // the window.
                double dltsTotalTime = 6 - (tsDelta.TotalSeconds + 0.8);
                if (dltsTotalTime <= 0)
                {
                    _delayCloseWndTimer.Stop();
                    ViewModel.FansBadgeVMEx.Instance.ShowSuperFansDayWindow = false;
                }
                else
                {
                    BtnOpenSuperFans.Content = $"{_sBtnTextHead} ({(int)dltsTotalTime}s)";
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
                _delayCloseWndTimer?.Stop();
                ViewModel.FansBadgeVMEx.Instance.ShowSuperFansDayWindow = false;
            }
            catch
            {
            }
        }

        private void BtnOpenSuperFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //弹超忠礼包充值弹窗
                if (!ViewModel.FansBadgeVMEx.Instance.HasRoomSuperFansBadge)
                {
                    VelreNex.WelriVo.ShowRecharge rechargeParam = new VelreNex.WelriVo.ShowRecharge
                    {
                        iMode = 4,
                        lPid = Zenterix.ChatView.ViewModel.ChatViewVM.Instance.lRoomPId,
                        iGameId = Zenterix.ChatView.ViewModel.ChatViewVM.Instance.iRoomGameId
                    };
                    Zenterix.ChatView.ViewModel.ChatViewVM.Instance.ShowRecharge(rechargeParam);
                }
                // Stopping the timer along with the hide keeps later ticks from rewriting the
                // label of a closed popup.
                _delayCloseWndTimer.Stop();
                ViewModel.FansBadgeVMEx.Instance.ShowSuperFansDayWindow = false;
            }
            catch
            {
            }
        }
    }
}
