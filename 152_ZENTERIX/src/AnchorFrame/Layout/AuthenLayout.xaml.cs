/*
 * Hosts the authentication web page in AuthBrowser and reports page events over the message bus.
 * On initialization it exposes an AuthenJsCallBack to page script and subscribes to the view
 * model's AuthRefreshEvent. Both Loaded and that event lead to RefreshAuthWeb, which ends the
 * WinINet session and then navigates to the URL the view model supplies. When script calls
 * AuthenFinished, AuthCallback throttles repeated calls and runs the view model's refresh command.
 * Errors are logged through TafLog or dropped, and none are rethrown.
 */
using System;
using Zenterix.AnchorFrame.ViewModel;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using static Zenterix.MessageBus.CommImpl;
using CommAgent = Zenterix.MessageBus.CommImpl;
using GalaSoft.MvvmLight.Threading;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Reflection;
using System.Windows.Threading;

namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// AuthenLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AuthenLayout
    {
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern Boolean InternetSetOption(IntPtr hInternet, Int32 dwOption, IntPtr lpBuffer, Int32 lpdwBufferLength);
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
        private AuthenJsCallBack AuthCallBack = new AuthenJsCallBack();
        /// <summary>
        /// Starts at construction time, so a script callback arriving within five seconds of the
        /// control being created is also dropped.
        /// </summary>
        private System.DateTime LastCallBackTime = System.DateTime.Now;

        public AuthenLayout()
        {
            this.InitializeComponent();

            this.UseLayoutRounding = true;
        }

        private void UserControl_Initialized(object sender, EventArgs e)
        {
            try
            {  
                if (AuthCallBack != null)
                {
                    AuthCallBack.EventAuthBack += AuthCallback;
                    // ObjectForScripting lets page script call AuthenFinished, and the WebBrowser
                    // needs that object to be COM-visible, which AuthenJsCallBack is.
                    AuthBrowser.ObjectForScripting = AuthCallBack;
                }
                AnchorViewModel.Instance().AuthRefreshEvent += new Action(AuthenLayout_AuthRefreshEvent);
            }
            catch (Exception)
            {

            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshAuthWeb();
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommAgent.Impl.PostMessage(log);
            }
        }

        private void AuthenLayout_AuthRefreshEvent()
        {
            try
            {
                // CheckBeginInvokeOnUI runs the refresh at once when already on the UI thread and
                // queues it there otherwise, so the page-view report can be posted before
                // navigation starts.
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    RefreshAuthWeb();
                }));
                ReportEvent report = new ReportEvent();
                report.sEventKey = "PageView/Anchor/VerifiedPage_A";
                CommAgent.Impl.PostMessage(report);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommAgent.Impl.PostMessage(log);
            }
        }

        private void RefreshAuthWeb()
        {
            try
            {
                // Passing a null handle makes the option apply process-wide, so each navigation
                // starts without the session cookies left by an earlier page.
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
                var sUrl = AnchorViewModel.Instance().GetAuthenWebUrl(); 
                // A null or empty URL leaves the current page in place, yet the URL is still
                // logged below. A malformed URL makes the Uri constructor throw, which the catch
                // logs.
                if (!string.IsNullOrEmpty(sUrl))
                {
                    AuthBrowser.Navigate(new Uri(sUrl));
                }
                CommAgent.Impl.PostMessage(new TafLog(sUrl));
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommAgent.Impl.PostMessage(log);
            }
        }

        private void AuthCallback()
        {
            try
            {
                //js对方法多次调用会不停触发，防止多次触发，设了限制
                if ((long)(System.DateTime.Now - LastCallBackTime).TotalMilliseconds <= 5000)
                {
                    // Rejected when at most 5000 ms have passed since the last accepted call. With
                    // one accepted at t, a call at t+3 s (3000 ms) is dropped and one at t+6 s
                    // passes. Dropped calls don't move LastCallBackTime, so repeated calls can't
                    // extend the window.
                    CommAgent.Impl.PostMessage(new TafLog("call back was abandoned"));
                    return;
                }
                LastCallBackTime = System.DateTime.Now;
                CommAgent.Impl.PostMessage(new TafLog(""));
                // Passes 0 as the command parameter. A null command is skipped, but the success
                // event below is still reported.
                AnchorViewModel.Instance().RefreshAuthenCommand?.Execute(0); 
                
                ReportEvent reportEvent = new ReportEvent();
                reportEvent.sEventKey = "PageView/Anchor/VerifiedPage_A/Success";
                CommAgent.Impl.PostMessage(reportEvent);
            }
            catch (Exception)
            {
                
            }
        }
        
        /// <summary>
        /// 不显示标准JS错误脚本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AuthBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            try
            {
                //防止报错
                FieldInfo fi = typeof(WebBrowser).GetField("_axIWebBrowser2",
                                   BindingFlags.Instance |BindingFlags.NonPublic);
                // Reaches the private ActiveX browser behind the WPF WebBrowser by reflection and
                // sets its Silent property, so script error dialogs are not shown. If the field is
                // missing or the browser isn't created yet, it returns.
                if (fi == null)
                    return;
                object browser = fi.GetValue(AuthBrowser);
                if (browser == null)
                    return;
                browser.GetType().InvokeMember("Silent",
                        BindingFlags.SetProperty,
                        null, browser, new object[] { true });
            }
            catch (Exception)
            {
                
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Reports the duration only when this control becomes hidden while the main window
                // stays visible, not when the whole window is hidden.
                if (!bool.Parse(e.NewValue.ToString()))
                {
                    var window = Application.Current.MainWindow;
                    if(window != null && window.IsVisible)
                    {
                        ReportEvent reportEvent = new ReportEvent();
                        reportEvent.sEventKey = "Duration/Anchor/VerifiedPage_A";
                        CommAgent.Impl.PostMessage(reportEvent);
                    }                
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
