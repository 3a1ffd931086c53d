/*
 * Runs the avatar button in the title bar and its hover popup window. A click either starts login
 * or, when logged in, passes navigation event data to WelriTo.ReportEventWithPropParam. For a
 * logged-in user, hovering starts a 300 ms show delay. When it elapses with the pointer still on
 * the button or popup, the popup is positioned under the button and shown, user info is refreshed,
 * and a 300 ms hide check repeats until both hover flags in the shared PersonVM are false. Both
 * timers raise Elapsed off the UI thread, so window work is queued through Helper.InvokeOnUIAsync.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System.Reflection;
using System.Threading;
using Point = System.Windows.Point;

namespace DaldeVio.Module.Person
{
    /// <summary>
    /// Interaction logic for TitleCtrl.xaml
    /// </summary>
    public partial class TitleCtrl : System.Windows.Controls.UserControl
    {
        public TitleCtrl()
        {
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // PersonVM from the start.
            vm = PersonVM.Instance;
            this.DataContext = vm;
            InitializeComponent();
            try
            {
                // Both timers keep the default auto-reset, so they repeat every 300 ms until
                // stopped; a construction failure is logged and leaves them null.
                delayShowTimer = new System.Timers.Timer();
                delayShowTimer.Interval = 300;
                delayShowTimer.Elapsed += DelayShowTimer_Elapsed;
                hidePupupTimer = new System.Timers.Timer();
                hidePupupTimer.Interval = 300;
                hidePupupTimer.Elapsed += HidePupupTimer_Elapsed;
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        #region 事件处理
        /// <summary>
        /// 登陆按钮，登陆状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAvatar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.bIsLogined)
                {
                    List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                    props.Add(new Tuple<string, string>("navi_name", "我的"));
                    WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", props, "通用页面", "顶部导航");
                }
                else
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }
        private void HidePupupTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Checked here on the timer thread to skip a needless UI hand-off, and checked
                // again inside because the flags can change before the queued action runs.
                if (!vm.bEnterAvatarBtn && !vm.bEnterPopup)
                {
                    Helper.InvokeOnUIAsync(new Action(() =>
                    {
                        try
                        {
                            if (!vm.bEnterAvatarBtn && !vm.bEnterPopup)
                            {
                                {

                                    if (wndPupup != null && wndPupup.IsVisible)
                                    {
                                        wndPupup.Hide();
                                    }
                                    // The hide check stops only once both flags are clear; while
                                    // the pointer is on the button or popup it keeps polling.
                                    hidePupupTimer.Stop();
                                    return;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            PersonLog.Error(ex.Message);
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }
        private void DelayShowTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Stopped at once so the show delay fires a single time per hover.
                delayShowTimer.Stop();

                if (vm.bEnterAvatarBtn || vm.bEnterPopup)
                {
                    Helper.InvokeOnUIAsync(new Action(() =>
                    {
                        try
                        {

                            if (vm.bEnterAvatarBtn || vm.bEnterPopup)
                            {
                                {
                                    // The popup is created once and reused; its parent link points
                                    // back to this control.
                                    if (wndPupup == null)
                                    {
                                        wndPupup = new PopupWin();
                                        wndPupup.parent = this;
                                    }

                                    wndPupup.Topmost = true;
                                    var point = BtnAvatar.PointToScreen(new Point(0, 0));
                                    var dpi = DPIHelper.GetDpiFromVisual(this);

                                    // Screen pixels are divided by the DPI factor to get window
                                    // units. With a factor of 1.5, a button at (600, 150) gives
                                    // Left 600/1.5 - 125 = 275 and Top 150/1.5 + 28 = 128.
                                    wndPupup.Left = (point.X / dpi) - 125;
                                    wndPupup.Top = (point.Y / dpi) + 28;
                                    
                                    wndPupup.Show();

                                    vm.CheckUpdateUserInfo(FXService.Instance.lUid);

                                    // The hide check starts only after the popup is shown, so it
                                    // always has a window to hide.
                                    if (!hidePupupTimer.Enabled)
                                    {
                                        hidePupupTimer.Start();
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            PersonLog.Error(ex.Message);
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void btnAvatar_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (!vm.bIsLogined)
                {
                    return;
                }

                vm.bEnterAvatarBtn = true;
                // A running delay is not restarted, so moving in and out repeatedly within 300 ms
                // still counts from the first start.
                if (!delayShowTimer.Enabled)
                {
                    delayShowTimer.Start();
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void btnAvatar_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (!vm.bIsLogined)
                {
                    return;
                }

                // Only the flag is cleared; hiding is left to the repeating hide check, which also
                // reads bEnterPopup.
                vm.bEnterAvatarBtn = false;
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        public void HidePersonWnd()
        {
            try
            {
                // Clearing both flags first makes any pending show or hide tick see no hover, so a
                // queued show does nothing and the popup stays hidden.
                vm.bEnterAvatarBtn = false;
                vm.bEnterPopup = false;

                if (!vm.bEnterAvatarBtn && !vm.bEnterPopup)
                {
                    if (wndPupup != null && wndPupup.IsVisible)
                    {
                        wndPupup.Hide();
                    }

                    if (hidePupupTimer != null && hidePupupTimer.Enabled)
                    {
                        hidePupupTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }
        #endregion

        #region 成员变量
        private PersonVM vm;

        private PopupWin wndPupup;
        private System.Timers.Timer delayShowTimer;
        private System.Timers.Timer hidePupupTimer;
        #endregion
    }
}
