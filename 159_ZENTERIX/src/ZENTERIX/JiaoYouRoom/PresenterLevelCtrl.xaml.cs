using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.JiaoYouRoom
{
    public partial class PresenterLevelCtrl : UserControl
    {
        /// <summary>
        /// Checks every 500 ms and closes the popup once neither the badge nor the popup is
        /// hovered. System.Timers.Timer raises Elapsed on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer _presenterLevelDelayTimer = new System.Timers.Timer(500);
        private WatchVM vm = null;

        /// <summary>
        /// Hover is tracked separately for the badge and the popup, so the popup stays open while
        /// the pointer is over either one.
        /// </summary>
        private bool bPresenterLevelGridHover = false;
        private bool bPresenterLevelPopHover = false;

        public PresenterLevelCtrl()
        {
            InitializeComponent();
            this._presenterLevelDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(_presenterLevelDelayTimer_Elapsed);
        }

        /// <summary>
        /// This runs off the UI thread, so the popup is closed through Dispatcher.Invoke. The timer
        /// is stopped first, and the next badge hover starts it again.
        /// </summary>
        private void _presenterLevelDelayTimer_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!bPresenterLevelGridHover && !bPresenterLevelPopHover)
                {
                    this._presenterLevelDelayTimer.Stop();
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            this.PresenterLevelPopup.IsOpen = false;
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

        private void gridLevel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bPresenterLevelGridHover = true;
                // Level info is requested only when the popup is not already showing, so moving
                // back onto the badge does not fetch it again. vm stays null until Loaded.
                if(vm!=null && !this.PresenterLevelPopup.IsOpen)
                {
                    vm.RequestPresenterLevelInfo(vm.lPid);
                }
                this.PresenterLevelPopup.IsOpen = true;
                if (!this._presenterLevelDelayTimer.Enabled)
                {
                    this._presenterLevelDelayTimer.Start();
                }
            }
            catch (Exception)
            {
               
            }
        }

        private void gridLevel_MouseLeave(object sender, MouseEventArgs e)
        {
            bPresenterLevelGridHover = false;
        }

        private void PresenterLevelPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            bPresenterLevelPopHover = true;
        }

        private void PresenterLevelPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            bPresenterLevelPopHover = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.vm = WatchVM.Instance();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the click as handled so it does not bubble further up from the popup content.
            e.Handled = true;
        }

        private void RankButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The ranking page opens only for a known pid (> 0). The click event is reported
                // either way.
                if(vm != null && vm.lPid > 0)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://hd.streamsite.example/web/anchor_level/index.html?pid=" + vm.lPid.ToString()));
                }
                Impl.PostMessage(new ClickEvent { sEventKey = "Live/AnchorLv/Weekrank" });
            }
            catch (Exception)
            {
            }
        }
    }
}
