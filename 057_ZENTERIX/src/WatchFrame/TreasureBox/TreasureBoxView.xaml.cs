/*
 * Drives the treasure-box button and its two popups. treasurePopup, the detail popup, opens on
 * hover or from the receive button; TreasureBoxTipPopup opens when the view model invokes
 * ShowTreasureBoxTipAction. One 500 ms timer closes treasurePopup once the pointer is over neither
 * the box grid nor the popup, judged by two hover flags that the mouse handlers keep current.
 * Opening the popup posts bus messages that hide the other activity window and report the click,
 * and the constructor announces the treasure box as an activity button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdPresenter;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.TreasureBox.ViewModel;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.TreasureBox
{
    public partial class TreasureBoxView : UserControl
    {
        TreasureBoxViewModel vm = TreasureBoxViewModel.Instance();
        /// <summary>
        /// Starts stopped. Once started, Elapsed fires every 500 ms on a thread-pool thread until
        /// the handler stops it.
        /// </summary>
        System.Timers.Timer _TreasureBoxDelayTimer = new System.Timers.Timer(500);
        /// <summary>
        /// The mouse enter and leave handlers set and clear these flags, and the timer handler
        /// reads both to decide when the popup may close.
        /// </summary>
        private bool bTreasureBoxGridHover = false;
        private bool bTreasureBoxPopHover = false;

        public TreasureBoxView()
        {
            InitializeComponent();
            this.DataContext = vm;
            NotifyShowActivityButtons();

            _TreasureBoxDelayTimer.Elapsed += _TreasureBoxDelayTimer_Elapsed;
            // The tip opens only if neither popup is already open, and clearing
            // bShowTreasureBoxTip keeps it from showing again. The report call sits outside the
            // dispatched block, so it runs every time the action is invoked, even when the tip
            // stays closed.
            vm.ShowTreasureBoxTipAction = () =>
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if(!treasurePopup.IsOpen && !TreasureBoxTipPopup.IsOpen)
                    {
                        TreasureBoxTipPopup.IsOpen = true;
                        vm.bShowTreasureBoxTip = false; //不再继续弹出
                        if (!_TreasureBoxDelayTimer.Enabled)//显示计数，到时间消失
                        {
                            _TreasureBoxDelayTimer.Start();
                        }
                    }
                });
                vm.ReportClickEvent("Show/Audience/Liveroom/TreasureChestGet", "展示/观众端/直播间/宝箱领取提示");
            };
        }


        void _TreasureBoxDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // While either flag is set, the timer keeps running and checks again 500 ms later.
                // This handler closes only treasurePopup, and it marshals that change to the UI
                // thread with Dispatcher.Invoke because Elapsed runs on another thread.
                if (!bTreasureBoxGridHover && !bTreasureBoxPopHover)
                {
                    _TreasureBoxDelayTimer.Stop();
                    this.Dispatcher.Invoke(new Action(() => {
                        try
                        {
                            if (treasurePopup.IsOpen)
                            {
                                treasurePopup.IsOpen = false;
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void OpenTreasurePopup()
        {
            try
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdWatchView.HideMoreActivityWnd());
                Zenterix.MessageBus.CmdReport.ClickEvent clickEvent = new Zenterix.MessageBus.CmdReport.ClickEvent();
                clickEvent.sEventKey = "Audience/LiveRoom/TreasureChest";
                CommImpl.Impl.PostMessage(clickEvent);

                // Closing before reopening means every call sets IsOpen from false to true, even
                // if the popup was already open.
                if (treasurePopup.IsOpen)
                {
                    treasurePopup.IsOpen = false;
                }
                treasurePopup.IsOpen = true;

                if (!_TreasureBoxDelayTimer.Enabled)
                {
                    _TreasureBoxDelayTimer.Start();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void LibImageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (treasurePopup.IsOpen)
                {
                    treasurePopup.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        //页面加载时，通知观光页展示可展开的活动按钮（宝箱）
        private void NotifyShowActivityButtons()
        {
            try
            {
                var msg = new Zenterix.MessageBus.CmdWatchView.ShowActivityButtons();
                msg.activityButtonType = Zenterix.MessageBus.CmdWatchView.ActivityButtonType.TreasureBox;
                msg.activityData.bShow = true;
                CommImpl.Impl.PostMessage(msg);
            }
            catch (Exception ex)
            {
            }
        }

        // 点击领取宝箱按钮
        private void ReceiveTreasureBoxButton_Click(object sender, RoutedEventArgs e)
        {
            if (TreasureBoxTipPopup.IsOpen)
            {
                TreasureBoxTipPopup.IsOpen = false;
            }
            OpenTreasurePopup();
            vm.ReportClickEvent("Click/Audience/Liveroom/TreasureChestGet", "点击/观众端/直播间/宝箱领取提示");
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            bTreasureBoxGridHover = true;
            if (!treasurePopup.IsOpen)
            {
                OpenTreasurePopup();
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            bTreasureBoxGridHover = false;
        }

        private void treasurePopup_MouseEnter(object sender, MouseEventArgs e)
        {
            bTreasureBoxPopHover = true;
        }

        private void treasurePopup_MouseLeave(object sender, MouseEventArgs e)
        {
            bTreasureBoxPopHover = false;
        }

        /// <summary>
        /// Marks the left-button press as handled so it does not bubble to elements outside the
        /// box.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
    }
}
