/*
 * Code-behind for a draggable popup bound to the object that TVViewModel.Instance() returns. It
 * offers two paths that both require login. One is a super-fan recharge, which builds a
 * ShowRecharge request from the view model's room id and game id and hands it back to the view
 * model. The other is a fan dialog: ToBeFansWnd is shown modally and owned by the video-play
 * window, and the view model acts only if the dialog is accepted. If the user is not logged in,
 * both paths start login and stop, so the user must click again afterwards. Close brings the main
 * window forward, and a help link opens a fixed web page.
 */
using BelvaTra;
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
    /// BarrageModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageModelWnd : Window
    {
        public BarrageModelWnd()
        {
            InitializeComponent();
            // No field is kept; every handler calls TVViewModel.Instance() again when it needs the
            // view model.
            DataContext = ViewModel.TVViewModel.Instance();
        }
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close runs first, then Activate puts the main window in front. An exception from
                // either call is swallowed.
                this.Close();

                //隐藏或显示最小化后从任务栏显示主界面
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                return;
            }
        }

        private void OnBecomeSuperFanClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Login is started with the top window from FXService and the handler returns.
                // Nothing is queued, so the recharge does not resume after login.
                if (FXService.Instance.bLogined == false)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                ShowRecharge showRecharge = new ShowRecharge();
                // Mode 5 asks the recharge view to show only the super-fan monthly card. Room pid
                // and game id come from the view model, so its current room decides what is
                // bought.
                showRecharge.iMode = 5; //只展示超级粉丝月卡充值
                showRecharge.lPid = TVViewModel.Instance().lRoomPid;
                showRecharge.iGameId = TVViewModel.Instance().iRoomGameId;
                TVViewModel.Instance().ToRecharge(showRecharge);
            }
            catch (Exception ex)
            {
            }
        }

        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                String url = @"https://help.streamhost.example/product/433";

                if (url.Length > 0)
                {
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

        /// <summary>
        /// Shared by ToBeFans_PreviewMouseLeftButtonUp and OnFansClick, so both controls behave
        /// identically. Any exception is swallowed.
        /// </summary>
        private void _toBeFans()
        {
            try
            {
                if (FXService.Instance.bLogined == false)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                //课金
                ViewModel.TVViewModel.Instance().BFansModel1Visible = true;

                // The dialog is owned by the video-play window, so it stays above that window, and
                // ShowDialog blocks until it closes.
                ToBeFansWnd wnd = new ToBeFansWnd();
                wnd.Owner = GetVideoPlayWindow();
                bool? ss = wnd.ShowDialog();

                // ToBeFansClick runs only when the dialog result is true. A false or null result,
                // such as closing without choosing, does nothing beyond the BFansModel1Visible
                // flag already set.
                if (ss != null && (bool)ss == true)
                {
                    if (ss == true)
                    {
                        ViewModel.TVViewModel.Instance().ToBeFansClick();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void ToBeFans_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _toBeFans();
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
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
        /// Returns FXService's top window when it is non-null and the call does not throw.
        /// Otherwise it falls back to the application's main window.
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
        private void OnFansClick(object sender, RoutedEventArgs e)
        {
            _toBeFans();
        }

        /// <summary>
        /// Same recharge request as OnBecomeSuperFanClick, but without a try block, so an exception
        /// here reaches the caller of the event.
        /// </summary>
        private void OnSFClick(object sender, RoutedEventArgs e)
        {
            if (FXService.Instance.bLogined == false)
            {
                BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                return;
            }

            ShowRecharge showRecharge = new ShowRecharge();
            showRecharge.iMode = 5; //只展示超级粉丝月卡充值
            showRecharge.lPid = TVViewModel.Instance().lRoomPid;
            showRecharge.iGameId = TVViewModel.Instance().iRoomGameId;
            TVViewModel.Instance().ToRecharge(showRecharge);
        }
    }
}
