/*
 * Shows a hover popup for a header button. Entering the control starts a half-second show timer,
 * which places and shows the popup only if the mouse is still over hisBtn when it fires. Leaving
 * the control or the popup starts a 0.2-second hide timer, which hides the popup unless one of two
 * hover flags is set again. The popup is created once on Loaded, owned by the host window, and its
 * own enter and leave events feed the shared bWinHover flag and hide timer. A DPI value requested
 * over the message bus scales the screen coordinates used to place the popup, and entering the
 * control also refreshes the shared view model's list at most once every 60 seconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using Zenterix.Subscribe.ViewModel;
using Zenterix.MessageBus.CmdWin;

namespace Zenterix.Subscribe.Layout
{
    public partial class SubscribeCtrl : UserControl
    {
        /// <summary>
        /// Created once in SubscribeCtrl_Loaded and then reused by both timer ticks.
        /// </summary>
        private SubscribePopup _popup = null;
        private DispatcherTimer _checkShowTimer = null;
        private DispatcherTimer _checkHideTimer = null;
        /// <summary>
        /// Set by the DpiReq callback whenever the bus answers; until then, 1 leaves screen
        /// coordinates unchanged.
        /// </summary>
        private double dDpi = 1d;
        /// <summary>
        /// Hover flags for this control and for the popup window; the popup is hidden only when
        /// both are false, so moving from the button onto the popup within 0.2 s keeps it open.
        /// </summary>
        private bool bCtrlHover = false;
        private bool bWinHover = false;
        /// <summary>
        /// Starts at construction time, so the first mouse enter refreshes the list only if more
        /// than 60 seconds have passed since the control was built.
        /// </summary>
        private DateTime dtLastUpdateSubscribeList = DateTime.Now;

        public SubscribeCtrl()
        {
            InitializeComponent();
            this.DataContext = SubscribeViewModel.Instance();
            // The popup is built on Loaded, because its Owner comes from Window.GetWindow(this),
            // which needs the control to already sit inside a window.
            this.Loaded += SubscribeCtrl_Loaded;

            // 初始化定时器
            _initTimer();
        }

        // 初始化定时器
        private void _initTimer()
        {
            try
            {
                // Both timers are one-shot: each tick stops its own timer. The mouse handlers
                // start a timer only when it is not already running, so repeated enter and leave
                // events do not push the delay back.
                _checkShowTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.5);
                _checkShowTimer.Tick += (s, e) =>
                {
                    try
                    {
                        // Re-checks the mouse after the delay, so passing over the control for
                        // less than 0.5 s shows nothing; the strict comparisons treat the button's
                        // exact edges as outside.
                        var point = Mouse.GetPosition(hisBtn);
                        if (point.X > 0 && point.Y > 0 &&
                            point.X < hisBtn.ActualWidth && point.Y < hisBtn.ActualHeight)
                        {
                            var ptSc = hisBtn.PointToScreen(new Point(0, 0));
                            // Example: button at screen X 400, width 80 and dDpi 1.5 gives 400 /
                            // 1.5 + 40 - 137 ≈ 169.7 for the popup's left edge.
                            _popup.Left = ptSc.X / dDpi + hisBtn.ActualWidth / 2 - 137;
                            _popup.Top = ptSc.Y / dDpi + hisBtn.ActualHeight + 1;

                            _popup.Show();

                            // The show report is posted only when the popup is actually shown.
                            global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(new global::Zenterix.MessageBus.CmdReport.ReportEvent { sEventKey = "Show/Audience/TopColumn/Subscribe" });
                        }

                        if (_checkShowTimer.IsEnabled)
                        {
                            _checkShowTimer.Stop();
                        }
                    }
                    catch (Exception) {}
                };

                _checkHideTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.2);
                _checkHideTimer.Tick += (s, e) =>
                {
                    try
                    {
                        // The flags are read at tick time, so the hover state 0.2 s after the
                        // first leave decides whether the popup hides.
                        if (!bCtrlHover && !bWinHover)
                        {
                            _popup.Hide();
                        }

                        if (_checkHideTimer.IsEnabled)
                        {
                            _checkHideTimer.Stop();
                        }
                    }
                    catch (Exception) { }
                };
            }
            catch (Exception) { }
        }

        // 控件加载后，创建弹出窗口
        private void SubscribeCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire more than once, so this check keeps a single popup and a single
                // set of event handlers.
                if (_popup == null)
                {
                    _popup = new SubscribePopup();

                    // 设置owner为所在窗口
                    _popup.Owner = Window.GetWindow(this);

                    _popup.MouseEnter += (s, args) =>
                    {
                        try
                        {
                            bWinHover = true;
                        }
                        catch (Exception) { }
                    };

                    // Leaving the popup starts the same hide timer as leaving the control, so the
                    // popup stays open while the mouse is over either one.
                    _popup.MouseLeave += (s, args) =>
                    {
                        try
                        {
                            bWinHover = false;

                            if (!_checkHideTimer.IsEnabled)
                            {
                                _checkHideTimer.Start();
                            }
                        }
                        catch (Exception) { }
                    };

                    global::Zenterix.MessageBus.CmdWin.DpiReq req = new DpiReq();
                    req.act = (d) =>
                    {
                        dDpi = d;
                    };

                    global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                }
            }
            catch (Exception){ }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // 开启定时器
                if (!_checkShowTimer.IsEnabled)
                {
                    _checkShowTimer.Start();
                }

                // The show timer checks the mouse position, not this flag; the flag only serves
                // the hide timer.
                bCtrlHover = true;

                // 自上次更新订阅信息后，已过去60秒
                if ((DateTime.Now - dtLastUpdateSubscribeList).TotalSeconds > 60f)
                { 
                    // 刷新订阅列表
                    SubscribeViewModel.Instance().UpdateSubscribe2();
                    dtLastUpdateSubscribeList = DateTime.Now;
                }
            }
            catch (Exception) { }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (!_checkHideTimer.IsEnabled)
                {
                    _checkHideTimer.Start();
                }

                // The hide tick runs later on the dispatcher, so it sees this value even though
                // the flag is cleared after the timer starts.
                bCtrlHover = false;
            }
            catch (Exception) { }
        }

        private void SubscribeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // GoPageCmd posts the subscription activity message; the click report follows it.
                SubscribeViewModel.Instance().GoPageCmd.Execute(null);
                global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(new global::Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/TopColumn/Subscribe" });
            }
            catch
            {
            }
        }
    }
}
