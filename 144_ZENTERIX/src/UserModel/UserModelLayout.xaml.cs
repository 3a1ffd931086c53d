/*
 * User button control. When no user is logged in, a click starts login. When a user is logged in,
 * a click or a 300 ms hover opens the shared PopupWin just below the button. Leaving the button
 * starts a 300 ms timer that hides the popup unless UserVM says the pointer is over the popup or
 * the popup holds focus. The popup is created once in the constructor and reused, and the rules
 * for hiding it are split between this control and PopupWin through UserVM's flags.
 */
using BelvaTra.Login;
using BelvaTra.UILibrary.Wnd.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.MsgBus;
using Zenterix.UserModel.ViewModel;

namespace Zenterix.UserModel
{
    /// <summary>
    /// UserModelLayout.xaml 的交互逻辑
    /// </summary>
    public partial class UserModelLayout : UserControl
    {
        PopupWin popWin = null;
        DispatcherTimer MouseEnterTimer;
        DispatcherTimer MouseLeaveTimer;

        public UserModelLayout()
        {
            InitializeComponent();
            base.UseLayoutRounding = true;
            this.DataContext = UserVM.Instance;

            this.Loaded += OnLoaded;

            try
            {
                MouseEnterTimer = new DispatcherTimer();
                MouseEnterTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseEnterTimer.Tick += MouseEnterTimer_Tick;

                MouseLeaveTimer = new DispatcherTimer();
                MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseLeaveTimer.Tick += MouseLeaveTimer_Tick;

                popWin = new PopupWin();
                // The control is not yet in a window during construction, so this Owner may be
                // null; MouseEnterTimer_Tick assigns Owner again before showing.
                popWin.Owner = Window.GetWindow(this);
            }
            catch (Exception ex)
            {

            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // User info is refreshed on load only when a user is already logged in.
            if (CenterInfo.Instance.UserInfo.bLogined)
            {
                UserVM.Instance.UpdateUserInfo();
            }
        }

        private void LoginedCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {


                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(Window.GetWindow(this));
                }
                else
                {
                    if (null == popWin)
                    {
                        return;
                    }
                    if (!popWin.IsVisible)
                    {
                        var pt = loginBtn.PointToScreen(new Point(0, 0));
                        double wnd = SystemHelper.dWndDIP;
                        // PointToScreen returns device pixels, so the point is divided by
                        // SystemHelper.dWndDIP. The popup's left edge goes 325 units left of the
                        // button's right edge, and its top 32 below the button's top. For example,
                        // x 1500, scale 1.25 and width 100 give 1200 − 225 = 975.
                        popWin.Left = (pt.X / wnd) - (325 - loginBtn.ActualWidth);
                        popWin.Top = (pt.Y / wnd) + 32;
                        popWin.Show();
                    }
                    // Set even when the popup was already open, so both leave timers keep it up
                    // after the pointer leaves.
                    UserVM.Instance.bLoginWinFocus = true;
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void LoginedCtrl_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The hover preview is only for logged-in users.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }
                if (null != MouseEnterTimer)
                {
                    if (MouseEnterTimer.IsEnabled)
                    {
                        MouseEnterTimer.Stop();
                    }
                    MouseEnterTimer.Start();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void MouseEnterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                MouseEnterTimer.Stop();
                if (null == popWin)
                {
                    return;
                }
                // The pointer must still be strictly inside the button after 300 ms, so a quick
                // pass over it opens nothing.
                Point pp = Mouse.GetPosition(loginBtn);
                if (pp.X > 0 && pp.Y > 0 && pp.X < loginBtn.ActualWidth && pp.Y < loginBtn.ActualHeight)
                {
                    if (!popWin.IsVisible)
                    {
                        // The button hover flag is set only when this tick opens the popup.
                        UserVM.Instance.bLoginBtnHover = true;
                        double wnd = SystemHelper.dWndDIP;
                        var pt = loginBtn.PointToScreen(new Point(0, 0));
                        popWin.Owner = Window.GetWindow(this);
                        popWin.Left = (pt.X / wnd) - (325 - loginBtn.ActualWidth);
                        popWin.Top = (pt.Y / wnd) + 32;
                        popWin.Show();

                       
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void LoginedCtrl_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (null != MouseLeaveTimer)
                {
                    if (MouseLeaveTimer.IsEnabled)
                    {
                        MouseLeaveTimer.Stop();
                    }
                    MouseLeaveTimer.Start();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                MouseLeaveTimer.Stop();
                // The button hover flag is cleared before the test, so PopupWin's own leave timer
                // no longer sees the button as hovered.
                UserVM.Instance.bLoginBtnHover = false;
                if (!UserVM.Instance.bLoginWinHover && !UserVM.Instance.bLoginWinFocus)
                {
                    popWin.Hide();
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
