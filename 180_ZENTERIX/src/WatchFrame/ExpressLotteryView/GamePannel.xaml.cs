/*
 * Shows or hides a tips popup by hover, and posts user-card requests when a nickname is clicked.
 * Entering the tips button shows the popup through the view model and starts a 500 ms timer. Each
 * tick checks two hover flags and, once neither is set, stops the timer and hides the popup. The
 * nickname handlers read a user id from the view model and take the clicked element's top-left
 * corner in screen coordinates. They then post a ShowUserInfoTip message 20 units below that
 * corner on the message bus. The view model is taken from DataContext when the control loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;
using static Zenterix.MessageBus.CommImpl;


namespace Zenterix.WatchFrame.ExpressLotteryView
{
    public partial class GamePannel : UserControl 
    {
        /// <summary>
        /// Set by the popup's MouseEnter and cleared by its MouseLeave. The popup stays open while
        /// this flag or the next one is set.
        /// </summary>
        bool bTipBoxBtnHover = false;
        /// <summary>
        /// Set by the tips button's MouseEnter and cleared by its MouseLeave.
        /// </summary>
        bool bTipBoxPopHover = false;
        /// <summary>
        /// Checks the hover flags every 500 ms, so the popup closes on the first tick after both
        /// flags are clear, not at the instant the pointer leaves.
        /// </summary>
        System.Timers.Timer _delayTimer;

        /// <summary>
        /// Stays null until Loaded runs, and also when DataContext is not an
        /// ExpressLotteryViewModel.
        /// </summary>
        ExpressLotteryViewModel vm = null;
        public GamePannel()
        {
            InitializeComponent();
            this.Loaded += GamePannel_Loaded;
            _delayTimer = new System.Timers.Timer();
            // AutoReset keeps its default of true, so the timer keeps ticking until
            // DelayTimer_Elapsed stops it.
            _delayTimer.Interval = 500.0;
            _delayTimer.Elapsed += new System.Timers.ElapsedEventHandler(DelayTimer_Elapsed);
            

        }
       

        void GamePannel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // "as" yields null instead of throwing when DataContext has another type.
                vm = this.DataContext as ExpressLotteryViewModel;


            }
            catch (Exception)
            {

            }
        }

        private void BoxTipsPop_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            bTipBoxBtnHover = true;
        }

        private void BoxTipsPop_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            bTipBoxBtnHover = false;
        }

        private void BoxTipsBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            bTipBoxPopHover = true;
            if (vm != null)
            {
                vm.bBoxTipsPopVisible = true;
            }
            // Starts the timer only when it is idle, so entering the button again does not reset
            // the 500 ms countdown.
            if (!_delayTimer.Enabled)
            {
                _delayTimer.Start();
            }
        }

        private void BoxTipsBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            bTipBoxPopHover = false;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private void DelayTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Example: the pointer moves from the button onto the popup. The button flag
                // clears but the popup flag is set, so ticking goes on; after the pointer leaves
                // both, the next tick hides the popup.
                if (!bTipBoxBtnHover && !bTipBoxPopHover)
                {
                    _delayTimer.Stop();
                    if (vm != null)
                    {
                        vm.bBoxTipsPopVisible = false;
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Requests the card for lLastNickUid, placed under GuideUserNickName.
        /// </summary>
        private void GuideUserNickName_Click(object sender, RoutedEventArgs e)
        {

            MessageBus.CmdWatchView.ShowUserInfoTip msg = new  MessageBus.CmdWatchView.ShowUserInfoTip();
            msg.lUserId = vm.lLastNickUid;
            Point xy = GuideUserNickName.PointToScreen(new Point(0, 0));
            msg.LocationX = xy.X;
            // The card's top edge is 20 units below the element's top-left corner.
            msg.LocationY = xy.Y + 20;
            Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

        }
        /// <summary>
        /// Second slot: sends lLastNickUid2, placed under GuideUserNickName2.
        /// </summary>
        private void GuideUserNickName_Click2(object sender, RoutedEventArgs e)
        {

            MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
            msg.lUserId = vm.lLastNickUid2;
            Point xy = GuideUserNickName2.PointToScreen(new Point(0, 0));
            msg.LocationX = xy.X;
            msg.LocationY = xy.Y + 20;
            Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

        }

        /// <summary>
        /// Same request as GuideUserNickName_Click, but placed under UserNickName.
        /// </summary>
        private void UserNickName_Click(object sender, RoutedEventArgs e)
        {
            {

                MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
                msg.lUserId = vm.lLastNickUid;
                Point xy = UserNickName.PointToScreen(new Point(0, 0));   
                msg.LocationX = xy.X;
                msg.LocationY = xy.Y + 20;
                Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

            }

        }
        private void UserNickName_Click2(object sender, RoutedEventArgs e)
        {
            {

                MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
                msg.lUserId = vm.lLastNickUid2;
                Point xy = UserNickName2.PointToScreen(new Point(0, 0));
                msg.LocationX = xy.X;
                msg.LocationY = xy.Y + 20;
                Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

            }

        }

        /// <summary>
        /// Posts nothing when lLastPid is zero. The card is placed under UserNickName, not under
        /// the clicked element.
        /// </summary>
        private void GuideLastPidNickName_Click(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid != 0)
            {

                MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
                msg.lUserId = vm.lLastPid;
                Point xy = UserNickName.PointToScreen(new Point(0, 0));
                msg.LocationX = xy.X;
                msg.LocationY = xy.Y + 20;
                Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

            }

        }

        /// <summary>
        /// Sends lLastPid2 and places the card under UserNickName2.
        /// </summary>
        private void GuideLastPidNickName_Click2(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid != 0)
            {

                MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
                msg.lUserId = vm.lLastPid2;
                Point xy = UserNickName2.PointToScreen(new Point(0, 0));
                msg.LocationX = xy.X;
                msg.LocationY = xy.Y + 20;
                Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

            }

        }

        /// <summary>
        /// Same request as GuideLastPidNickName_Click: lLastPid, placed under UserNickName.
        /// </summary>
        private void LastPidNickName_Click(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid != 0)
            {

                MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
                msg.lUserId = vm.lLastPid;
                Point xy = UserNickName.PointToScreen(new Point(0, 0));
                msg.LocationX = xy.X;
                msg.LocationY = xy.Y + 20;
                Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

            }

        }

        /// <summary>
        /// Same request as GuideLastPidNickName_Click2: lLastPid2, placed under UserNickName2.
        /// </summary>
        private void LastPidNickName_Click2(object sender, RoutedEventArgs e)
        {
            if (vm.lLastPid != 0)
            {

                MessageBus.CmdWatchView.ShowUserInfoTip msg = new MessageBus.CmdWatchView.ShowUserInfoTip();
                msg.lUserId = vm.lLastPid2;
                Point xy = UserNickName2.PointToScreen(new Point(0, 0));
                msg.LocationX = xy.X;
                msg.LocationY = xy.Y + 20;
                Impl.PostMessage(msg);   //目前只有直接用nickname显示个人名片

            }

        }
    }
}
