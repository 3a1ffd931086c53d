/*
 * Code-behind for the subscribe button. Hovering the button shows a SubscribePopup beside it, and
 * leaving both the button and the popup hides it. Two 100 ms background DispatcherTimers act as
 * one-shot delays. The show timer shows the popup only if the mouse is still over the button. The
 * hide timer hides it only when neither hover flag is set. Hovering also refreshes subscriptions
 * through PersonVM when 30 seconds have passed or the uid changed. A click opens the full
 * subscription view and hides the popup.
 */
using Zenterix.Person.ViewModel;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI.Wnd;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Zenterix.Person.Module.Subscribe
{
    /// <summary>
    /// SubscribeCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class SubscribeCtrl : UserControl
    {
        /// <summary>
        /// The popup is created once in InitSubscribePopup and reused for every show and hide.
        /// </summary>
        SubscribePopup _subscribePopup;
        DispatcherTimer _checkShowTimer;
        DispatcherTimer _checkHideTimer;

        /// <summary>
        /// The hide timer reads only these two flags; both must be false at its tick for the popup
        /// to close.
        /// </summary>
        bool _isButtonHover = false;
        bool _isPopupHover = false;

        /// <summary>
        /// Starts at tick 0, so the first hover always passes the 30-second check.
        /// </summary>
        private DateTime _lastUpdateDateTime = new DateTime(0); //上次请求时间
        /// <summary>
        /// Starting at -1 makes the first comparison with FXService.Instance.lUid differ unless
        /// that uid is itself -1.
        /// </summary>
        private long _lastUpdateUid = -1; //上次请求的uid

        public SubscribeCtrl()
        {
            InitializeComponent();
            this.DataContext = PersonVM.Instance;
            this.UseLayoutRounding = true;
            // Timers are created before the popup, because the popup's MouseLeave handler starts
            // _checkHideTimer.
            this.InitTimer();
            this.InitSubscribePopup();

            // Lets PersonVM close the popup from outside this control.
            PersonVM.Instance.ActHideSubscribePopup = HideSubscribePopup;
            // This first refresh does not set _lastUpdateDateTime, so the first hover still
            // refreshes again.
            PersonVM.Instance.CheckUpdateSubscribe();
        }

        void InitSubscribePopup()
        {
            try
            {
                if (_subscribePopup == null)
                {
                    _subscribePopup = new SubscribePopup();
                    // The popup is owned by the top window, and ShowActivated false keeps it from
                    // taking activation when it appears.
                    _subscribePopup.Owner = FXService.Instance.GetTopWnd();
                    _subscribePopup.ShowActivated = false;

                    _subscribePopup.MouseEnter += (s, args) => 
                    {
                        _isPopupHover = true;
                    };
                    // Leaving the popup only clears its flag and arms the hide timer. The popup
                    // closes 100 ms later unless the mouse is back on the button or popup by then.
                    _subscribePopup.MouseLeave += (s, args) => 
                    {
                        try
                        {
                            _isPopupHover = false;
                            // The start is guarded, so a check that is already pending is left as
                            // is.
                            if (!_checkHideTimer.IsEnabled)
                            {
                                _checkHideTimer.Start();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void InitTimer()
        {
            try
            {
                _checkShowTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.1);
                _checkShowTimer.Tick += (s, e) => 
                {
                    try
                    {
                        // Stopping at the start of each Tick makes the timer fire once per Start.
                        if (_checkShowTimer.IsEnabled)
                        {
                            _checkShowTimer.Stop();
                        }

                        var point = Mouse.GetPosition(SubscribeButton);
                        // The bounds are strict: a point exactly on the button's left or top edge
                        // (X or Y of 0) counts as outside, and the popup is not shown.
                        if ((point.X > 0 && point.Y > 0) && 
                            (point.X < SubscribeButton.ActualWidth && point.Y < SubscribeButton.ActualHeight))
                        {
                            // The screen point is divided by the value from DPIHelper before it is
                            // used for Left and Top. For example, with a value of 1.5, a screen X
                            // of 300 and a width of 40, Left is 300/1.5 + 40 - 6 = 234. That
                            // overlaps the button's right edge by 6 units.
                            var p = SubscribeButton.PointToScreen(new Point(0, 0));
                            double dpi = DPIHelper.GetDpiFromVisual(this);
                            _subscribePopup.Left = p.X / dpi + SubscribeButton.ActualWidth - 6;
                            // Top is raised by half the button height, so the popup's top sits
                            // above the button's top edge.
                            _subscribePopup.Top = p.Y / dpi - SubscribeButton.ActualHeight / 2;
                            _subscribePopup.ShowEx();
                            // An exposure event is reported each time the popup is shown by this
                            // tick.
                            WelriTo.ReportEventWithPropParam("show/subscribe_layer", "曝光订阅浮窗", null, "通用页面", "顶部导航/订阅浮窗");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                _checkHideTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.1);
                _checkHideTimer.Tick += (s, e) => 
                {
                    try
                    {
                        if (_checkHideTimer.IsEnabled)
                        {
                            _checkHideTimer.Stop();
                        }

                        // Both flags are read at tick time, so moving from the button onto the
                        // popup within 100 ms sets _isPopupHover and keeps the popup open.
                        if (!_isButtonHover && !_isPopupHover)
                        {
                            _subscribePopup.HideEx();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Called through ActHideSubscribePopup and after a click; any exception is only logged.
        /// </summary>
        void HideSubscribePopup()
        {
            try
            {
                _subscribePopup.HideEx();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void OnSubscribeButtonMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The refresh runs when more than 30 seconds have passed or the uid differs from
                // the last refresh. For example, hovers at 0 s and 20 s with the same uid refresh
                // once, and a hover at 31 s refreshes again. The time and uid are stored only when
                // a refresh runs.
                var now = DateTime.Now;
                //3. 后台状态切换或30s内未请求过
                if ((now - _lastUpdateDateTime).TotalSeconds > 30 || _lastUpdateUid != FXService.Instance.lUid)
                {
                    PersonVM.Instance.CheckUpdateSubscribe();
                    _lastUpdateDateTime = now;
                    _lastUpdateUid = FXService.Instance.lUid;
                } 
                
                // The flag is set before the show timer starts, so a hide tick that is already
                // pending sees the button as hovered and leaves the popup open.
                _isButtonHover = true;
                if (!_checkShowTimer.IsEnabled)
                {
                    _checkShowTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void OnSubscribeButtonMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Leaving the button arms the hide timer. If the mouse reaches the popup within
                // 100 ms, its MouseEnter sets _isPopupHover and the popup stays.
                _isButtonHover = false;
                if (!_checkHideTimer.IsEnabled)
                {
                    _checkHideTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void OnSubscribeButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the full subscription list, then hides the popup, then reports the click
                // with the category property.
                PersonVM.Instance.ViewAllSubsCmd.Execute(null);
                this.HideSubscribePopup();
                var properties = new List<Tuple<string, string>>() { new Tuple<string, string>("first_category", "我的订阅") };
                WelriTo.ReportEventWithPropParam("click/leftnavi_recommend", "点击左侧导航栏推荐模块", properties, "通用页面", "左侧导航/推荐模块");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
