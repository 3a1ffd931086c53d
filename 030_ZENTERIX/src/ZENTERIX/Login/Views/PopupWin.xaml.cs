/*
 * Drives a drop-down user panel whose data context is the LoginTitleViewModel singleton; it hides
 * itself when focus or the pointer leaves it, and its buttons open account web pages, open
 * recharge, or log out. Hiding is coordinated through hover and focus flags on that view model:
 * this window writes bLoginWinHover and clears bLoginWinFocus, and it reads bLoginBtnHover, which
 * is never set in this file. Two dispatcher timers do the work. One calls UpdateUserInfo once, a
 * second after the panel becomes visible. The other gives a 300 ms grace period after the pointer
 * leaves before the flags decide whether to hide. Any move of the main window also hides the
 * panel.
 */
using Zenterix.Login.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// PopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class PopupWin : Window
    {
        public UIElement UiOwner { get; set; }
        /// <summary>
        /// One-shot delay timer. Window_IsVisibleChanged starts it, and ReqTimer_Tick stops it, so
        /// each showing triggers at most one user-info refresh, one second after it appears.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer ReqTimer = null;

        public PopupWin()
        {
            this.InitializeComponent();

            // 绑定数据
            this.DataContext = LoginTitleViewModel.Instance();

            ReqTimer = new System.Windows.Threading.DispatcherTimer();
            ReqTimer.Interval = TimeSpan.FromSeconds(1);
            ReqTimer.Tick += ReqTimer_Tick;

            // 有可能由btn控件移到 btn边界和窗口边界时会导致隐藏，防止这样故增加此timer
            MouseLeaveTimer = new System.Windows.Threading.DispatcherTimer();
            // Window_MouseLeave starts this timer. Its tick then checks the flags, so a brief exit
            // through the gap between the login button and the window does not hide the panel.
            MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
            MouseLeaveTimer.Tick += MouseLeaveTimer_Tick;
        }
        private void ReqTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the timer one-shot. It also means a failure in
                // UpdateUserInfo, which is swallowed below, cannot repeat every second.
                ReqTimer.Stop();
                LoginTitleViewModel.Instance().UpdateUserInfo();
            }
            catch (Exception)
            {
            }
        }
        private void Window_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // If the pointer is still over the panel, losing keyboard focus alone does not
                // hide it. Clearing bLoginWinFocus still matters, because MouseLeaveTimer_Tick
                // reads it later.
                if (!LoginTitleViewModel.Instance().bLoginWinHover)
                {
                    this.Hide();
                    LoginTitleViewModel.Instance().bLoginWinFocus = false;
                }
            }
            catch
            {
            }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Window_LostKeyboardFocus reads this flag, so while the pointer is inside, a
                // focus change does not close the panel.
                LoginTitleViewModel.Instance().bLoginWinHover = true;
            }
            catch
            {
            }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                LoginTitleViewModel.Instance().bLoginWinHover = false;

                if (MouseLeaveTimer == null) return;

                // Stopping and then starting makes the 300 ms countdown run from this latest
                // leave, not from an earlier one.
                if (MouseLeaveTimer.IsEnabled)
                {
                    MouseLeaveTimer.Stop();
                }
                MouseLeaveTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The constructor assigns this field. Its tick is the only place besides focus loss that
        /// hides the panel for hover reasons.
        /// </summary>
        System.Windows.Threading.DispatcherTimer MouseLeaveTimer = null;
        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first means each leave is checked only once.
                MouseLeaveTimer.Stop();

                // The panel hides only when both flags are clear. For example, if the pointer
                // moves back onto the login button within 300 ms and bLoginBtnHover is true at the
                // tick, the panel stays.
                if (!LoginTitleViewModel.Instance().bLoginBtnHover &&
                    !LoginTitleViewModel.Instance().bLoginWinFocus)
                {
                    this.Hide();
                }
            }
            catch
            {

            }
        }

        private void LoginOutButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The panel is hidden before the confirmation request is posted, so it does not
                // remain open behind the dialog.
                this.Hide();

                // While CenterInfo reports bAnchorStartLive, the stronger warning is used, saying
                // that broadcasting cannot continue after logout.
                string warningText = global::MsgBus.CenterInfo.Instance().bAnchorStartLive ? "退出登录后将无法继续开播，确定退出吗？" : "退出登录后，您会有部分功能使用不了！";

                Zenterix.MessageBus.CmdWin.MessageBoxReq msgBoxReq = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                msgBoxReq.MsgText = warningText;
                msgBoxReq.OkContent = "确定退出";
                // Logout happens only when obj's text converts to true. A null result or "False"
                // does nothing. Text that is not a boolean throws in Convert.ToBoolean, and the
                // empty catch swallows it.
                msgBoxReq.act = new Action<object>((object obj) =>
                    {
                        try
                        {
                            if (obj != null && System.Convert.ToBoolean(obj.ToString()))
                            {
                                LoginServer.Instance().LoginOut();
                            }
                        }
                        catch
                        { }
                    });

                // The request is posted with act attached, and this method returns without waiting
                // for an answer.
                CommImpl.Impl.PostMessage(msgBoxReq);
            }
            catch
            { }
        }
        /// <summary>
        /// Uses the same decision rule as the lambda in LoginOutButton_Click, except that it hides
        /// the window after calling LoginOut.
        /// </summary>
        private void OnMessageBoxAction(object obj)
        {
            try
            {
                if (obj == null) return;
                if (!System.Convert.ToBoolean(obj.ToString()))
                {
                    // 非点击了确定按钮
                    return;
                }

                LoginServer.Instance().LoginOut();
                this.Hide();
            }
            catch (Exception)
            {
            }
        }

        private void RechargeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Hide();
                // The local bus message carries no payload. Only the kOpenRechargeWin code
                // identifies the request.
                global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.kOpenRechargeWin, null);
            }
            catch (Exception)
            {
            }
        }
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, read here through its text. Hiding within the first
                // second stops the pending refresh, so it never runs for that showing.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (!ReqTimer.IsEnabled)
                    {
                        ReqTimer.Start();
                    }
                }
                else
                {
                    if (ReqTimer.IsEnabled)
                    {
                        ReqTimer.Stop();
                    }
                }

            }
            catch (Exception)
            {
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the application has no main window at load time, no subscription is made, and
                // moving the main window will not hide the panel.
                Window mainWindow = Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    mainWindow.LocationChanged += MainWnd_LocationChanged;
                }
            }
            catch (Exception)
            {
            }
        }

        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Hides the panel whenever the main window moves, so it is not left at a stale
                // position.
                if (this.IsVisible)
                {
                    this.Hide();
                }
            }
            catch (Exception)
            {
            }
        }


        private void PersonalButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetWebTokenUrl builds the page address to open. An empty result opens nothing. A
                // null result would throw on Length, and the catch swallows it, like any
                // Process.Start failure.
                string tokenUrl = LoginServer.Instance().GetWebTokenUrl("https://profile.example/");
                if (tokenUrl.Length > 0)
                {
                    Process.Start(new ProcessStartInfo(tokenUrl));
                }
            }
            catch (Exception)
            {
            }
        }

        private void MyNobleButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same pattern as PersonalButton_Click, for a different page.
                string tokenUrl = LoginServer.Instance().GetWebTokenUrl("https://profile.example/index.php?m=NobleSys");
                if (tokenUrl.Length > 0)
                {
                    Process.Start(new ProcessStartInfo(tokenUrl));
                }
            }
            catch (Exception)
            {
            }
        }

        private void MyMessageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same pattern as PersonalButton_Click, for a different page.
                string tokenUrl = LoginServer.Instance().GetWebTokenUrl("https://profile.example/index.php?m=Msg&do=listMsg");
                if (tokenUrl.Length > 0)
                {
                    Process.Start(new ProcessStartInfo(tokenUrl));
                }
            }
            catch (Exception)
            {
            }
        }

        #region "我要直播"处理
        private void IWantLiveButton_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        private void EditSignButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string tokenUrl = LoginServer.Instance().GetWebTokenUrl("https://profile.example/?m=UserInfo");
                if (tokenUrl.Length > 0)
                {
                    Process.Start(new ProcessStartInfo(tokenUrl));
                }
            }
            catch (Exception)
            {
            }
        }

        private void Sign_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Opens the same page as EditSignButton_Click, triggered on left-button release
                // over the sign area.
                string tokenUrl = LoginServer.Instance().GetWebTokenUrl("https://profile.example/?m=UserInfo");
                if (tokenUrl.Length > 0)
                {
                    Process.Start(new ProcessStartInfo(tokenUrl));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
