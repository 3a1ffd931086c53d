/*
 * Drives a hover popup under the history button (hisBtn) and handles clicks on that button. When
 * the pointer enters the control, it asks PersonVM to expand history and starts a 0.3 s show
 * timer. That timer's single tick places the popup under the button, but only if the pointer is
 * still over it. Leaving the control or the popup starts a 0.2 s hide timer. That tick hides the
 * popup only when neither hover flag is set, so moving from the button into the popup keeps it
 * open. The constructor also hands HideHistoryPopup to PersonVM.Instance.HidePopup, so the view
 * model can close the popup too.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI.Wnd;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.Person.ViewModel;

namespace Zenterix.Person.Module.Personal
{
    /// <summary>
    /// HistoryCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryCtrl : UserControl
    {
        /// <summary>
        /// One-shot: its tick stops it, so each hover gives at most one show attempt, 0.3 s after
        /// the pointer enters.
        /// </summary>
        private DispatcherTimer _checkShowTimer;
        /// <summary>
        /// One-shot delay of 0.2 s before both hover flags are checked; started by leaving either
        /// the button or the popup.
        /// </summary>
        private DispatcherTimer _checkHideTimer;

        /// <summary>
        /// True while the pointer is over this control; OnMouseEnter sets it and OnMouseLeave
        /// clears it.
        /// </summary>
        private bool bCtrlHover;
        /// <summary>
        /// True while the pointer is over the popup window; the popup's own MouseEnter and
        /// MouseLeave handlers keep it.
        /// </summary>
        private bool bWinHover;

        /// <summary>
        /// Built once and reused for the control's lifetime; it is shown and hidden, never rebuilt.
        /// </summary>
        private HistoryPopup _popup;

        public HistoryCtrl()
        {
            InitializeComponent();
            base.DataContext = PersonVM.Instance;
            base.UseLayoutRounding = true;
            // Timers are created before the popup, so _checkHideTimer already exists when the
            // popup's MouseLeave handler uses it.
            InitTimer();
            InitHistoryPopup();

            PersonVM.Instance.HidePopup = this.HideHistoryPopup;
        }

        private void InitHistoryPopup()
        {
            try
            {
                if (this._popup == null)
                {
                    this._popup = new HistoryPopup();
                    this._popup.MouseEnter += (s, args) => { this.bWinHover = true; };
                    // Leaving the popup schedules the hide check. The popup then closes 0.2 s
                    // later unless the pointer has moved back onto the button or the popup.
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
                        var p = Mouse.GetPosition(hisBtn);
                        // Bounds are strict, so a point on the edge counts as outside. A pointer
                        // that only passes over the button within 0.3 s gets no popup.
                        if (p.X > 0 && p.Y > 0 && p.X < hisBtn.ActualWidth && p.Y < hisBtn.ActualHeight)
                        {
                            var hostLoc = this.hisBtn.PointToScreen(new Point(0, 0));
                            double dpiScale = DPIHelper.GetDpiFromVisual(this);
                            // The screen point is divided by the DPI scale to get window units.
                            // Example: hostLoc.X 300 at scale 1.5 gives 200; with a 40-wide
                            // button, Left = 200 + 20 - 142 = 78. Top sits 1 unit below the
                            // button's bottom edge.
                            _popup.Left = hostLoc.X / dpiScale + this.hisBtn.ActualWidth / 2 - 142;
                            _popup.Top = hostLoc.Y / dpiScale + this.hisBtn.ActualHeight + 1;
                            _popup.ShowEx();
                            // An exposure event is reported each time the popup is shown.
                            WelriTo.ReportEventWithPropParam("show/history_layer", "曝光历史浮窗", null, "通用页面", "顶部导航/历史浮窗");

                        }

                        // Stops after the first tick whether or not the popup was shown; the next
                        // OnMouseEnter starts it again.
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
                        // The popup stays open while the pointer is on either the button or the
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

        private void HideHistoryPopup()
        {
            try
            {
                _popup.Hide();
                // After hiding, the main window is activated.
                FXService.Instance.GetMainWnd().Activate();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Runs on every entry, before the show timer is started.
                PersonVM.Instance.ExpandHistory(2);

                if (!this._checkShowTimer.IsEnabled)
                {
                    this._checkShowTimer.Start();
                }
                this.bCtrlHover = true;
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
                // Cleared after the hide timer starts; the tick 0.2 s later sees false unless the
                // pointer has come back.
                this.bCtrlHover = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void HistoryBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Switches to the history cards first, then closes the popup. After that it
                // reports the top-navigation click, with navi_name as the only property.
                PersonVM.Instance.EnterHistoryCards();
                HideHistoryPopup();
                List<Tuple<string, string>> tables = new List<Tuple<string, string>>();
                tables.Add(new Tuple<string, string>("navi_name", "历史"));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", tables, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
