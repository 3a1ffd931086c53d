/*
 * Hosts a browser element, taken from a plugin, inside a borderless window that starts off-screen
 * and is attached to the page through a SyncChildWindowCtrl. The element is created the first time
 * the page becomes visible or is navigated. It is destroyed after the page stays hidden for 30
 * seconds, and showing the page again renavigates to the last known address. Load, crash and error
 * callbacks from the element switch the sync control's visibility and set
 * MainVM.Instance.iWebSiteCenterState, which becomes 1 on a failed or timed-out load. Delayed
 * shows and timeout checks go through DelayTaskHelp with counters, so only the most recently
 * scheduled task of each kind acts.
 */
using DaldeVio.ViewModel;
using ObroLia;
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using FXHelper = BelvaTra.UI.Helper;

namespace DaldeVio.Module.WebPage;

public partial class WebsitePage : UserControl
{
    /// <summary>
    /// URL to load once the element exists; ReOpenUrl and OnCrash also fall back to it.
    /// </summary>
    private string _willLoadUrls = "";

    /// <summary>
    /// Parameters sent with each navigation; Navigate resets this to empty.
    /// </summary>
    private string _parames = "";

    /// <summary>
    /// Borderless, non-activating host window for the browser element, placed at 30000,30000 so it
    /// starts off-screen.
    /// </summary>
    private Window _webViewWindow;

    private CefElementInterface _cefElement;

    private FrameworkElement _webview;

    /// <summary>
    /// Set once creation has been attempted and never cleared here, so it means creation was tried,
    /// not that the element is alive.
    /// </summary>
    private bool _load;

    /// <summary>
    /// True after the idle timer destroyed the element; ReOpenUrl clears it after renavigating.
    /// </summary>
    private bool _destroy;

    /// <summary>
    /// Native handle of the host window, set in Loaded; while it is zero, OnWebsiteActive skips the
    /// reorder call.
    /// </summary>
    private IntPtr _webViewWnd = IntPtr.Zero;

    private SyncChildWindowCtrl _webViewSyncCtrl;

    private DispatcherTimer _destroyTimer;

    /// <summary>
    /// Environment.TickCount64 at destruction; ReOpenUrl uses it to space a quick reopen.
    /// </summary>
    private long _destroyTick;

    /// <summary>
    /// Last non-empty address reported by the element. Navigate clears it, so recovery uses
    /// _willLoadUrls until a new address arrives.
    /// </summary>
    private string _curAddres = "";

    /// <summary>
    /// Enables the dev tools shortcut only when a marker file exists at a fixed path at
    /// construction time.
    /// </summary>
    private bool _isCanShowDevTool;

    /// <summary>
    /// Set when the element reports its window as created; RefreshWebsiteDpi consumes it.
    /// </summary>
    private bool _needForceRefresh;

    /// <summary>
    /// Generation counter. Each delayed task carries the value that was current when it was
    /// scheduled and acts only if no newer task has bumped it since.
    /// </summary>
    private ulong _delayShowId;

    private ulong _delayErrId;

    /// <summary>
    /// True until the first load-state change, and set again on a crash. While it is true,
    /// DelayCheckError may flag a timeout and Navigate skips its hide-and-show step.
    /// </summary>
    private bool _pageFirstLoad = true;

    public WebsitePage()
    {
        InitializeComponent();
        base.DataContext = MainVM.Instance;
        _webViewWindow = new Window();
        _webViewWindow.Background = Brushes.Black;
        _webViewWindow.ShowActivated = false;
        _webViewWindow.WindowStyle = WindowStyle.None;
        _webViewWindow.ResizeMode = ResizeMode.NoResize;
        _webViewWindow.ShowInTaskbar = false;
        // The size is the main window's size times the value DPIHelper returns for it, e.g. 1000 ×
        // 1.5 = 1500.
        double dpiFromVisual = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(FXService.Instance.GetMainWnd());
        _webViewWindow.Width = FXService.Instance.GetMainWnd().Width * dpiFromVisual;
        _webViewWindow.Height = FXService.Instance.GetMainWnd().Height * dpiFromVisual;
        // The far-off position keeps the window out of sight when Loaded shows it.
        _webViewWindow.Left = 30000.0;
        _webViewWindow.Top = 30000.0;
        _webViewWindow.WindowStartupLocation = WindowStartupLocation.Manual;
        base.IsVisibleChanged += WebsitePage_IsVisibleChanged;
        base.Loaded += WebsitePage_Loaded;
        _webViewSyncCtrl = new SyncChildWindowCtrl();
        _webViewSyncCtrl.SetNeedRefreshDpi(b: true);
        _webViewSyncCtrl.SetCheckSkinBottom(b: true);
        // The sync control sits in MainPage; CreateWebview later binds the host window to it.
        MainPage.Children.Add(_webViewSyncCtrl);
        _isCanShowDevTool = File.Exists("C:\\huyatest1111.test");
    }

    /// <summary>
    /// Restarts the 30 second idle timer, creating it once and reusing it afterwards. Stopping
    /// first resets the countdown on repeated calls.
    /// </summary>
    private void StartDestoryCountDown()
    {
        try
        {
            StopDestoryCountDown();
            if (_destroyTimer == null)
            {
                _destroyTimer = new DispatcherTimer();
                _destroyTimer.Tick += DestoryTimeOut;
                _destroyTimer.Interval = TimeSpan.FromSeconds(30L);
            }

            _destroyTimer.Start();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Destroys the element only if it was created and is not already destroyed, and records the
    /// tick so a quick reopen can wait. The timer is stopped either way, so it fires once per
    /// countdown.
    /// </summary>
    private void DestoryTimeOut(object sender, EventArgs e)
    {
        try
        {
            if (_load && !_destroy)
            {
                _destroy = true;
                _cefElement?.Destroy();
                _destroyTick = Environment.TickCount64;
            }

            StopDestoryCountDown();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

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
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// On show, it hooks the key handler and cancels any pending destroy. It then either creates
    /// the element the first time or renavigates after destruction; both of those paths return
    /// before sending the visibility message. On hide, it unhooks the handler and starts the
    /// destroy countdown. In all other cases the page script receives a visibilityChange JSON with
    /// state visible or hidden.
    /// </summary>
    private void WebsitePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            if ((bool)e.NewValue)
            {
                Application.Current.MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
                StopDestoryCountDown();
                if (!_load)
                {
                    CreateWebview();
                    return;
                }

                if (IsNeedReOpen())
                {
                    ReOpenUrl();
                    return;
                }
            }
            else
            {
                // The handler is added on every show and removed on every hide, so at most one
                // subscription exists at a time.
                Application.Current.MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                if (_load && !_destroy)
                {
                    StartDestoryCountDown();
                }
            }

            if (_load && !_destroy)
            {
                string text = "";
                if ((bool)e.NewValue)
                {
                    text = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                }
                else
                {
                    text = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                }

                _cefElement?.CallH5Sdk("visibilityChange", text);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Opens dev tools on Left Ctrl + Left Shift + F12, and only when _isCanShowDevTool is set.
    /// </summary>
    private void MainWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (_isCanShowDevTool && e.Key == Key.F12 && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
        {
            _cefElement?.ShowDevTools();
        }
    }

    /// <summary>
    /// Sends the same visibilityChange message as the visibility handler, but derived from the
    /// current IsVisible; it runs after a load finishes.
    /// </summary>
    private void RefreshVisible()
    {
        try
        {
            string json = "";
            if (_load && !_destroy)
            {
                if (IsVisible)
                {
                    LogHelper.LogInfo("CallH5Sdk visible");
                    json = "{\"state\":\"visible\", \"status\" : \"ok\", \"err_code\" : 0}";
                }
                else
                {
                    LogHelper.LogInfo("CallH5Sdk hidden");
                    json = "{\"state\":\"hidden\", \"status\" : \"ok\", \"err_code\" : 0}";
                }

                _cefElement?.CallH5Sdk("visibilityChange", json);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private bool IsNeedReOpen()
    {
        return _destroy;
    }

    /// <summary>
    /// Runs on the UI dispatcher and rechecks _destroy there. If destruction was under 500 ms ago
    /// (e.g. destroyed at tick 10000, now 10200), it waits another 500 ms. It then navigates the
    /// same element object to the last reported address, or to _willLoadUrls when there is none. It
    /// hides the view until a load completes and arms a 5 second timeout check before clearing
    /// _destroy.
    /// </summary>
    private void ReOpenUrl()
    {
        FXHelper.FastInvokeOnUIAsync(async delegate
        {
            try
            {
                if (IsNeedReOpen())
                {
                    if (Environment.TickCount64 - _destroyTick < 500)
                    {
                        await Task.Delay(500);
                    }

                    if (string.IsNullOrEmpty(_curAddres))
                    {
                        _curAddres = _willLoadUrls;
                    }

                    _cefElement.Navigate(_curAddres, "", true);
                    MainVM.Instance.iWebSiteCenterState = 0;
                    _webViewSyncCtrl.Visibility = Visibility.Hidden;
                    LogHelper.LogInfo("Visibility.Hidden 2");
                    DelayCheckError(5000uL);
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
    /// Returns if an element already exists. _load is set before the plugin lookup, so it stays
    /// true even when no element is obtained. The element is requested from a plugin through
    /// GetBusData under the CreateWebView key, and all callbacks are registered before the pending
    /// URL is navigated.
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
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["CreateWebView"] = null;
            if (PluginService.Instance.GetBusData("Zenterix.AppletLiveProxy.dll", dictionary))
            {
                if (dictionary["CreateWebView"] != null)
                {
                    _cefElement = dictionary["CreateWebView"] as CefElementInterface;
                }

                // If the plugin answers but supplies no element, this returns before binding the
                // window; if GetBusData itself returns false, the window is still bound below.
                if (_cefElement == null)
                {
                    return;
                }

                _webview = _cefElement.GetFrameworkElement();
                _webViewWindow.Content = _webview;
                _cefElement.SetOnLoadingError(OnWebsitLoadError);
                _cefElement.SetOnUrlsChange(OnWebsitUrlsChange);
                _cefElement.SetOnCrash(OnCrash);
                _cefElement.SetOnWebsiteActive(OnWebsiteActive);
                _cefElement.SetOnLoadStateChange(OnLoadStateChange);
                _cefElement.SetOnWebsiteCreated(OnWebsiteCreated);
                if (!string.IsNullOrEmpty(_willLoadUrls))
                {
                    _cefElement.Navigate(_willLoadUrls, _parames, true);
                }
            }

            // Binds the host window to the sync control and keeps it hidden until a load-state
            // change shows it. The 25 second check sets the error state if nothing has shown it by
            // then.
            _webViewSyncCtrl.SetWindow(_webViewWindow, false, true, true, FXService.Instance.GetTopWnd());
            _webViewSyncCtrl.SetUseShowHideWnd(use: false);
            _webViewSyncCtrl.Visibility = Visibility.Hidden;
            LogHelper.LogInfo("Visibility.Hidden 1");
            DelayCheckError(25000uL);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Showing the off-screen window creates its native handle, which OnWebsiteActive needs.
    /// </summary>
    private void WebsitePage_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            _webViewWindow.Show();
            _webViewWnd = new WindowInteropHelper(_webViewWindow).Handle;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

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
    /// Nudging the width by one and back forces a size change once after the element reports its
    /// window; the flag limits this to once per report.
    /// </summary>
    private void RefreshWebsiteDpi()
    {
        if (_needForceRefresh)
        {
            _webViewWindow.Width += 1.0;
            _webViewWindow.Width -= 1.0;
            _needForceRefresh = false;
        }
    }

    /// <summary>
    /// async void. The first call schedules a show after 1 s. When loading starts while in the
    /// error state, the state is reset and a show is scheduled at 500 ms. When loading ends, it
    /// waits 250 ms and then shows the view and tells the page its visibility, unless the error
    /// state is set.
    /// </summary>
    private async void OnLoadStateChange(bool bLoading)
    {
        LogHelper.LogInfo($"_webViewSyncCtrl.OnLoadStateChange{bLoading}");
        if (_pageFirstLoad)
        {
            _pageFirstLoad = false;
            DelayShowVisible(1000uL);
        }

        if (bLoading)
        {
            if (MainVM.Instance.iWebSiteCenterState == 1)
            {
                MainVM.Instance.iWebSiteCenterState = 0;
                DelayShowVisible(500uL);
            }
        }
        else
        {
            await Task.Delay(250);
            FXHelper.InvokeOnUI(delegate
            {
                try
                {
                    if (MainVM.Instance.iWebSiteCenterState != 1)
                    {
                        if (_webViewSyncCtrl.Visibility == Visibility.Hidden)
                        {
                            _webViewSyncCtrl.Visibility = Visibility.Visible;
                            LogHelper.LogInfo("_webViewSyncCtrl.Visibility OnDocumentReady");
                        }

                        RefreshVisible();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
        }
    }

    /// <summary>
    /// After 250 ms, reorders the host window relative to the main window via SetWindowPos. This
    /// happens only when both handles exist, the main window is visible and not minimized, the sync
    /// control is shown, and creation was attempted. Exceptions from scheduling are swallowed.
    /// </summary>
    private void OnWebsiteActive(int obj)
    {
        try
        {
            FXHelper.FastInvokeOnUIAsync(async delegate
            {
                await Task.Delay(250);
                Window mainWnd = FXService.Instance.GetMainWnd();
                IntPtr hwnd = new WindowInteropHelper(mainWnd).Handle;
                if (hwnd != IntPtr.Zero && _webViewWnd != IntPtr.Zero && mainWnd.WindowState != WindowState.Minimized && mainWnd.IsVisible && _webViewSyncCtrl.Visibility != Visibility.Hidden && _webViewSyncCtrl.IsVisible && _load)
                {
                    WinApi.SetWindowPos(_webViewWnd, hwnd, 0, 0, 0, 0, 83);
                }
            });
        }
        catch
        {
        }
    }

    /// <summary>
    /// Renavigates to _willLoadUrls only when no address has been reported since the last Navigate.
    /// Resetting _pageFirstLoad lets the next load-state change schedule a show and lets the 7
    /// second check flag a timeout.
    /// </summary>
    private void OnCrash(int obj)
    {
        FXHelper.InvokeOnUIAsyncPriority(delegate
        {
            if (string.IsNullOrEmpty(_curAddres) && !string.IsNullOrEmpty(_willLoadUrls))
            {
                _cefElement.Navigate(_willLoadUrls, _parames, true);
            }

            MainVM.Instance.iWebSiteCenterState = 0;
            _webViewSyncCtrl.Visibility = Visibility.Hidden;
            _pageFirstLoad = true;
            DelayCheckError(7000uL);
        }, DispatcherPriority.Background);
    }

    /// <summary>
    /// Hides the view and sets state 1. Delayed shows and load completion then skip showing, and
    /// RefreshPageAsync renavigates instead of reloading.
    /// </summary>
    private void OnWebsitLoadError(string obj)
    {
        FXHelper.InvokeOnUIAsyncPriority(delegate
        {
            _webViewSyncCtrl.Visibility = Visibility.Hidden;
            MainVM.Instance.iWebSiteCenterState = 1;
            LogHelper.LogError(obj + ", OnWebsitLoadError");
        }, DispatcherPriority.Background);
    }

    public void Navigate(string urls, bool bforce = false)
    {
        try
        {
            if (string.IsNullOrEmpty(urls))
            {
                LogHelper.LogError("urls is null");
                return;
            }

            // Without an element, the URL is stored and creation is queued at background priority.
            // Execution continues, so the branches below still run.
            if (_cefElement == null)
            {
                _willLoadUrls = urls;
                FXHelper.InvokeOnUIAsyncPriority(delegate
                {
                    CreateWebview();
                    LogHelper.LogError("_cefElement == null, wati delay open");
                }, DispatcherPriority.Background);
            }

            // text is always empty, so any non-empty _parames is cleared and the element is sent
            // the empty value.
            string text = "";
            if (string.Compare(text, _parames, StringComparison.OrdinalIgnoreCase) != 0)
            {
                _parames = text;
                _cefElement?.UpdataUrlParams(_parames);
            }

            ulong deyalTick = 800uL;
            if (_load)
            {
                // Navigates when forced or when the current URL differs ignoring case. For
                // example, "a.com/X" against "A.com/x" counts as the same, so nothing is navigated
                // and the delay drops to 0.
                if (_cefElement != null && (bforce || string.Compare(_cefElement.GetCurUrls(), urls, StringComparison.OrdinalIgnoreCase) != 0))
                {
                    _willLoadUrls = urls;
                    _cefElement.Navigate(urls, _parames, true);
                    // Clearing the reported address makes ReOpenUrl and OnCrash fall back to
                    // _willLoadUrls until the new page reports its address.
                    _curAddres = "";
                }
                else
                {
                    deyalTick = 0uL;
                }
            }
            else
            {
                _willLoadUrls = urls;
            }

            // Skipped during the first load, where OnLoadStateChange handles the first show.
            if (!_pageFirstLoad)
            {
                FXHelper.FastInvokeOnUIAsync(delegate
                {
                    MainVM.Instance.iWebSiteCenterState = 0;
                    _webViewSyncCtrl.Visibility = Visibility.Hidden;
                    LogHelper.LogInfo("Visibility.Hidden 2");
                    DelayShowVisible(deyalTick);
                });
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// Without an element, it creates one synchronously and returns. Otherwise, when forced or in
    /// the error state, it renavigates to _willLoadUrls with a 6 second timeout check and leaves
    /// showing to the load callbacks. In the remaining case it reloads and schedules a show after
    /// 800 ms.
    /// </summary>
    public void RefreshPageAsync(bool force = false)
    {
        if (_cefElement == null)
        {
            LogHelper.LogInfo($"Refresh Error {MainVM.Instance.bIsInitializeCef}/{_load}");
            CreateWebview();
            return;
        }

        FXHelper.InvokeOnUIAsync(async delegate
        {
            if (force || MainVM.Instance.iWebSiteCenterState == 1)
            {
                if (!string.IsNullOrEmpty(_willLoadUrls))
                {
                    _cefElement.Navigate(_willLoadUrls, _parames, true);
                    MainVM.Instance.iWebSiteCenterState = 0;
                    _webViewSyncCtrl.Visibility = Visibility.Hidden;
                    LogHelper.LogInfo("RefreshPageAsync 2");
                    DelayCheckError(6000uL);
                }
            }
            else
            {
                LogHelper.LogInfo("Normal Refresh");
                _cefElement.Refresh();
                MainVM.Instance.iWebSiteCenterState = 0;
                _webViewSyncCtrl.Visibility = Visibility.Hidden;
                LogHelper.LogInfo("Visibility.Hidden 2");
                DelayShowVisible(800uL);
            }
        });
    }

    /// <summary>
    /// Empty addresses are ignored, so _curAddres keeps the last real one.
    /// </summary>
    private void OnWebsitUrlsChange(string addres)
    {
        if (!string.IsNullOrEmpty(addres))
        {
            _curAddres = addres;
        }
    }

    /// <summary>
    /// A zero delay shows the view at once on the UI thread, ignores the error state and does not
    /// bump _delayShowId, so earlier delayed shows still run. Any other delay bumps the counter and
    /// passes it as the task state. If 800 ms is scheduled (id 5) and then 500 ms (id 6), the 800
    /// ms callback sees 6 and returns.
    /// </summary>
    private void DelayShowVisible(ulong delay, Action act = null)
    {
        if (delay == 0L)
        {
            FXHelper.FastInvokeOnUIAsync(delegate
            {
                try
                {
                    if (_webViewSyncCtrl.Visibility == Visibility.Hidden)
                    {
                        _webViewSyncCtrl.Visibility = System.Windows.Visibility.Visible;
                        LogHelper.LogInfo($"_webViewSyncCtrl.Visibility {delay}");
                    }

                    act?.Invoke();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
            return;
        }

        _delayShowId++;
        DelayTaskHelp.Instance.AddTask(delay, delegate(object o)
        {
            if (_delayShowId != (ulong)o)
            {
                return;
            }

            if (MainVM.Instance.iWebSiteCenterState != 1)
            {
                FXHelper.InvokeOnUIAsync(delegate
                {
                    try
                    {
                        if (_webViewSyncCtrl.Visibility == Visibility.Hidden)
                        {
                            _webViewSyncCtrl.Visibility = System.Windows.Visibility.Visible;
                            LogHelper.LogInfo($"_webViewSyncCtrl.Visibility {delay}");
                        }

                        act?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
        }, _delayShowId);
    }

    /// <summary>
    /// Uses the same counter scheme with _delayErrId, so only the latest timeout check acts. It
    /// sets state 1 only if the view is still hidden and _pageFirstLoad is still true, so after the
    /// first load-state change only a crash re-arms it.
    /// </summary>
    private void DelayCheckError(ulong delay)
    {
        _delayErrId++;
        DelayTaskHelp.Instance.AddTask(delay, delegate(object o)
        {
            if (_delayErrId != (ulong)o)
            {
                return;
            }

            FXHelper.InvokeOnUI(delegate
            {
                try
                {
                    if (_webViewSyncCtrl.Visibility == Visibility.Hidden && _pageFirstLoad)
                    {
                        MainVM.Instance.iWebSiteCenterState = 1;
                        LogHelper.LogError($"page loging time out, check: {delay}");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }, _delayErrId);
    }
}
