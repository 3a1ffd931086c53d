/*
 * Dropdown window for the logged-in user, bound to the shared UserVM singleton. It hides itself
 * when it loses keyboard focus, when the main window moves, and 300 ms after the pointer leaves.
 * Each hide is held back by the hover and focus flags on UserVM, which UserModelLayout also reads
 * and writes. While it is visible, a one-shot timer refreshes user info once per showing. Its
 * buttons hide the window and then log out after confirmation, open recharge, open web pages
 * through a token URI, post a chat request, or switch to the anchor view.
 */
using BelvaTra.Dispatcher;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.MsgBus;
using Zenterix.UserModel.ViewModel;
using Zenterix.MsgBus.UPWork;
using Zenterix.MsgBus.Model.LiveInfo;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
using UPWork = Zenterix.MsgBus.UPWork;
namespace Zenterix.UserModel
{
    /// <summary>
    /// PopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class PopupWin : System.Windows.Window
    {
        public UIElement UiOwner { get; set; }

        /// <summary>
        /// Started whenever the window becomes visible. It stops itself on its first tick, so user
        /// info is refreshed about one second after each show.
        /// </summary>
        DispatcherTimer _reqTimer = null;
        /// <summary>
        /// Delays hiding after the pointer leaves, so the pointer has 300 ms to move back onto the
        /// login button or into the window.
        /// </summary>
        DispatcherTimer _mouseLeaveTimer = null;

        public PopupWin()
        {
            this.InitializeComponent();
            base.UseLayoutRounding = true;
            // Uses the same UserVM instance as UserModelLayout, so the hover and focus flags
            // written in one class are seen by the other.
            this.DataContext = UserVM.Instance;

            _reqTimer = new DispatcherTimer();
            _reqTimer.Interval = TimeSpan.FromSeconds(1);
            _reqTimer.Tick += ReqTimer_Tick;

            _mouseLeaveTimer = new DispatcherTimer();
            _mouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
            _mouseLeaveTimer.Tick += MouseLeaveTimer_Tick;
           
        }

        /// <summary>
        /// 计时器刷新用户信息
        /// </summary>
        private void ReqTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the timer one-shot. If UpdateUserInfo throws, the error is
                // swallowed and nothing retries until the window is shown again.
                _reqTimer.Stop();
                UserVM.Instance.UpdateUserInfo();
            }
            catch (Exception ex)
            {

            }
        }

        private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // While the pointer is over the window, losing focus does not hide it. The focus
                // flag is cleared only when the window actually hides, because the leave timers
                // here and in UserModelLayout test it.
                if (!UserVM.Instance.bLoginWinHover)
                {
                    base.Hide();
                    UserVM.Instance.bLoginWinFocus = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                UserVM.Instance.bLoginWinHover = true;
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Clearing the hover flag lets a later focus loss hide the window. Stopping and
                // restarting resets the 300 ms wait when the pointer leaves repeatedly.
                UserVM.Instance.bLoginWinHover = false;
                if (null != _mouseLeaveTimer)
                {
                    if (_mouseLeaveTimer.IsEnabled)
                    {
                        _mouseLeaveTimer.Stop();
                    }
                    _mouseLeaveTimer.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                _mouseLeaveTimer.Stop();
                // A popup opened by a click has bLoginWinFocus set, so it stays up after the
                // pointer leaves until it loses keyboard focus. A popup opened by hover hides here
                // unless the login button's hover flag is still set.
                if (!UserVM.Instance.bLoginBtnHover && !UserVM.Instance.bLoginWinFocus)
                {
                    base.Hide();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 退出登录
        /// </summary>
        private void LoginOutButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window hides before the confirmation box appears, and the box text depends
                // on whether the anchor is currently live.
                this.Hide();
                string msgText = CenterInfo.Instance.AnchorState.bAnchorStartLive
                    ? "退出登录后将无法继续开播，确定退出吗？"
                    : "退出登录后，您会有部分功能使用不了！";
                // ShowAsync takes a callback, and Logout runs only inside it when the user
                // confirms with ok true.
                Impl.ShowAsync(new MessageBoxOption
                {
                    MsgText = msgText,
                    OkContent = "确定退出",
                    act = (bool ok) =>
                    {
                        try
                        {
                            if (ok)
                            {
                                BelvaTra.Login.LoginService.Instance.Logout();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                });
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 充值按钮点击
        /// </summary>
        private void RechargeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Hide();
                DispatcherProxy.ShowToRecharge(UPWork.ShowRecharge.ShowType.Normal, UPWork.ShowRecharge.RechargeType.Recharge);
            }
            catch (Exception ex)
            {

            }
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue holds the new IsVisible value as a boxed bool, so parsing its text
                // gives true on show and false on hide. The IsEnabled checks avoid starting or
                // stopping the timer a second time.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (!_reqTimer.IsEnabled)
                    {
                        _reqTimer.Start();
                    }
                }
                else
                {
                    if (_reqTimer.IsEnabled)
                    {
                        _reqTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup is placed in screen coordinates next to the login button, so it is
                // hidden whenever the main window moves rather than being left behind.
                Window wnd = System.Windows.Application.Current.MainWindow as Window;
                if (null != wnd)
                {
                    wnd.LocationChanged += MainWnd_LocationChanged;
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // The window is hidden, not moved. The next open works out the position again from
                // the login button.
                if (this.IsVisible)
                {
                    this.Hide();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 个人中心按钮点击
        /// </summary>
        private void PersonalButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetWebTokenUri builds the page address. If it returns null or empty, nothing
                // opens. UseShellExecute hands the address to the system's default handler.
                string sUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri("https://i.portal.example/");
                if (!string.IsNullOrEmpty(sUrl))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = sUrl, UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
               
            }
        }

        /// <summary>
        /// 我的贵族按钮点击
        /// </summary>
        private void MyNobleButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This follows the same open-if-not-empty pattern as the personal center button,
                // but this handler does not hide the popup.
                string sUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri("https://i.portal.example/index.php?m=NobleSys");
                if (!string.IsNullOrEmpty(sUrl))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = sUrl, UseShellExecute = true });
                }
                
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 我的私信按钮点击
        /// </summary>
        private void MyMessageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ChatToUser chatToUser = new ChatToUser();
                chatToUser.lUid = 0; // 用户中心进去，私聊设置uid为0
                // The chat request is handled elsewhere by UIDispatcher. The popup hides only
                // after PostMessage returns, so a throw leaves it open.
                UIDispatcher.Instance.PostMessage(chatToUser);
                base.Hide();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 我要开播按钮点击
        /// </summary>
        private void IWantLiveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // In a PlatBossEmcee room the popup only hides. In any other room, all rooms are
                // exited before switching to the normal anchor view.
                if (ActivityWork.curRoomType != Zenterix.MsgBus.Model.RoomInfo.RoomType.PlatBossEmcee)
                {
                    //跳转到开播页
                    Zenterix.MsgBus.DispatcherProxy.ExitAllRoom(false, false);
                    Zenterix.MsgBus.DispatcherProxy.GoToAnchor(AnchorType.NormalAnchor);
                }
                
                base.Hide();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 修改签名按钮
        /// </summary>
        private void EditSignButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This opens the same page as clicking the signature text below.
                string sUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri("https://i.portal.example/?m=UserInfo");
                if (!string.IsNullOrEmpty(sUrl))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = sUrl, UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 个性签名跳转
        /// </summary>
        private void Sign_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string sUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri("https://i.portal.example/?m=UserInfo");
                if (!string.IsNullOrEmpty(sUrl))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = sUrl, UseShellExecute = true });
                }
                
            }
            catch (Exception ex)
            {

            }
        }

    }
}
