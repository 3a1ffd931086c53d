/*
 * A super-fans-day notice window whose button counts down five seconds and then closes through the
 * view model's CloseSuperFansDayWndAction. The button text depends on whether the room already has
 * a super-fans badge, and for a non-holder the button also posts an open-or-renew message. Every
 * close path stops the timer before invoking the action. The window itself never calls Close, so
 * closing relies on that action being set.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Zenterix.WatchFrame.FansView.ViewModel;
using MsgBus;

namespace Zenterix.WatchFrame.FansView
{
    public partial class SuperFansDayWnd : System.Windows.Window
    {
        private DispatcherTimer _delayCloseWndTimer;
		private DateTime dtShow;
        //界面初始提示文案
        private String sBtnTextHead = "";

        public SuperFansDayWnd()
        {
            FansViewModel oFansViewModel = FansViewModel.Instance();
            // DataContext is assigned before InitializeComponent so XAML bindings resolve against
            // the view model as the window loads.
            this.DataContext = oFansViewModel;
            InitializeComponent();

            try
            {
                //根据主播是否为超粉，初始化提示语
                if (oFansViewModel.bHasRoomSuperFansBadge)
                {
                    sBtnTextHead = "我知道了";
                }
                else
                {
                    sBtnTextHead = "立即开通";
                }
                // The first tick comes a second after start, so the label shows 5 until then.
                BtnOpenSuperFans.Content = sBtnTextHead + " (" + "5" + "s)";

                #region 自动移除超粉福利窗口的计时器

                //设置计时器
                dtShow = DateTime.Now;
                _delayCloseWndTimer = new DispatcherTimer();
                _delayCloseWndTimer.Interval = TimeSpan.FromMilliseconds(1000);
                _delayCloseWndTimer.Tick += _delayCloseWndTimer_Tick;

                //开始计时
                _delayCloseWndTimer.Start();

                #endregion
            }
            catch
            { }
        }

        private void _delayCloseWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                TimeSpan TimeSpanLast = DateTime.Now - dtShow;
                // The budget is 5.2 s, not 5. Ticks at elapsed 1.0, 4.0 and 5.0 give 4.2, 1.2 and
                // 0.2, shown as 4, 1 and 0, and at 6.0 the value is -0.8, which closes the window.
                // A tick that is slightly late, say at 1.01, still shows 4, where a 5-second
                // budget would truncate 3.99 to 3.
                double nCountTime = (5.2 - TimeSpanLast.TotalSeconds);
                if(nCountTime <= 0)
                {
                    // Stopping first keeps later ticks from invoking the close action again.
                    _delayCloseWndTimer.Stop();

                    FansViewModel oFansViewModel = FansViewModel.Instance();
                    if (oFansViewModel.CloseSuperFansDayWndAction != null)
                    {
                        oFansViewModel.CloseSuperFansDayWndAction();
                    }
                }
                else
                {
                    //更新等待时间显示
                    BtnOpenSuperFans.Content = string.Format("{0} ({1}s)", sBtnTextHead, (int)nCountTime);
                }
            }
            catch
            { }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               _delayCloseWndTimer.Stop();

                FansViewModel oFansViewModel = FansViewModel.Instance();
                if (oFansViewModel.CloseSuperFansDayWndAction != null)
                {
                    oFansViewModel.CloseSuperFansDayWndAction();
                }
            }
            catch
            { }
        }

        private void BtnOpenSuperFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FansViewModel oFansViewModel = FansViewModel.Instance();

                //通知主阵营去显示开通超粉页面，非超粉
                if (oFansViewModel.bHasRoomSuperFansBadge == false)
                {
                    // The message is posted only when the room lacks the badge. For badge holders
                    // the button only acknowledges and closes.
                    LocalCommImpl.Instance().PostMessage(LocalCommDefine.LM_MSG_OPEN_OR_RENEW_SUPER_FANS, null);
                }

                //关闭福利提示窗口
                _delayCloseWndTimer.Stop();
                if (oFansViewModel.CloseSuperFansDayWndAction != null)
                {
                    oFansViewModel.CloseSuperFansDayWndAction();
                }
            }
            catch
            { }
        }
    }
}
