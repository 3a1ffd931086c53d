/*
 * Runs a window bound to the shared TVViewModel singleton that offers fan, super-fan and subscribe
 * actions. The fan and super-fan actions first check vm.IsLogin; when the user is not logged in
 * they post a ReqLoginWnd message through CommImpl and stop there. Joining as a fan goes through a
 * modal ToBeFansWnd, and vm.ToBeFansClick runs only when that dialog returns true. Subscribing
 * calls vm.ReqSubscribe and posts a click report. Child windows are owned by the CenterInfo tool
 * window when one exists, otherwise by the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Utility.DebugInfo;
using Zenterix.MessageBus;

using Zenterix.WatchFrame.TVView.ViewModel;

namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// GiftModelWnd.xaml 的交互逻辑
    /// </summary>
	public partial class GiftModelWnd : Window
	{

        /// <summary>
        /// Same instance as TVViewModel.Instance(), so state changed through it is seen by every
        /// other window bound to that singleton.
        /// </summary>
        private TVViewModel vm;

        public GiftModelWnd()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            this.DataContext = vm;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                // The main window is activated after this one closes so that focus returns to it.
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Opens a fixed web page through Process.Start. A failure to launch is swallowed.
                string url = "https://blog.example/product/131";
                if (url.Length > 0)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url));
                }
            }
            catch (Exception)
            {
            }
        }

        private void TextBlock_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // When the user is not logged in, a login window is requested over the message bus
                // and the fan dialog is never opened.
                if (!vm.IsLogin)
                {
                    CmdLogin.ReqLoginWnd msg = new CmdLogin.ReqLoginWnd();
                    CommImpl.Impl.PostMessage(msg);
                    return;
                }

                vm.BFansModel1Visible = true;
                ToBeFansWnd toBeFansWnd = new ToBeFansWnd();
                toBeFansWnd.Owner = GetVideoPlayWindow();
                // ShowDialog blocks until ToBeFansWnd closes. Only its sure button sets
                // DialogResult to true; its close button sets it to false.
                bool? result = toBeFansWnd.ShowDialog();
                if (result != null && result == true)
                {
                    vm.ToBeFansClick();
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnBecomeSuperFanClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!vm.IsLogin)
                {
                    CmdLogin.ReqLoginWnd msg = new CmdLogin.ReqLoginWnd();
                    CommImpl.Impl.PostMessage(msg);
                    return;
                }
                try
                {
                    // The super-fan window is requested through a posted message rather than
                    // created here.
                    CmdWin.ShowOpenSuperFansWnd msg = new CmdWin.ShowOpenSuperFansWnd();
                    CommImpl.Impl.PostMessage(msg);
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the tool window from the CenterInfo singleton when it is non-null. Otherwise it
        /// returns the main window, which is also the result when reading the tool window throws.
        /// </summary>
        public  Window GetVideoPlayWindow()
        {
            try
            {
                Window wnd = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (wnd != null)
                {
                    return wnd;
                }
            }
            catch (Exception)
            {
            }
          
            return Application.Current.MainWindow;
        }

        private void TextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the user is not subscribed, this sends the subscribe request and posts a
                // click report keyed "live/uptv/follow". If already subscribed, it only shows a
                // toast, which closes itself after about two seconds.
                if (vm.bIsSubscribe == false)
                {
                    vm.ReqSubscribe(false);
                    CmdReport.ClickEvent msg =  new CmdReport.ClickEvent();
                    msg.sEventKey = "live/uptv/follow";
                    CommImpl.Impl.PostMessage(msg);
                }
                else
                {
                    ToastWnd toast = new ToastWnd();
                    toast.ShowToastWindow("订阅成功！");

                }
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
        }
    }
}
