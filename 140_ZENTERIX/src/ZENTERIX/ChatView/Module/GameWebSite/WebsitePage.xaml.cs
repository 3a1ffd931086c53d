/*
 * Hosts an embedded browser element, obtained from a plugin through bus data, inside a borderless
 * off-screen window that a SyncChildWindowCtrl in the page grid keeps in step with the page. Page
 * visibility drives the browser's lifecycle. The first show creates it. Hiding starts a 30-second
 * countdown that can destroy it. Showing it again after destruction reopens the last reported
 * address. Browser callbacks for load state, errors and crashes hide the sync control while
 * loading and reveal it after short delays, unless GameHallVM.iWebSiteCenterState has been set to
 * 1 by an error or a timeout. Visibility and video-switch requests reach the page as JSON through
 * CallH5Sdk, and a video requested while no browser is live waits in _willOpenVid until loading
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Zenterix;
using Zenterix.ChatView;
using Zenterix.ChatView.Module.GameHall;
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using ObroLia;

using Zenterix.ChatView.Module.GameHall.Model;

namespace Zenterix.ChatView.Module.GameWebSite
{
    /// <summary>
    /// WebsitPage.xaml 的交互逻辑
    /// </summary>
    public partial class WebsitePage : UserControl
    {
        /// <summary>
        /// Borderless top-level window whose content is the browser element; the sync control shows
        /// it over the page.
        /// </summary>
        private Window _webViewWindow;
        /// <summary>
        /// Browser element handed over by the plugin; it stays null until CreateWebview gets one.
        /// </summary>
        private CefElementInterface _cefElement;
        private FrameworkElement _webview;
        /// <summary>
        /// Set by CreateWebview before the element is requested, so it means "creation was
        /// attempted", not "a page is loaded".
        /// </summary>
        private bool _load;
        /// <summary>
        /// Mirrors the last load-state callback: true once loading has stopped.
        /// </summary>
        private bool _webReady;
        /// <summary>
        /// Last requested URL, kept so CreateWebview, OnCrash and RefreshPageAsync can navigate to
        /// it later.
        /// </summary>
        private string _willLoadUrls = "";
        /// <summary>
        /// Extra URL parameters passed with every Navigate and pushed again through
        /// UpdataUrlParams.
        /// </summary>
        private string _parames = "";
        /// <summary>
        /// True after the destroy countdown has torn the browser down; ReOpenUrl clears it once it
        /// has navigated again.
        /// </summary>
        private bool _destroy;
        private IntPtr _webViewWnd = IntPtr.Zero;
        /// <summary>
        /// Address last reported by the browser through OnWebsitUrlsChange; ReOpenUrl navigates
        /// back to it.
        /// </summary>
        private string _curAddres = "";
        
        /// <summary>
        /// Only OnLoadStateChange clears this, and nothing here sets it back, so the load-timeout
        /// checks only fire until the first load-state callback arrives.
        /// </summary>
        private bool _pageFirstLoad = true;
        private bool _firstShow = true;

        Grid _mainGrid;

        SyncChildWindowCtrl _webViewSyncCtrl = null;
        /// <summary>
        /// Skin type in effect when URL parameters were last sent; OnCrash compares against it.
        /// </summary>
        private int _lastSkinType = 0;
        DateTime _loadFirst = DateTime.Now;
        /// <summary>
        /// Created on first use and then reused; its 30-second interval repeats until stopped.
        /// </summary>
        DispatcherTimer _destroyTimer= null;
        /// <summary>
        /// Builds the host window, hooks the lifecycle events and puts the sync control into the
        /// page grid.
        /// </summary>
        public WebsitePage()
        {
            InitializeComponent();

            this.DataContext = GameHallVM.Instance;

            // The window is never activated and is kept out of the taskbar, so showing it does not
            // take focus from the main window.
            _webViewWindow = new Window();
            _webViewWindow.Background = Brushes.Black;
            _webViewWindow.ShowActivated = false;
            _webViewWindow.WindowStyle = WindowStyle.None;
            _webViewWindow.ResizeMode = ResizeMode.NoResize;
            _webViewWindow.ShowInTaskbar = false;
            // Size is the main window's size times the scale from DPIHelper; with a scale of 1.5,
            // a 1280 by 720 main window gives a 1920 by 1080 host window.
            var dpi = DPIHelper.GetDpiFromVisual(FXService.Instance.GetMainWnd());
            _webViewWindow.Width = FXService.Instance.GetMainWnd().Width* dpi;
            _webViewWindow.Height = FXService.Instance.GetMainWnd().Height* dpi;
            // With a manual start location, the window first appears far outside any usual desktop
            // area and is not seen before the sync control takes it over.
            _webViewWindow.Left = 30000;
            _webViewWindow.Top = 30000;
            _webViewWindow.WindowStartupLocation = WindowStartupLocation.Manual;
            _webViewWindow.Loaded += _webViewWindow_Loaded;

            IsVisibleChanged += MiniWebsitePage_IsVisibleChanged;



            this.Loaded += MiniWebsitePage_Loaded;


            // The sync control is told to refresh DPI, and once SetWindow is called it ties the
            // host window to this page's area.
            _webViewSyncCtrl = new SyncChildWindowCtrl();
            _webViewSyncCtrl.SetNeedRefreshDpi(true);
            
            this.PageGrid.Children.Add(_webViewSyncCtrl);
        }

        /// <summary>
        /// Restarts the 30-second countdown that can destroy the browser once the page has been
        /// hidden.
        /// </summary>
        private void StartDestoryCountDown()
        {
            try
            {

                // Stopping first makes each call restart the full 30 seconds instead of leaving an
                // earlier, shorter wait running.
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

            }
            
        }

        bool _needReLoading = false;
        /// <summary>
        /// Marks that the next time the page is shown while the browser is live, the sync control
        /// must be hidden briefly and shown again.
        /// </summary>
        public void SetShowReLoading()
        {
            _needReLoading = true;
        }
 
        /// <summary>
        /// Timer tick. The browser is torn down only when the game hall UI is hidden while the main
        /// window is visible. Otherwise the timer keeps running and checks again every 30 seconds.
        /// </summary>
        private void DestoryTimeOut(object sender, EventArgs e)
        {
            try
            {
                if (GameHallVM.Instance.IsUiVisable() == false && BelvaTra.FXService.Instance.GetMainWnd().IsVisible == true)
                {
                    // Destroy is called only on a created and not yet destroyed browser. The tick
                    // is recorded so ReOpenUrl can wait out a close that has only just started.
                    if (_load && !_destroy)
                    {
                        _cefElement?.Destroy();
                        _destroyTick = Environment.TickCount64;
                    }
                    // The flag is set even when nothing was created, so the next show takes the
                    // ReOpenUrl path.
                    _destroy = true;
                    _firstShow = true;
                    LogHelper.LogInfo("Desory websit");
                    // Only a successful teardown stops the repeating timer.
                    StopDestoryCountDown();
                }

            }
            catch
            {

            }
        }

        private void StopDestoryCountDown()
        {
            try
            {
                if (_destroyTimer == null)
                {   
                    return;
                }
                if (_destroyTimer.IsEnabled)
                {
                    _destroyTimer.Stop();
                }

            }
            catch
            {

            }
        }
        long _destroyTick = 0;
        /// <summary>
        /// Central lifecycle switch. Showing creates the browser, reopens it or redisplays it;
        /// hiding starts the destroy countdown. Then, if the browser is live, the page is told
        /// about the new visibility.
        /// </summary>
        private void MiniWebsitePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            try
            {
                
                LogHelper.LogInfo($"{this._load}/{_destroy}");
                if ((bool)e.NewValue == true)
                {

                    // Handlers are added on every show and removed on every hide, so they stay
                    // attached exactly once while the page is visible.
                    Application.Current.MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
                    Application.Current.MainWindow.PreviewKeyUp += MainWindow_PreviewKeyUp;
                    this.StopDestoryCountDown();
                    // The create and reopen branches return early, so no visibilityChange message
                    // is sent in those cases; OnLoadStateChange sends one through RefreshVisible
                    // after loading.
                    if (!this._load)
                    {
                        CreateWebview();
                        return;
                    }
                    else
                    {
                        if (this._destroy)
                        {
                            ReOpenUrl();
                            return;
                        }
                        else
                        {
                            // The flag is consumed here: the control is hidden and shown again
                            // after 1 second, but only if the page has finished loading by then.
                            if (_needReLoading)
                            {
                                _needReLoading = false;
                                Helper.FastInvokeOnUIAsync(() =>
                                {

                                    try
                                    {
                                        this._webViewSyncCtrl.Visibility = Visibility.Hidden;

                                        DelayTaskHelp.Instance.AddTask(1000, (o) =>
                                        {
                                            if (this._webReady)
                                            {
                                                Helper.InvokeOnUI(() =>
                                                {
                                                    this._webViewSyncCtrl.Visibility = Visibility.Visible;
                                                });
                                            }

                                        });




                                    }
                                    catch
                                    {


                                    }
                                });
                                
                            }
                          
                        }
                        
                    }
                }
                else
                {
                    Application.Current.MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                    Application.Current.MainWindow.PreviewKeyUp -= MainWindow_PreviewKeyUp;
                    // Only a live browser gets a countdown; a destroyed or never-created one has
                    // nothing to tear down.
                    if (this._load && !_destroy) 
                    {
                        this.StartDestoryCountDown();
                    }
                  

                }
                string strParam = "";
                // Sends the page an H5 visibilityChange event whose state is "visible" or
                // "hidden".
                if (_load && !_destroy)
                {
                    if ((bool)e.NewValue == true)
                    {
                        strParam = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                    }
                    else
                    {
                        strParam = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                    }
                    _cefElement?.CallH5Sdk("visibilityChange", strParam);
                }
               
            }
           
           
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

   
        /// <summary>
        /// Passes only the Up and Down arrow keys from the main window to the browser; all other
        /// keys are left to WPF.
        /// </summary>
        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                uint keyFlags = 0;
                if (e.IsRepeat)
                {
                    // Marks the key event as an auto-repeat when WPF reports a held key.
                    keyFlags |= 0x00004000;
                }
                this._cefElement?.SendKeyDownEvent(KeyInterop.VirtualKeyFromKey(e.Key), keyFlags, false);
            }
        }

        /// <summary>
        /// Matches the key-down handler so the browser always gets the release of each forwarded
        /// arrow key.
        /// </summary>
        private void MainWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                uint keyFlags = 0;
                if (e.IsRepeat)
                {
                    keyFlags |= 0x00004000;
                }
                this._cefElement?.SendKeyUpEvent(KeyInterop.VirtualKeyFromKey(e.Key), keyFlags, false);
            }
        }

        /// <summary>
        /// Asks the page to play the video with the given id.
        /// </summary>
        public void SwitchPlay(long lvid)
        {
            try
            {
                LogHelper.LogInfo($"{this._load}");
                // Without a live browser the video cannot be switched now, so the current address
                // is reopened and the video is requested once loading ends.
                if (this._load && !_destroy)
                {
                    // Builds a JSON object such as {"lvid":42, "status" : "ok", "err_code" : 0},
                    // with lvid written unquoted.
                    string strParam = "{";
                    strParam += $"\"lvid\":{lvid}, \"status\" : \"ok\", \"err_code\" : 0";
                    strParam += "}";
                    _cefElement?.CallH5Sdk("playvideo", strParam);
                    // A zero value means no video is waiting, so a later load will not replay this
                    // one.
                    _willOpenVid = 0;
                }
                else
                {
                    // OnLoadStateChange sends this id once the reopened page stops loading.
                    _willOpenVid = lvid;
                    ReOpenUrl();
                }


            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        long _willOpenVid = 0;
        /// <summary>
        /// Shared priority for callbacks queued onto the UI thread.
        /// </summary>
        const DispatcherPriority _dispatcherPriority = DispatcherPriority.Background;
        /// <summary>
        /// Navigates a destroyed browser back to the last reported address, on the UI thread.
        /// </summary>
        void ReOpenUrl()
        {
            Helper.FastInvokeOnUIAsync(async () =>
            {
                try
                {
                    // 防止close没有执行完毕
                    if (Environment.TickCount64 - _destroyTick < 500)
                    {
                        // For example, destroyed at tick 10000 and reopened at 10200: 200 ms is
                        // under 500, so this waits 500 ms first.
                        await Task.Delay(500);
                    }

                    // The check runs after the delay, so a browser that is no longer marked
                    // destroyed is left alone.
                    if (_destroy == true)
                    {


                        this._cefElement.Navigate(_curAddres, "", true);
                        {
                            // Clears any earlier error state and hides the control while the page
                            // loads; OnLoadStateChange shows it again.
                            GameHallVM.Instance.iWebSiteCenterState = 0;
                            this._webViewSyncCtrl.Visibility = Visibility.Hidden;
                            LogHelper.LogInfo($"ReOpenUrl {_curAddres}");

                            LogHelper.LogInfo("Visibility.Hidden 2");

                            // If no load-state callback has ever arrived after 5 seconds, the load
                            // is flagged as failed with state 1.
                            DelayTaskHelp.Instance.AddTask(5000, (o) =>
                            {
                                Helper.InvokeOnUI(() =>
                                {
                                    if (this._webViewSyncCtrl.Visibility == Visibility.Hidden && this._pageFirstLoad == true)
                                    {
                                        GameHallVM.Instance.iWebSiteCenterState = 1;
                                        LogHelper.LogError($"page loging time out");
                                    }
                                });

                            });
                        }



                        _destroy = false;


                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
           
        }
        

        /// <summary>
        /// Gets the browser element from the plugin, wires its callbacks, navigates to any pending
        /// URL and ties the host window to the sync control.
        /// </summary>
        void CreateWebview()
        {
            try
            {

                // One element per page; a second call returns at once.
                if (_cefElement != null)
                {
                    LogHelper.LogError($"reCreateWebview");
                    return;
                }

                _load = true;

                // The bus-data call is expected to fill the "CreateWebView" entry with the
                // element; any other type leaves _cefElement null.
                Dictionary<string, object> args = new Dictionary<string, object>();
                args["CreateWebView"] = null;
                if (PluginService.Instance.GetBusData("Zenterix.AppletRpcProxy.dll", args))
                {
                    if (args["CreateWebView"] != null)
                    {
                        _cefElement = args["CreateWebView"] as CefElementInterface;
                    }

                    // Without an element, this returns before SetWindow, so the sync control never
                    // receives the host window.
                    if (_cefElement == null)
                    {
           
                        return;
                    }
                    _webview = _cefElement.GetFrameworkElement();
                    _webViewWindow.Content = this._webview;
              
                    // Callbacks are registered before the first Navigate, so the first load's
                    // events are not missed.
                    _cefElement.SetOnLoadingError(OnWebsitLoadError);  
                    _cefElement.SetOnUrlsChange(this.OnWebsitUrlsChange);
                    _cefElement.SetOnCrash(this.OnCrash);

                    _cefElement.SetOnWebsiteActive(OnWebsiteActive);
                    _cefElement.SetOnLoadStateChange(OnLoadStateChange);
                    _cefElement.SetOnWebsiteCreated(OnWebsiteCreated);
                  
                    // Uses the URL stored by Navigate or RefreshPageAsync when they ran before a
                    // browser existed.
                    if (!string.IsNullOrEmpty(this._willLoadUrls))
                    {
                        _cefElement.Navigate(this._willLoadUrls, _parames, true);
                    }
                    
                  
                }

                // This is also reached when the bus-data call returns false; the window is synced
                // without browser content.
                _webViewSyncCtrl.SetWindow(this._webViewWindow, false, true, false, FXService.Instance.GetTopWnd());
                _webViewSyncCtrl.SetUseShowHideWnd(false);

                // Stays hidden until a load-state callback reveals it.
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                LogHelper.LogInfo($"Visibility.Hidden 1");

                // A first load that produces no load-state callback within 25 seconds is flagged
                // as failed.
                DelayTaskHelp.Instance.AddTask(25000, (o) =>
                {
                    Helper.InvokeOnUI(() =>
                    {
                        if (this._webViewSyncCtrl.Visibility == Visibility.Hidden && this._pageFirstLoad == true)
                        {
                            GameHallVM.Instance.iWebSiteCenterState = 1;
                            LogHelper.LogError($"page loging time out");
                        }
                    });

                });


            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }
        /// <summary>
        /// Showing the host window creates its native handle, so the handle is read only after
        /// Show.
        /// </summary>
        private void MiniWebsitePage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this._webViewWindow.Show();
                this._webViewWnd = new System.Windows.Interop.WindowInteropHelper(_webViewWindow).Handle;
                
            }
            catch
            {

            }
        }

        private void _webViewWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        bool _needForceRefresh = false;
        /// <summary>
        /// Called when the native browser window exists; the next reveal forces a size refresh
        /// once.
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
        /// <summary>
        /// Changing the width by one pixel and back makes the host window go through a resize, then
        /// the flag is cleared so this happens only once per creation.
        /// </summary>
        private void RefreshWebsiteDpi()
        {
            if (_needForceRefresh)
            {
                // dpi 变化时还没有刷新, 强制刷新一次
                this._webViewWindow.Width += 1;
                this._webViewWindow.Width -= 1;

                this._needForceRefresh = false;
            }
        }


        /// <summary>
        /// Tells the page whether it is visible, which is only when the hall style is CustomMade
        /// and the hall UI is visible.
        /// </summary>
        private void RefreshVisible()
        {

            try
            {
                string strParam = "";

                if (GameHallVM.Instance.GameHallStyle == GameHallStyle.CustomMade && GameHallVM.Instance.IsUiVisable())
                {
                    LogHelper.LogInfo("CallH5Sdk visible");
                    strParam = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                }
                else
                {
                    LogHelper.LogInfo("CallH5Sdk hidden");
                    strParam = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                }



                _cefElement?.CallH5Sdk("visibilityChange", strParam);


            }
            catch
            {

            }

        }

       
        /// <summary>
        /// Load-state callback that drives when the sync control is revealed after loading.
        /// </summary>
        private async void OnLoadStateChange(bool bLoading)
        {

            LogHelper.LogInfo($"_webViewSyncCtrl.OnLoadStateChange{bLoading}");
            // Nothing else sets this flag, so it follows the browser's most recent loading state.
            _webReady = !bLoading;
            // On the very first callback, whatever its value, a reveal is scheduled 3 seconds
            // later unless the state is 1.
            if (_pageFirstLoad)
            {
                _pageFirstLoad = false;
                DelayTaskHelp.Instance.AddTask(3000, (o) =>
                {

                    Helper.InvokeOnUI(() =>
                    {
                        if (GameHallVM.Instance.iWebSiteCenterState != 1)
                        {
                            if (this._webViewSyncCtrl.Visibility == Visibility.Hidden)
                            {
                                this._webViewSyncCtrl.Visibility = Visibility.Visible;
                                RefreshWebsiteDpi();
                                LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 1");
                            }
                        }
                    });

                });
                


            }
            if (bLoading)
            {
                // A new load after a failure clears state 1 and schedules a reveal in 2 seconds,
                // unless the load fails again before then.
                if (GameHallVM.Instance.iWebSiteCenterState== 1)
                {
                    GameHallVM.Instance.iWebSiteCenterState = 0;

                    DelayTaskHelp.Instance.AddTask(2000, (o) =>
                    {
                        Helper.InvokeOnUI(() =>
                        {
                            if (GameHallVM.Instance.iWebSiteCenterState != 1)
                            {
                                if (this._webViewSyncCtrl.Visibility == Visibility.Hidden)
                                {
                                    this._webViewSyncCtrl.Visibility = Visibility.Visible;
                                    RefreshWebsiteDpi();

                                    LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 2");
                                }
                            }
                        });

                    });
                    

                }
            }
            else
            {
                // When loading stops, the control is revealed 250 ms later. Then the page gets the
                // visibilityChange state and any queued video.
                await Task.Delay(250);
                Helper.InvokeOnUI(() =>
                {
                    if (GameHallVM.Instance.iWebSiteCenterState != 1)
                    {
                        if (this._webViewSyncCtrl.Visibility == Visibility.Hidden)
                        {
                            this._webViewSyncCtrl.Visibility = Visibility.Visible;
                            RefreshWebsiteDpi();
                            LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 3");
                        }

                        RefreshVisible();
                        // The queued video is sent only if the browser has not been destroyed in
                        // the meantime, and is cleared once sent.
                        if (_willOpenVid != 0 && !_destroy)
                        {
                            string strVidParam = "{";
                            strVidParam += $"\"lvid\":{_willOpenVid}, \"status\" : \"ok\", \"err_code\" : 0";
                            strVidParam += "}";
                            _cefElement?.CallH5Sdk("playvideo", strVidParam);
                            _willOpenVid = 0;
                        }
       
                    }
                });
                
            }
      

        }

        /// <summary>
        /// Queues HandleWebsiteActive on the UI thread at the shared priority; the int argument is
        /// not passed on.
        /// </summary>
        private void OnWebsiteActive(int obj)
        {
            try
            {

                
                Helper.InvokeOnUIAsyncPriority(HandleWebsiteActive, _dispatcherPriority);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Crash callback: re-sends URL parameters if the skin changed, then reloads the pending
        /// URL if the browser never reported an address.
        /// </summary>
        private void OnCrash(int obj)
        {


            // For example, parameters sent under skin 1 and a crash under skin 2 means they are
            // sent again and 2 is remembered.
            if (_lastSkinType != FXService.Instance.iSkinType)
            {
                _lastSkinType = FXService.Instance.iSkinType;
                _cefElement?.UpdataUrlParams(_parames);
            }

            
            Helper.InvokeOnUIAsyncPriority(async () =>
            {


                if (string.IsNullOrEmpty(this._curAddres) && !string.IsNullOrEmpty(this._willLoadUrls))
                {
                    _cefElement.Navigate(this._willLoadUrls, _parames, true);
                }
                // Clears the error state and hides the control until the next load-state callback
                // reveals it.
                GameHallVM.Instance.iWebSiteCenterState = 0;
                this._webViewSyncCtrl.Visibility = Visibility.Hidden;

                await Task.Delay(4500);

            }, _dispatcherPriority);

        }

        /// <summary>
        /// Load errors hide the control and set state 1, which blocks every delayed reveal until a
        /// new load clears it.
        /// </summary>
        private void OnWebsitLoadError(string obj)
        {

            Helper.InvokeOnUIAsyncPriority(() =>
            {

                    LogHelper.LogError(obj);
                    this._webViewSyncCtrl.Visibility = Visibility.Hidden;
                    GameHallVM.Instance.iWebSiteCenterState = 1;
                    LogHelper.LogError(obj);
                    return;
                }, _dispatcherPriority);
        }

        /// <summary>
        /// Loads a URL, or stores it and schedules creation when no browser exists yet.
        /// </summary>
        public void Navigate(string urls)
        {
            try
            {
                // Clearing the address means a crash before the browser reports a new one makes
                // OnCrash navigate to _willLoadUrls.
                _curAddres = "";
                // Creation is queued, not run here, so it picks up the _willLoadUrls value set
                // just before.
                if (this._cefElement == null)
                {
                    _willLoadUrls = urls;
                    Helper.InvokeOnUIAsyncPriority(() =>
                    {
                        
                        CreateWebview();
                        LogHelper.LogError($"_cefElement == null, wati delay open");

                    }, _dispatcherPriority);

                }

                // An empty URL stops here, but creation may already have been queued above.
                if (string.IsNullOrEmpty(urls))
                {

                    LogHelper.LogError("urls is null");
                    return;
                }
     
            {
                string strAddText = "";
                // The case-insensitive comparison means the element gets new parameters only when
                // the value really changes.
                if (String.Compare(strAddText, _parames, true) != 0)
                {
                    _parames = strAddText;
                    _cefElement?.UpdataUrlParams(_parames);
                }

            }
            // Records the skin used for these parameters, so OnCrash can tell whether they are out
            // of date.
            this._lastSkinType = BelvaTra.FXService.Instance.iSkinType;
                    
            // After a creation attempt, the URL is loaded now; before one, it is only stored for
            // CreateWebview.
            if (_load)
            {
                this._cefElement.GetCurUrls();
                _willLoadUrls = urls;
                this._cefElement.Navigate(this._willLoadUrls, _parames, true);
            }
            else
            {
                _willLoadUrls = urls;

            }



            // Only after the first load-state callback: the control is hidden for 1.5 seconds and
            // shown again unless an error set state 1.
            if (!_pageFirstLoad)
            {

                Helper.FastInvokeOnUIAsync(async () =>
                {


                        GameHallVM.Instance.iWebSiteCenterState = 0;
                        this._webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"Visibility.Hidden 2");

                        await Task.Delay(1500);
                        if (GameHallVM.Instance.iWebSiteCenterState != 1)
                        { 
                            this._webViewSyncCtrl.Visibility = Visibility.Visible;
                            RefreshWebsiteDpi();
                            LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 4");
                        }
                });

            }
             
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Reloads the page. It navigates again when forced, after an error, or when the address
        /// carries an lvid; otherwise it does a plain refresh.
        /// </summary>
        public void RefreshPageAsync(string curUrl, bool force = false)
        {
            // With no browser, the URL is stored and creation is queued instead of refreshing.
            if (this._cefElement == null)
            {
                Helper.InvokeOnUIAsyncPriority(() =>
                {


                    LogHelper.LogInfo($"Refresh Error _cefElement == null");
                    _willLoadUrls = curUrl;
                    CreateWebview();
                    return;
                }, _dispatcherPriority);
                return;
            }
            Helper.InvokeOnUIAsync(async () =>
            {

                // Any current address containing "lvid=" always takes the full-navigation path.
                if (_curAddres.IndexOf("lvid=") != -1)
                {
                    force = true;
                }

                // Full navigation prefers curUrl and falls back to _willLoadUrls; if both are
                // empty, nothing happens.
                if (force || GameHallVM.Instance.iWebSiteCenterState == 1)
                {
                    if (!string.IsNullOrEmpty(curUrl))
                    {
                        this.Navigate(curUrl);
                        GameHallVM.Instance.iWebSiteCenterState = 0;
                        this._webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"RefreshPageAsync 1");
                        // As in the other load paths, the failure flag is set only if no
                        // load-state callback has ever arrived, here within 8 seconds.
                        DelayTaskHelp.Instance.AddTask(8000, (o) =>
                        {
                            Helper.InvokeOnUI(() =>
                            {
                                if (this._webViewSyncCtrl.Visibility == Visibility.Hidden && this._pageFirstLoad == true)
                                {
                                    GameHallVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError($"page loging time out");
                                }
                            });

                        });

                        return;
                    }

                    if (!string.IsNullOrEmpty(_willLoadUrls))
                    {
                        this._cefElement.Navigate(this._willLoadUrls, _parames, true);
                        GameHallVM.Instance.iWebSiteCenterState = 0;
                        this._webViewSyncCtrl.Visibility = Visibility.Hidden;
                        LogHelper.LogInfo($"RefreshPageAsync 2");

                        DelayTaskHelp.Instance.AddTask(5000, (o) =>
                        {
                            Helper.InvokeOnUI(() =>
                            {
                                if (this._webViewSyncCtrl.Visibility == Visibility.Hidden && this._pageFirstLoad == true)
                                {
                                    GameHallVM.Instance.iWebSiteCenterState = 1;
                                    LogHelper.LogError($"page loging time out");
                                }
                            });

                        });
                        return;

                    }
                }
                else
                {
                    // A plain refresh reloads in place, hides the control for 1.5 seconds and
                    // shows it again unless an error set state 1.
                    LogHelper.LogInfo($"Normal Refresh");
                    _cefElement.Refresh();

                    GameHallVM.Instance.iWebSiteCenterState = 0;
                    this._webViewSyncCtrl.Visibility = Visibility.Hidden;
                    LogHelper.LogInfo($"Visibility.Hidden 2");
                    await Task.Delay(1500);
                    if (GameHallVM.Instance.iWebSiteCenterState != 1)
                    {
                        this._webViewSyncCtrl.Visibility = Visibility.Visible;
                        RefreshWebsiteDpi();
                        LogHelper.LogInfo($"_webViewSyncCtrl.Visibility 5");
                    }
                }
     

            });

        }


        /// <summary>
        /// Stores the address the browser reports; ReOpenUrl, OnCrash and the lvid check in
        /// RefreshPageAsync read it.
        /// </summary>
        void OnWebsitUrlsChange(string addres)
        {
            this._curAddres = addres;
        }

       
    }
}
