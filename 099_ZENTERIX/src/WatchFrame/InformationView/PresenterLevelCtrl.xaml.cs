/*
 * Shows a presenter-level popup while the pointer is over the level grid or the popup itself, and
 * opens a weekly-rank page from its button. The view model is taken from DataContext on Loaded, so
 * before that no level request is made. A 500 ms System.Timers.Timer started on hover checks two
 * hover flags and closes the popup once both are clear; because it fires on a thread-pool thread,
 * the close goes through Dispatcher.Invoke.
 */
using Zenterix.WatchFrame.InformationView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MessageBus.CmdReport;
using Zenterix.Utility.DebugInfo;
using Zenterix.MessageBus.CmdWatchView;
using System.Diagnostics;

namespace Zenterix.WatchFrame.InformationView
{
    /// <summary>
    /// PresenterLevelCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLevelCtrl : UserControl
    {
        private InfoViewModel vm;
        /// <summary>
        /// Started from gridLevel_MouseEnter and stopped only by its own Elapsed handler.
        /// </summary>
        private System.Timers.Timer _presenterLevelDelayTimer = new System.Timers.Timer(500);
        private bool bPresenterLevelGridHover = false;
        private bool bPresenterLevelPopHover = false;

        public PresenterLevelCtrl()
        {
            InitializeComponent();
            _presenterLevelDelayTimer.Elapsed += _presenterLevelDelayTimer_Elapsed;
        }

        private void _presenterLevelDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The flags are written by mouse handlers on the UI thread and read here on the
                // timer thread.
                if (!bPresenterLevelGridHover && !bPresenterLevelPopHover)
                {
                    _presenterLevelDelayTimer.Stop();
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            PresenterLevelPopup.IsOpen = false;
                        }
                        catch (Exception)
                        {
                        }
                    }), null);
                }
            }
            catch
            { }
        }

        private void gridLevel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bPresenterLevelGridHover = true;

                if (vm != null)
                {
                    // Level info is requested only when the popup is closed, not on each re-entry
                    // while it is open.
                    if (!PresenterLevelPopup.IsOpen)
                    {
                        vm.RequestPresenterLevelInfo(vm.lPid, false);
                    }
                }

                PresenterLevelPopup.IsOpen = true;

                if (!_presenterLevelDelayTimer.Enabled)
                {
                    _presenterLevelDelayTimer.Start();
                }
            }
            catch
            { }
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
            vm = this.DataContext as InfoViewModel;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks clicks on this grid as handled so they do not bubble to parent elements.
            e.Handled = true;
        }

        private void RankButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The page opens only for a positive lPid; the click is reported either way.
                if (vm != null && vm.lPid > 0)
                {
                    var url = "http://hd.vendor.example/web/anchor_level/index.html?pid=" + vm.lPid.ToString();
                    Process.Start(new ProcessStartInfo(url));
                }

                var reportEvt = new Zenterix.MessageBus.CmdReport.ClickEvent()
                {
                    sEventKey = "Live/AnchorLv/Weekrank",
                };
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(reportEvt);
            }
            catch (Exception)
            { }
        }
    }
}
