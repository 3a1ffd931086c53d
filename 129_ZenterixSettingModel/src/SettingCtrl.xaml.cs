/*
 * Settings button control that shows a hover popup: entering the button starts a 0.5 s show timer,
 * whose tick shows the popup under the button only if the pointer is still inside it, and leaving
 * either the button or the popup starts a 0.2 s hide timer that hides it only when neither is
 * hovered. The two hover flags are the state shared between these handlers and the popup's own
 * mouse events. The popup is created on Loaded, when the control belongs to a window, and the same
 * event starts a one-shot 2 s timer that asks the view model to initialise update status. All
 * three timers stop themselves after a single tick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelvaTra.Report;
using Zenterix.SettingModel.ViewModel;
using BelvaTra.UILibrary.Wnd.Utils;

namespace Zenterix.SettingModel
{
    public partial class SettingCtrl : UserControl
    {
        private readonly SettingViewModel vm;

        private SettingPopup _popup;
        private DispatcherTimer _checkShowTimer;
        private DispatcherTimer _checkHideTimer;

        private DispatcherTimer _checkUpdateTimer;

        /// <summary>
        /// True while the pointer is over this control; read by the hide timer.
        /// </summary>
        bool bCtrlHover = false;
        /// <summary>
        /// True while the pointer is over the popup window; set by handlers attached in
        /// CreateSettingPopupWnd.
        /// </summary>
        bool bWinHover = false;

        public SettingCtrl()
        {
            InitializeComponent();

            //禁用抗锯齿
            UseLayoutRounding = true;

            vm = SettingViewModel.Instance;
            DataContext = vm;

            Loaded += SettingCtrl_Loaded;

            _initTimer();
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {

                // Only started if idle, so repeated enter events during the delay do not restart
                // the countdown.
                if (!_checkShowTimer.IsEnabled)
                    _checkShowTimer.Start();

                bCtrlHover = true;
            }
            catch (Exception)
            {
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (!_checkHideTimer.IsEnabled)
                    _checkHideTimer.Start();

                // Leaving does not stop the show timer; its tick re-checks the pointer position,
                // so a short pass over the button shows nothing.
                bCtrlHover = false;
            }
            catch (Exception)
            {
            }
        }

        void SettingCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Creating the popup here rather than in the constructor lets Window.GetWindow
                // find the hosting window to use as Owner; the null check in CreateSettingPopupWnd
                // keeps repeated Loaded events from making a second popup.
                CreateSettingPopupWnd();
                _checkUpdateTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        void _initTimer()
        {
            try
            {
                _checkShowTimer = new DispatcherTimer();
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.5);
                _checkShowTimer.Tick += _checkShowTimer_Tick;

                _checkHideTimer = new DispatcherTimer();
                // The short hide delay gives the pointer time to move from the button onto the
                // popup and set bWinHover before the hide check runs.
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.2);
                _checkHideTimer.Tick += _checkHideTimer_Tick;

                _checkUpdateTimer = new DispatcherTimer();
                _checkUpdateTimer.Interval = TimeSpan.FromSeconds(2);
                _checkUpdateTimer.Tick += _checkUpdateTime_Tick;
            }
            catch (Exception)
            {
            }
        }

        private void _checkUpdateTime_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the update check run only once per Start.
                if (_checkUpdateTimer.IsEnabled)
                    _checkUpdateTimer.Stop();

                vm.InitUpdateStatus();
            }
            catch (Exception)
            {
            }
        }

        void _checkShowTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                var location = Mouse.GetPosition(settBtn);
                // Strict bounds: a pointer exactly on the button's edge counts as outside.
                if (location.X > 0 && location.Y > 0 &&
                    location.X < settBtn.ActualWidth && location.Y < settBtn.ActualHeight)
                {
                    var dWndDIP = SystemHelper.dWndDIP;
                    var pos = settBtn.PointToScreen(new Point(0, 0));
                    if (_popup != null)
                    {
                        // PointToScreen gives physical pixels, so dividing by the DIP scale
                        // converts to window units; with pos.X 300, scale 1.5 and width 40 the
                        // left edge is 200 + 20 - 100 = 120, i.e. 100 units left of the button's
                        // centre, and the top sits 1 unit below its bottom.
                        _popup.Left = pos.X / dWndDIP + settBtn.ActualWidth / 2 - 100;
                        _popup.Top = (pos.Y / dWndDIP) + settBtn.ActualHeight + 1;
                        _popup.Show();
                    }
                }

                if (_checkShowTimer.IsEnabled)
                    _checkShowTimer.Stop();
            }
            catch (Exception)
            {
            }
        }

        void CreateSettingPopupWnd()
        {
            try
            {
                if (_popup == null)
                {
                    _popup = new SettingPopup();
                    _popup.Owner = Window.GetWindow(this);

                    _popup.MouseEnter += (s, args) =>
                    {
                        bWinHover = true;
                    };

                    _popup.MouseLeave += (s, args) =>
                    {
                        bWinHover = false;
                        if (_checkHideTimer != null && !_checkHideTimer.IsEnabled)
                        {
                            _checkHideTimer.Start();
                        }
                    };
                }
            }
            catch (Exception) { }
        }

        void _checkHideTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                // The popup stays open while either the button or the popup is hovered.
                if (!bCtrlHover && !bWinHover)
                {
                    _popup?.Hide();
                }

                if (_checkHideTimer.IsEnabled)
                    _checkHideTimer.Stop();
            }
            catch (Exception)
            {
            }
        }

        private void Click_Settting(object sender, RoutedEventArgs e)
        {
            ReportProxy.WelritoEvent("Click/Audience/TopColumn/Setting","");
        }
    }
}
