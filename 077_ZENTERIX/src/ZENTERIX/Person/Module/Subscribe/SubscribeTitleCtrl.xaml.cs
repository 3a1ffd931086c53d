/*
 * Drives a hover popup under the subscription button (subsBtn) and handles clicks on it. A delayed
 * show timer (0.3 s) and hide timer (0.2 s) work with two hover flags, so the popup opens after a
 * short hover and stays open while the pointer moves into it. Each pointer entry may also ask the
 * popup to reload the subscription list. That happens when more than 30 s have passed since the
 * last request or the logged-in uid has changed. A click runs PersonVM's ViewAllSubsCmd and
 * reports the top-navigation click.
 */
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI.Wnd;
using Zenterix.Person.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Zenterix.Person.Module.Subscribe
{
    /// <summary>
    /// SubscribeTitleCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class SubscribeTitleCtrl : UserControl
    {
        /// <summary>
        /// Built once by InitSubscribePopupCtl and reused; only shown and hidden afterwards.
        /// </summary>
        private SubscribePopup _popup;

        /// <summary>
        /// One-shot: each hover gives at most one show attempt, 0.3 s after the pointer enters.
        /// </summary>
        private DispatcherTimer _checkShowTimer;
        /// <summary>
        /// One-shot 0.2 s delay before the popup is hidden if neither hover flag is set.
        /// </summary>
        private DispatcherTimer _checkHideTimer;

        /// <summary>
        /// Set while the pointer is over this control.
        /// </summary>
        private bool bCtrlHover;
        /// <summary>
        /// Set while the pointer is over the popup window.
        /// </summary>
        private bool bWinHover;

        /// <summary>
        /// Starts at tick zero, so the first hover is always more than 30 s after it and requests
        /// the list.
        /// </summary>
        private DateTime dtLastUpdateSubsPopup = new DateTime(0);
        /// <summary>
        /// Uid for which the list was last requested; a different FXService uid forces a new
        /// request.
        /// </summary>
        private long dtLastUpdatePopupUid = -1;

        public SubscribeTitleCtrl()
        {
            InitializeComponent();
            DataContext = PersonVM.Instance;
            InitTimer();
            // Timers are created first, so the popup's MouseLeave handler finds _checkHideTimer
            // ready.
            InitSubscribePopupCtl();
        }


        private void InitSubscribePopupCtl()
        {
            try
            {
                if (this._popup == null)
                {
                    this._popup = new SubscribePopup();
                    this._popup.MouseEnter += (s, args) => { this.bWinHover = true; };
                    // Leaving the popup clears its flag and schedules the hide check; moving back
                    // to the button within 0.2 s keeps it open.
                    this._popup.MouseLeave += (s, args) =>
                    {

                        try
                        {
                            this.bWinHover = false;
                            if (!this._checkHideTimer.IsEnabled)
                            {
                                this._checkHideTimer.Start();
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    };
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void InitTimer()
        {
            try
            {
                _checkShowTimer = new DispatcherTimer(DispatcherPriority.Render);
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.3);
                _checkShowTimer.Tick += (s, e) =>
                {
                    try
                    {
                        var p = Mouse.GetPosition(subsBtn);
                        // Strict bounds: the popup opens only if the pointer is still inside
                        // subsBtn when the tick fires.
                        if (p.X > 0 && p.Y > 0 && p.X < subsBtn.ActualWidth && p.Y < subsBtn.ActualHeight)
                        {
                            var hostLoc = this.subsBtn.PointToScreen(new Point(0, 0));
                            double dpiScale = DPIHelper.GetDpiFromVisual(this);
                            // Example: button origin 300 at DPI scale 1.5 gives 200; with a
                            // 40-wide button, Left = 200 + 20 - 142 = 78.
                            _popup.Left = hostLoc.X / dpiScale + this.subsBtn.ActualWidth / 2 - 142;
                            _popup.Top = hostLoc.Y / dpiScale + this.subsBtn.ActualHeight + 1;
                            _popup.ShowEx();
                            WelriTo.ReportEventWithPropParam("show/subscribe_layer", "曝光订阅浮窗", null, "通用页面", "顶部导航/订阅浮窗");
                        }

                        // Stopped whether or not the popup was shown; the next OnMouseEnter starts
                        // it again.
                        if (_checkShowTimer.IsEnabled)
                        {
                            _checkShowTimer.Stop();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                _checkHideTimer = new DispatcherTimer(DispatcherPriority.Render);
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.2);
                _checkHideTimer.Tick += (s, e) =>
                {
                    try
                    {
                        // The popup hides only when the pointer is on neither the button nor the
                        // popup.
                        if (!this.bCtrlHover && !this.bWinHover)
                        {
                            this._popup.Hide();
                        }

                        if (_checkHideTimer.IsEnabled)
                        {
                            _checkHideTimer.Stop();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        private void OnSubscriptionClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The command runs with a null parameter before the click is reported with
                // navi_name.
                PersonVM.Instance.ViewAllSubsCmd.Execute(null);
                List<Tuple<string, string>> tables = new List<Tuple<string, string>>();
                tables.Add(new Tuple<string, string>("navi_name", "我的订阅"));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", tables, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (!this._checkShowTimer.IsEnabled)
                {
                    this._checkShowTimer.Start();
                }
                this.bCtrlHover = true;

                // 是否需要重新检查
                DateTime dtNow = DateTime.Now;
                // Example: hovering again 10 s later with the same uid sends no request, while 31
                // s later does. A changed uid sends one at once.
                if ((dtNow - dtLastUpdateSubsPopup).TotalSeconds > 30 || dtLastUpdatePopupUid != FXService.Instance.lUid)
                {
                    // The time and uid are recorded after this call, even when _popup is null.
                    _popup?.ReqSubscribeList();
                    dtLastUpdateSubsPopup = dtNow;
                    dtLastUpdatePopupUid = FXService.Instance.lUid;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (!this._checkHideTimer.IsEnabled)
                {
                    this._checkHideTimer.Start();
                }
                // Cleared after the hide timer starts; the tick 0.2 s later acts on whatever the
                // flags are then.
                this.bCtrlHover = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
