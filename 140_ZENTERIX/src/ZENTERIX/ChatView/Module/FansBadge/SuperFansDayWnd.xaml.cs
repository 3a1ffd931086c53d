/*
 * A tip window with a countdown button that closes itself about five seconds after it is built.
 * The button label depends on whether the view model reports a room badge. A one-second timer
 * rewrites the remaining seconds on the label and, once the time runs out, invokes the view
 * model's close action, which FansPhotoCtrl sets so that it closes and drops this window. The
 * close button and the action button both stop the timer before invoking the same action. The
 * action button first sends a recharge request for the current room.
 */
using System;
using System.Windows;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.ViewModel;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using VelreNex.WelriVo;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Zenterix.ChatView.Module.FansBadge;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.FansBadge
{
    /// <summary>
    /// SuperFansDayWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SuperFansDayWnd : Window
    {

        /// <summary>
        /// Must be stopped before closing, otherwise ticks keep firing after the close request.
        /// </summary>
        DispatcherTimer _delayCloseWndTimer;
        /// <summary>
        /// Replaced with DateTime.Now in the constructor, and the countdown is measured from that
        /// moment.
        /// </summary>
        DateTime dtShow = new DateTime();

        public SuperFansDayWnd()
        {
            var vm = FansBadgeVM.Instance;
            DataContext = vm;
            InitializeComponent();
            try
            {
                if (vm.bHasRoomSuperFansBadge)
                {
                    sBtnTextHead = "我知道了";
                }
                else
                {
                    sBtnTextHead = "立即开通";
                }
                // Shows 5s straight away, because the first tick comes only after one second.
                BtnOpenSuperFans.Content = sBtnTextHead + " (5s)";

                dtShow = DateTime.Now;
                _delayCloseWndTimer = new DispatcherTimer();
                _delayCloseWndTimer.Interval = TimeSpan.FromMilliseconds(1000);
                _delayCloseWndTimer.Tick += _delayCloseWndTimer_Tick;
                _delayCloseWndTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holds the label prefix chosen in the constructor so each tick can rebuild the text.
        /// </summary>
        string sBtnTextHead = "";

        private void _delayCloseWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                var st = DateTime.Now - dtShow;

                // Tick at 1.0s: 4.2 left, shown as 4s. At 5.0s: 0.2 left, shown as 0s. At 6.0s the
                // value is negative, so the window closes.
                double iShowTime = 5.2;

                var tSpan = iShowTime - st.TotalSeconds;

                if (tSpan <= 0)
                {
                    _delayCloseWndTimer.Stop();
                    FansBadgeVM.Instance.CloseSuperFansDayWndAction?.Invoke();
                }
                else
                {
                    // The int cast truncates, so 0.9 seconds left is shown as 0s.
                    BtnOpenSuperFans.Content = string.Format("{0} ({1}s)", sBtnTextHead, (int)tSpan);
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
                // Stopping first prevents a queued tick from invoking the close action a second
                // time.
                _delayCloseWndTimer.Stop();
                FansBadgeVM.Instance.CloseSuperFansDayWndAction?.Invoke();
            }
            catch
            {
            }
        }

        private void BtnOpenSuperFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var oVM = FansBadgeVM.Instance;

                // The request carries mode 4 together with the room's PId and game id, taken from
                // ChatViewVM.
                var oInfo = new ShowRecharge()
                {
                    iMode = 4,
                    lPid = ChatViewVM.Instance.lRoomPId,
                    iGameId = ChatViewVM.Instance.iRoomGameId,
                };
                ChatViewVM.Instance.ShowRecharge(oInfo);

                // The tip closes right after the recharge request, whatever that request leads to.
                _delayCloseWndTimer.Stop();
                oVM.CloseSuperFansDayWndAction?.Invoke();
            }
            catch
            {
            }
        }
    }
}
