/*
 * Code-behind for a draggable popup bound to the object that TVViewModel.Instance() returns. It
 * offers subscription, a fan dialog and a super-fan recharge. Subscribing goes through the view
 * model's ReqSubscribe when bIsSubscribe is false; otherwise only a success toast is shown. The
 * fan and recharge paths require login: without it, they start login and return. The fan dialog is
 * owned by the video-play window from GetVideoPlayWindow, and the view model acts only on an
 * accepted result. Close brings the main window forward, and a help link opens a fixed web page.
 */
using BelvaTra;
using BelvaTra.Report;
using VelreNex.WelriVo;
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// GiftModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class GiftModelWnd : Window
    {
        public GiftModelWnd()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;
        }

        /// <summary>
        /// Set once in the constructor to the same object used as the DataContext. The subscribe
        /// and fan handlers act on it.
        /// </summary>
        ViewModel.TVViewModel vm;

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close runs before Activate so the main window ends up in front. An exception
                // from either call is swallowed.
                this.Close();

                //隐藏或显示最小化后从任务栏显示主界面
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                return;
            }
        }

        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                String url = @"https://help.streamhost.example/product/433";

                if (url.Length > 0)
                {
                    // UseShellExecute = true makes the shell open the address with its default
                    // handler.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = url,
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        private void TextBlock_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Without login, login is started against FXService's top window and the click
                // ends. The user must click again once logged in.
                if (FXService.Instance.bLogined == false)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                //课金
                vm.BFansModel1Visible = true;

                ToBeFansWnd wnd = new ToBeFansWnd();
                wnd.Owner = GetVideoPlayWindow();
                // ShowDialog blocks until ToBeFansWnd closes. A true result calls ToBeFansClick,
                // while false or null leaves only BFansModel1Visible set.
                bool? ss = wnd.ShowDialog();

                if (ss != null && (bool)ss == true)
                {
                    if (ss == true)
                    {
                        vm.ToBeFansClick();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void OnBecomeSuperFanClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (FXService.Instance.bLogined == false)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                // The inner catch swallows recharge failures on its own, so the outer catch only
                // sees errors from the login check.
                try
                {
                    ShowRecharge showRecharge = new ShowRecharge();
                    // Mode 5 asks the recharge view to show only the super-fan monthly card. The
                    // room pid and game id come from the view model.
                    showRecharge.iMode = 5; //只展示超级粉丝月卡充值
                    showRecharge.lPid = TVViewModel.Instance().lRoomPid;
                    showRecharge.iGameId = TVViewModel.Instance().iRoomGameId;
                    TVViewModel.Instance().ToRecharge(showRecharge);
                }
                catch { }

            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down; this check guards it.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }
        /// <summary>
        /// Returns FXService's top window if it is non-null and the call does not throw. Otherwise
        /// it returns the application's main window.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window fxw = BelvaTra.FXService.Instance.GetTopWnd();
                if (fxw != null)
                    return fxw;
            }
            catch (Exception ex)
            {
            }

            return Application.Current.MainWindow;
        }

        private void TextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unsubscribed: a subscribe request is sent with false as its argument, then the
                // click is reported. Already subscribed: no request is sent and only a success
                // toast is shown.
                if (vm.bIsSubscribe == false)
                {
                    vm.ReqSubscribe(false);

                    WelriTo.ReportEvent("Click/live/uptv/follow", "");
                }
                else
                {
                    ToastWnd sttWnd = new ToastWnd();
                    sttWnd.ShowToastWindow("订阅成功！");
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
