using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using System.Collections;
using BelvaTra.Tools;
using VelreNex.Applet;
using MidExtQuery;
using SynoTec.MsgBus;
using SynoTec.Model;
using SynoTec.MiniProgram.Ext;
using SynoTec.MiniProgram.Util;
using SynoTec.MiniProgram.CefSharpBrower;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Report;
using SynoTec.MiniProgram.ViewModel;
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MiniProgram.Api.ClientApi.Parameters;
using BelvaTra.WebViewProxy.Args;
using System.Threading;

using SynoTec.MiniProgram.UI;


namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// MiniProgramHostRpcCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramHostRpcCtrl : UserControl, IJsInvoker
    {
        private MiniProgramHostWndViewModel _viewModel;
        private BelvaTra.WebViewProxy.UI.WebViewOsrRpc _webViewCtrl;
        private WebViewCefSharpRpcCtrl _cefSharpCtrl;
        private bool _isStart = false; //是否已经启动
        /// <summary>
        /// Popup placement values sent with RpcCtrlProxy.SendCreateControl in DoStart;
        /// component-mode InitData and ResetDate set all three to zero.
        /// </summary>
        private int _popupContainer;
        private int _popupLevel;
        private int _popupWeight;
        /// <summary>
        /// Last screen size received by OnLayoutChange(OnLayoutChangeArgs); sent to the page as
        /// screenWidth and screenHeight.
        /// </summary>
        private int _popupLayoutWidth;
        private int _popupLayoutHeight;
        /// <summary>
        /// Engine choice read once in the default constructor; every engine-dependent method
        /// branches on it, so an instance only ever creates and uses one of _cefSharpCtrl and
        /// _webViewCtrl.
        /// </summary>
        private bool _isUserCefSharp;
        /// <summary>
        /// Setting the view model also makes it the DataContext, so XAML bindings follow the
        /// instance created by InitData; ResetDate keeps that instance and changes its members
        /// instead.
        /// </summary>
        internal MiniProgramHostWndViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                this.DataContext = value;
                _viewModel = value;
            }
        }

        public int popupContainer { get => _popupContainer; }
        public int popupLevel { get => _popupLevel; }
        public ExtMainTypeInfo CurrentExtMainTypeInfo { get => ViewModel?.CurrentExtMainTypeInfo; }
        public ExtMain CurrentExtMain { get => ViewModel?.CurrentExtMainTypeInfo.ExtMain; }

        //创建桌面自定义区域AppletBrower的时候调用此接口
        public MiniProgramHostRpcCtrl()
        {
            InitializeComponent();

            // Read here rather than per call, so a later change of the global flag does not switch
            // an existing control to the other engine.
            _isUserCefSharp = CenterInfo.Instance.bEnableCefSharpOffScreen;
            this.Loaded += new RoutedEventHandler(this.OnLoaded);
        }

        /// <summary>
        /// Popup mode: stores the container, level and weight that DoStart sends with the
        /// create-control request; no browser exists until DoStart runs.
        /// </summary>
        public MiniProgramHostRpcCtrl(ExtMainTypeInfo extMainType, long internalId = 0, int popupContainer = 0, int popupLevel = 0, int popupWeight = 0, string urlParam = "") : this()
        {
            InitData(extMainType, internalId, popupContainer, popupLevel, popupWeight, urlParam);
        }
        //组件模式
        public MiniProgramHostRpcCtrl(ExtMainTypeInfo extMainType, long internalId = 0, string innerGuid = "", string urlParam = "") : this()
        {
            InitData(extMainType, internalId, innerGuid, urlParam);
        }

        #region event
        /// <summary>
        /// Heartbeat reporter: initialized in DoStart, switched on by OnDocumentReady and off by
        /// DoStop, and told of each hidden-to-visible change.
        /// </summary>
        readonly MiniProgramHeartBeatReport _heartBeatReport = new MiniProgramHeartBeatReport();
        private string _innerGuid = "";


        /// <summary>
        /// Last size from SendResizeEvent; a newly created browser is sized with it, so before any
        /// resize it starts at 1×1.
        /// </summary>
        private int _curWidth = 1;
        private int _curHeight = 1;
        /// <summary>
        /// True when no page load is pending. Navigate clears it, and whichever of OnDocumentReady,
        /// OnLoadingError or DoStop runs first reports the outcome and sets it back. Each
        /// navigation therefore yields one success, fail or break report.
        /// </summary>
        private bool _isLoadFinish = true;//是否加载结束
        /// <summary>
        /// Script bridge for the WebViewOsrRpc engine; created once and reused by every browser
        /// recreated later.
        /// </summary>
        private AppletJsCallObject _jsCall;
        /// <summary>
        /// Crash restarts so far; only ResetDate sets it back to zero, so the limit of three covers
        /// every crash under one configuration.
        /// </summary>
        private int _tryCount;
        private DateTime _loadBegingTime;

        /// <summary>
        /// Crash handler for the WebViewOsrRpc engine. Work is posted to the Dispatcher, so it runs
        /// on the control's thread whatever thread raised the event. A running control is stopped
        /// and restarted after a one-second delay while _tryCount stays at three or less. For
        /// example, the first three crashes restart with counts 1, 2 and 3. The fourth sets the
        /// count to 4, only reports startup failure, and leaves the control stopped.
        /// </summary>
        private void OnHandleExceptionProcessExit(object sender, EventArgs e)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (_isStart)
                    {
                        DoStop();
                        _tryCount = _tryCount + 1;
                        if (_tryCount <= 3)
                        {
                            // The delayed callback posts back to the Dispatcher because DoStart
                            // adds elements to BrowerGrid.
                            DelayTaskHelp.Instance.AddTask((ulong)1000, delegate (object data)
                            {
                                try
                                {
                                    Dispatcher?.BeginInvoke(new Action(() =>
                                    {
                                        DoStart();
                                    }));
                                }
                                catch
                                {

                                }
                            }, null);
                            // The exception report is sent only for crashes that get a restart.
                            CenterInfo.AppltException(CenterInfo.AppltType.miniBlinkOsr, "url" + ViewModel.GetUrl() + " 异常", "pc.hypcexe.kiwi.base.view");
                        }
                        else
                        {
                            CenterInfo.AppltStartupQuality(CenterInfo.AppltType.miniBlinkOsr, CenterInfo.AppltStartupStatu.kStartupFail, "miniblink3次启动失败", "pc.hypcexe.kiwi.base.view");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogInfo("OnHandleExceptionProcessExit Fail:" + ex.ToString());
                }
            }));
        }
        /// <summary>
        /// CefSharp counterpart, registered through setCefException, with the same stop-and-retry
        /// rule. Here the exception is reported before stopping, for every crash while running,
        /// including crashes past the limit.
        /// </summary>
        private void OnHandleExceptionProcessExitEx(string info)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (_isStart)
                    {
                        CenterInfo.AppltException(CenterInfo.AppltType.CefSharpOsr, "url" + ViewModel.GetUrl() + " e:" + info, "pc.hypcexe.kiwi.base.view");
                        DoStop();
                        _tryCount = _tryCount + 1;
                        if (_tryCount <= 3)
                        {
                            DelayTaskHelp.Instance.AddTask((ulong)1000, delegate (object data)
                            {
                                try
                                {
                                    Dispatcher?.BeginInvoke(new Action(() =>
                                    {
                                        DoStart();
                                    }));
                                }
                                catch
                                {

                                }
                            }, null);
                        }
                        else
                        {
                            CenterInfo.AppltStartupQuality(CenterInfo.AppltType.CefSharpOsr, CenterInfo.AppltStartupStatu.kStartupFail, "miniblink3次启动失败", "pc.hypcexe.kiwi.base.view");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogInfo("OnHandleExceptionProcessExit Fail:" + ex.ToString());
                }
            }));
        }

        // 往房间中插入元素触发
        void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Popup-mode setup. It builds a fresh view model with a new API invoker and endpoint
        /// config for the extension, then initializes it with this control as host and script
        /// invoker. Finally it stores the internal id in the invoker. Unlike the component overload
        /// it has no try/catch, so exceptions reach the constructor's caller.
        /// </summary>
        private void InitData(ExtMainTypeInfo extMainType, long internalId = 0, int popupContainer = 0, int popupLevel = 0, int popupWeight = 0, string urlParam = "")
        {
            var apiInvoker = MiniProgramsManager.TheManager.GetNewMiniProgramApiInvoker(extMainType);
            var extEndPointConfig = ExtEndPointConfig.MakeConfigFrom(extMainType);

            ViewModel = new MiniProgramHostWndViewModel() { ApiInvoker = apiInvoker, CurrentExtMainTypeInfo = extMainType, ExtMainConfig = extEndPointConfig.CurrentExtConfig, UrlParam = urlParam };
            _popupContainer = popupContainer; _popupLevel = popupLevel; _popupWeight = popupWeight;
            this.ViewModel.Initialize(this as UserControl, this as IJsInvoker);

            SetInternalID(internalId);

            // Resets the remembered size, so a browser created after this starts at 1×1 until
            // SendResizeEvent arrives.
            _curWidth = _curHeight = 1;
        }

        /// <summary>
        /// 创建浏览器
        /// </summary>
        /// <returns></returns>
        private bool CreateWebView()
        {
            ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessStart);

            if (_isUserCefSharp)
            {
                try
                {
                    SynoTec.MsgBus.CenterInfo.AppltStartupQuality(SynoTec.MsgBus.CenterInfo.AppltType.CefSharpOsr, SynoTec.MsgBus.CenterInfo.AppltStartupStatu.kStartupOpen, "", "pc.hypcexe.kiwi.base.view");

                    if (null == _cefSharpCtrl)
                    {
                        // CefSharp delivers script calls, crashes and load error codes through
                        // setter callbacks rather than events.
                        _cefSharpCtrl = new WebViewCefSharpRpcCtrl();
                        BrowerGrid.Children.Add(_cefSharpCtrl);
                        _cefSharpCtrl.OnCursorChanged += OnHandleCursorChanged;
                        _cefSharpCtrl.OnMmfNotify += OnHandleInitMmf;
                        _cefSharpCtrl.DocumentReady += OnDocumentReady;
                        _cefSharpCtrl.ConsoleError += OnConsoleError;
                        _cefSharpCtrl.LoadingError += OnLoadingError;
                        _cefSharpCtrl.setJsHyPcCall(onJsCall);
                        _cefSharpCtrl.setTelmeToCall(onTelmeToCall);
                        _cefSharpCtrl.setCefException(OnHandleExceptionProcessExitEx);
                        // The last known size is applied before Create.
                        _cefSharpCtrl.SendResize(_curWidth, _curHeight);
                        _cefSharpCtrl.setLoadError(CefSharpLoadError);
                    }
                    else
                    {
                        _cefSharpCtrl.Destroy();
                    }

                    _cefSharpCtrl.Create();
                }
                catch (Exception e)
                {
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessFail, true, false);
                    LogHelper.LogInfo("WebViewCefSharpRpcCtrl DoStart Faile:" + e.ToString());
                    SynoTec.MsgBus.CenterInfo.AppltStartupQuality(SynoTec.MsgBus.CenterInfo.AppltType.CefSharpOsr, SynoTec.MsgBus.CenterInfo.AppltStartupStatu.kStartupOpenFail, e.ToString(), "pc.hypcexe.kiwi.base.view");

                    return false;
                }
            }
            else
            {

                try
                {
                    SynoTec.MsgBus.CenterInfo.AppltStartupQuality(SynoTec.MsgBus.CenterInfo.AppltType.miniBlinkOsr, SynoTec.MsgBus.CenterInfo.AppltStartupStatu.kStartupOpen, "", "pc.hypcexe.kiwi.base.view");

                    if (null == _webViewCtrl)
                    {
                        _webViewCtrl = new BelvaTra.WebViewProxy.UI.WebViewOsrRpc();
                        BrowerGrid.Children.Add(_webViewCtrl);
                        _webViewCtrl.WebViewType = 1;
                        _webViewCtrl.InspectorPath = "D:\\front_end\\inspector.html";
                        _webViewCtrl.OnCursorChanged += OnHandleCursorChanged;
                        _webViewCtrl.OnMmfNotify += OnHandleInitMmf;
                        // Only this engine reports crashes through an event and navigation
                        // requests through NavigateToUrl; CefSharp crashes arrive through the
                        // setCefException callback.
                        _webViewCtrl.OnExceptionProcessExit += OnHandleExceptionProcessExit;
                        _webViewCtrl.NavigateToUrl += OnNavigateToUrl;
                        _webViewCtrl.DocumentReady += OnDocumentReady;
                        _webViewCtrl.ConsoleError += OnConsoleError;
                        _webViewCtrl.LoadingError += OnLoadingError;

                        if (_jsCall == null)
                        {
                            _jsCall = new AppletJsCallObject();
                            _jsCall.actOnCall += this.onJsCall;
                        }
                        _webViewCtrl.ObjectForScripting = _jsCall;
                        _webViewCtrl.SendResize(_curWidth, _curHeight);
                    }
                    else
                    {
                        _webViewCtrl.Destroy();
                    }

                    _webViewCtrl.Create();
                }
                catch (Exception e)
                {
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessFail, true, false);
                    LogHelper.LogInfo("WebViewOsrRpc Fail:" + e.ToString());
                    SynoTec.MsgBus.CenterInfo.AppltStartupQuality(SynoTec.MsgBus.CenterInfo.AppltType.miniBlinkOsr, SynoTec.MsgBus.CenterInfo.AppltStartupStatu.kStartupOpenFail, e.ToString(), "pc.hypcexe.kiwi.base.view");
                    return false;
                }
            }

            ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadCefProcessSuccess);
            return true;
        }

        /// <summary>
        /// 网页有错误时调用
        /// </summary>
        private void OnLoadingError(object sender, RoutedEventArgs e)
        {
            // Events with other argument types are ignored. A failure is reported only while a
            // load is pending, so an error after DocumentReady, or a second error, is logged but
            // not reported again.
            string sMainInfo = GetMainInfo();
            try
            {
                var args = e as BelvaTra.WebViewProxy.Args.LoadingErrorEventArgs;
                if (args == null)
                {
                    return;
                }
                if (_isLoadFinish == false)
                {
                    _isLoadFinish = true;
                    var totalTime = DateTime.Now - _loadBegingTime;
                    CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadFail, GetMainInfo(), args.Error, _isUserCefSharp, totalTime.Seconds, "pc.hypcexe.kiwi.base.view");
                }
                LogHelper.LogError("OnLoadingError:" + sMainInfo + " " + args.Error);
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo("OnLoadingError:" + sMainInfo + " " + ex.ToString());
            }
        }


        /// <summary>
        /// Label used in logs and quality reports. It is the page URL for H5 popup windows or when
        /// no extension record exists, otherwise "extUuid/extName", e.g. "abc/Demo".
        /// </summary>
        private string GetMainInfo()
        {
            string sMainInfo = "";
            if (_viewModel.bIsH5PopupWnd || this.ViewModel.CurrentExtMainTypeInfo == null || this.ViewModel.CurrentExtMainTypeInfo.ExtMain == null)
            {
                //H5小程序
                sMainInfo = this.ViewModel.GetUrl();
            }
            else
            {
                sMainInfo = this.ViewModel.CurrentExtMainTypeInfo.ExtMain.extUuid + "/" + this.ViewModel.CurrentExtMainTypeInfo.ExtMain.extName;
            }
            return sMainInfo;
        }

        /// <summary>
        /// Each console error from the page is logged and reported with the same label as the load
        /// reports.
        /// </summary>
        private void OnConsoleError(object sender, RoutedEventArgs e)
        {
            var args = e as BelvaTra.WebViewProxy.Args.ConsoleErrorEventArgs;
            if (args == null)
            {
                return;
            }
            string sMainInfo = GetMainInfo();
            LogHelper.LogInfo(sMainInfo + " Error=>" + args.ErrorMsg);
            CenterInfo.WebErrorQuality(sMainInfo, args.ErrorMsg, _isUserCefSharp, "pc.hypcexe.kiwi.base.view");
        }

        /// <summary>
        /// Loads the view model's URL in the active engine, then opens the timing window by
        /// clearing _isLoadFinish and recording the start time. It also reports the load start with
        /// zero elapsed time. If navigation throws, the flag stays as it was and no pending load is
        /// recorded.
        /// </summary>
        private void Navigate()
        {
            //开始加载小程序网页
            try
            {
                if (_isUserCefSharp)
                {
                    LogHelper.LogInfo("[CefSharp] DoStart Navigate:" + this.ViewModel.GetUrl());
                    _cefSharpCtrl.Navigate(this.ViewModel.GetUrl());
                }
                else
                {
                    LogHelper.LogInfo("[mb] DoStart Navigate:" + this.ViewModel.GetUrl());
                    _webViewCtrl.Navigate(this.ViewModel.GetUrl(), false);
                }

                _isLoadFinish = false;
                _loadBegingTime = (DateTime.Now);
                CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadBegin, GetMainInfo(), "", _isUserCefSharp, 0, "pc.hypcexe.kiwi.base.view");
            }
            catch (Exception exception)
            {
                LogHelper.LogError("MiniProgramHostWnd OnLoaded=>" + exception.ToString());
            }

        }

        /// <summary>
        /// Component-mode setup; same steps as the popup overload, but exceptions are caught and
        /// logged.
        /// </summary>
        private void InitData(ExtMainTypeInfo extMainType, long internalId = 0, string innerGuid = "", string urlParam = "")
        {
            try
            {
                var apiInvoker = MiniProgramsManager.TheManager.GetNewMiniProgramApiInvoker(extMainType);
                var extEndPointConfig = ExtEndPointConfig.MakeConfigFrom(extMainType);

                ViewModel = new MiniProgramHostWndViewModel()
                {
                    ApiInvoker = apiInvoker,
                    CurrentExtMainTypeInfo = extMainType,
                    ExtMainConfig = extEndPointConfig.CurrentExtConfig,
                    UrlParam = urlParam
                };

                // With no popup placement in component mode, DoStart sends these zeros.
                _popupContainer = 0; _popupLevel = 0; _popupWeight = 0;
                _innerGuid = innerGuid;

                this.ViewModel.Initialize(this as UserControl, this as IJsInvoker);

                SetInternalID(internalId);

            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }
        }
        /// <summary>
        /// Retargets an existing control to another extension without replacing the view model. It
        /// uninitializes the view model, swaps in a new API invoker and config, and initializes it
        /// again. The stored ExtMainTypeInfo comes from the new invoker, not from the argument. A
        /// view model from an earlier InitData is required; without one the exception is caught and
        /// logged. The browser is neither stopped nor started here.
        /// </summary>
        public void ResetDate(ExtMainTypeInfo extMainType, long internalId = 0, string innerGuid = "", string urlParam = "")
        {
            try
            {
                ViewModel.UnInitialize();

                var apiInvoker = MiniProgramsManager.TheManager.GetNewMiniProgramApiInvoker(extMainType);
                var extEndPointConfig = ExtEndPointConfig.MakeConfigFrom(apiInvoker?.GetExtMainTypeInfo());

                this.ViewModel.ApiInvoker = apiInvoker;
                this.ViewModel.CurrentExtMainTypeInfo = apiInvoker.GetExtMainTypeInfo();
                this.ViewModel.ExtMainConfig = extEndPointConfig.CurrentExtConfig;
                this.ViewModel.UrlParam = urlParam;

                _popupContainer = 0; _popupLevel = 0; _popupWeight = 0;
                _innerGuid = innerGuid;
                // Resetting the crash counter gives the new configuration a fresh allowance of
                // three restarts.
                _tryCount = 0;

                this.ViewModel.Initialize(this as UserControl, this as IJsInvoker);

                SetInternalID(internalId);

            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }
        }

        /// <summary>
        /// Popup-mode counterpart; it leaves _innerGuid unchanged.
        /// </summary>
        public void ResetDate(ExtMainTypeInfo extMainType, long internalId = 0, int popupContainer = 0, int popupLevel = 0, int popupWeight = 0, string urlParam = "")
        {
            try
            {
                ViewModel.UnInitialize();

                var apiInvoker = MiniProgramsManager.TheManager.GetNewMiniProgramApiInvoker(extMainType);
                var extEndPointConfig = ExtEndPointConfig.MakeConfigFrom(apiInvoker?.GetExtMainTypeInfo());

                this.ViewModel.ApiInvoker = apiInvoker;
                this.ViewModel.CurrentExtMainTypeInfo = apiInvoker.GetExtMainTypeInfo();
                this.ViewModel.ExtMainConfig = extEndPointConfig.CurrentExtConfig;
                this.ViewModel.UrlParam = urlParam;

                _popupContainer = popupContainer; _popupLevel = popupLevel; _popupWeight = popupWeight;
                _tryCount = 0;

                this.ViewModel.Initialize(this as UserControl, this as IJsInvoker);

                SetInternalID(internalId);

            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }
        }
        /// <summary>
        /// Parses the old and new IsVisible values and reports a show only on a hidden-to-visible
        /// change: false→true reports, true→false does not.
        /// </summary>
        void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bVisable = bool.Parse(e.NewValue.ToString());
                bool bLastVisable = bool.Parse(e.OldValue.ToString());
                if (bVisable && !bLastVisable)
                {
                    _heartBeatReport.ReportShow();
                }
            }
            catch (Exception e1)
            {
                LogHelper.LogError("exception=>" + e1.ToString());
            }
        } 
        public bool IsStaring()
        {
            return _isStart;
        }

        /// <summary>
        /// Starts the browser once; a second call while running only logs. First it merges extra
        /// URL parameters and tells the remote side to create the control. Then it creates the
        /// browser, sleeps 500 ms on the calling thread, navigates, re-initializes the view model
        /// and starts heartbeat and launch reports. _isStart becomes true only at the end. If
        /// CreateWebView fails or anything throws, the control stays stopped and a later DoStart
        /// repeats the whole sequence, including another create-control message.
        /// </summary>
        public void DoStart(string paramex = "", string sQualityId = "")
        {
            try
            {
                if (_isStart)
                {
                    LogHelper.LogError("CreateNewView DoStart ErorrId: 0 ");
                    return;
                }

                // Appends paramex to existing parameters with "&": "a=1" and "b=2" give "a=1&b=2".
                // With no existing parameters, paramex is used as is.
                if (!string.IsNullOrEmpty(ViewModel.UrlParam))
                {
                    ViewModel.UrlParam = ViewModel.UrlParam + "&" + paramex;
                }
                else
                {
                    ViewModel.UrlParam = paramex;
                }

                RpcCtrlProxy.SendCreateControl(CurrentExtMain.extUuid, GetInternalID(), _popupContainer, _popupLevel, _popupWeight, _innerGuid);

                if (!CreateWebView())
                {
                    return;
                }

                System.Threading.Thread.Sleep(500);
                Navigate();
                ViewModel.Initialize(this, this);

                //心跳
                if (_heartBeatReport.Initialize(this.ViewModel.CurrentExtMainTypeInfo))
                {
                    this.IsVisibleChanged += OnIsVisibleChanged;
                }

                MiniProgramReportProxy.ReportLaunchMiniProgram(ViewModel.CurrentExtMainTypeInfo);

                _isStart = true;

                // With a quality session id, the view model switches to the popup report type and
                // sends the load-start and load-success events immediately.
                if (!string.IsNullOrEmpty(sQualityId))
                {
                    ViewModel.sCurQualitySessionId = sQualityId;
                    ViewModel.sExtQualityReportType = QualityReportHelper.kPopupExtType;
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadStart);
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadSuccess);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(String.Format("DoStart! uuid=>{0}, popupContainer=>{1}, popupLevel=>{2}, exception=>{3}",
                    ViewModel?.GetExtUuid(), _popupContainer, _popupLevel, e));
            }
        }

        /// <summary>
        /// Reverses DoStart when running. _isStart is cleared first, so the control counts as
        /// stopped even if a later step throws. Child H5 popups are closed and energy-bean windows
        /// cleared before the browser is destroyed.
        /// </summary>
        public void DoStop()
        {
            try
            {
                if (!_isStart)
                {
                    return;
                }

                _isStart = false;
                ViewModel?.ResetQualityData();
                this.IsVisibleChanged -= OnIsVisibleChanged;
                _heartBeatReport.UpdateState(false);//停止

                ViewModel.UnInitialize();

                if (ViewModel.dictChildH5MiniAppPopup.Count > 0)
                {
                    // Values are copied to a list first, so the dictionary is not being enumerated
                    // while each window closes.
                    List<MiniProgramHostWnd> list = new List<MiniProgramHostWnd>();
                    foreach (var item in ViewModel.dictChildH5MiniAppPopup)
                    {
                        list.Add(item.Value);
                    }

                    foreach (var ctrl in list)
                    {
                        ctrl.Close();
                    }
                }

                ViewModel.DoClearEnergyBeanWebWindow();

                // The CefSharp control stays in BrowerGrid and is reused by the next
                // CreateWebView. The WebViewOsrRpc control is removed and dropped, so the next
                // start builds and wires a new one.
                if (_isUserCefSharp)
                {
                    _cefSharpCtrl.Destroy();
                }
                else
                {
                    _webViewCtrl.Destroy();
                    BrowerGrid.Children.Remove(_webViewCtrl);
                    _webViewCtrl = null;
                }

                // A load still pending at stop time is reported as interrupted.
                if (_isLoadFinish == false)
                {
                    _isLoadFinish = true;
                    var totalTime = DateTime.Now - _loadBegingTime;
                    CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadBreak, GetMainInfo(), "", _isUserCefSharp, totalTime.Seconds, "pc.hypcexe.kiwi.base.view");
                }
                // Tells the remote side to destroy the control, matching the create message sent
                // by DoStart.
                RpcCtrlProxy.SendDestoryControl(this.ViewModel?.GetExtUuid(), GetInternalID(), 0);
            }
            catch (Exception e)
            {
                LogHelper.LogError(String.Format("DoStop! uuid=>{0}, popupContainer=>{1}, popupLevel=>{2}, exception=>{3}", ViewModel?.GetExtUuid(), _popupContainer, _popupLevel, e));
            }
        }
        /// <summary>
        /// Returns an empty string when there is no view model.
        /// </summary>
        public string GetExtUuid()
        {
            if (ViewModel != null)
            {
               return ViewModel?.GetExtUuid();
            }
            else
            {
                return "";
            }
        }

        public string GetInnerGuid()
        {
            return _innerGuid;
        }

        #endregion

        #region IJsInvoker

        /// <summary>
        /// Calls a page function by name in the active engine and returns its result. It returns
        /// null when no browser exists or the call throws, including when args is null. For
        /// CefSharp each argument is converted first: null stays null, a string passes unchanged,
        /// and anything else becomes JSON text from UiComponentJson.Settings. A string and an
        /// object thus arrive as two strings. The WebViewOsrRpc engine receives the arguments as
        /// given.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            try
            {
                if (_isUserCefSharp)
                {
                    if (_cefSharpCtrl == null)
                    {
                        return null;
                    }

                    var sendParamters = new ArrayList();
                    for (var i = 0; i < args.Length; i++)
                    {
                        var value = args[i];
                        if (value == null)
                        {
                            sendParamters.Add(null);
                        }
                        else if (value.GetType() == typeof(String))
                        {
                            sendParamters.Add(value.ToString());
                        }
                        else
                        {
                            var jsonArgs = JsonConvert.SerializeObject(value, Formatting.None, UiComponentJson.Settings);
                            sendParamters.Add(jsonArgs);
                        }
                    }
                    return _cefSharpCtrl?.InvokeScript(functionName, sendParamters.ToArray());
                }
                else
                {
                    if (_webViewCtrl == null)
                    {
                        return null;
                    }
                    return _webViewCtrl?.InvokeScript(functionName, args);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }

            return null;
        }


        #endregion

        /// <summary>
        /// Script calls from either engine arrive here as raw strings and go to the view model.
        /// </summary>
        private void onJsCall(string obj)
        {
            try
            {
                ViewModel.OnHandleJsCallEvent(obj);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        private void onTelmeToCall(string obj)
        {
        }

        /// <summary>
        /// The view model decides per URL, and a true result cancels the navigation. Only the
        /// WebViewOsrRpc engine raises this event.
        /// </summary>
        public void OnNavigateToUrl(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                var args = e as BelvaTra.WebViewProxy.Args.NavigateToUrlEventArgs;
                if (args == null)
                {
                    return;
                }

                args.CancelNavigate = ViewModel.OnHandleNavigateToUrlEvent(args.Url);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }

        }

        /// <summary>
        /// Forwards the page's cursor index to the remote control.
        /// </summary>
        public void OnHandleCursorChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                var args = e as BelvaTra.WebViewProxy.Args.WebViewRpcCursorChangedArgs;
                if (args == null)
                {
                    return;
                }
                int cursorIndex = args.cursor;
                RpcCtrlProxy.SendCursorChanged(ViewModel?.GetExtUuid(), GetInternalID(), cursorIndex);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        //相应[2004]不频繁调用
        public void OnHandleInitMmf(object sender, RoutedEventArgs e)
        {
            // notifyType 1 forwards the browser's mmfGuid with a create-MMF message; every other
            // value sends a destroy-MMF message with 0.
            try
            {
                e.Handled = true;
                var args = e as BelvaTra.WebViewProxy.Args.WebViewRpcMmfNotifyArgs;
                if (args == null)
                {
                    return;
                }
                if (args.notifyType == 1)
                {

                    RpcCtrlProxy.SendCreateMMF(ViewModel?.GetExtUuid(), GetInternalID(), args.mmfGuid);
                }
                else
                {
                    RpcCtrlProxy.SendDestoryMMF(ViewModel?.GetExtUuid(), GetInternalID(), 0);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        // - 设置布局-
        internal void OnSetLayou(SetLayoutParam layoutParam)
        {
            // Passes the layout values to the remote control unchanged; the browser's own size is
            // set only through SendResizeEvent.
            try
            {
                RpcCtrlProxy.SetLayout(ViewModel?.GetExtUuid(), GetInternalID(), layoutParam.visible,
                    layoutParam.x, layoutParam.y, layoutParam.width, layoutParam.height, layoutParam.alpha, layoutParam.duration, layoutParam.animate);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        /// <summary>
        /// Ends a pending load with a success report, then switches the heartbeat on and reports
        /// page-load success. The heartbeat and view-model steps run on every DocumentReady, even
        /// when no load was pending.
        /// </summary>
        public void OnDocumentReady(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (_isLoadFinish == false)
                {
                    _isLoadFinish = true;
                    var totalTime = DateTime.Now - _loadBegingTime;
                    SynoTec.MsgBus.CenterInfo.WebLoadQuality(SynoTec.MsgBus.CenterInfo.WebsiteLoadStatus.kLoadSuccess, GetMainInfo(), "", _isUserCefSharp, totalTime.Seconds, "pc.hypcexe.kiwi.base.view");
                }

                _heartBeatReport.UpdateState(true);

                ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadPageLoadSuccess, true);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }


        #region MiniApp layout methods

        /// <summary>
        /// Stores the id in the API invoker, where GetInternalID reads it back. ResetDate sets it
        /// again from its own argument, which defaults to 0.
        /// </summary>
        private void SetInternalID(long internalId)
        {
            try
            {
                ViewModel?.ApiInvoker.SetInternalID(internalId);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }
        /// <summary>
        /// Returns 0 when there is no view model or invoker, or on error; this value goes into
        /// every RPC message.
        /// </summary>
        public long GetInternalID()
        {
            try
            {
                if (ViewModel != null && ViewModel.ApiInvoker != null)
                {
                    return ViewModel.ApiInvoker.GetInternalID();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }

            return 0;

        }



        /// <summary>
        /// Records in the API invoker whether layout changes are pushed to the page and which page
        /// function receives them.
        /// </summary>
        public void SetListenLayoutChange(bool bListen, string cbName)
        {
            try
            {
                ViewModel?.ApiInvoker.SetListenLayoutChange(bListen, cbName);
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());

            }
        }

        public bool IsListenLayoutChange()
        {
            try
            {
                if (ViewModel != null && ViewModel.ApiInvoker != null)
                {
                    return ViewModel.ApiInvoker.IsListenLayoutChange();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());

            }

            return false;
        }

        /// <summary>
        /// Uses Collapsed rather than Hidden, so the control gives up its layout space; the change
        /// raises IsVisibleChanged, which drives the heartbeat show report.
        /// </summary>
        public void SetVisable(bool visable)
        {
            try
            {
                if (visable && this.Visibility != Visibility.Visible)
                {
                    this.Visibility = Visibility.Visible;
                }
                if (!visable && this.Visibility != Visibility.Collapsed)
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }




        /// <summary>
        /// Stores the size before forwarding, so a browser created later by CreateWebView starts at
        /// the latest size; with no browser yet, the size is only stored.
        /// </summary>
        public void SendResizeEvent(ResizeEventArgs arg)
        {
            try
            {
                _curWidth = arg.iWidth;
                _curHeight = arg.iHeight;

                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.SendResize(arg.iWidth, arg.iHeight);
                }
                else
                {
                    _webViewCtrl?.SendResize(arg.iWidth, arg.iHeight);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        /// <summary>
        /// Routes to the active engine; when no browser exists, the null-conditional call drops the
        /// event, as in the other input forwarders.
        /// </summary>
        public void SendKeyDownEvent(RpcKeyEventArgs arg)
        {
            try
            {
                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.SendKeyDownEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
                }
                else
                {
                    _webViewCtrl?.SendKeyDownEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        public void SendKeyUpEvent(RpcKeyEventArgs arg)
        {
            try
            {
                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.SendKeyUpEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
                }
                else
                {
                    _webViewCtrl?.SendKeyUpEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }
        public void SendMouseEvent(RpcMouseEventArgs arg)
        {
            try
            {
                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.SendMouseEvent(arg.iMessage, arg.X, arg.Y, arg.iFlags);
                }
                else
                {
                    _webViewCtrl?.SendMouseEvent(arg.iMessage, arg.X, arg.Y, arg.iFlags);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }

        }
        public void SendMouseWheelEvent(RpcMouseWheelEventArgs arg)
        {
            try
            {
                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.SendMouseWheelEvent(arg.X, arg.Y, arg.iDelta, arg.iFlags);
                }
                else
                {
                    _webViewCtrl?.SendMouseWheelEvent(arg.X, arg.Y, arg.iDelta, arg.iFlags);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        public void SendKeyPressEvent(KeyPressEventArgs arg)
        {
            try
            {
                if (_isUserCefSharp)
                {
                    _cefSharpCtrl?.SendPressEvent(arg.sCode, arg.iFlags, arg.bSystemKey);
                }
                else
                {
                    _webViewCtrl?.SendPressEvent(arg.sCode, arg.iFlags, arg.bSystemKey);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }


        /// <summary>
        /// Always stores the new screen size but pushes it to the page only while listening is
        /// enabled, so a later OnLayoutChange() call sends the latest size.
        /// </summary>
        public void OnLayoutChange(OnLayoutChangeArgs arg)
        {
            try
            {
                _popupLayoutWidth = arg.iWidth; _popupLayoutHeight = arg.iHeight;
                if (IsListenLayoutChange())
                {
                    OnLayoutChange();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }
        /// <summary>
        /// Builds a LayoutChangeInfo from the stored size and calls the registered page callback
        /// through InvokeScript, so under CefSharp it arrives as JSON text. Nothing is sent without
        /// a callback name.
        /// </summary>
        public void OnLayoutChange()
        {
            try
            {
                LayoutChangeInfo layoutChange = new LayoutChangeInfo();
                layoutChange.screenWidth = _popupLayoutWidth;
                layoutChange.screenHeight = _popupLayoutHeight;
                if (!string.IsNullOrEmpty(ViewModel.ApiInvoker.LayoutChangeCbName()))
                {
                    InvokeScript(ViewModel.ApiInvoker.LayoutChangeCbName(), new object[] { layoutChange });
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Runs asynchronously on the UI thread and swallows all errors, so the caller gets neither
        /// a result nor a failure signal.
        /// </summary>
        public void ShowH5MiniAppPopup(H5PopupPara args)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {                  
                    try
                    {
                        ViewModel.DoShowH5Popup(args, null);
                       
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }

        public void SetPanelDimensions(double width, double height, bool centenWindow)
        {
        }

        /// <summary>
        /// Defaults to true when there is no view model or reading it throws.
        /// </summary>
        public bool AppletIsLiveRoomRelated()
        {
            try
            {
                if (ViewModel != null)
                {
                    return ViewModel.bLiveRoomRelated;
                }
            }
            catch
            {

            }

            return true;
        }


        /// <summary>
        /// Only error code -105 is reported as a page-load failure; other codes are ignored.
        /// </summary>
        private void CefSharpLoadError(int iErrorCode, string sMsg)
        {
            try
            {
                if (iErrorCode == -105)
                {
                    ViewModel?.ReportEvent(QualityConst.kEventKeyExtLoadPageLoadFail, true, false);
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Like ShowH5MiniAppPopup, this runs asynchronously on the UI thread and swallows every
        /// error.
        /// </summary>
        public void ShowEnergyBeanWebWindow(EnergyBeanH5WindowParam param)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ViewModel.DoShowEnergyBeanWebWindow(param);
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }

        public void ShowAd(string url, Action<int, string> cb)
        {

        }

    }
}
