/*
 * A WPF top bar for a mini playback window, bound to the shared player view model. Its buttons
 * forward minimize, close and pin-on-top requests, either to a message dispatcher or to callbacks
 * on the shared watch-room info. Its tool-window mouse handlers show or collapse the bar, acting
 * only when mode is 2. Exceptions are swallowed or logged, so failures never reach the caller.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.MsgBus;
using UPBusiness = Zenterix.MsgBus.UPBusiness;
using System;
using System.Windows.Controls;

namespace Zenterix.PlayerModel
{
    /// <summary>
    /// TopBar PopWindow
    /// </summary>
    public partial class MiniWindowTopBar : UserControl
    {
        public MiniWindowTopBar()
        {
            // The view model is assigned before InitializeComponent, so XAML bindings resolve
            // against it as soon as they are created.
            this.DataContext = ViewModel.PlayerVM.Vm;
            InitializeComponent();
        }

        #region ToolWindow Message 

        private void minBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // 最小化
            UIDispatcher.Instance.PostMessage(new UPBusiness.MinimizedMiniWin());
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // 退出小窗
                CenterInfo.Instance.WatchRoomInfo.actExitMiniWindow?.Invoke();
            }
            catch { }
        }

        private void CheckButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // 取消 || 开启 置顶
                var setting = CenterInfo.Instance.WatchRoomInfo.GetMiniWinSetting();
                // Flips the flag: any positive iTopMost becomes 0, and 0 or a negative value
                // becomes 1 (e.g. 1 -> 0, 0 -> 1). The new value is stored back into the setting
                // and passed to the callback.
                int topmost = setting.iTopMost > 0 ? 0 : 1;
                setting.iTopMost = topmost;
                CenterInfo.Instance.WatchRoomInfo.actMiniWindowTopMostStateChange?.Invoke(topmost);

            }
            catch { }
        }

        public void OnToolWndMouseEnter(int mode)
        {
            try
            {
                // Only mode 2 reacts; every other mode leaves the bar unchanged.
                if (mode == 2)
                {
                    Show(true);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("Exception : " + e.Message);
            }
        }

        /// <summary>
        /// 鼠标移出
        /// </summary>
        /// <param name="mode"></param>
        public void OnToolWndMouseLeave(int mode)
        {
            try
            {
                if (mode == 2)
                {
                    Show(false);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("Exception : " + e.Message);
            }
        }

        public bool OnToolWndMouseMove(int mode)
        {
            try
            {
                if (mode == 2)
                {
                    Show(true);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("Exception : " + e.Message);
            }

            // Reports whether the pointer is outside the bar, whatever the mode, even if showing
            // threw.
            return !this.IsMouseOver;
        }

        public bool OnToolWndAutoHide(int mode)
        {
            // Stays false unless mode is 2 and collapsing completed without an exception.
            bool ret = false;

            try
            {
                if (mode == 2)
                {
                    Show(false);
                    ret = true;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("Exception : " + e.Message);
            }

            return ret;
        }

        /// <summary>
        /// Visibility is written only when it differs, so repeated calls are no-ops. Hiding uses
        /// Collapsed, which also frees the bar's layout space.
        /// </summary>
        private void Show(bool show)
        {
            if (show)
            {
                if (Visibility != System.Windows.Visibility.Visible)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
            }
            else if (Visibility != System.Windows.Visibility.Collapsed)
            {
                Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion
    }
}
