/*
 * Code-behind for the lottery game panel that takes its ExpressLotteryViewModel from DataContext
 * when Loaded fires. It drives the box tips popup with two hover flags and a 500 ms timer that
 * hides the popup only once the pointer is over neither the button nor the popup. The click
 * handlers post a ShowUserInfoTip message that carries a user id read from the view model and a
 * screen position just below a name element. The hover handlers check vm for null, but the click
 * handlers read vm directly, so they expect Loaded to have set it.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MsgBus.UPBusiness;
using BelvaTra.Dispatcher;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomExtra.ExpressLottery
{
    /// <summary>
    /// GamePannel.xaml 的交互逻辑
    /// </summary>
    public partial class GamePannel : UserControl
    {
        /// <summary>
        /// The timer is created here but not started; only BoxTipsBtn_MouseEnter starts it.
        /// System.Timers.Timer defaults to AutoReset true, so once started it ticks every 500 ms
        /// until DelayTimer_Elapsed stops it.
        /// </summary>
        public GamePannel()
        {
            InitializeComponent();
            this.Loaded += GamePannel_Loaded;
            _delayTimer = new Timer();
            _delayTimer.Interval = 500;
            _delayTimer.Elapsed += DelayTimer_Elapsed;
        }

        /// <summary>
        /// The as cast yields null when DataContext is not an ExpressLotteryViewModel. In that case
        /// the hover code skips the popup, because vm stays null.
        /// </summary>
        private void GamePannel_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                vm = this.DataContext as ExpressLotteryViewModel;
            }
            catch
            {
            }
        }

        #region
        /// <summary>
        /// The popup's enter and leave handlers set this flag, and the button's handlers set
        /// bTipBoxPopHover. The timer only tests whether both are false, so the crossed pairing
        /// does not change behaviour.
        /// </summary>
        private bool bTipBoxBtnHover;
        private bool bTipBoxPopHover;
        private System.Timers.Timer _delayTimer;

        void BoxTipsPop_MouseEnter(object sender, MouseEventArgs e)
        {
            bTipBoxBtnHover = true;
        }

        void BoxTipsPop_MouseLeave(object sender, MouseEventArgs e)
        {
            bTipBoxBtnHover = false;
        }

        /// <summary>
        /// Entering the button shows the popup at once. The Enabled check keeps a running timer's
        /// schedule instead of restarting it.
        /// </summary>
        void BoxTipsBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            bTipBoxPopHover = true;
            if (vm != null)
            {
                vm.bBoxTipsPopVisible = true;
            }
            if (!_delayTimer.Enabled)
            {
                _delayTimer.Start();
            }
        }

        void BoxTipsBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            bTipBoxPopHover = false;
        }

        /// <summary>
        /// The timer raises this on a thread-pool thread. If the pointer leaves the button and
        /// reaches the popup before the next tick, one flag is still true and the popup stays. Once
        /// both are false, the next tick hides the popup and stops the timer, so hiding lags the
        /// pointer by 0 to 500 ms.
        /// </summary>
        private void DelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (!bTipBoxBtnHover && !bTipBoxPopHover)
                {
                    _delayTimer.Stop();
                    if (vm != null)
                    {
                        vm.bBoxTipsPopVisible = false;
                    }
                }
            }
            catch
            {
            }
        }

        private ExpressLotteryViewModel vm;
        #endregion
        #region            
        void GuideUserNickName_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// The tip is anchored at GuideUserNickName2's top-left corner in screen coordinates and
        /// placed 20 units lower. For example, a corner at (300, 150) gives a tip at (300, 170).
        /// </summary>
        void GuideUserNickName_Click2(object sender, RoutedEventArgs e)
        {
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastNickUid2;
            Point point = GuideUserNickName2.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        /// <summary>
        /// Same as the handler above, but it uses lLastNickUid and the UserNickName element.
        /// </summary>
        void UserNickName_Click(object sender, RoutedEventArgs e)
        {
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastNickUid;
            Point point = UserNickName.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        void UserNickName_Click2(object sender, RoutedEventArgs e)
        {
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastNickUid2;
            Point point = UserNickName2.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        /// <summary>
        /// When lLastPid is 0, no tip is posted. The position is taken from UserNickName, not from
        /// an element of its own.
        /// </summary>
        void GuideLastPidNickName_Click(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid == 0)
            {
                return;
            }
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastPid;
            Point point = UserNickName.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        /// <summary>
        /// When lLastPid2 is 0, nothing is posted. Otherwise the tip is placed 20 units below
        /// UserNickName2.
        /// </summary>
        void GuideLastPidNickName_Click2(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid2 == 0)
            {
                return;
            }
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastPid2;
            Point point = UserNickName2.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        /// <summary>
        /// Same behaviour as GuideLastPidNickName_Click: it skips a zero lLastPid and anchors on
        /// UserNickName.
        /// </summary>
        void LastPidNickName_Click(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid == 0)
            {
                return;
            }
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastPid;
            Point point = UserNickName.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        /// <summary>
        /// Same behaviour as GuideLastPidNickName_Click2: it skips a zero lLastPid2 and anchors on
        /// UserNickName2.
        /// </summary>
        void LastPidNickName_Click2(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid2 == 0)
            {
                return;
            }
            ShowUserInfoTip showUserInfoTip = new ShowUserInfoTip();
            showUserInfoTip.lUserId = vm.lLastPid2;
            Point point = UserNickName2.PointToScreen(new Point(0, 0));
            showUserInfoTip.LocationX = point.X;
            showUserInfoTip.LocationY = point.Y + 20;
            UIDispatcher.Instance.PostMessage(showUserInfoTip);
        }

        #endregion
        
    }
}
