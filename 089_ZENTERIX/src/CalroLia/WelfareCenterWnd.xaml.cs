/*
 * Code-behind for a draggable welfare window that uses WelfareVm.Instance as its data context and
 * forwards its clicks to it. Open it with ShowEx and close it with CloseEx, the close button or a
 * card click. Those paths clear the QR code flag and call WndStateChanged, with true on show and
 * false on close; a bare Show or Close skips both steps. The grid can be grayed out when the
 * window is built, and again later from any thread. Every close hands foreground focus back to the
 * main window, and card and point clicks also emit WelfareReport events with scene 2.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;
using CalroLia.Common;
using CalroLia.Helper;
using CalroLia.Model;
using CalroLia.UI;
using CalroLia.ViewModel;

namespace CalroLia
{
    /// <summary>
    /// WelfareCenterWnd.xaml 的交互逻辑
    /// </summary>
    public partial class WelfareCenterWnd
    {
        /// <summary>
        /// Win32 import used when the window closes. Its boolean result is ignored by the caller.
        /// </summary>
        [DllImport("user32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        
        public WelfareCenterWnd()
        {
            InitializeComponent();
            DataContext = WelfareVm.Instance;
            // The gray state is read only once, here. Later changes arrive through
            // WelfareCenterActGrayFilter.
            bool result = GrayFilterManager.Instance.GetWelfareCenterActGrayFilter();
            SetGrayFilter(result);
            // Subscribing to Closed means the focus hand-off runs on every close, whether it comes
            // from WndClose or elsewhere.
            Closed += WelfareCenterWnd_Closed;
        }

        private void WelfareCenterWnd_Closed(object? sender, EventArgs e)
        {
            try
            {
                SetForegroundWindow(new WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle); // 解決關閉時,聊天訊息輸入框無法輸入文字的問題
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void WelfareCenterActGrayFilter(bool result)
        {
            // WPF elements can only be changed on their dispatcher thread, so the effect change is
            // marshalled there. This lets callers on any thread toggle the gray state.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => { SetGrayFilter(result); });
        }

        private void SetGrayFilter(bool result)
        {
            try
            {
                // A false value assigns a null effect, which removes any gray filter applied
                // earlier. The method therefore works both to apply and to clear the filter.
                GrayFilter filter = null;
                if (result)
                {
                    filter = new();
                }
                WelfareCenterGrid.Effect = filter;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove throws if the left button is no longer pressed, so it is only called while
            // the press is still active.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void CloseBtn_OnClick(object? sender, RoutedEventArgs e)
        {
            WndClose();
        }

        public void ShowEx()
        {
            ClearQCode();
            // The QR flag is cleared before the view model is told the window is open, and both
            // steps happen before the window appears.
            WelfareVm.Instance.WndStateChanged(ELiveBoxPageFromType.ELIVE_BOX_PAGE_FROM_PC_LIVEROOM, true);
            Show();
        }

        public void CloseEx()
        {
            ClearQCode();
            WndClose();
        }

        private void WndClose()
        {
            // The view model is notified before Close runs. Close then raises Closed, which
            // restores focus to the main window.
            WelfareVm.Instance.WndStateChanged(ELiveBoxPageFromType.ELIVE_BOX_PAGE_FROM_PC_LIVEROOM, false);
            Close();
        }

        private void ClearQCode()
        {
            try
            {
                if (WelfareVm.Instance.ShowQrCode)
                {
                    WelfareVm.Instance.ShowQrCode = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void TaskBtn_Click(object? sender, RoutedEventArgs e)
        {
            // The clicked element's Tag carries the task. A missing Tag, or a Tag of another type,
            // passes null on to OnTaskClick.
            WelfareVm.Instance.OnTaskClick((sender as FrameworkElement)?.Tag as UserTaskItemInfo);
        }

        private void Close_QCode(object? sender, MouseButtonEventArgs e)
        {
            ClearQCode();
            // After the QR overlay is dismissed, the task center and integral data are refreshed.
            WelfareVm.Instance?.RefreshTaskCenterAndIntegral();
        }

        /// <summary>
        /// 兑换卡处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WelfareWndPointExchangeItem_MouseDown(object? sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only PointExchangeItem senders with a Tag are handled. A Tag of another type
                // falls through to the null check below, which logs an error.
                if (sender is PointExchangeItem item && item.Tag != null)
                {
                    UserPointExchangeInfo info = item.Tag as UserPointExchangeInfo;
                    if (info == null)
                    {
                        LogHelper.LogError("UserPointExchangeInfo is null");
                        return;
                    }
                    // Runs in a fixed order: the exchange is requested first, then the card click
                    // is reported, and the window closes last.
                    WelfareVm.Instance.ShowIntegralExchange(info, 2);

                    // 点击兑换卡片上报
                    long pid = WelfareVm.Instance.AnchorPid;
                    int categoryId = WelfareVm.Instance.CategoryId;
                    WelfareReport.ClickExchangeCardReport(2, pid, categoryId, info);

                    // 关闭窗口，使弹出待处理
                    WndClose();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 积分面板曝光上报
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WelfareIntegralBorder_IsVisibleChanged(object? sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool whose text "True" or "False" parses back to a bool. If
                // parsing fails, the result stays false, so only a change to visible sends the
                // exposure report.
                bool.TryParse(e.NewValue.ToString(), out var result);
                if (result)
                {
                    long pid = WelfareVm.Instance.AnchorPid;
                    int categoryId = WelfareVm.Instance.CategoryId;
                    WelfareReport.ExposurePointCenterPanelReport(2, pid, categoryId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void WelfareIntegralView_MouseDown(object? sender, MouseButtonEventArgs e)
        {
            try
            {
                // The point details are shown before the click is reported. Report failures are
                // caught inside WelfareReport, so they cannot stop this step.
                WelfareVm.Instance.ShowIntegralDetails();

                // 点击积分按钮上报
                long pid = WelfareVm.Instance.AnchorPid;
                int categoryId = WelfareVm.Instance.CategoryId;
                WelfareReport.ClickPointButtonReport(2, pid, categoryId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
