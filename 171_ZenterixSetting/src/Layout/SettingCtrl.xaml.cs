/*
 * Shows a settings dropdown when the pointer hovers the toolbar button. Entering the control arms
 * a 0.5 s show timer, and leaving the control or the popup arms a 0.2 s hide timer. On each show
 * tick the shared popup opens beneath settBtn, but only if the pointer is still over it. On each
 * hide tick the popup hides only when neither the control nor the popup is hovered. Both timers
 * stop after their first tick, so each works as a one-shot delay. The popup is created on Loaded,
 * and a DPI request posted at the same time supplies the scale used to place it.
 */
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Setting.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Zenterix.Setting.Layout
{
    /// <summary>
    /// SettingCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class SettingCtrl : UserControl
    {
        private SettingViewModel vm;
        private SettingPopup _popup;
        private DispatcherTimer _checkShowTimer;
        private DispatcherTimer _checkHideTimer;
        /// <summary>
        /// The control's and the popup's mouse events maintain these two flags, and the hide tick
        /// hides the popup only when both are false.
        /// </summary>
        private bool bCtrlHover = false;
        private bool bWinHover = false;
        /// <summary>
        /// Screen-to-window scale that divides the PointToScreen results. It stays 1.0 until the
        /// DpiReq callback set in SettingCtrl_Loaded supplies a value.
        /// </summary>
        private double dDpi = 1.0;

        public SettingCtrl()
        {
            InitializeComponent();

            vm = SettingViewModel.Instance();
            this.DataContext = vm;
            this.Loaded += SettingCtrl_Loaded;

            _initTimer();
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The timer is started only when idle, so a delay already counting is left running
                // instead of being started again.
                if (!_checkShowTimer.IsEnabled)
                {
                    _checkShowTimer.Start();
                }

                bCtrlHover = true;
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

                bCtrlHover = false;
                
            }
            catch (Exception) { }
        }

        private void SettingCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CreateSettingPopupWnd();

                DpiReq req = new DpiReq();
                req.act = (double d) =>
                {
                    dDpi = d;
                };

                // 发送消息
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
            }
            catch(Exception)
            {
            }
        }

        private void _initTimer()
        {
            try
            {
                _checkShowTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.5f);
                _checkShowTimer.Tick += _checkShowTimer_Tick;

                _checkHideTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.2);
                _checkHideTimer.Tick += _checkHideTimer_Tick;
            }
            catch (Exception)
            {
            }
        }     

        private void _checkShowTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                Point p = Mouse.GetPosition(settBtn);
                // The comparisons are strict, so a pointer exactly on the button's left or top
                // edge counts as outside and no popup opens.
                if (p.X > 0
                    && p.Y > 0
                    && p.X < settBtn.ActualWidth
                    && p.Y < settBtn.ActualHeight)
                {
                    Point pt = settBtn.PointToScreen(new Point(0, 0));
                    if (_popup != null)
                    {
                        // Only the screen origin is divided by dDpi, because ActualWidth and
                        // ActualHeight are already in window units. For example, with dDpi 1.5,
                        // origin (300, 60), width 40 and height 30: Left = 200 + 20 - 100 = 120
                        // and Top = 40 + 30 + 1 = 71. The popup sits 1 unit below the button, and
                        // the -100 offset centres a popup 200 wide.
                        _popup.Left = (pt.X / dDpi) + settBtn.ActualWidth / 2 - 100;
                        _popup.Top = (pt.Y / dDpi) + settBtn.ActualHeight + 1;
                        _popup.Show();
                    }
                }

                // Stopping the timer here limits each mouse enter to a single delayed hover check.
                if (_checkShowTimer.IsEnabled)
                {
                    _checkShowTimer.Stop();
                }
            }
            catch (Exception)
            { }
        }

        // 创建设置弹窗
        private void CreateSettingPopupWnd()
        {
            try
            {
                if (_popup == null)
                {
                    _popup = new SettingPopup();
                    _popup.Owner = Window.GetWindow(this);

                    _popup.MouseEnter += (object s, MouseEventArgs args) =>
                    {
                        bWinHover = true;
                    };

                    // Leaving the popup also arms the hide check. Moving back onto the control
                    // within 0.2 s sets bCtrlHover again, so the popup stays open.
                    _popup.MouseLeave += (object s, MouseEventArgs args) =>
                    {
                        bWinHover = false;

                        if (_checkHideTimer != null
                            && !_checkHideTimer.IsEnabled)
                        {
                            _checkHideTimer.Start();
                        }
                    };
                }
            }
            catch (Exception)
            {
            }
        }

        // 检查设置窗口
        private void _checkHideTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Both hover flags are checked at tick time, so the popup hides only if the
                // pointer has left the control and the popup together.
                if (!bCtrlHover
                    && !bWinHover)
                {

                    if (_popup != null)
                    {
                        _popup.Hide();
                    }
                }

                if (_checkHideTimer.IsEnabled)
                {
                    _checkHideTimer.Stop();
                }
            }
            catch (Exception) { }
        }

        // 点击设置
        private void Click_Settting(object sender, RoutedEventArgs e)
        {
            // The click only posts an event report under this key path; it does not show or hide
            // the popup.
            ClickEvent evt = new ClickEvent() { sEventKey = "Audience/TopColumn/Setting" };
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
        }
    }
}
