/*
 * Code-behind for a window bound to the shared TVViewModel that offers fan and super-fan actions.
 * Each action first checks IsLogin; when the user is not logged in, it posts a ReqLoginWnd message
 * and stops. Joining as a fan goes through _toBeFans, which opens ToBeFansWnd as a modal dialog
 * owned by the video window and calls ToBeFansClick only when the dialog returns true. The
 * super-fan actions post bus messages instead. Closing returns focus to the main window, and
 * dragging with the left button moves the window.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdReport;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// BarrageModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageModelWnd : Window
    {
        public BarrageModelWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                Zenterix.Utility.DebugInfo.DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Once login is confirmed, posts ShowOpenSuperFansWnd over the bus rather than opening a
        /// window here.
        /// </summary>
        private void OnBecomeSuperFanClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!TVViewModel.Instance().IsLogin)
                {
                    ReqLoginWnd req = new ReqLoginWnd();
                    Impl.PostMessage(req);
                    return;
                }
                try
                {
                    CmdWin.ShowOpenSuperFansWnd r = new CmdWin.ShowOpenSuperFansWnd();
                    Impl.PostMessage(r);
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://blog.product.example/product/131";
                if (url != "")
                {

                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(url);
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shared by ToBeFans_PreviewMouseLeftButtonUp and OnFansClick, so both entry points apply
        /// the same login check and dialog flow.
        /// </summary>
        private void _toBeFans()
        {
            try
            {

                if (!TVViewModel.Instance().IsLogin)
                {
                    ReqLoginWnd req = new ReqLoginWnd();
                    Impl.PostMessage(req);
                    return;
                }
                // Set on the shared view model before ShowDialog, so the flag is already true
                // while ToBeFansWnd is open.
                TVViewModel.Instance().BFansModel1Visible = true;
                ToBeFansWnd tobeFansWnd = new ToBeFansWnd();
                tobeFansWnd.Owner = GetVideoPlayWindow();
                // ShowDialog blocks until the dialog closes. A null or false result skips
                // ToBeFansClick.
                bool? ok = tobeFansWnd.ShowDialog();
                if (ok != null && (bool)ok)
                {
                    if (ok == true)
                    {
                        TVViewModel.Instance().ToBeFansClick();
                    }
                }
            }
            catch (System.Exception ex)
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
                    DragMove();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// 得到视频播放窗口
        /// </summary>
        /// <returns></returns>
        public Window GetVideoPlayWindow()
        {
            // Prefers the tool window held by CenterInfo; if that is null or reading it throws,
            // the main window becomes the owner.
            try
            {
                Window toolWnd = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (toolWnd != null)
                    return toolWnd;
            }
            catch (System.Exception ex)
            {
            }
            return Application.Current.MainWindow;

        }

        private void OnFansClick(object sender, RoutedEventArgs e)
        {
            _toBeFans();
        }

        /// <summary>
        /// Posts ToBuySuperFans with no payload on the local bus. This is a different route from
        /// OnBecomeSuperFanClick, which posts ShowOpenSuperFansWnd on the main bus.
        /// </summary>
        private void OnSFClick(object sender, RoutedEventArgs e)
        {
            if (!TVViewModel.Instance().IsLogin)
            {
                ReqLoginWnd req = new ReqLoginWnd();
                Impl.PostMessage(req);
                return;
            }
            global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.ToBuySuperFans, null);
        }
    }
}
