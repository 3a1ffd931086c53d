/*
 * Shows the presenter level popup while the mouse is over either the level grid or the popup
 * itself, and closes it once neither is hovered. The enter and leave handlers set two hover flags,
 * and a 500 ms timer reads them. The timer fires on a thread-pool thread, so the close is passed
 * back to the UI thread. The view model is read from DataContext on load and is used to preload
 * level data and to build the ranking link.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.Utility.DebugInfo;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.LiveInfoContainer
{
    public partial class PresenterLevelCtrl : UserControl
    {
        private LiveInfoVM vm;

        /// <summary>
        /// The timer ticks every 500 ms while it is running, so after the pointer leaves both areas
        /// the popup stays open for up to half a second. This gives the pointer time to cross from
        /// the grid to the popup without it closing.
        /// </summary>
        System.Timers.Timer _presenterLevelDelayTimer = new System.Timers.Timer(500);
        bool bPresenterLevelGridHover = false;
        bool bPresenterLevelPopHover = false;

        public PresenterLevelCtrl()
        {
            InitializeComponent();

            _presenterLevelDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(_presenterLevelDelayTimer_Elapsed);
        }

        void _presenterLevelDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!bPresenterLevelGridHover && !bPresenterLevelPopHover)
                {
                    _presenterLevelDelayTimer.Stop();
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            PresenterLevelPopup.IsOpen = false;
                        }
                        catch (Exception ex)
                        {
                        }
                    }));
                }
            }
            catch
            {
            }
        }

        private void gridLevel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bPresenterLevelGridHover = true;

                // Level data is requested only while the popup is closed, so moving between the
                // grid and the popup does not repeat the request; vm stays null until Loaded runs.
                if (vm != null && !PresenterLevelPopup.IsOpen) //弹出前，预加载等级数据
                {
                    vm.RequestPresenterLevelInfo(false);
                }

                PresenterLevelPopup.IsOpen = true;
                if (!_presenterLevelDelayTimer.Enabled)
                {
                    _presenterLevelDelayTimer.Start();
                }
            }
            catch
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
            vm = this.DataContext as LiveInfoVM;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true; //屏蔽鼠标左键点击，（点击Grid外面按钮失灵）
        }

        private void RankButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The ranking page is opened only for a positive presenter id, but the click event
                // is reported either way.
                if (vm != null && vm.lCurPid > 0)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(
                        "http://events.example/web/anchor_level/index.html?pid=" + vm.lCurPid));
                }
                CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Live/AnchorLv/Weekrank" });
            }
            catch (Exception ex)
            {
            }
        }
    }
}
