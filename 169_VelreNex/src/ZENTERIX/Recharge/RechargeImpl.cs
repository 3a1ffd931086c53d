/*
 * Opens the recharge-related windows on request. Through CreateInstance, the singleton
 * RechargeImpl registers an async UIDispatcher handler for ShowRecharge and a local-comm handler
 * that posts a ShowRecharge. OnCallShowRecharge requires a logged-in user and, by the message
 * mode, opens a RechargeWnd, a NobleWnd, the GuardWindow or a modal OpenSuperFansWnd. Each window
 * is owned by CenterInfo.toolWindow when set, otherwise by the application's main window, and the
 * three tracked windows clear their field when closed. WebViewAdapter separately wraps either an
 * IE WebBrowser or a WebViewWindow behind one add-and-navigate interface.
 */
using System;
using System.Windows;
using System.Windows.Markup;

using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using System.Windows.Controls;
using BelvaTra.Kit;


using System.Windows.Threading;
using BelvaTra.Log;
using BelvaTra.Dispatcher;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.UILibrary;
using BelvaTra.FloatCtrl;
using BelvaTra.WebViewCtrl;

using Zenterix.Recharge.Gold;
using Zenterix.Recharge.Noble;
using Zenterix.Recharge.Guard;

namespace Zenterix.Recharge
{
    class RechargeImpl
    {
        /// <summary>
        /// Lazy builds the single instance on first access, thread-safe by default.
        /// </summary>
        public static RechargeImpl Instance { get { return lazy.Value; } }
        private static readonly Lazy<RechargeImpl> lazy = new Lazy<RechargeImpl>(() => new RechargeImpl());

        /// <summary>
        /// Until this is called no handler is registered, so ShowRecharge messages are not answered
        /// by this class.
        /// </summary>
        public static void CreateInstance()
        {
            Instance.InitActions();
        }
        
        public RechargeImpl()
        {
        }

        private void InitActions()
        {
            UIDispatcher.Instance.RegisterAsync(typeof(ShowRecharge).ToString(), OnCallShowRecharge);
            // The login popup of the title bar (030) asks for the recharge window this way.
            global::MsgBus.LocalCommImpl.Instance().Register(global::MsgBus.LocalCommDefine.kOpenRechargeWin, (type, obj) => UIDispatcher.Instance.PostMessage(new ShowRecharge()));
        }

        private void ShowOpenSuperFansWnd()
        {
            try
            {
                // The window is built on the UI thread, since WPF windows belong to the thread
                // that creates them. The async call keeps the caller from waiting while ShowDialog
                // blocks.
                DispatcherHelper.InvokeOnUIAsync(new Action(() =>
                {
                    try
                    {
                        var centerInfo = CenterInfo.Instance;

                        // Unlike the other windows this one is not kept in a field, so each
                        // request opens a new modal dialog.
                        var window = new SuperFans.OpenSuperFansWnd();
                        if (CenterInfo.Instance.toolWindow != null)
                        {
                            window.Owner = CenterInfo.Instance.toolWindow;
                        }
                        else
                            window.Owner = (System.Windows.Window)System.Windows.Application.Current.MainWindow;

                        // Initialize must come before ShowDialog, because the window builds its
                        // URL from these ids when it loads.
                        window.Initialize(centerInfo.lRoomPid, centerInfo.lRoomTid, centerInfo.lRoomSid, centerInfo.iRoomGameID);
                        window.ShowDialog();
                    }
                    catch
                    {
                    }
                }));
            }
            catch
            {
            }
        }
        void OnCallShowRecharge(object obj)
        {
            // A message of any other type becomes null and is ignored.
            ShowRecharge info = obj as ShowRecharge;
            try
            {
                if (info != null)
                {
                    // If the user is not logged in, the login flow starts with no owner window and
                    // this request ends without opening anything.
                    if (CenterInfo.Instance.UserInfo.bLogined == false)
                    {
                        LoginService.Instance.Login((System.Windows.Window)null);
                        return;
                    }

                    switch (info.iMode)
                    {
                        case ShowRecharge.ShowType.SHOW_RECHARGE:
                            {
                                // Only one recharge window is kept: an open one is closed and
                                // replaced, so the new one starts with the new type.
                                if (_rechargeWnd != null) { _rechargeWnd.Close(); _rechargeWnd = null; }

                                _rechargeWnd = new RechargeWnd();

                                _rechargeWnd.RechargeWndType = (int)info.iType;
                                if (CenterInfo.Instance.toolWindow != null)
                                {
                                    _rechargeWnd.Owner = CenterInfo.Instance.toolWindow;
                                }
                                else
                                    _rechargeWnd.Owner = (System.Windows.Window)System.Windows.Application.Current.MainWindow;

                                // Clearing the field on close lets the next request create a fresh
                                // window instead of closing a closed one.
                                _rechargeWnd.Closed += delegate (object s, System.EventArgs e)
                                {
                                    try
                                    {
                                        _rechargeWnd = null;
                                    }
                                    catch
                                    {
                                    }
                                };
                                _rechargeWnd.Show();
                                break;
                            }
                        case ShowRecharge.ShowType.SHOW_NOBLE:
                            {
                                // Same replace-on-request rule as the recharge window.
                                if (_noblewnd != null) { _noblewnd.Close(); _noblewnd = null; }

                                _noblewnd = new NobleWnd();

                                if (CenterInfo.Instance.toolWindow != null)
                                {
                                    _noblewnd.Owner = CenterInfo.Instance.toolWindow;
                                }
                                else
                                    _noblewnd.Owner = (System.Windows.Window)System.Windows.Application.Current.MainWindow;

                                _noblewnd.Closed += delegate (object s, System.EventArgs e)
                                {
                                    try
                                    {
                                        _noblewnd = null;
                                    }
                                    catch
                                    {
                                    }
                                };
                                _noblewnd.Show();
                                break;
                            }
                        case ShowRecharge.ShowType.SHOW_GUARD:
                            {
                                showGuardWnd();
                                break;
                            }
                        // Any other mode falls through to default and does nothing.
                        case ShowRecharge.ShowType.SHOW_OPEN_SUPERFANS:
                            ShowOpenSuperFansWnd();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The guard window, unlike the others, can be reused. A visible one gets the new URL,
        /// while a hidden one is closed first and its Closed handler clears _guardwnd.
        /// </summary>
        private void showGuardWnd()
        {
            try
            {
                var centerInfo = CenterInfo.Instance;
                // Both the test and production page URLs carry only the room's presenter uid.
                if (Config.Impl.IsInTestEnvironment())
                {
                    _baseGuardUrl = string.Format(@"https://test-hd.live-portal.example/h5/guard-202211/test/index.html?source=pc_exe&uid={0}",
                                centerInfo.lRoomPid);
                }
                else
                {
                    _baseGuardUrl = string.Format(@"https://hd.live-portal.example/h5/guard-202211/index.html?source=pc_exe&uid={0}",
                                centerInfo.lRoomPid);
                }

                String sUrlRequest = centerInfo.GetWebtokenUri(_baseGuardUrl); ;

                // Only a hidden window is closed; a visible one is navigated again by ShowUrl.
                if (_guardwnd != null && !_guardwnd.IsVisible)
                {
                    try
                    {
                        _guardwnd.CloseWebViewerWin();
                    }
                    catch
                    {
                    }
                }

                // A new window is made only when none is tracked, using the same owner rule as the
                // other windows.
                if (_guardwnd == null)
                {
                    _guardwnd = new GuardWindow();

                    if (CenterInfo.Instance.toolWindow != null)
                    {
                        _guardwnd.Owner = CenterInfo.Instance.toolWindow;
                    }
                    else
                        _guardwnd.Owner = (System.Windows.Window)System.Windows.Application.Current.MainWindow;

                    _guardwnd.Closed += delegate (Object s, EventArgs e)
                    {
                        try
                        {
                            _guardwnd = null;
                        }
                        catch
                        {

                        }
                    };
                }

                if (_guardwnd != null)
                {
                    // There is no fallback to _baseGuardUrl here. If sUrlRequest is empty, ShowUrl
                    // shows the window but does not navigate.
                    _guardwnd.ShowUrl(sUrlRequest);
                }
            }
            catch (Exception ex)
            {

            }
        }

        RechargeWnd _rechargeWnd = null;
        NobleWnd _noblewnd = null;
        GuardWindow _guardwnd = null;
        /// <summary>
        /// Holds the last guard page URL built by showGuardWnd.
        /// </summary>
        private string _baseGuardUrl { get; set; } = "";
    }

    /// <summary>
    /// Hides the choice between an IE WebBrowser and a WebViewWindow. The constructor creates one
    /// of them and records which in bUseIE, and the other methods act on that one.
    /// </summary>
    public class WebViewAdapter
    {
        public WebViewAdapter(bool bIEPriority)
        {
            try
            {
                if (bIEPriority)
                {
                    ieWebView = new System.Windows.Controls.WebBrowser();
                }
                else
                {
                    chromeWebView = new WebViewWindow();
                }
                bUseIE = bIEPriority;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the created control to gdParent; nothing is added if it was not created.
        /// </summary>
        public void AddGridParrent(System.Windows.Controls.Grid gdParent)
        {
            try
            {
                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        gdParent.Children.Add(ieWebView);
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        gdParent.Children.Add(chromeWebView);
                    }
                }
            }
            catch
            {

            }
        }

        public void NavigateUrl(string sUrl)
        {
            try
            {
                // Null or empty URLs are ignored.
                if (string.IsNullOrEmpty(sUrl))
                {
                    return;
                }

                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        // The IE control needs a Uri, so a string that is not an absolute URI
                        // throws here and the error is ignored.
                        ieWebView.Navigate(new Uri(sUrl));
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        chromeWebView.Navigate(sUrl);
                    }
                }
            }
            catch
            {

            }
        }

        WebViewWindow chromeWebView;
        System.Windows.Controls.WebBrowser ieWebView;
        bool bUseIE;
    }
}
