/*
 * Hosts a web view inside a separate borderless window and mirrors it into this page through a
 * SyncChildWindowCtrl. The web view element comes from a plugin's bus data. Visibility changes
 * drive its lifecycle: the first show creates it, a show after destruction reopens the last
 * address, and hiding starts a 30-second countdown that destroys it. Every load (navigate,
 * refresh, reopen, crash) hides the synced control first. Delayed tasks then either reveal it or
 * set HomePageVM.iWebSiteCenterState to 1 as an error or timeout state. Messages reach the page as
 * JSON strings through CallH5Sdk, and short-video requests are held until loading ends.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using AD;
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using Zenterix.HomePageEx2.ViewModel;
using ObroLia;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;

namespace Zenterix.HomePageEx2.View.WebSite
{
    /// <summary>
    /// WebsitePage.xaml 的交互逻辑
    /// </summary>
    public partial class WebsitePage : UserControl
    {
        #region 变量

        /// <summary>
        /// Window that holds the web view element as its content. It is created with no border, no
        /// taskbar entry and no activation on show, and is placed far off-screen at 30000,30000.
        /// </summary>
        private Window _webViewWindow;
        /// <summary>
        /// Native handle of the web view window, read in the page's Loaded handler after the window
        /// has been shown.
        /// </summary>
        private IntPtr _webViewWnd = IntPtr.Zero;
        //webview管理者
        private CefElementInterface _cefElement;
        //WebView对象
        private FrameworkElement _webview;
        //是否已加载webview
        private bool _load = false;
        //是否已销毁
        private bool _destroy = false;
        private Grid _mainGrid;
        //当前地址
        private string _curAddres = "";
        /// <summary>
        /// Control added to PageGrid and given the web view window in CreateWebview. Its Visibility
        /// acts as the "content revealed" flag that every delayed reveal and timeout task checks.
        /// </summary>
        private SyncChildWindowCtrl _webViewSyncCtrl;

        //需要加载的地址
        private string _willLoadUrls = "";

        //打开参数
        private string _parames = "";

        /// <summary>
        /// Skin type in effect when URL parameters were last pushed. OnCrash compares it with the
        /// current skin to decide whether to push them again.
        /// </summary>
        private int _lastSkinType;

        //打开开始时间
        private DateTime _loadFirst;

        /// <summary>
        /// Created lazily on the first countdown with a 30-second interval. It repeats until
        /// StopDestoryCountDown stops it.
        /// </summary>
        private DispatcherTimer _destroyTimer;
        /// <summary>
        /// Environment.TickCount64 at the last destruction. ReOpenUrl uses it to wait out a reopen
        /// that comes less than 500 ms later.
        /// </summary>
        private long _destroyTick = 0;
        //预加载标识
        private bool _preLoad = false;

        //是否正在加载中
        private bool _loading = false;
        /// <summary>
        /// Short-video request waiting for the current load to finish. OnLoadStateChange sends and
        /// clears it when loading reports false.
        /// </summary>
        private RetMiniProgram _willPlayShortVideo = null;
        /// <summary>
        /// Generation counter for Navigate's delayed reveal tasks. Each call increments it and
        /// hands the new value to its task.
        /// </summary>
        public ulong _curCountId = 0;

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public WebsitePage()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against the shared HomePageVM singleton.
            this.DataContext = HomePageVM.Instance;
            _webViewWindow = new Window();
            _webViewWindow.Background = Brushes.Black;
            _webViewWindow.ShowActivated = false;
            _webViewWindow.WindowStyle = WindowStyle.None;
            _webViewWindow.ResizeMode = ResizeMode.NoResize;
            _webViewWindow.ShowInTaskbar = false;

            // The window size is the main window's size multiplied by the DPI factor from
            // DPIHelper. For example, a width of 1000 at factor 1.5 gives 1500.
            var mainWin = BelvaTra.FXService.Instance.GetMainWnd();
            double rDpi = DPIHelper.GetDpiFromVisual(mainWin);
            _webViewWindow.Width = mainWin.Width * rDpi;
            _webViewWindow.Height = mainWin.Height * rDpi;
            _webViewWindow.Left = 30000;
            _webViewWindow.Top = 30000;
            // Manual startup keeps the off-screen Left/Top instead of letting WPF center the
            // window.
            _webViewWindow.WindowStartupLocation = WindowStartupLocation.Manual;
            _webViewWindow.Loaded += _webViewWindow_Loaded;
            // This handler is the entry point of the web view lifecycle: it creates, reopens or
            // schedules destruction.
            IsVisibleChanged += MiniWebsitePage_IsVisibleChanged;
            Loaded += MiniWebsitePage_Loaded;

            // The sync control is added in code, so it exists before any visibility change can
            // reach CreateWebview.
            _webViewSyncCtrl = new SyncChildWindowCtrl();
            PageGrid.Children.Add(_webViewSyncCtrl);
        }

        /// <summary>
        /// 开始销毁倒计时
        /// </summary>
        private void StartDestoryCountDown()
        {
            try
            {
                // Stopping first means Start always begins a full 30-second interval, even if a
                // countdown was already running.
                StopDestoryCountDown();
                if (_destroyTimer == null)
                {
                    _destroyTimer = new DispatcherTimer();
                    _destroyTimer.Tick += DestoryTimeOut;
                    _destroyTimer.Interval = TimeSpan.FromSeconds(30);
                }
                _destroyTimer.Start();
            }
            catch
            {
                // ignored
            }
        }

        private void DestoryTimeOut(object sender, EventArgs e)
        {
            try
            {
                // A preloaded page stays alive while the view model reports the page visible. The
                // timer is not stopped here, so the check repeats every 30 seconds.
                if (_preLoad && HomePageVM.Instance.bPageVisible)
                {
                    return;
                }
                // Only a created, still-live view is destroyed. The tick is recorded so a quick
                // reopen can delay its navigation.
                if (_load && !_destroy)
                {
                    _cefElement?.Destroy();
                    _destroyTick = Environment.TickCount64;
                }
                // _destroy is set even when nothing was loaded, and the timer is stopped so the
                // tick fires once per countdown.
                _destroy = true;
                _firstShow = true;
                StopDestoryCountDown();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// 停止销毁倒计时
        /// </summary>
        private void StopDestoryCountDown()
        {
            if (_destroyTimer == null)
            {
                return;
            }
            try
            {
                if (_destroyTimer.IsEnabled)
                {
                    _destroyTimer.Stop();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Showing attaches the main-window key handlers and hiding detaches them, so arrow keys
        /// are only intercepted while the page is visible.
        /// </summary>
        public void MiniWebsitePage_IsVisibleChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            try {
                LogHelper.LogInfo($"{_load}");
                if ((bool)e.NewValue)
                {
                    Application.Current.MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
                    Application.Current.MainWindow.PreviewKeyUp += MainWindow_PreviewKeyUp;
                    StopDestoryCountDown();
                    // The first show creates the web view, and a show after destruction reopens
                    // it. Both return early, so no visibilityChange message or guide is sent on
                    // those paths.
                    if (!_load) {
                        CreateWebview();
                        return;
                    } else {
                        if (_destroy)
                        {
                            ReOpenUrl();
                            return;
                        }
                    }
                }
                else
                {
                    Application.Current.MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                    Application.Current.MainWindow.PreviewKeyUp -= MainWindow_PreviewKeyUp;
                    // Hiding a live view starts the destroy countdown. A later show within 30
                    // seconds stops it again.
                    if (_load && !_destroy)
                    {
                        StartDestoryCountDown();
                    }
                }
                // A live view is told its new state. On becoming visible, the short-video guide
                // check runs one second later on the UI thread.
                if (_load && !_destroy)
                {
                    string curInfo = "";
                    if ((bool)e.NewValue)
                    {
                        curInfo = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                        _cefElement?.CallH5Sdk("visibilityChange", curInfo);
                        BelvaTra.UI.Helper.InvokeOnUIAsync(async () => {
                            try
                            {
                                await Task.Delay(1000);
                                ShowGuide();
                            }
                            catch 
                            {
                                // ignored
                            }
                        });
                    }
                    else
                    {
                        curInfo = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                        _cefElement?.CallH5Sdk("visibilityChange", curInfo);
                    }
                }

                // On hide, the page content is cleaned unless the mode is still DATA_WEBSITE while
                // the main window itself is hidden. For example, website mode with the main window
                // not visible skips the clean.
                if (!(bool)e.NewValue)
                {
                    if (HomePageVM.Instance.eDataMode != HomePageVM.DataMode.DATA_WEBSITE || Application.Current.MainWindow.IsVisible)
                    {
                        CleanWebsite();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down are forwarded to the web view only while the current address contains
            // the short-video play URL. Marking them handled keeps WPF from acting on them too.
            if (IsShortVideoAddress())
            {
                if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    uint modifier = 0;
                    if (e.IsRepeat)
                    {
                        // A fixed flag bit is added to the modifiers when the key event is an
                        // auto-repeat.
                        modifier |= 16384u;
                    }
                    _cefElement?.SendKeyDownEvent(KeyInterop.VirtualKeyFromKey(e.Key), modifier, false);
                    e.Handled = true;
                }
            }
        }

        private void MainWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (IsShortVideoAddress())
            {
                if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    uint modifier = 0;
                    if (e.IsRepeat)
                    {
                        modifier |= 16384u;
                    }
                    _cefElement?.SendKeyUpEvent(KeyInterop.VirtualKeyFromKey(e.Key), modifier, false);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The state sent is taken from the view model's data mode, not from this control's own
        /// IsVisible.
        /// </summary>
        private void RefreshVisible()
        {
            try
            {
                string curInfo = "";
                if (HomePageVM.Instance.eDataMode == HomePageVM.DataMode.DATA_WEBSITE)
                {
                    LogHelper.LogInfo("CallH5Sdk visible");
                    curInfo = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                    _cefElement?.CallH5Sdk("visibilityChange", curInfo);
                }
                else
                {
                    LogHelper.LogInfo("CallH5Sdk hidden");
                    curInfo = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                    _cefElement?.CallH5Sdk("visibilityChange", curInfo);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Sends the page a "clean" command with an ok status. The page handles the rest.
        /// </summary>
        public void CleanWebsite()
        {
            try
            {
                LogHelper.LogInfo("CallH5Sdk CleanWebsite");
                //清空网页
                string curInfo = "{\"status\" : \"ok\", \"err_code\" : 0}";
                _cefElement?.CallH5Sdk("clean", curInfo);
            }
            catch
            {
                // ignored
            }
        }

        private void ReOpenUrl()
        {
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(async () =>
            {
                try
                {
                    // _destroy is checked again because this runs queued on the UI thread, and
                    // another path may already have reopened the view.
                    if (_destroy)
                    {
                        //如果销毁时间少于500ms 后延迟0.5秒
                        if (Environment.TickCount64 - _destroyTick < 500) 
                        {
                            await Task.Delay(500);
                        }
                        // The view reopens at the last address reported by the page (_curAddres),
                        // not at the pending _willLoadUrls.
                        _cefElement.Navigate(_curAddres, "", true);
                        // The error state is reset and the content hidden. The 5-second task flags
                        // a timeout only if the content is still hidden and no load-state callback
                        // has yet cleared _pageFirstLoad.
                        HomePageVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"Visibility.Hidden 2");
                        DelayTaskHelp.Instance.AddTask(5000, o => {
                            BelvaTra.UI.Helper.InvokeOnUI(() => {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad) {
                                    HomePageVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError($"page loging time out");
                                }
                            });
                        }, null);

                        // Cleared only after navigation has been issued. An exception above leaves
                        // _destroy true, so the next show tries again.
                        _destroy = false;
                    }
                }
                catch (Exception ew)
                {
                    LogHelper.LogError(ew.Message);
                }
            });
        }

        private void CreateWebview()
        {
            try
            {
                // An element that already exists is never replaced. A second call only logs and
                // returns.
                if (_cefElement != null)
                {
                    LogHelper.LogError($"reCreateWebview");
                    return;
                }

                // _load is set before the plugin lookup, so it stays true even when no element is
                // obtained.
                _load = true;
                // The plugin fills the "CreateWebView" entry of this dictionary. A false return or
                // a null entry leaves _cefElement null.
                var data = new Dictionary<string, object>();
                data["CreateWebView"] = null;
                if (PluginService.Instance.GetBusData("Zenterix.AppletLiveProxy.dll", data))
                {
                    if (data["CreateWebView"] != null)
                    {
                        _cefElement = data["CreateWebView"] as CefElementInterface;
                    }
                    // Returning here also skips the sync-control setup and the timeout task below.
                    if (_cefElement == null)
                    {
                        return;
                    }

                    _webview = _cefElement.GetFrameworkElement();
                    // The web view element becomes the content of the off-screen window, which the
                    // sync control then shows within the page.
                    _webViewWindow.Content = _webview;

                    // All page callbacks are registered before the first navigation, so the first
                    // load's state changes and errors are not missed.
                    _cefElement.SetOnLoadingError(OnWebsitLoadError);
                    _cefElement.SetOnUrlsChange(OnWebsitUrlsChange);
                    _cefElement.SetOnCrash(OnCrash);
                    _cefElement.SetOnWebsiteActive(OnWebsiteActive);

                    _cefElement.SetOnLoadStateChange(OnLoadStateChange);
                    _cefElement.SetOnWebsiteCreated(OnWebsiteCreated);
                    _cefElement.SetOnWebsiteNotice(OnWebsiteNotice);

                    // Loads an address that Navigate or RefreshPageAsync stored before the element
                    // existed.
                    if (!string.IsNullOrEmpty(_willLoadUrls))
                    {
                        _cefElement.Navigate(_willLoadUrls, _parames, true);
                    }
                }

                _webViewSyncCtrl.SetWindow(_webViewWindow, false, true, false, FXService.Instance.GetTopWnd());

                _webViewSyncCtrl.SetUseShowHideWnd(false);
                // Content stays hidden until a load-state reveal. If it is still hidden after 25
                // seconds, with no load-state callback received, the error state 1 is set.
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                LogHelper.LogInfo($"Visibility.Hidden 1");
                DelayTaskHelp.Instance.AddTask(25000, o =>
                {
                    BelvaTra.UI.Helper.InvokeOnUI(() =>
                    {
                        if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad)
                        {
                            HomePageVM.Instance.iWebSiteCenterState = 1;
                            LogHelper.LogError($"page loging time out");
                        }
                    });
                }, null);

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnWebsiteNotice(string command, string exts)
        {
            try
            {
                // The command is matched case-insensitively. Any other command is ignored.
                if (string.Compare(command, "refreshVisableState", true) == 0)
                {
                    RefreshVisible();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MiniWebsitePage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                // The window is shown while still off-screen, so its native handle exists.
                // WindowInteropHelper.Handle is zero before that.
                _webViewWindow.Show();
                WindowInteropHelper helper = new WindowInteropHelper(_webViewWindow);

                _webViewWnd = helper.Handle;

            }
            catch
            {
                // ignored
            }
        }

        private void _webViewWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private bool _needForceRefresh = false;

        /// <summary>
        /// Only raises a flag. The width nudge it asks for happens at the next reveal through
        /// RefreshWebsiteDpi.
        /// </summary>
        private void OnWebsiteCreated(IntPtr winHwnd)
        {
            try
            {
                _needForceRefresh = true;
                LogHelper.LogInfo($"OnWebsiteCreated {winHwnd}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        private void RefreshWebsiteDpi()
        {
            // Adding and removing one unit of width produces two size changes on the host window.
            // The flag limits this to once per website-created notification.
            if (_needForceRefresh)
            {
                _webViewWindow.Width += 1;
                _webViewWindow.Width -= 1;
                _needForceRefresh = false;
            }
        }

        private bool _pageFirstLoad = true;
        private void OnLoadStateChange(bool bLoading)
        {
            LogHelper.LogInfo($"_webViewSyncCtrl.OnLoadStateChange:{bLoading}");
            try
            {
                _loading = bLoading;
                // Only the first load-state callback schedules this 3-second reveal. Clearing
                // _pageFirstLoad also disarms every pending timeout task, since those require it
                // to be true.
                if (_pageFirstLoad) {
                    _pageFirstLoad = false;
                    DelayTaskHelp.Instance.AddTask(3000, o => {
                        BelvaTra.UI.Helper.InvokeOnUI(() => {
                            if (HomePageVM.Instance.iWebSiteCenterState != 1 && _webViewSyncCtrl.Visibility == Visibility.Hidden) {
                                _webViewSyncCtrl.Visibility = Visibility.Visible;
                                RefreshWebsiteDpi();
                                LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 1");
                            }
                        });
                    }, null);
                }
                if (bLoading) {
                    // A load starting while the error state 1 is set clears that state and tries a
                    // reveal after 2 seconds, unless an error sets state 1 again in the meantime.
                    if (HomePageVM.Instance.iWebSiteCenterState == 1) {
                        HomePageVM.Instance.iWebSiteCenterState = 0;
                        DelayTaskHelp.Instance.AddTask(2000, o => {
                            BelvaTra.UI.Helper.InvokeOnUI(() => {
                                try
                                {
                                    if (HomePageVM.Instance.iWebSiteCenterState != 1 && _webViewSyncCtrl.Visibility == Visibility.Hidden) {
                                        _webViewSyncCtrl.Visibility = Visibility.Visible;
                                        RefreshWebsiteDpi();
                                        LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 2");
                                    }
                                }
                                catch (Exception eqw)
                                {
                                    LogHelper.LogError(eqw.ToString());
                                }
                            });
                        }, null);
                    }
                }
                else
                {
                    // When loading ends, the view is revealed at once if still hidden, a short video
                    // queued during loading is sent, and the page is then told its visibility.
                    BelvaTra.UI.Helper.InvokeOnUI(() => {
                        try
                        {
                            if (HomePageVM.Instance.iWebSiteCenterState != 1 && _webViewSyncCtrl.Visibility == Visibility.Hidden) {
                                _webViewSyncCtrl.Visibility = Visibility.Visible;
                                RefreshWebsiteDpi();
                                LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 3");
                            }
                            if (_willPlayShortVideo != null)
                            {
                                _playShortVideo(_willPlayShortVideo);
                                _willPlayShortVideo = null;
                            }
                            RefreshVisible();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.ToString());
                        }
                    });
                }

                // Tab reporting happens once per load start, after the UI work above has been
                // queued.
                if (bLoading) {
                    HomePageVM.Instance.ReportTabInterface();
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void OnWebsiteActive(int obj)
        {
            try {
                // Work is handed to the UI thread, and any exception from queuing it is swallowed.
                BelvaTra.UI.Helper.FastInvokeOnUIAsync(HandleWebsiteActive);
            } catch {
                
            }
        }
        private void OnCrash(int obj)
        {
            // URL parameters are pushed again only if the skin changed since they were last set.
            if (_lastSkinType != FXService.Instance.iSkinType) {
                _lastSkinType = FXService.Instance.iSkinType;
                _cefElement?.UpdataUrlParams(_parames);
            }

            BelvaTra.UI.Helper.InvokeOnUIAsyncPriority(async () =>
            {
                // The pending URL is loaded only when the page has never reported an address.
                // Otherwise the content is just hidden and the error state reset.
                if (string.IsNullOrEmpty(_curAddres) && !string.IsNullOrEmpty(_willLoadUrls))
                {
                    _cefElement.Navigate(_willLoadUrls, _parames, true);
                }
                HomePageVM.Instance.iWebSiteCenterState = 0;
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                await Task.Delay(4500);
            }, DispatcherPriority.Background);
        }

        private void OnWebsitLoadError(string obj)
        {
            // A load error hides the content and sets state 1. This blocks every delayed reveal,
            // which all require a state other than 1, and makes RefreshPageAsync re-navigate.
            BelvaTra.UI.Helper.InvokeOnUIAsyncPriority(() =>
            {
                LogHelper.LogError(obj);
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                HomePageVM.Instance.iWebSiteCenterState = 1;
                LogHelper.LogError(obj);
            }, DispatcherPriority.Background);
        }

        public void Navigate(string urls, bool preLoad = true)
        {
            try
            {
                // Marking loading here makes PlayShortVideo queue its request until the load-state
                // callback reports the load finished.
                _loading = true;
                _preLoad = preLoad;
                _curAddres = urls;
                // Without an element, the URL is stored and creation is queued on the UI thread,
                // where CreateWebview navigates to it. The rest of this method still runs now.
                if (_cefElement == null)
                {
                    _willLoadUrls = urls;
                    BelvaTra.UI.Helper.FastInvokeOnUIAsync(() => {
                        CreateWebview();
                        LogHelper.LogError($"_cefElement == null, wati delay open");
                    });
                }
                if (string.IsNullOrEmpty(urls))
                {
                    LogHelper.LogError("urls is null");
                    return;
                }
                else
                {
                    // Parameters are reset to empty and pushed only when the stored ones differ
                    // (compared case-insensitively).
                    string newParams = "";
                    if (string.Compare(newParams, _parames, true) != 0)
                    {
                        _parames = newParams;
                        _cefElement?.UpdataUrlParams(_parames);
                    }
                    
                    _lastSkinType = FXService.Instance.iSkinType;
                }
                // Whether the address differs or matches, the view navigates again. The matching
                // case only adds a log line.
                if (_load)
                {
                    string oldUrls = _cefElement.GetCurUrls();
                    if (string.IsNullOrEmpty(oldUrls) || string.Compare(oldUrls, urls, true) != 0)
                    {
                        _willLoadUrls = urls;
                        _cefElement.Navigate(urls, _parames, true);
                    }
                    else
                    {
                        LogHelper.LogError("urls same");
                        _willLoadUrls = urls;
                        _cefElement.Navigate(urls, _parames, true);
                    }
                }
                else
                {
                    _willLoadUrls = urls;
                }

                // After the first load-state callback, every navigation hides the content at once
                // and schedules a reveal 3 seconds later.
                if (!_pageFirstLoad)
                {
                    BelvaTra.UI.Helper.FastInvokeOnUIAsync(() => {
                        HomePageVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"Visibility.Hidden 2");
                    });
                    // ++_curCountId is evaluated when the task is added. For example, two quick
                    // calls pass ids 1 and 2, so the first task sees 1 != 2 and does nothing.
                    DelayTaskHelp.Instance.AddTask(3000 , id => {
                        // Each Navigate call bumps the counter and passes its new value. Only the
                        // newest navigation's 3-second task may reveal the view, so older tasks
                        // return early.
                        if ((ulong)id != _curCountId)
                        {
                            return;
                        }
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && HomePageVM.Instance.iWebSiteCenterState != 1) {
                                    _webViewSyncCtrl.Visibility = Visibility.Visible;
                                    RefreshWebsiteDpi();
                                    LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 4");
                                }
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.ToString());
                            }
                        });
                    }, ++_curCountId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        public void RefreshPageAsync(string curUrl, bool force = false)
        {
            // With no element, the URL is stored and creation is queued. CreateWebview then
            // navigates to it if the plugin supplies an element.
            if (_cefElement == null)
            {
                BelvaTra.UI.Helper.InvokeOnUIAsyncPriority(() =>
                {
                    LogHelper.LogInfo($"Refresh Error _cefElement == null");
                    _willLoadUrls = curUrl;
                    CreateWebview();
                }, DispatcherPriority.Background);
                return;
            }
            BelvaTra.UI.Helper.InvokeOnUIAsync(async () =>
            {
                // A forced refresh, or one made while the error state 1 is set, re-navigates. The
                // given URL gets an 8-second timeout, and the pending URL is the fallback with 5
                // seconds.
                if (force || HomePageVM.Instance.iWebSiteCenterState == 1)
                {
                    if (!string.IsNullOrEmpty(curUrl))
                    {
                        // Navigate also hides the content and, after the first load, schedules its
                        // own 3-second reveal alongside the timeout added here.
                        Navigate(curUrl, _preLoad);
                        HomePageVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"RefreshPageAsync 1");
                        DelayTaskHelp.Instance.AddTask(8000, o => {
                            BelvaTra.UI.Helper.InvokeOnUI(() => {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad) {
                                    HomePageVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError($"page loging time out");
                                }
                            });
                        }, null);
                    }
                    else if(!string.IsNullOrEmpty(_willLoadUrls))
                    {
                        _cefElement.Navigate(_willLoadUrls, _parames, true);
                        HomePageVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"RefreshPageAsync 2");
                        DelayTaskHelp.Instance.AddTask(5000, o => {
                            BelvaTra.UI.Helper.InvokeOnUI(() => {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad) {
                                    HomePageVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError($"page loging time out");
                                }
                            });
                        }, null);
                    }
                    
                }
                else
                {
                    LogHelper.LogInfo($"Normal Refresh");
                    // A plain refresh hides the content for 1.5 seconds and then reveals it,
                    // unless an error set state 1 during that wait.
                    _cefElement.Refresh();
                    HomePageVM.Instance.iWebSiteCenterState = 0;
                    _webViewSyncCtrl.Visibility = Visibility.Hidden;
                    LogHelper.LogInfo($"Visibility.Hidden 2");
                    await Task.Delay(1500);
                    if (HomePageVM.Instance.iWebSiteCenterState != 1) {
                        _webViewSyncCtrl.Visibility = Visibility.Visible;
                        RefreshWebsiteDpi();
                        LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 5");
                    }
                }
            });
        }

        private void OnWebsitUrlsChange(string addres)
        {
            // The page's current address feeds ReOpenUrl, OnCrash and IsShortVideoAddress.
            _curAddres = addres;
            LogHelper.LogInfo(_curAddres ?? "");
        }

        public string GetCurAddress()
        {
            return _curAddres;
        }

        public bool IsShortVideoAddress()
        {
            try
            {
                if (string.IsNullOrEmpty(_curAddres))
                {
                    return false;
                }
                // A case-insensitive substring match against the view model's short-video URL. Any
                // exception gives false.
                return _curAddres.IndexOf(HomePageVM.Instance.GetShortVideoPlayUrl(), StringComparison.InvariantCultureIgnoreCase) != -1;
            }
            catch
            {

            }
            return false;
        }

        bool _firstShow = true;
        internal void PlayShortVideo(RetMiniProgram data)
        {
            try {
                // If the view is not ready, is in error or is not on the short-video page, the
                // view navigates there and the request is queued. OnLoadStateChange sends it when
                // that load ends.
                if (!_load || _destroy || HomePageVM.Instance.iWebSiteCenterState == 1 || !IsShortVideoAddress())
                {
                    Navigate(HomePageVM.Instance.GetShortVideoPlayUrl());
                    _willPlayShortVideo = data;
                    return;
                }
                if (data == null)
                {
                    return;
                }
                _willPlayShortVideo = data;
                
                // While a load is running, the request only stays queued. Otherwise it is sent at
                // once.
                if (!_loading) {
                    _playShortVideo(data);
                }
            } catch {
            }
        }
        private void _playShortVideo(RetMiniProgram data)
        {
            try
            {
                if (data == null)
                {
                    LogHelper.LogError($"data 数据出错");
                    return;
                }

                // Properties are serialized in camelCase, and null values and read-only properties
                // are left out.
                var option = new JsonSerializerOptions
                {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase, //序列化时如何处理属性的名称。这里采用驼峰命名
                        IgnoreNullValues = true, //序列化的属性值为null时忽略此属性
                        IgnoreReadOnlyProperties = true, //是否忽略只读属性
                };

                string curInfo = "{";
                string DataInfo = JsonSerializer.Serialize<RetMiniProgram>(data, option);
                // A length of 2 or less means an empty object such as "{}", which is rejected.
                if (string.IsNullOrEmpty(DataInfo) || DataInfo.Length <= 2)
                {
                    LogHelper.LogError($"data 数据出错");
                    return;
                }
                // The outer braces are stripped so the fields can be merged with the status
                // fields. For example, {"id":5} becomes {"id":5, "status" : "ok", "err_code" : 0}.
                DataInfo = DataInfo.Substring(1, DataInfo.Length - 2);
                curInfo += $"{DataInfo}, ";
                curInfo += "\"status\" : \"ok\", \"err_code\" : 0}";
                _cefElement?.CallH5Sdk("currentClickAdInfo", curInfo);
                _willPlayShortVideo = null;
            }
            catch
            {
                // ignored
            }
        }

        private void ShowGuide()
        {
            try
            {
                // The guide is sent at most once while the view model's flag is unset, and the
                // flag is set right after sending it.
                if (!HomePageVM.Instance.IsShowedGuideByShortVideo())
                {
                    LogHelper.LogInfo($"showGuide true");
                    string curInfo = "{\"showGuide\" : true, \"status\" : \"ok\", \"err_code\" : 0}";
                    _cefElement?.CallH5Sdk("showGuide", curInfo);
                    HomePageVM.Instance.SetShowGuideFlagByShortVideo();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }
    }
}
