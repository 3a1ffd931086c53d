/*
 * Hosts one mini program page in a movable WPF window, using either a CefSharp control or an H5Sdk
 * web view, chosen once at construction from a global setting; every later sizing, navigation,
 * script and teardown call branches on that choice. OnLoaded creates the browser, navigates and
 * wires window events, while DocumentReady, LoadingError and Unloaded share a load-finished flag
 * so that each navigation reports exactly one outcome. Script messages from the page go to the
 * view model, and InvokeScript sends calls back. DPI changes and monitor geometry drive the pixel
 * size and centering. A separate CefSharp ad layer, with a prompt overlay and timers, shows ads
 * above the page and reports back through a callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using SynoTec.MiniProgram.Ext;
using SynoTec.Win32Api;
using BelvaTra.Management;
using Newtonsoft.Json;
using CefSharp;
using System.Diagnostics;
using ObroLia;
using SynoTec.MiniProgram.CefSharpBrower;
using System.Collections;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Api.ClientApi.Parameters;
using System.Collections.Generic;
using BelvaTra.WebViewProxy.H5SDK;
using SynoTec.MiniProgram.Report;
using SynoTec.MiniProgram.Util;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// MiniProgramHostWnd.xaml 的交互逻辑
    /// </summary>
    internal partial class MiniProgramHostWnd : UI.MovableWindow, Api.Manager.IJsInvoker
    {
        /// <summary>
        /// Only one of these two browser controls is created, depending on _isUserCefSharp; the
        /// other stays null for the life of the window.
        /// </summary>
        private H5SdkWebViewWindow  _webViewCtrl;
        private WebViewCefSharp     _cefSharpCtrl;

        /// <summary>
        /// Read once in the constructor; FixWndSize, Navigate, InvokeScript and OnUnloaded all
        /// branch on it to pick the control that was actually created.
        /// </summary>
        private bool _isUserCefSharp;
        /// <summary>
        /// Script bridge object for the H5Sdk web view; it is created once and routes page calls
        /// into onJsCall.
        /// </summary>
        private AppletJsCallObject _jsCall;

        private ViewModel.MiniProgramHostWndViewModel _viewModel;
        public ViewModel.MiniProgramHostWndViewModel ViewModel
        {
            get { return _viewModel; }
            // Setting the view model also makes it the DataContext, so XAML bindings follow
            // whatever instance is assigned here.
            set { this.DataContext = this._viewModel = value; }
        }

        public Ext.ExtMainTypeInfo CurrentExtMainTypeInfo 
        {
            get
            {
                return _viewModel?.CurrentExtMainTypeInfo;
            }
        }

        public MidExtQuery.ExtMain CurrentExtMain
        {
            get
            {
                return _viewModel?.CurrentExtMainTypeInfo.ExtMain;
            }
        }
        
        private ObroLia.SyncChromeCtrl _syncPopupCtrl;
        private PromptCtrl _prompCtrl;
        /// <summary>
        /// Set by Navigate and subtracted from the current time when the load outcome is reported.
        /// </summary>
        private DateTime _loadBegingTime;

        /// <summary>
        /// Scale of the monitor the window is on, refreshed from the visual before every resize;
        /// logical layout sizes are multiplied by it.
        /// </summary>
        double _dDpiScale = 1;
        /// <summary>
        /// DPI of this process at construction divided by 96, so 144 DPI gives 1.5;
        /// SetPanelDimensions compares it with the main process DPI.
        /// </summary>
        double _mainDpi = 1;

        private readonly Report.MiniProgramHeartBeatReport _heartBeatReport = new Report.MiniProgramHeartBeatReport();

        /// <summary>
        /// Starts true so no load outcome is reported before the first Navigate; Navigate sets it
        /// false and the first of DocumentReady, LoadingError or Unloaded sets it back and reports.
        /// </summary>
        private bool _isLoadFinish = true;
        /// <summary>
        /// Set while an ad error prompt is on screen; the delayed hide in ShowAdError only runs if
        /// this is still set when its timer fires.
        /// </summary>
        private bool _isShowAdError = false;

        private WebViewCefSharp _adCtrl;
        private StimuAdJsCallObject _adJsCall;
        private bool _showAding;
        private bool _adReady;
        /// <summary>
        /// Static, so it is shared by every host window; each ShowAd stamps it with a new tick
        /// count and the ad timeout only acts if the stamp still matches.
        /// </summary>
        private static long _loadingId;
        /// <summary>
        /// Callback supplied by the last ShowAd call; error, timeout and creation failure paths
        /// report to it with a negative code.
        /// </summary>
        private Action<int, string> _adCallCb;

        public MiniProgramHostWnd()
        {
            this.InitializeComponent();
            _isUserCefSharp = (MsgBus.CenterInfo.Instance.bEnableCefSharp);

            ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadStart, false, true);
            ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadSuccess, false, true);

            // DPI of the process at construction divided by 96, used later as the baseline when
            // converting sizes to the main process DPI.
            _mainDpi = DPIHelper.GetCurrentDPI() / 96.0;
        }

        private H5PopupFloatWindow floatWindow;
        private long _dpiChangeHandleId = 0;
        /// <summary>
        /// Reacts only when the DPI grows; a drop in DPI just refreshes _dDpiScale here without
        /// resizing.
        /// </summary>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            _dDpiScale = DPIHelper.GetDpiFromVisual(this);

            //处理可以减弱在有大量显示页面的通道上做resize动作，然后拖动通道里面的窗口可能引发的刷新重叠问题
            if (oldDpi.PixelsPerDip < newDpi.PixelsPerDip)
            {
                // Each increase bumps the id and schedules a task carrying the current id, so only
                // the last of a burst of changes acts: changes at 0 ms (id 1) and 300 ms (id 2)
                // schedule tasks at 1000 and 1300 ms; the first sees id 2 and returns, the second
                // resizes.
                _dpiChangeHandleId++;
                DelayTaskHelp.Instance.AddTask(1000, (object id) => 
                {
                    if (_dpiChangeHandleId != (long)id)
                        return;


                    // The delayed task does not run on the UI thread, so resizing and the CefSharp
                    // refresh are marshalled back to it; any exception there is swallowed.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            FixWndSize();

                            if (_isUserCefSharp)
                            {
                                _cefSharpCtrl.Refresh();
                            }
                        }
                        catch {}
                    });
                }, _dpiChangeHandleId);

            }
        }

        WindowState _lastState = WindowState.Normal;
        Point _lastPostion = new Point(0,0);
        Point _lastRealPostion = new Point(0,0);
        /// <summary>
        /// Tracks the window across minimize and restore so it can be put back where it was when
        /// the recorded position was far off screen.
        /// </summary>
        private void OnStateChanged(object sender, EventArgs e)
        {
            LogHelper.LogInfo($"OnStateChanged {this.WindowState} left:{this.Left}/top{this.Top} / lastLeft:{_lastPostion.X}/ lasttop{_lastPostion.Y}");
            // On Normal to Minimized, the raw position is always stored, but the restore position
            // only when neither coordinate is below -20000.
            if (_lastState == WindowState.Normal && this.WindowState == WindowState.Minimized)
            {
                _lastRealPostion.X = this.Left;
                _lastRealPostion.Y = this.Top;

                if (!(this.Left < -20000) && !(this.Top < -20000))
                {
                    _lastPostion.X = this.Left;
                    _lastPostion.Y = this.Top;
                }
            }
            else if (_lastState == WindowState.Minimized && this.WindowState == WindowState.Normal)
            {
                // On Minimized to Normal, if the position stored at minimize was below -20000, the
                // window is moved back to the last stored restore position, asynchronously on the
                // UI thread.
                if (_lastRealPostion.X < -20000 || _lastRealPostion.Y < -20000)
                {
                    Helper.InvokeOnUIAsync(() => {
                        this.Left = _lastPostion.X;
                        this.Top = _lastPostion.Y;
                    });
                }
            }
            
            _lastState = this.WindowState;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LogHelper.LogInfo($"VisibleChanged: {e.OldValue},{e.NewValue}");

            // Becoming visible or hidden can change the DPI of the visual, so the browser size is
            // recomputed each time.
            FixWndSize();
        }

        IntPtr _curHandle = System.IntPtr.Zero;
        private void MiniProgramHostWnd_Activated(object sender, EventArgs e)
        {
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            Win32.RECT moveSize = default(Win32.RECT);    //窗口区域大小
            Win32.GetWindowRect(hwnd, ref moveSize);

            LogHelper.LogInfo($"Activated {this.WindowState} left:{moveSize.Left}/top{moveSize.Top} / lastLeft:{_lastPostion.X}/ lasttop{_lastPostion.Y}");
            if (moveSize.Left < -20000 || moveSize.Top < -20000)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                });
            }
        }

        /// <summary>
        /// Handler for the H5Sdk web view's process exit: reports an exception and a startup
        /// failure with the current URL, then closes the window on the dispatcher; failures in that
        /// work are ignored.
        /// </summary>
        private void OnHandleExceptionProcessExit(object sender, EventArgs e)
        {
            this.Dispatcher?.BeginInvoke(new Action(() =>
               {
                   try
                   {
                       MsgBus.CenterInfo.AppltException(MsgBus.CenterInfo.AppltType.miniBlinkNor, "url" + ViewModel.GetUrl() + " 异常", "pc.hypcexe.kiwi.base.view");
                       MsgBus.CenterInfo.AppltStartupQuality(MsgBus.CenterInfo.AppltType.miniBlinkNor, MsgBus.CenterInfo.AppltStartupStatu.kStartupFail, "异常", "pc.hypcexe.kiwi.base.view");
                       this.Close();
                   }
                   catch { }

               }));

        }

        /// <summary>
        /// 程序CEF崩溃.
        /// </summary>
        /// <param name="info"></param>
        private void OnHandleExceptionProcessExitEx(string info)
        {
            // CefSharp counterpart of the handler above, wired through setCefException; the info
            // text is included in both reports before the window closes.
            this.Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    MsgBus.CenterInfo.AppltException(MsgBus.CenterInfo.AppltType.CefSharpNor, "url" + ViewModel.GetUrl() + " e:" + info, "pc.hypcexe.kiwi.base.view");
                    MsgBus.CenterInfo.AppltStartupQuality(MsgBus.CenterInfo.AppltType.CefSharpNor, MsgBus.CenterInfo.AppltStartupStatu.kStartupFail, info, "pc.hypcexe.kiwi.base.view");
                    this.Close();
                }
                catch { }

            }));
        }

        /// <summary>
        /// Sets the browser's pixel size from a logical layout size times the current DPI scale,
        /// e.g. width 400 at scale 1.25 gives 500; H5 popups use the popup layout, other windows
        /// use ExtMainConfig, and errors are only logged.
        /// </summary>
        private void FixWndSize()
        {
            try
            {
                _dDpiScale = DPIHelper.GetDpiFromVisual(this);

                // With CefSharp both the hosting grid and the control are sized; with the H5Sdk
                // web view only the control is.
                if (_isUserCefSharp)
                {
                    if (ViewModel.bIsH5PopupWnd)
                    {
                        BrowerGrid.Width = ViewModel.H5PopupParam.layout.width * _dDpiScale;
                        BrowerGrid.Height = ViewModel.H5PopupParam.layout.height * _dDpiScale;

                        _cefSharpCtrl.Width = ViewModel.H5PopupParam.layout.width * _dDpiScale;
                        _cefSharpCtrl.Height = ViewModel.H5PopupParam.layout.height * _dDpiScale;
                    }
                    else
                    {
                        BrowerGrid.Width = ViewModel.ExtMainConfig.Width * _dDpiScale;
                        BrowerGrid.Height = ViewModel.ExtMainConfig.Height * _dDpiScale;

                        _cefSharpCtrl.Width = ViewModel.ExtMainConfig.Width * _dDpiScale;
                        _cefSharpCtrl.Height = ViewModel.ExtMainConfig.Height * _dDpiScale;
                    }
                }
                else
                {
                    if(ViewModel.bIsH5PopupWnd)
                    {
                        _webViewCtrl.Width = ViewModel.H5PopupParam.layout.width * _dDpiScale;
                        _webViewCtrl.Height = ViewModel.H5PopupParam.layout.height * _dDpiScale;
                    }
                    else
                    {
                        _webViewCtrl.Width = ViewModel.ExtMainConfig.Width * _dDpiScale;
                        _webViewCtrl.Height = ViewModel.ExtMainConfig.Height * _dDpiScale;
                    }
                }

            }
            catch(Exception ex) 
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Creates the chosen browser control, attaches it to BrowerGrid, wires its events and
        /// initializes the view model with this window; returns false after reporting a failure, in
        /// which case OnLoaded stops before navigating.
        /// </summary>
        private bool CreateWebview()
        {
            ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessStart, false, true);
            if (_isUserCefSharp)
            {
                try
                {
                    MsgBus.CenterInfo.AppltStartupQuality(MsgBus.CenterInfo.AppltType.CefSharpNor, MsgBus.CenterInfo.AppltStartupStatu.kStartupOpen, "", "pc.hypcexe.kiwi.base.view");
                    _cefSharpCtrl = new WebViewCefSharp(false);
                    BrowerGrid.Children.Add(_cefSharpCtrl);
                    _cefSharpCtrl.SetValue(Canvas.ZIndexProperty, 0);

                    _cefSharpCtrl.DocumentReady += OnDocumentReady;
                    _cefSharpCtrl.ConsoleError += OnConsoleError;
                    _cefSharpCtrl.LoadingError += OnLoadingError;
                    // Sizing runs after the control is in the grid and its events are wired, and
                    // before the view model is initialized with this window.
                    FixWndSize();
                    _viewModel.Initialize(this);

                    // These setters route page messages, CEF crashes and load error codes into
                    // this window's handlers.
                    _cefSharpCtrl.setJsHyPcCall(onJsCall);
                    _cefSharpCtrl.setTelmeToCall(onTelmeToCall);
                    _cefSharpCtrl.setCefException(OnHandleExceptionProcessExitEx);
                    _cefSharpCtrl.setLoadError(CefSharpLoadError);
                }
                catch (Exception e)
                {
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessFail, true, false);
                    LogHelper.LogInfo("Faile:" + e.ToString());
                    MsgBus.CenterInfo.AppltStartupQuality(MsgBus.CenterInfo.AppltType.CefSharpNor, MsgBus.CenterInfo.AppltStartupStatu.kStartupOpenFail, e.ToString(), "pc.hypcexe.kiwi.base.view");
                    return false;
                }
            }
            else
            {
                try
                {
                    MsgBus.CenterInfo.AppltStartupQuality(MsgBus.CenterInfo.AppltType.miniBlinkNor, MsgBus.CenterInfo.AppltStartupStatu.kStartupOpen, "", "pc.hypcexe.kiwi.base.view");
                    _webViewCtrl = new H5SdkWebViewWindow();
                    H5SupportJS.RenraVelAPIFuction renraVel = new H5SupportJS.RenraVelAPIFuction();
                    _webViewCtrl.AddApiObject(renraVel);
                    _webViewCtrl.InspectorPath = @"D:\front_end\inspector.html";

                    BrowerGrid.Children.Add(_webViewCtrl);
                    _webViewCtrl.NavigateToUrl += OnNavigateToUrl;
                    _webViewCtrl.DocumentReady += OnDocumentReady;
                    _webViewCtrl.ConsoleError += OnConsoleError;
                    _webViewCtrl.LoadingError += OnLoadingError;

                    FixWndSize();

                    _webViewCtrl.OnExceptionProcessExit += OnHandleExceptionProcessExit;
                    _viewModel.Initialize(this);

                    // The script bridge is created only once, so its handler is not attached a
                    // second time if this runs again.
                    if (_jsCall == null)
                    {
                        _jsCall = new AppletJsCallObject();
                        _jsCall.actOnCall += onJsCall;
                        _webViewCtrl.ObjectForScripting = _jsCall;
                    }
                }
                catch (Exception e)
                {
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessFail, true, false);
                    LogHelper.LogInfo("Open Fail:" + e.ToString());
                    MsgBus.CenterInfo.AppltStartupQuality(MsgBus.CenterInfo.AppltType.miniBlinkNor, MsgBus.CenterInfo.AppltStartupStatu.kStartupOpenFail, e.ToString(), "pc.hypcexe.kiwi.base.view");
                    return false;
                }
            }
            // Reached only when the chosen branch finished without throwing.
            ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessSuccess, false, true);
            return true;
        }

        /// <summary>
        /// Shared by both browser controls and the ad control; reports a load failure with the
        /// elapsed time only if the current navigation has not yet reported, and always logs the
        /// error text.
        /// </summary>
        private void OnLoadingError(object sender, RoutedEventArgs e)
        {
            string sMainInfo = GetMainInfo();
            try
            {

                BelvaTra.WebViewProxy.Args.LoadingErrorEventArgs eventArgs = e as BelvaTra.WebViewProxy.Args.LoadingErrorEventArgs;
                // Events without the proxy's error arguments are ignored.
                if (eventArgs == null)
                    return;

                if (!_isLoadFinish)
                {
                    _isLoadFinish = true;
                    TimeSpan ts = DateTime.Now - _loadBegingTime;
                    MsgBus.CenterInfo.WebLoadQuality(MsgBus.CenterInfo.WebsiteLoadStatus.kLoadFail, GetMainInfo(), eventArgs.Error, _isUserCefSharp, ts.Seconds, "pc.hypcexe.kiwi.base.view");
                }

                LogHelper.LogError("OnLoadingError:" + sMainInfo + " " + eventArgs.Error);
            }
            catch(Exception ex)
            {
                LogHelper.LogInfo("OnLoadingError:" + sMainInfo + " " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the URL for H5 popups or when no ext main is known, otherwise "extUuid/extName",
        /// used as the identifying text in every quality report.
        /// </summary>
        private string GetMainInfo()
        { 
            string sMainInfo = "";
            if (_viewModel.bIsH5PopupWnd || (this.ViewModel.CurrentExtMainTypeInfo == null || this.ViewModel.CurrentExtMainTypeInfo.ExtMain == null))
            {
                sMainInfo = this.ViewModel.GetUrl();
            }
            else
            {
                sMainInfo = this.ViewModel.CurrentExtMainTypeInfo.ExtMain.extUuid + "/" + this.ViewModel.CurrentExtMainTypeInfo.ExtMain.extName;
            }
            return sMainInfo;
        }

        /// <summary>
        /// Page console errors are logged and reported with the identifying text and the browser
        /// kind.
        /// </summary>
        private void OnConsoleError(object sender, RoutedEventArgs e)
        {
            BelvaTra.WebViewProxy.Args.ConsoleErrorEventArgs eventArgs = e as BelvaTra.WebViewProxy.Args.ConsoleErrorEventArgs;
            if (eventArgs == null)
                return;

            string sMainInfo = GetMainInfo();
            LogHelper.LogInfo(sMainInfo + " Error=>" + eventArgs.ErrorMsg);
            MsgBus.CenterInfo.WebErrorQuality(sMainInfo, eventArgs.ErrorMsg, _isUserCefSharp, "pc.hypcexe.kiwi.base.view");
        }

        /// <summary>
        /// Loads the view model's URL into the active control, then arms the load-outcome reporting
        /// by clearing _isLoadFinish, stamping the start time and reporting the load start.
        /// </summary>
        private void Navigate()
        {
            try
            {
                if (_isUserCefSharp)
                {
                    LogHelper.LogInfo("[cefsharp] Nor DoStart Navigate:" + this.ViewModel.GetUrl());
                    _cefSharpCtrl.Navigate(this.ViewModel.GetUrl(), false);
                }
                else
                {
                    LogHelper.LogInfo("[mb] Nor DoStart Navigate:" + this.ViewModel.GetUrl());
                    _webViewCtrl.Navigate(this.ViewModel.GetUrl(), false);
                }
                _isLoadFinish = false;
                _loadBegingTime = DateTime.Now;
                MsgBus.CenterInfo.WebLoadQuality(MsgBus.CenterInfo.WebsiteLoadStatus.kLoadBegin, GetMainInfo(), "", _isUserCefSharp, 0, "pc.hypcexe.kiwi.base.view");

            }
            catch (Exception e)
            {
                LogHelper.LogError("MiniProgramHostWnd OnLoaded=>" + e.ToString());
            }
        }

        #region

        private bool bReported = false;

        /// <summary>
        /// Runs once the window is loaded: the browser must exist before navigation, so a failed
        /// CreateWebview ends the method early.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!CreateWebview())
                {
                    return;
                }

                Navigate();

                // Window state, visibility, activation and key handlers are wired only when the
                // heartbeat report accepts the current ext info.
                if(_heartBeatReport.Initialize(this.CurrentExtMainTypeInfo))
                {
                    this.Activated += MiniProgramHostWnd_Activated;
                    this.IsVisibleChanged += OnIsVisibleChanged;
                    this.StateChanged += OnStateChanged;
                    this.PreviewKeyDown += OnPreviewKeyDown;
                }

                // For an H5 popup without a title bar, the window's own chrome is hidden and a
                // separate float window supplies the drag area from the popup's dragHandleLayout;
                // floatWindow == null keeps this to one float window per host.
                if(this.ViewModel.bIsH5PopupWnd &&                            //不带标题栏的H5弹窗实现
                    !this.ViewModel.H5PopupParam.titlelbar &&
                    floatWindow == null)
                {
                    titlePanel.Visibility = Visibility.Collapsed;
                    gdTitleDividingLine.Visibility = Visibility.Collapsed;
                    this.BorderThickness = new Thickness(0);
                    this.ShowInTaskbar = false;
                    H5PopupPara para = this.ViewModel.H5PopupParam;
                    H5PopupFloatWinConfig conf = new H5PopupFloatWinConfig();
                    conf.iWebViewWndWidth = para.layout.width;
                    conf.iWebViewWndHeight = para.layout.height;
                    conf.webViewWin = this;
                    conf.iDragAreaLeft = para.dragHandleLayout.x;
                    conf.iDragAreaTop = para.dragHandleLayout.y;
                    conf.iDragAreaWidth = para.dragHandleLayout.width;
                    conf.iDragAreaHeight = para.dragHandleLayout.height;
                    conf.sDragAreaBg = para.dragHandleLayout.backgroundColor;

                    floatWindow = new H5PopupFloatWindow(conf);
                    if(this.ViewModel.CurrentExtMainTypeInfo != null &&
                        this.ViewModel.CurrentExtMainTypeInfo.ExtMain != null)
                    {
                        floatWindow.Title = this.ViewModel.CurrentExtMainTypeInfo.ExtMain.extName;
                    }

                    floatWindow.Show();
                }

                // bReported keeps the launch report to one per window even if the Loaded event is
                // raised again.
                if (!bReported)
                {
                    MiniProgram.Report.MiniProgramReportProxy.ReportLaunchMiniProgram(_viewModel.CurrentExtMainTypeInfo);
                    bReported = true;
                }

                _dDpiScale = DPIHelper.GetDpiFromVisual(this);

            }
            catch (Exception ex)
            {
                LogHelper.LogError("MiniProgramHostWnd OnLoaded=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Ctrl+F12 opens developer tools for the page and any ad control, but only in the test
        /// environment or debug mode.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (CefSharpBrower.CefSharpHelp.Instance.IsTestEnv() || MsgBus.CenterInfo.Instance.bDebugMode)
                {
                    if (e.Key == Key.F12 && Keyboard.IsKeyDown(Key.LeftCtrl))
                    {
                        if (_isUserCefSharp && _cefSharpCtrl != null)
                        {
                            _cefSharpCtrl.ShowDevTools();
                        }

                        if (_adCtrl != null)
                        {
                            _adCtrl.ShowDevTools();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("OnPreviewKeyDown exception : " + ex.Message);
                LogHelper.LogError("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Tears the window down: child popups are closed first, then the view model resources, the
        /// CefSharp browser, popup bookkeeping and the float window; a load still pending is
        /// reported as interrupted.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ViewModel.dictChildH5MiniAppPopup.Count > 0)
                {
                    // The child windows are copied into a list and closed from that list, so
                    // closing does not happen inside the enumeration of the dictionary.
                    List<MiniProgramHostWnd> arrWnd = new List<MiniProgramHostWnd>();
                    foreach (var item in ViewModel.dictChildH5MiniAppPopup)
                    {
                        arrWnd.Add(item.Value);
                    }

                    foreach (var item in arrWnd)
                    {
                        var vm = item.ViewModel;
                        item.Close();
                    }
                }

                _viewModel.DoClearEnergyBeanWebWindow();

                _heartBeatReport.UpdateState(false);

                //释放资源.
                _viewModel.UnInitialize();

                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.Destroy();
                }

                if(_viewModel.bIsH5PopupWnd)
                {
                    // Tells the popup manager this popup is gone, keyed by ext uuid and popup
                    // name.
                    _viewModel.H5PopupWinMgr?.OnH5PopupDestroy(_viewModel.GetExtUuid(), _viewModel.H5PopupParam.name);

                    // Null when DoOnH5FloatWindowClosed started the close, so the float window is
                    // not told to close a second time.
                    if(floatWindow != null)
                    {
                        floatWindow.DoOnWebWindowClose();
                        floatWindow = null;
                    }
                }

                if (!_isLoadFinish)
                {
                    _isLoadFinish = true;
                    TimeSpan ts = DateTime.Now - _loadBegingTime;
                    MsgBus.CenterInfo.WebLoadQuality(MsgBus.CenterInfo.WebsiteLoadStatus.kLoadBreak, GetMainInfo(), "", _isUserCefSharp, ts.Seconds, "pc.hypcexe.kiwi.base.view");
                }


            }
            catch
            {
            }
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnClickMinimize(object sender, RoutedEventArgs e)
        {
            base.WindowState = WindowState.Minimized;
        }
        #endregion

        /// <summary>
        /// Calls a page function and returns its result, or null after logging if the call throws.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            try
            {
                // For CefSharp each argument is normalized: null stays null, strings pass as is,
                // and other objects become JSON text, so {"abc", 5, null} is sent as {"abc", "5",
                // null}; the H5Sdk branch passes the array unchanged.
                if (_isUserCefSharp)
                {
                    ArrayList arguments = new ArrayList();

                    for(int i = 0; i < args.Length; i ++)
                    {
                        object arg1 = args[i];
                        object arg2 = args[i];

                        if (arg2 == null)
                        {
                            arguments.Add(null);
                            continue;
                        }

                        if(arg1.GetType() == typeof(string))
                        {
                            arguments.Add(arg2.ToString());
                        }
                        else
                        {
                            string object_as_json = JsonConvert.SerializeObject(arg2, Formatting.None, CefSharpBrower.UiComponentJson.Settings);
                            arguments.Add(object_as_json);
                        }
                    }

                    return _cefSharpCtrl.InvokeScript(functionName, arguments.ToArray());
                }
                else
                {
                    return _webViewCtrl.InvokeScript(functionName, args);
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError("MiniProgramHostWnd OnLoaded=>" + e.ToString());
            }

            return null;
        }

        #region Cefsharp
        private void onTelmeToCall(string obj)
        {

        }

        //接受按H5格式消息，并且做相应处理
        private void onJsCall(string obj)
        {
            try
            {
                this.ViewModel.OnHandleJsCallEvent(obj);
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }
        }
        #endregion

        /// <summary>
        /// H5Sdk web view only: every navigation is handed to the view model, whose return value
        /// decides whether the web view cancels it.
        /// </summary>
        private void OnNavigateToUrl(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                BelvaTra.WebViewProxy.Args.NavigateToUrlEventArgs ea = e as BelvaTra.WebViewProxy.Args.NavigateToUrlEventArgs;
                if (ea == null)
                    return;

                ea.CancelNavigate = this.ViewModel.OnHandleNavigateToUrlEvent(ea.Url);

               
            }
            catch(Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Marks the page as loaded: reports success once per navigation, switches the heartbeat to
        /// active and reports the page-load event.
        /// </summary>
        private void OnDocumentReady(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                if(!_isLoadFinish)
                {
                    _isLoadFinish = true;
                    TimeSpan ts = DateTime.Now - _loadBegingTime;
                    MsgBus.CenterInfo.WebLoadQuality(MsgBus.CenterInfo.WebsiteLoadStatus.kLoadSuccess, GetMainInfo(), "", _isUserCefSharp, ts.Seconds, "pc.hypcexe.kiwi.base.view");
                }

                
                _heartBeatReport.UpdateState(true);

                ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadPageLoadSuccess, true, true);
            }
            catch(Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        #region

        /// <summary>
        /// Stores the requested size truncated to whole units, e.g. 640.7 becomes 640, then resizes
        /// the browser; for H5 popups FixWndSize uses the popup layout, so the stored size has no
        /// visible effect there.
        /// </summary>
        public void ChangeWindowSize(double width, double height)
        {
            try
            {
                this.ViewModel.ExtMainConfig.Width = (int)width;
                this.ViewModel.ExtMainConfig.Height = (int)height;
                FixWndSize();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Position is set directly in WPF units with no clamping to a monitor.
        /// </summary>
        public void ChangeWindowPosition(double x, double y)
        {
            this.Left = x;
            this.Top = y;
        }

        public void ChangeWindowVisible(bool visible)
        {
            try
            {
                if (!visible)
                {
                    this.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.Visibility = Visibility.Visible;
                }
            }
            catch(Exception e) 
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }
        }
        #endregion

        /// <summary>
        /// The popup is created on the UI thread via the view model with this window as its parent;
        /// exceptions are logged or ignored.
        /// </summary>
        public void ShowH5MiniAppPopup(H5PopupPara args)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ViewModel.DoShowH5Popup(args, this);
                    }
                    catch(Exception e)
                    {
                        LogHelper.LogError("exception=>" + e.ToString());
                    }

                });
            }
            catch
            {
            }
        }

        //处理带标题栏H5弹窗关闭
        public void DoOnH5FloatWindowClosed()
        {
            try
            {
                MsgBus.CenterInfo.Instance.SetForegroundParentWindow();
                floatWindow = null;
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resizes a non-popup window and centers it on the main window's monitor; H5 popups keep
        /// their own layout and return at once.
        /// </summary>
        public void SetPanelDimensions(double width, double height, bool centenWindow)
        {
            if (this.ViewModel.bIsH5PopupWnd)
            {
                return;
            }

            System.Windows.Interop.WindowInteropHelper hosthelp = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr syncHwnd = hosthelp.Handle;

            System.Windows.Rect dRectMainMonitor = BelvaTra.Management.MonitorHelper.Instance.GetMonitorRect(MsgBus.CenterInfo.Instance.mainWindow);
            System.Windows.Rect dRectCurMonitor = BelvaTra.Management.MonitorHelper.Instance.GetMonitorRect(syncHwnd);

            // The size is capped by the main monitor, e.g. a 2000x1000 request on a 1920x1080
            // monitor becomes 1910x930.
            double curWidth = (int)Math.Min(dRectMainMonitor.Width - 10, width);
            double curHeight = (int)Math.Min(dRectMainMonitor.Height - 150, height);

            ChangeWindowSize(curWidth, curHeight);

            // With a single monitor, or when this window is already on the main monitor, the move
            // happens immediately; otherwise it is delayed 200 ms and done on the UI thread.
            if (BelvaTra.Management.MonitorHelper.Instance.GetMoitorCount() == 1 || dRectMainMonitor == dRectCurMonitor)
            {
                double gameDpi = MiniProgramsManager.TheManager.GetMainProcessDpi();
                // When the main process DPI differs, the size is rescaled, e.g. 800 at a base of
                // 1.0 and a main DPI of 1.5 becomes 1200.
                if (gameDpi != _mainDpi)
                {
                    curWidth = curWidth / _mainDpi * gameDpi;
                    curHeight = curHeight / _mainDpi * gameDpi;
                }

                // Centers on the main monitor, e.g. X 0, width 1920 and size 1200 give a left edge
                // of 360; the window is placed relative to the owner window with the fixed flag
                // value 581.
                var rect = new System.Windows.Rect(dRectMainMonitor.X + (dRectMainMonitor.Width - curWidth) / 2, dRectMainMonitor.Y + (dRectMainMonitor.Height - curHeight) / 2, curWidth, curHeight);
                Win32Api.Win32.SetWindowPos(syncHwnd, MsgBus.CenterInfo.Instance.GetOwnerWindow(), (int)rect.Left, (int)rect.Top, (int)curWidth, (int)curHeight, 581);
            }
            else
            {
                DelayTaskHelp.Instance.AddTask(200, (object data) =>
                {
                    try
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            double gameDpi = MiniProgramsManager.TheManager.GetMainProcessDpi();
                            if (gameDpi != _mainDpi)
                            {
                                curWidth = curWidth / _mainDpi * gameDpi;
                                curHeight = curHeight / _mainDpi * gameDpi;
                            }

                            double newX = dRectMainMonitor.X;
                            double newY = dRectMainMonitor.Y;

                            // In the delayed path an axis is only centered when the monitor is
                            // larger than the window; otherwise that edge stays at the monitor's
                            // origin.
                            if (dRectMainMonitor.Width > curWidth)
                            {
                                newX += (dRectMainMonitor.Width - curWidth) / 2;
                            }

                            if (dRectMainMonitor.Height > curHeight)
                            {
                                newY += (dRectMainMonitor.Height - curHeight) / 2;
                            }

                            var rect = new System.Windows.Rect(newX, newY, curWidth, curHeight);
                            Win32Api.Win32.SetWindowPos(syncHwnd, MsgBus.CenterInfo.Instance.GetOwnerWindow(), (int)rect.Left, (int)rect.Top, (int)curWidth, (int)curHeight, 581);
                        });
                    }
                    catch
                    {

                    }
                }, null);
            }
        }

        /// <summary>
        /// Reads the view model's live-room flag; returns true when there is no view model or
        /// reading it throws.
        /// </summary>
        public bool AppletIsLiveRoomRelated()
        {
            try
            {
                if (this.ViewModel != null)
                {
                    return this.ViewModel.bLiveRoomRelated;
                }
            }
            catch
            {
            }
            return true;

        }


        /// <summary>
        /// Only a name resolution failure is reported as a page-load failure; other CefSharp error
        /// codes are ignored here.
        /// </summary>
        private void CefSharpLoadError(int iErrorCode, string sMsg)
        {
            try
            {
                if (iErrorCode == (int)CefErrorCode.NameNotResolved)
                {
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadPageLoadFail, true, false);
                }
            }
            catch { }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Focus();     //获取鼠标焦点
        }

        #region  Energy bean web window

        /// <summary>
        /// Shows the energy bean web window through the view model on the UI thread; errors are
        /// ignored.
        /// </summary>
        public void ShowEnergyBeanWebWindow(EnergyBeanH5WindowParam param)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ViewModel.DoShowEnergyBeanWebWindow(param);
                    }
                    catch{}
                });
            }
            catch
            {
            }
        }
        #endregion

        #region Ad

        /// <summary>
        /// Builds the ad browser on top of the page (ZIndex 100) at the grid's current size, with
        /// the ad bridge registered as "external"; returns false after logging on failure.
        /// </summary>
        private bool CreateAdWebCtrl()
        {
            try
            {
                _adCtrl = new WebViewCefSharp(false);
                // The ad bridge and its handlers are created once and reused by later ad controls.
                if (_adJsCall == null)
                {
                    _adJsCall = new StimuAdJsCallObject();
                    _adJsCall.onClose += OnAdClose;
                    _adJsCall.onReady += OnAdReady;
                    _adJsCall.onError += OnAdError;
                    _adJsCall.onAdOpen += OnAdOpen;
                    _adJsCall.onAdWarning += OnAdWarning;
                }

                BrowerGrid.Children.Add(_adCtrl);
                _adCtrl.SetValue(Panel.ZIndexProperty, 100);
                _adCtrl.RegisterJavascriptObject("external", _adJsCall);
                _adCtrl.DocumentReady += OnAdDocumentReady;
                _adCtrl.LoadingError += OnLoadingError;
                _adCtrl.Width = BrowerGrid.ActualWidth;
                _adCtrl.Height = BrowerGrid.ActualHeight;

                // The prompt overlay sits above the ad (ZIndex 101) and is created once; its
                // content and owner are attached only after the underlying window is initialized.
                if (_syncPopupCtrl == null)
                {
                    _syncPopupCtrl = new ObroLia.SyncChromeCtrl(this);
                    _syncPopupCtrl.Height = 36;
                    _syncPopupCtrl.Width = 150;
                    BrowerGrid.Children.Add(_syncPopupCtrl);
                    _syncPopupCtrl.SetValue(Panel.ZIndexProperty, 101);
                    _syncPopupCtrl.Visibility = this.Visibility;

                    _prompCtrl = new PromptCtrl();
                    _syncPopupCtrl.WindowInitialized += (s, args) =>
                    {
                        _syncPopupCtrl.SetOwner(this);
                        _syncPopupCtrl.SetDisplayContent(_prompCtrl);
                        _syncPopupCtrl.Visibility = Visibility.Collapsed;
                        _syncPopupCtrl.Visibility = Visibility.Visible;
                    };
                }

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Removes and destroys the current ad control and clears the field so the next ShowAd
        /// creates a new one; in Win7 compatibility mode it also makes the main CefSharp control
        /// visible.
        /// </summary>
        private void DestroyAdCtrl()
        {
            try
            {
                if (_adCtrl != null)
                {
                    _adCtrl.DocumentReady -= OnAdDocumentReady;
                    _adCtrl.LoadingError -= OnAdLoadingError;
                    BrowerGrid.Children.Remove(_adCtrl);
                    _adCtrl.Destroy();
                    _adCtrl = null;

                    if (IsWin7CompatibilityMode())
                    {
                        _cefSharpCtrl.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Forwards the error to the page as an "onError" ad message when it listens for ad
        /// messages; unless the ad debug option is on, it also marks the ad ready so the timeout
        /// stays silent, reports -1, removes the ad and shows an error prompt.
        /// </summary>
        private void OnAdError(string interId, string obj)
        {
            try
            {
                LogHelper.LogError("OnAdError=>" + obj.ToString());
                bool isListenAdMessage = this.ViewModel.ApiInvoker.IsListenAdMessage();
                string cbName = this.ViewModel?.ApiInvoker?.GetAdMessageCbName();
                if (isListenAdMessage && !string.IsNullOrEmpty(cbName))
                {
                    AdErrorInfo errorInfo = new AdErrorInfo() { errCode = -1, errMsg = obj.ToString() };
                    AdMessageInfoBase message = new AdMessageInfoBase() { instanceId = interId, eventName = "onError", res = errorInfo };
                    InvokeScript(cbName, new object[] { message });
                }

                if (!MsgBus.CenterInfo.Instance.bAdDebugOption)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        _adReady = true;
                        _adCallCb?.Invoke(-1, obj.ToString());
                        DestroyAdCtrl();
                        ShowAdError("广告加载失败,请重试");
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Sends an "onLoad" ad message to a listening page, then continues in OnAdReadyOnUI on the
        /// UI thread.
        /// </summary>
        private void OnAdReady(string interId, int obj)
        {
            try
            {
                LogHelper.LogInfo("OnAdReady=>" + obj.ToString());
                bool isListenAdMessage = this.ViewModel.ApiInvoker.IsListenAdMessage();
                string cbName = this.ViewModel?.ApiInvoker?.GetAdMessageCbName();
                if (isListenAdMessage && !string.IsNullOrEmpty(cbName))
                {
                    AdMessageInfoBase message = new AdMessageInfoBase() { instanceId = interId, eventName = "onLoad" };
                    InvokeScript(cbName, new object[] { message });
                }

                Helper.InvokeOnUIAsync(OnAdReadyOnUI);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Parses the close payload as JSON, ignoring null values, forwards it to a listening page
        /// as "onClose", then removes the ad control and hides the prompt on the UI thread.
        /// </summary>
        private void OnAdClose(string interId, object obj)
        {
            try
            {
                AdCloseInfo closeInfo = JsonConvert.DeserializeObject<AdCloseInfo>(obj.ToString(), new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                LogHelper.LogInfo("[" + interId + "] OnAdClose=>" + obj.ToString());
                bool isListenAdMessage = this.ViewModel.ApiInvoker.IsListenAdMessage();
                string cbName = this.ViewModel?.ApiInvoker?.GetAdMessageCbName();
                if (isListenAdMessage && !string.IsNullOrEmpty(cbName))
                {
                    AdMessageInfoBase message = new AdMessageInfoBase() { instanceId = interId, eventName = "onClose", res = closeInfo };
                    InvokeScript(cbName, new object[] { message });
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    DestroyAdCtrl();
                    HidePromp();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Reports the ad opening with the ext uuid and the raw parameters, then logs it.
        /// </summary>
        private void OnAdOpen(string interId, object param)
        {
            try
            {
                MsgBus.CenterInfo.Instance.AdOpen(interId, this.ViewModel?.ApiInvoker?.GetExtMain().extUuid, param.ToString());
                LogHelper.LogInfo("[" + interId + "] OnAdOpen=>" + param.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        private void OnAdWarning(string interId, string info)
        {
            LogHelper.LogError("[" + interId + "] OnAdWarning=>" + info.ToString());
        }

        /// <summary>
        /// Shows the loading prompt with its animation and clears the error flag, so a pending
        /// error auto-hide will not close this prompt.
        /// </summary>
        public void ShowAdLoading()
        {
            try
            {
                _prompCtrl.SetShowInfo(false, true, true, "加载广告中...");
                _prompCtrl.StartLoadingAnimation();
                _syncPopupCtrl.Visibility = Visibility.Visible;
                _isShowAdError = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Shows the error prompt and hides it 1.5 s later, unless ShowAdLoading or HidePromp
        /// cleared the flag in between, e.g. a new ad loading 1 s after the error stays visible.
        /// </summary>
        public void ShowAdError(string errorInfo)
        {
            try
            {
                _prompCtrl.SetShowInfo(false, false, false, errorInfo);
                _prompCtrl.StopLoadingAnimation();
                _syncPopupCtrl.Visibility = Visibility.Visible;
                _isShowAdError = true;

                DelayTaskHelp.Instance.AddTask(1500, (object data) =>
                {
                    if (!_isShowAdError)
                        return;

                    Helper.InvokeOnUIAsync(() =>
                    {
                        HidePromp();
                    });
                }, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Hides the overlay, stops the animation and clears the error flag.
        /// </summary>
        public void HidePromp()
        {
            try
            {
                _syncPopupCtrl.Visibility = Visibility.Collapsed;
                _prompCtrl.StopLoadingAnimation();
                _isShowAdError = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Loads an ad for a logged-in user and reports the outcome through cb; without login it
        /// reports -2 at once.
        /// </summary>
        public void ShowAd(string url, Action<int, string> cb)
        {
            try
            {
                _adCallCb = cb;
                if (MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                {
                    // The parameters are appended with "&", so url must already carry a query
                    // string: "...?id=1" becomes "...?id=1&volume=50&width=800&height=600".
                    url += $"&volume={MsgBus.CenterInfo.Instance.iVolume}";
                    url += $"&width={BrowerGrid.ActualWidth}";
                    url += $"&height={BrowerGrid.ActualHeight}";

                    SynoTec.Model.BussinessProxy.RequestWebTokenUrl(url, url, (long uid, string loginUrls, object context) =>
                    {
                        LogHelper.LogInfo("adUrls_login:" + url);
                        Helper.InvokeOnUIAsync(() =>
                        {
                            // A new ad control is created only when none exists; if creation
                            // fails, cb gets -1.
                            if (_adCtrl == null && !CreateAdWebCtrl())
                            {
                                _adCallCb?.Invoke(-1, "创建广告失败");
                                _showAding = false;
                                return;
                            }

                            ShowAdLoading();
                            _adCtrl.Navigate(loginUrls, false);
                            _adReady = false;
                            // Stamps this load, then starts a 5 s timeout that reports -1 and
                            // shows an error only if no newer load replaced the stamp, the ad is
                            // still showing and it never became ready.
                            _loadingId = Environment.TickCount64;
                            _showAding = true;

                            DelayTaskHelp.Instance.AddTask(5000, (object id) =>
                            {
                                if ((long)id != _loadingId || !_showAding || _adReady)
                                    return;

                                _adCallCb?.Invoke(-1, "创建广告失败, 超时");
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    DestroyAdCtrl();
                                    ShowAdError("广告加载失败,请重试");
                                });
                            }, _loadingId);
                        });
                    });
                }
                else
                {
                    _adCallCb?.Invoke(-2, "创建广告失败, 没有登录");
                    _showAding = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Hides the prompt and removes the ad control when the ad page fails to load.
        /// </summary>
        private void OnAdLoadingError(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo("广告页面加载失败");
                HidePromp();
                DestroyAdCtrl();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true when more than one monitor is attached or the version numbers satisfy major
        /// &lt;= 6 and minor &lt;= 1, e.g. 6.1 gives true and 10.0 gives false.
        /// </summary>
        public bool IsWin7CompatibilityMode()
        {
            if (BelvaTra.Management.Utils.GetMonitorCount() > 1)
            {
                return true;
            }

            int major = 0;
            int minor = 0;
            int build = 0;
            BelvaTra.Management.Utils.GetNtVersionNumbers(ref major, ref minor, ref build);
            if (major <= 6 && minor <= 1)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
