/*
 * Code-behind for the treasure box control, bound to the shared TreasureBoxViewModel instance.
 * Clicks or hovering open treasurePopup. A 500 ms System.Timers.Timer polls two hover flags and
 * closes the popup once neither the grid nor the popup is under the mouse. The view model requests
 * a tip popup through ShowTreasureBoxTipAction, which opens it only when neither popup is open.
 * The hover flags are written by mouse handlers on the UI thread and read on the timer thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Dispatcher;
using BelvaTra.Report;
using Timer = System.Timers.Timer;

namespace Zenterix.RoomExtra.TreasureBox
{
    /// <summary>
    /// TreasureBoxView.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxView : UserControl
    {
        private TreasureBoxViewModel vm;
        /// <summary>
        /// This is a System.Timers timer, so Elapsed runs off the UI thread and must marshal any
        /// popup changes.
        /// </summary>
        private Timer _TreasureBoxDelayTimer = new Timer(500);
        public TreasureBoxView()
        {
            InitializeComponent();
            this.vm = TreasureBoxViewModel.Instance();
            this.UseLayoutRounding = true;
            this.DataContext = this.vm;
            this._TreasureBoxDelayTimer.Elapsed += _TreasureBoxDelayTimer_Elapsed;
            // This is an assignment to a shared view model, so the view constructed last replaces
            // any earlier handler.
            vm.ShowTreasureBoxTipAction = () =>
            {

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (!treasurePopup.IsOpen && !TreasureBoxTipPopup.IsOpen)
                    {
                        TreasureBoxTipPopup.IsOpen = true;
                        // The flag is cleared only when the tip actually opens. A tip blocked by
                        // an open popup leaves it set.
                        vm.bShowTreasureBoxTip = false;
                    }
                }
            );

                // The report is sent every time the action runs, even when the tip was blocked.
                ReportProxy.WelritoEvent("Show/Audience/Liveroom/TreasureChestGet", "展示/观众端/直播间/宝箱领取提示");
            };
        }
        public void DoStart(object o)
        {
            this.vm.DoStart(o);
        }

        private void TreasureboxButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/TreasureChest","");
                // Closing first makes setting IsOpen true a fresh open even if the popup is
                // showing. Unlike the hover path, this does not start the close timer.
                if (treasurePopup.IsOpen)
                {
                    treasurePopup.IsOpen = false;
                }
                treasurePopup.IsOpen = true;
            }
            catch (Exception)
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
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Closes the tip, then reuses the main button handler, which also sends its own click
        /// report before this one.
        /// </summary>
        private void ReceiveTreasureBoxButton_Click(object sender, RoutedEventArgs e)
        {
            if (TreasureBoxTipPopup.IsOpen)
            {
                TreasureBoxTipPopup.IsOpen = false;
            }
            TreasureboxButton_Click(sender, e);
            ReportProxy.WelritoEvent("Click/Audience/Liveroom/TreasureChestGet", "点击/观众端/直播间/宝箱领取提示");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            TreasureboxButton_Click(sender, e);
        }


        /// <summary>
        /// Runs every 500 ms while enabled. It stops itself only after both hover flags are false,
        /// then closes the popup synchronously on the UI thread.
        /// </summary>
        private void _TreasureBoxDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!bTreasureBoxGridHover && !bTreasureBoxPopHover)
                {
                    this._TreasureBoxDelayTimer.Stop();
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (treasurePopup.IsOpen)
                            {
                                treasurePopup.IsOpen = false;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
            }
            catch (Exception)
            {
            }
        }

        void OpenTreasurePopup()
        {
            try
            {
                if (treasurePopup.IsOpen)
                {
                    treasurePopup.IsOpen = false;
                }
                treasurePopup.IsOpen = true;
                // Starting only when disabled keeps repeated hovers from resetting a running poll.
                if (!_TreasureBoxDelayTimer.Enabled)
                {
                    this._TreasureBoxDelayTimer.Start();
                }

            }
            catch (Exception)
            {
            }
        }
        private bool bTreasureBoxGridHover;
        private bool bTreasureBoxPopHover;
        /// <summary>
        /// Sets the flag before opening so the first timer tick sees the pointer as inside.
        /// </summary>
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            bTreasureBoxGridHover = true;
            if (!treasurePopup.IsOpen)
            {
                this.OpenTreasurePopup();
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            bTreasureBoxGridHover = false;
        }

        /// <summary>
        /// Tracking popup hover separately lets the mouse move from the grid into the popup without
        /// closing it.
        /// </summary>
        private void treasurePopup_MouseEnter(object sender, MouseEventArgs e)
        {
            bTreasureBoxPopHover = true;
        }

        private void treasurePopup_MouseLeave(object sender, MouseEventArgs e)
        {
            bTreasureBoxPopHover = false;
        }
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the click handled so it does not bubble to ancestor elements.
            e.Handled = true;
        }
    }
}
