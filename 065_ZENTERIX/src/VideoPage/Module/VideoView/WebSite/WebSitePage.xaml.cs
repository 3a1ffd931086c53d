/*
 * Hosts a web view supplied by a plugin. It sits in a separate borderless window, and a
 * SyncChildWindowCtrl placed in this page's grid keeps that window lined up with the page. The
 * view is created the first time the page becomes visible. It is destroyed once the page has been
 * hidden for 30 seconds with the UI not visible, and when the page is shown again it reopens the
 * last address the view reported. While a page loads, the sync control is kept hidden and is shown
 * again after fixed delays. VideoViewVM.iWebSiteCenterState set to 1 marks a failed or timed-out
 * load, and every reveal path checks for it. Commands go to the page as JSON through CallH5Sdk,
 * and the page talks back through the callbacks registered in CreateWebview.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using QuaneRex;
using ObroLia;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Zenterix.VideoPage.Module.VideoView.WebSite
{
    /// <summary>
    /// WebsitePage.xaml 的交互逻辑
    /// </summary>
    public partial class WebsitePage : UserControl
    {
        private Window _webViewWindow;
        private CefElementInterface _cefElement;
        private FrameworkElement _webview;

        /// <summary>
        /// _load becomes true as soon as CreateWebview passes its re-entry check. _destroy becomes
        /// true when the timeout destroys the view, and ReOpenUrl clears it again. _webReady tracks
        /// the most recent load-state callback.
        /// </summary>
        private bool _load = false;
        private bool _webReady = false;
        private bool _destroy = false;

        private Grid _mainGrid;
        private SyncChildWindowCtrl _webViewSyncCtrl;

        private int _lastSkinType = 0;

        /// <summary>
        /// _destroyTick records the tick count at the moment of destruction, so ReOpenUrl can wait
        /// before navigating if it is called too soon afterwards.
        /// </summary>
        private DateTime _loadFirst;

        System.Windows.Threading.DispatcherTimer _destroyTimer;
        long _destroyTick = 0;

        /// <summary>
        /// This is set when the site-created callback fires, and the first RefreshWebsiteDpi call
        /// afterwards clears it.
        /// </summary>
        private bool _needForceRefresh = false;

        /// <summary>
        /// _willLoadUrls is the address waiting to be opened once the element exists. _parames is
        /// the URL parameter string pushed to the element.
        /// </summary>
        private string _willLoadUrls = "";
        private string _parames = "";

        IntPtr _webViewWnd = IntPtr.Zero;


        /// <summary>
        /// _curAddres is the address last reported by the URL-change callback. Navigate clears it,
        /// and it is what ReOpenUrl reloads.
        /// </summary>
        private string _curAddres = "";
        /// <summary>
        /// This stays true until the first load-state callback. The load-timeout tasks only raise
        /// the error state while it is still true.
        /// </summary>
        private bool _pageFirstLoad = true;

        private bool _firstShow = true;
        public WebsitePage()
        {
            InitializeComponent();
            this.DataContext = VideoViewVM.Instance;


            // The host window is activation-less, borderless and hidden from the taskbar, and it
            // is sized to the main window's size multiplied by the DPI factor.
            _webViewWindow = new Window();
            _webViewWindow.Background = Brushes.Black;
            _webViewWindow.ShowActivated = false;
            _webViewWindow.WindowStyle = WindowStyle.None;
            _webViewWindow.ResizeMode = ResizeMode.NoResize;
            _webViewWindow.ShowInTaskbar = false;


            double dpi = DPIHelper.GetDpiFromVisual(FXService.Instance.GetMainWnd());
            _webViewWindow.Width = FXService.Instance.GetMainWnd().Width * dpi;
            _webViewWindow.Height = FXService.Instance.GetMainWnd().Height * dpi;
            _webViewWindow.Left = 30000;
            // Manual startup location makes WPF honour the Left and Top of 30000 rather than
            // centring the window.
            _webViewWindow.Top = 30000;
            _webViewWindow.WindowStartupLocation = WindowStartupLocation.Manual;


          

            _webViewWindow.Loaded += _webViewWindow_Loaded;



            this.IsVisibleChanged += MiniWebsitePage_IsVisibleChanged;
            this.Loaded += MiniWebsitePage_Loaded;
            _webViewSyncCtrl = new SyncChildWindowCtrl();
            // The sync control sits inside this page's grid. CreateWebview later attaches the host
            // window to it.
            PageGrid.Children.Add(_webViewSyncCtrl);
        }

        /// <summary>
        /// Always stops first, so each call restarts the full 30 seconds. The timer is created only
        /// once and then reused.
        /// </summary>
        private void StartDestoryCountDown()
        {
            try
            {
                StopDestoryCountDown();
                if (_destroyTimer == null)
                {
                    _destroyTimer = new System.Windows.Threading.DispatcherTimer();
                    _destroyTimer.Tick += DestoryTimeOut;
                    _destroyTimer.Interval = TimeSpan.FromSeconds(30); //30秒后销毁
                }
                _destroyTimer.Start();
            }
            catch
            {

            }

        }

        /// <summary>
        /// If the UI is still visible, nothing happens and the DispatcherTimer fires again 30
        /// seconds later. The view is only destroyed once the UI is hidden.
        /// </summary>
        private void DestoryTimeOut(object sender, EventArgs e)
        {
            try
            {

                if (!VideoViewVM.Instance.m_bUIVisible)
                {
                    // The view is destroyed only if it is loaded and not already destroyed.
                    // _destroy is still set when nothing was loaded, and ReOpenUrl later checks
                    // that flag.
                    if (_load && !_destroy)
                    {
                        _cefElement?.Destroy();
                        _destroyTick = Environment.TickCount64;
                    }
                    _destroy = true;
                    _firstShow = true;
                    LogHelper.LogInfo("Desory websit");
                    StopDestoryCountDown();
                }


            }
            catch
            {

            }
        }

        private void StopDestoryCountDown()
        {
            if (_destroyTimer == null)
                return;
            try
            {
                if (_destroyTimer.IsEnabled)
                { // 清除计时器
                    _destroyTimer.Stop();
                }

            }
            catch { }
        }


        /// <summary>
        /// Lets outside code reopen the page after a timed destruction, without waiting for a
        /// visibility change.
        /// </summary>
        public void ReCheckOpen()
        {
            if (_destroy)
            {
                ReOpenUrl();
            }
        }


        private void MiniWebsitePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {

                LogHelper.LogInfo(string.Format("{0}/{1}", _load, _destroy));

                // While the page is shown, Up and Down arrow keys from the main window are
                // forwarded to the web view. The handlers are removed when the page is hidden, so
                // shows and hides must alternate to keep subscriptions balanced.
                if ((bool)e.NewValue == true)
                {
                    Application.Current.MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
                    Application.Current.MainWindow.PreviewKeyUp += MainWindow_PreviewKeyUp;
                    StopDestoryCountDown();

                    // The first show creates the view, and a show after destruction reopens the
                    // last address. Both return early, so the visible notice and the guide are
                    // only sent to a page that is already live.
                    if (!_load) //是否已经加载了
                    {
                        CreateWebview();
                        return;
                    }
                    else
                    {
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
                    // Hiding a live page starts the 30-second destruction countdown.
                    if (_load && !_destroy)
                    { //启动计时销毁
                        StartDestoryCountDown();
                    }
                }

                string _param = "";
                if (_load && !_destroy)
                {
                    if ((bool)e.NewValue == true)
                    {
                        _param = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                        _cefElement?.CallH5Sdk("visibilityChange", _param);

                        ShowGuide();
                    }
                    else
                    {
                        _param = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                        _cefElement?.CallH5Sdk("visibilityChange", _param);

                        // When iShowWebSite is 0, hiding also tells the page to clean up.
                        if (VideoViewVM.Instance.iShowWebSite == 0)
                        {
                            CleanWebsite();
                        }
                    }

                }



            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        private void MainWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                uint lparam = 0;
                // When the key event is an auto-repeat, bit 14 of lparam is set before the key is
                // forwarded.
                if (e.IsRepeat)
                    lparam |= (uint)(1 << 14);
                _cefElement?.SendKeyDownEvent(KeyInterop.VirtualKeyFromKey(e.Key), lparam, false);
            }
        }
        private void MainWindow_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                uint lparam = 0;
                if (e.IsRepeat)
                    lparam |= (uint)(1 << 14);
                _cefElement?.SendKeyUpEvent(KeyInterop.VirtualKeyFromKey(e.Key), lparam, false);
            }
        }

        /// <summary>
        /// For a live page, sends playvideo with the id and the entry scene. For example, lvid 123
        /// and scene 2 give {"lvid":123, "status" : "ok", "err_code" : 0, "fromtype" : 2}. The
        /// pending id is then cleared. Otherwise the page is reopened and the id is kept in
        /// WillPlayVid, and the page's getCurVid notice later replays it through OnWebsiteNotice.
        /// </summary>
        public void SwitchPlay(long lvid)
        {
            try
            {
                LogHelper.LogInfo(string.Format("{0}", _load));
                if (_load && !_destroy)
                {
                    string _param = "{";
                    _param += string.Format("\"lvid\":{0}, \"status\" : \"ok\", \"err_code\" : 0, \"fromtype\" : {1}", lvid, VideoViewVM.Instance.iEnterFromScene);
                    _param += "}";
                    _cefElement?.CallH5Sdk("playvideo", _param);
                    VideoViewVM.Instance.WillPlayVid = 0;
                }
                else
                {
                    ReOpenUrl();
                    VideoViewVM.Instance.WillPlayVid = lvid;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Runs on the UI thread. If the view was destroyed less than 500 ms ago, it waits 500 ms
        /// first. It re-checks _destroy after that wait, so a second call does not navigate twice.
        /// </summary>
        private void ReOpenUrl()
        {

            Helper.FastInvokeOnUIAsync(async () =>
            {
                try
                {
                    if (Environment.TickCount64 - _destroyTick < 500)
                    {
                        await Task.Delay(500);
                    }

                    if (_destroy)
                    {
                        _cefElement.Navigate(_curAddres, "", true);
                        VideoViewVM.Instance.iWebSiteCenterState = 0;
                        // The view stays hidden until a load-state callback reveals it. If it is
                        // still hidden after 5 s and no load event has ever arrived, the timeout
                        // below sets error state 1.
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo("ReOpenUrl " + _curAddres);
                        LogHelper.LogInfo("Visibility.Hidden 2");

                        DelayTaskHelp.Instance.AddTask(5000, (o) =>
                        {
                            Helper.InvokeOnUI(() =>
                            {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad)
                                {
                                    VideoViewVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError("page loging time out");
                                }

                            });
                        });


                        _destroy = false;
                    }

                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }

            });



        }
        /// <summary>
        /// Only one element is ever created, and repeat calls just log. _load is set before the
        /// plugin lookup, so it is true even when the lookup yields no element.
        /// </summary>
        private void CreateWebview()
        {
            try
            {
                if (_cefElement != null)
                {
                    LogHelper.LogError("reCreateWebview");
                    return;
                }
                _load = true;
                Dictionary<string, object> bus = new Dictionary<string, object>();

                // The bus dictionary is pre-seeded with a CreateWebView key holding null. The
                // element is only used if the returned value casts to CefElementInterface, and
                // otherwise the method returns before the sync control is set up.
                bus["CreateWebView"] = null;

                if (PluginService.Instance.GetBusData("Zenterix.AppletLiveProxy.dll", bus))
                {
                    if (bus["CreateWebView"] != null)
                    {
                        _cefElement = bus["CreateWebView"] as CefElementInterface;
                    }
                    if (_cefElement == null)
                        return;
                    _webview = _cefElement.GetFrameworkElement();

                    (_webViewWindow as ContentControl).Content = _webview;

                    //event
                    _cefElement.SetOnLoadingError(OnWebsitLoadError);
                    _cefElement.SetOnUrlsChange(OnWebsitUrlsChange);
                    _cefElement.SetOnCrash(OnCrash);
                    _cefElement.SetOnWebsiteActive(OnWebsiteActive);
                    _cefElement.SetOnLoadStateChange(OnLoadStateChange);
                    _cefElement.SetOnWebsiteCreated(OnWebsiteCreated);
                    _cefElement.SetOnWebsiteNotice(OnWebsiteNotice);
                    // A URL that Navigate or RefreshPageAsync stored before the element existed is
                    // opened here.
                    if (!string.IsNullOrEmpty(_willLoadUrls))
                    {
                        _cefElement.Navigate(_willLoadUrls, _parames, true);
                    }



                }
                // The host window is attached to the sync control under the top window and kept
                // hidden until a load event reveals it. There is a 25-second timeout for the first
                // load.
                _webViewSyncCtrl.SetWindow(_webViewWindow, false, true, false, FXService.Instance.GetTopWnd());
                _webViewSyncCtrl.SetUseShowHideWnd(false);
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                LogHelper.LogInfo("Visibility.Hidden 1");

                // 25秒超时
                DelayTaskHelp.Instance.AddTask(25000, (o) =>
                {
                    Helper.InvokeOnUI(() =>
                    {
                        if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad)
                        {

                            VideoViewVM.Instance.iWebSiteCenterState = 1;
                            LogHelper.LogError("page loging time out");
                        }

                    });
                });

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// The host window is shown when this page loads, and its native handle is captured at that
        /// point.
        /// </summary>
        private void MiniWebsitePage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _webViewWindow.Show();

                _webViewWnd = new System.Windows.Interop.WindowInteropHelper(_webViewWindow).Handle;
            }
            catch
            {

            }
        }

        private void _webViewWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnWebsiteCreated(IntPtr winHwnd)
        {
            try
            {
                _needForceRefresh = true;
                LogHelper.LogInfo(string.Format("OnWebsiteCreated {0}", winHwnd));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// Widening the window by 1 and narrowing it back forces a relayout. This happens once
        /// after each site-created callback, while _needForceRefresh is true.
        /// </summary>
        void RefreshWebsiteDpi()
        {
            if (_needForceRefresh)
            {
                _webViewWindow.Width = _webViewWindow.Width + 1;
                _webViewWindow.Width = _webViewWindow.Width - 1;
                _needForceRefresh = false;
            }
        }

        /// <summary>
        /// The page is told it is visible only when iShowWebSite is 1 and the UI is visible, and
        /// hidden in every other case. When iShowWebSite is 0 the page is also cleaned.
        /// </summary>
        private void RefreshVisible()
        {
            try
            {

                string _param = "";
                if (VideoViewVM.Instance.iShowWebSite == 1 && VideoViewVM.Instance.m_bUIVisible)
                {
                    LogHelper.LogInfo("CallH5Sdk visible");
                    _param = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                }
                else
                {
                    LogHelper.LogInfo("CallH5Sdk hidden");
                    _param = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                }
                _cefElement?.CallH5Sdk("visibilityChange", _param);

                if (VideoViewVM.Instance.iShowWebSite == 0)
                {
                    CleanWebsite();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// async void callback. The first call schedules a 3-second reveal. A load starting while
        /// in error state 1 resets the state to 0 and schedules a 2-second reveal. A finished load
        /// waits 250 ms, then reveals the view, pushes visibility and shows the guide, unless an
        /// error has been flagged by then.
        /// </summary>
        private async void OnLoadStateChange(bool bLoading)
        {
            LogHelper.LogInfo(string.Format("_webViewSyncCtrl.OnLoadStateChange{0}", bLoading));
            _webReady = !bLoading;


            if (_pageFirstLoad)
            {
                _pageFirstLoad = false;

                DelayTaskHelp.Instance.AddTask(3000, (o) =>
                {
                    Helper.InvokeOnUI(() =>
                    {
                        if (VideoViewVM.Instance.iWebSiteCenterState != 1 && _webViewSyncCtrl.Visibility == Visibility.Hidden)
                        {

                            _webViewSyncCtrl.Visibility = Visibility.Visible;
                            RefreshWebsiteDpi();
                            LogHelper.LogInfo("_webViewSyncCtrl.Visibility 1");
                        }

                    });
                });

            }

            if (bLoading)
            {
                if (VideoViewVM.Instance.iWebSiteCenterState == 1)
                {
                    VideoViewVM.Instance.iWebSiteCenterState = 0;

                    DelayTaskHelp.Instance.AddTask(2000, (o) =>
                    {
                        Helper.InvokeOnUI(() =>
                        {
                            if (VideoViewVM.Instance.iWebSiteCenterState != 1 && _webViewSyncCtrl.Visibility == Visibility.Hidden)
                            {

                                _webViewSyncCtrl.Visibility = Visibility.Visible;
                                RefreshWebsiteDpi();
                                LogHelper.LogInfo("_webViewSyncCtrl.Visibility 2");
                            }

                        });
                    });
                }

            }
        else
            {
                await Task.Delay(250);
                Helper.InvokeOnUIAsync(() =>
                {
                    if (VideoViewVM.Instance.iWebSiteCenterState != 1)
                    {
                        if (_webViewSyncCtrl.Visibility == Visibility.Hidden)
                        {
                        
                            _webViewSyncCtrl.Visibility = Visibility.Visible;
                            RefreshWebsiteDpi();
                            LogHelper.LogInfo("_webViewSyncCtrl.Visibility 3");
                        }



                        RefreshVisible();
                        ShowGuide();
                    }

                });
            }
        }

        private void OnWebsiteNotice(string command, string exts)
        {
            try
            {
                // Commands are matched case-insensitively, and unknown commands are ignored.
                if (string.Compare(command, "refreshVisableState", true) == 0)
                {
                    RefreshVisible();
                }
                else if (string.Compare(command, "getCurVid", true) == 0)
                {
                    // The page asks which video to play. The stored WillPlayVid is replayed, which
                    // clears it when the page is live.
                    SwitchPlay(VideoViewVM.Instance.WillPlayVid);
                    ShowGuide();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }
        private void OnWebsiteActive(int obj)
        {
            try
            {
                // Dispatched at Background priority, so OnActive runs after pending UI work.
                Helper.InvokeOnUIAsyncPriority(OnActive, System.Windows.Threading.DispatcherPriority.Background);
            }
            catch
            {

            }
        }

        private void OnCrash(int obj)
        {



            // If the skin type has changed since the last navigation, the parameters are pushed to
            // the element again.
            if (_lastSkinType != FXService.Instance.iSkinType)
            {
                _lastSkinType = FXService.Instance.iSkinType;

                _cefElement?.UpdataUrlParams(_parames);
            }

            Helper.InvokeOnUIAsyncPriority(async () =>
            {


                // After a crash, the pending URL is reloaded only when no current address has been
                // reported. Either way, the view is hidden and the error state is cleared until
                // the next load event.
                if (string.IsNullOrEmpty(_curAddres) && !string.IsNullOrEmpty(_willLoadUrls))
                {
                    _cefElement.Navigate(_willLoadUrls, _parames, true);
                }

                VideoViewVM.Instance.iWebSiteCenterState = 0;
                _webViewSyncCtrl.Visibility = Visibility.Hidden;

                await Task.Delay(4500);


            }, System.Windows.Threading.DispatcherPriority.Background);


        }

        /// <summary>
        /// A load error hides the view and sets state 1. The reveal paths check that state and stay
        /// hidden.
        /// </summary>
        private void OnWebsitLoadError(string obj)
        {
            Helper.InvokeOnUIAsyncPriority(() =>
            {
                LogHelper.LogError(obj);
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                VideoViewVM.Instance.iWebSiteCenterState = 1;
                LogHelper.LogError(obj);
            }, System.Windows.Threading.DispatcherPriority.Background);

        }
        /// <summary>
        /// Clears the reported address. If no element exists, the URL is stored and creation is
        /// queued, and CreateWebview opens that stored URL. An empty url returns after that
        /// queuing.
        /// </summary>
        public void Navigate(string urls)
        {
            try
            {

                _curAddres = "";
                if (_cefElement == null)
                {
                    _willLoadUrls = urls;
                    Helper.InvokeOnUIAsyncPriority(() =>
                    {
                        CreateWebview();
                        LogHelper.LogError("_cefElement == null, wati delay open");

                    }, System.Windows.Threading.DispatcherPriority.Background);
                }
                if (string.IsNullOrEmpty(urls))
                {
                    LogHelper.LogError("urls is null");
                    return;
                }


                string new_param = "";




                // Parameters are pushed to the element only when they differ, ignoring case, from
                // the stored ones.
                if (string.Compare(new_param, _parames, true) != 0)
                {
                    _parames = new_param;
                    _cefElement?.UpdataUrlParams(_parames);
                }


                _lastSkinType = FXService.Instance.iSkinType;
                if (_load)
                {
                    _cefElement.GetCurUrls();

                    _willLoadUrls = urls;
                    _cefElement.Navigate(urls, _parames, true);
                }
                else
                {
                    _willLoadUrls = urls;
                }



                // After the first load has happened, the view is hidden for 1.5 s during
                // navigation and then revealed unless an error has been flagged.
                if (!_pageFirstLoad)
                {
                    Helper.FastInvokeOnUIAsync(async () =>
                    {
                        VideoViewVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo("Visibility.Hidden 2");

                        await Task.Delay(1500);

                        if (VideoViewVM.Instance.iWebSiteCenterState != 1)
                        {
                            _webViewSyncCtrl.Visibility = Visibility.Visible;
                            RefreshWebsiteDpi();
                            LogHelper.LogInfo("_webViewSyncCtrl.Visibility 4");
                        }
                    });

                }

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }


        /// <summary>
        /// Without an element, the URL is stored and creation is queued. Otherwise, the view is
        /// fully re-navigated when forced, when in error state, or when the current address
        /// contains "lvid=". In all other cases a plain Refresh is used.
        /// </summary>
        public void RefreshPageAsync(string curUrl, bool force = false)
        {



            if (_cefElement == null)
            {

                Helper.InvokeOnUIAsyncPriority(() =>
                {

                    LogHelper.LogInfo("Refresh Error _cefElement == null");
                    _willLoadUrls = curUrl;
                    CreateWebview();
                }, System.Windows.Threading.DispatcherPriority.Background);


                return;

            }

            Helper.InvokeOnUIAsync(async () =>
            {
                if (_curAddres.IndexOf("lvid=") != -1)
                {
                    force = true;
                }

                if (force || VideoViewVM.Instance.iWebSiteCenterState == 1)
                {
                    // A non-empty curUrl goes through Navigate with an 8-second timeout. If curUrl
                    // is empty, the pending URL is reloaded with a 5-second timeout instead. If
                    // both are empty, nothing happens.
                    if (!string.IsNullOrEmpty(curUrl))
                    {
                        Navigate(curUrl);

                        VideoViewVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo("RefreshPageAsync 1");

                        DelayTaskHelp.Instance.AddTask(8000, (o) =>
                        {
                            Helper.InvokeOnUI(() =>
                            {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad)
                                {

                                    VideoViewVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError("page loging time out");
                                }

                            });
                        });
                    }
                    else if (!string.IsNullOrEmpty(_willLoadUrls))
                    {
                        _cefElement.Navigate(_willLoadUrls, _parames, true);

                        VideoViewVM.Instance.iWebSiteCenterState = 0;
                        _webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo("RefreshPageAsync 2");

                        DelayTaskHelp.Instance.AddTask(5000, (o) =>
                        {
                            Helper.InvokeOnUI(() =>
                            {
                                if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad)
                                {

                                    VideoViewVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError("page loging time out");
                                }

                            });
                        });
                    }
                }
                else
                {
                    LogHelper.LogInfo("Normal Refresh");
                    _cefElement.Refresh();
                    VideoViewVM.Instance.iWebSiteCenterState = 0;
                    _webViewSyncCtrl.Visibility = Visibility.Hidden;
                    LogHelper.LogInfo("Visibility.Hidden 2");


                    await Task.Delay(1500);

                    if (VideoViewVM.Instance.iWebSiteCenterState != 1)
                    {
                        _webViewSyncCtrl.Visibility = Visibility.Visible;
                        RefreshWebsiteDpi();
                        LogHelper.LogInfo("_webViewSyncCtrl.Visibility 5");
                    }
                }


            });
        }
        /// <summary>
        /// Sends the clean command with the fixed ok payload. Any failure is swallowed.
        /// </summary>
        public void CleanWebsite()
        {
            try
            {
                LogHelper.LogInfo("CallH5Sdk CleanWebsite");
                string _param = "{\"status\" : \"ok\", \"err_code\" : 0}";
                _cefElement?.CallH5Sdk("clean", _param);
            }
            catch { }
        }



        /// <summary>
        /// The address recorded here is the one ReOpenUrl reloads and the one that OnCrash and
        /// RefreshPageAsync inspect.
        /// </summary>
        private void OnWebsitUrlsChange(string addres)
        {
            _curAddres = addres;
        }

        /// <summary>
        /// The video plays at once only if the page is loaded, not destroyed and has finished
        /// loading. Otherwise the id is just stored, to be replayed when the page sends getCurVid.
        /// </summary>
        internal void PlayVideo(long vid)
        {
            if (_load && !_destroy && _webReady)
            {
                VideoViewVM.Instance.WillPlayVid = vid;
                SwitchPlay(vid);
            }
            else
            {
                VideoViewVM.Instance.WillPlayVid = vid;
            }
        }

        /// <summary>
        /// The guide command is sent at most once. The VM flag is set right after sending, so later
        /// calls do nothing.
        /// </summary>
        private void ShowGuide()
        {
            try
            {


                if (!VideoViewVM.Instance.IsShowedGuideByVideoPage())
                {
                    LogHelper.LogInfo("showGuide true");
                    string _param = "{\"showGuide\": true, \"status\" : \"ok\", \"err_code\" : 0}";
                    _cefElement?.CallH5Sdk("showGuide", _param);

                    VideoViewVM.Instance.SetShowGuideFlagByVideoPage();
                    return;
                }



            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }
    }
}
