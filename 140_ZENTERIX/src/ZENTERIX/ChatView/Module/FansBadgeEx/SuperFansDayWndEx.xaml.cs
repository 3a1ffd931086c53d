/*
 * Shows a pop-up after super fan activation whose main button counts down from five seconds, then
 * asks the shared view model to close it. The button text depends on whether the room's super fan
 * badge is already held, and clicking it opens recharge for the current room. Both buttons stop
 * the timer before invoking the close action, because the window never closes itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelvaTra.UI.Controls.Buttons;
using VelreNex.WelriVo;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// 超粉开通成功浮层
    /// </summary>
    public partial class SuperFansDayWndEx : Window
    {
        /// <summary>
        /// Fixed part of the button label; the tick handler appends the remaining seconds to it.
        /// </summary>
        private string sBtnTextHead = "";                        // 按钮文字头

        public SuperFansDayWndEx()
        {
            // Set before InitializeComponent so the XAML bindings resolve against the shared view
            // model when they are created.
            DataContext = FansBadgeVMEx.Instance;

            InitializeComponent();

            try
            {
                if (FansBadgeVMEx.Instance.bHasRoomSuperFansBadge)
                {
                    sBtnTextHead = "我知道了";
                }
                else
                {
                    sBtnTextHead = "立即开通";
                }
                BtnOpenSuperFans.Content = sBtnTextHead + " (5s)";

                // Countdown start; each tick measures elapsed time from here rather than counting
                // ticks, so late ticks do not stretch the five seconds.
                dtShow = DateTime.Now;

                _delayCloseWndTimer = new DispatcherTimer();
                _delayCloseWndTimer.Interval = TimeSpan.FromMilliseconds(1000);
                _delayCloseWndTimer.Tick += _delayCloseWndTimer_Tick;
                _delayCloseWndTimer.Start();
            }
            catch { }
        }

        /// <summary>
        /// 显示时间
        /// </summary>
        private DateTime dtShow;

        /// <summary>
        /// 定时关闭浮层定时器
        /// </summary>
        private DispatcherTimer _delayCloseWndTimer;

        /// <summary>
        /// 定时关闭浮层定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _delayCloseWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                TimeSpan tTimeSpan = DateTime.Now - dtShow;

                //超过5s自动关闭浮层
                double cha = 5.2 - tTimeSpan.TotalSeconds;
                // The extra 0.2 s keeps the label from dropping early: a tick 1.01 s after showing
                // gives 4.19, shown as 4, where 5 - 1.01 would show 3. Closing happens on the
                // first tick at or after 5.2 s, normally the sixth.
                if (cha <= 0)
                {
                    // Stopped before invoking the close action so that no further tick runs
                    // against a closing window.
                    _delayCloseWndTimer.Stop();

                    FansBadgeVMEx.Instance.CloseSuperFansDayWndAction?.Invoke();
                }
                else
                {
                    BtnOpenSuperFans.Content = string.Format("{0} ({1}s)", sBtnTextHead, (int)cha);
                }
            }
            catch { }
        }

        #region Method

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stopping first keeps a pending tick from invoking the close action a second
                // time.
                _delayCloseWndTimer.Stop();
                FansBadgeVMEx.Instance.CloseSuperFansDayWndAction?.Invoke();
            }
            catch { }
        }

        /// <summary>
        /// 立即开通超级粉丝勋章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpenSuperFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var tFansBadgeMVEx = FansBadgeVMEx.Instance;
                // Recharge mode 4 for the room pid and game id held by ChatViewVM.
                var para = new ShowRecharge { iMode = 4, lPid = ChatViewVM.Instance.lRoomPId, iGameId = ChatViewVM.Instance.iRoomGameId };
                ChatViewVM.Instance.ShowRecharge(para);
                // The pop-up is dismissed once recharge has been requested, the same way as the
                // close button dismisses it.
                _delayCloseWndTimer.Stop();
                tFansBadgeMVEx.CloseSuperFansDayWndAction?.Invoke();
            }
            catch { }
        }

        #endregion
    }
}
