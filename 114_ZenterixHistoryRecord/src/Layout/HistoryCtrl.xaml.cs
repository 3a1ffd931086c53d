/*
 * Shows a recent-history popup under a button and opens the full history page when the button is
 * clicked. Entering the button starts a half-second show timer. If the pointer is still inside the
 * button when it fires, the timer positions and shows the HistoryPopup created at Loaded. Leaving
 * either the button or the popup starts a 0.2-second hide timer, which hides the popup only if
 * neither the button nor the popup is hovered. Both timers are one-shot: each tick stops its own
 * timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdReport;
using MsgBus.LocalComm;
using System.Windows.Controls.Primitives;

namespace Zenterix.HistoryRecord.Layout
{
    /// <summary>
    /// HistoryCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryCtrl : UserControl
    {
        /// <summary>
        /// Created only on the first Loaded and then reused. It is hidden rather than closed, so
        /// later hovers show the same window.
        /// </summary>
        private HistoryPopup _popup = null;
        private DispatcherTimer _checkShowTimer = null;
        private DispatcherTimer _checkHideTimer = null;
        /// <summary>
        /// bCtrlHover follows the pointer over this control and bWinHover follows it over the
        /// popup. The hide tick acts only when both are false.
        /// </summary>
        private bool bCtrlHover = false;
        private bool bWinHover = false;

        public HistoryCtrl()
        {
            InitializeComponent();
            this.Loaded += HistoryCtrl_Loaded;
            _initTimer();
        }

        /// <summary>
        /// Filled in by the DpiReq callback. Until a reply arrives, 1 is used and screen
        /// coordinates are taken as they are.
        /// </summary>
        private double dDpi = 1;

        private void _initTimer()
        {
            try
            {
                _checkShowTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.5);
                _checkShowTimer.Tick += (s, e) =>
                {
                    try
                    {
                        Point pt = Mouse.GetPosition(hisBtn);
                        // The bounds are strict and are checked only when the delay ends, so a
                        // quick pass over the button does not open the popup.
                        if (pt.X > 0 && pt.Y > 0 && pt.X < hisBtn.ActualWidth && pt.Y < hisBtn.ActualHeight)
                        {
                            Point ptScreen = hisBtn.PointToScreen(new Point(0, 0));
                            // PointToScreen returns device pixels, and dividing by dDpi converts
                            // them to window units. Example: screen X 300 at dDpi 1.5 with width
                            // 40 gives Left = 200 + 20 - 149 = 71. Top sits 1 unit below the
                            // button's bottom edge.
                            _popup.Left = ptScreen.X / dDpi + hisBtn.ActualWidth / 2.0 - 149;
                            _popup.Top = ptScreen.Y / dDpi + hisBtn.ActualHeight + 1;
                            _popup.Show();

                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Show/Audience/TopColumn/History" });
                        }

                        if (_checkShowTimer.IsEnabled)
                        {
                            _checkShowTimer.Stop();
                        }
                    }
                    catch (Exception ex) { }
                };

                _checkHideTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.2);
                _checkHideTimer.Tick += (s, e) =>
                {
                    try
                    {
                        // The delay lets the pointer cross from the button onto the popup. The
                        // popup's MouseEnter sets bWinHover before this tick runs, which keeps the
                        // popup open.
                        if (!bCtrlHover && !bWinHover)
                        {
                            _popup.Hide();
                        }

                        if (_checkHideTimer.IsEnabled)
                        {
                            _checkHideTimer.Stop();
                        }
                    }
                    catch (Exception ex) { }
                };
            }
            catch (Exception ex) { }
        }

        private void HistoryCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_popup == null)
                {
                    _popup = new HistoryPopup();
                    _popup.Owner = Window.GetWindow(this);
                    _popup.MouseEnter += (s, args) =>
                    {
                        try
                        {
                            bWinHover = true;
                        }
                        catch (Exception ex) { }
                    };
                    // Leaving the popup uses the same delayed check as leaving the button, so
                    // moving back onto the button within 0.2 s keeps the popup open.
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
                        catch (Exception ex) { }
                    };
                }

               
                // DPI is requested on every Loaded, not only the first. The reply arrives through
                // the act delegate and overwrites dDpi.
                DpiReq dpiReq = new DpiReq();
                dpiReq.act = delegate(double d) { dDpi = d; };
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(dpiReq);
                
            }
            catch (Exception ex) { }

        }
        
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The timer is started only when idle, so a countdown already running is left as
                // it is.
                if (!_checkShowTimer.IsEnabled)
                {
                    _checkShowTimer.Start();
                }
                bCtrlHover = true;
            }
            catch (Exception ex) { }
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
            catch (Exception ex) { }
        }

        private void HisBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Navigation goes through NavVM's command; if that command is null it is skipped,
                // but the click report is still posted.
                ViewModel.NavVM.Instance().NavGoHistoryPageCmd?.Execute(null);

                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/TopColumn/History" });
            }
            catch { }
        }
    }
}
