/*
 * Hosts a web view inside a WPF UserControl and relays its lifecycle, input, layout, cursor and
 * memory-mapped-file notifications to a remote control through RpcCtrlProxy, keyed by _uuid and
 * _internalId. The backend is picked once in the constructor from
 * CenterInfo.Instance.bEnableCefSharpOffScreen, and later methods branch on that flag to reach
 * either _cefSharpCtrl or _webViewCtrl. A caller sets the URL through the constructor or
 * ResetDate, then calls DoStart, which announces the control over RPC, creates the view and
 * navigates; DoStop destroys the view and announces destruction. _isLoadFinish and _loadBegingTime
 * make sure at most one load outcome is reported per navigation. Process-exit callbacks stop the
 * view and schedule up to three restarts.
 */
using BelvaTra;
using BelvaTra.WebViewProxy.H5SDK;
using VelreNex.Applet;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using SynoTec;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Api.ClientApi.Parameters;
using System.Collections.Generic;
using SynoTec.Model;
using SynoTec.MiniProgram.H5SupportJS;
using Newtonsoft.Json;
using SynoTec.MiniProgram.CefSharpBrower;
using SynoTec.MsgBus;
using SynoTec.MiniProgram.Report;
using System.IO;
using BelvaTra.WebViewProxy.Args;
using BelvaTra.Tools;

namespace SynoTec.MiniProgram.Layout
{
    public partial class H5SdkHostRpcCtrl : UserControl
    {
        private string _innerGuid = "";
        private string _urlString = "";
        /// <summary>
        /// Derived from _urlString by StringTools.GetStringMD5 in InitData and ResetDate; every
        /// RpcCtrlProxy call uses it to identify this control.
        /// </summary>
        private string _uuid = "";


        public string H5Url { get { return _urlString; } }
        /// <summary>
        /// The view size starts at 1x1. SendResizeEvent keeps it up to date, so a view created
        /// later by CreateWebView is sized to the last known dimensions rather than the default.
        /// </summary>
        private int _curWidth = 1;
        private int _curHeight = 1;
        private H5SdkWebViewRpc _webViewCtrl;
        private WebViewCefSharpRpcCtrl _cefSharpCtrl;
        private RenraVelAPIFuction _h5sdk = new RenraVelAPIFuction();
        /// <summary>
        /// Set only after a successful DoStart and cleared first thing in DoStop. It stops repeated
        /// starts and stops, and it limits restarts after a process exit to views that were
        /// running.
        /// </summary>
        private bool _isStart;
        private int _popupContainer;
        private int _popupLevel;
        private int _popupWeight;
        private int _popupLayoutWidth;
        private int _popupLayoutHeight;
        private bool _isUserCefSharp;
        private AppletJsCallObject _jsCall;
        /// <summary>
        /// Counts restarts after a process exit. DoStart never clears it and only ResetDate resets
        /// it to 0, so a single URL gets at most three restarts in total.
        /// </summary>
        private int _tryCount = 0;
        /// <summary>
        /// Starts as true so that nothing is reported before the first Navigate. Navigate sets it
        /// to false, and the first of DocumentReady, LoadingError or DoStop reports its outcome and
        /// sets it back to true.
        /// </summary>
        private bool _isLoadFinish = true;
        private long _internalId;
        private DateTime _loadBegingTime;
        private readonly MiniProgramHeartBeatReport _heartBeatReport = new MiniProgramHeartBeatReport();

        public H5SdkHostRpcCtrl()
        {
            this.InitializeComponent();

            // The flag is read once per instance, so changing the global setting later does not
            // switch the backend of a control that already exists.
            this._isUserCefSharp = CenterInfo.Instance.bEnableCefSharpOffScreen;
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// The parameterless constructor skips InitData, which leaves _uuid empty and
        /// _popupContainer at 0 until ResetDate is called.
        /// </summary>
        public H5SdkHostRpcCtrl(string url = "", long internalId = 0, int popupContainer = 1, int popupLevel = 500,
            int popupWeight = 500)
        {
            this.InitializeComponent();

            this._isUserCefSharp = CenterInfo.Instance.bEnableCefSharpOffScreen;
            this.Loaded += this.OnLoaded;
            this.InitData(url, internalId, popupContainer, popupLevel, popupWeight);
        }

        private void OnHandleExceptionProcessExit(object sender, EventArgs e)
        {
            // The handler moves the work onto the UI thread because DoStop and DoStart add and
            // remove children of BrowerGrid.
            this.Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    // An exit that arrives after DoStop has cleared _isStart is ignored, so a
                    // deliberate stop is not followed by a restart.
                    if (this._isStart)
                    {
                        //上报
                        CenterInfo.AppltException(CenterInfo.AppltType.miniBlinkOsr, "url" + _urlString, "pc.hypcexe.kiwi.base.view");

                        //停止
                        this.DoStop();

                        //尝试重写启动
                        this._tryCount += 1;
                        // With _tryCount starting at 0, the first three exits each schedule a
                        // restart. The fourth exit skips the restart and reports a startup
                        // failure.
                        if (this._tryCount <= 3)
                        {
                            // DelayTaskHelp runs the restart after a delay of 1000. The callback
                            // is dispatched back to the UI thread before DoStart is called, and
                            // any exception raised while dispatching is swallowed.
                            BelvaTra.Tools.DelayTaskHelp.Instance.AddTask(1000,  o =>
                                                               {
                                                                   try
                                                                   {
                                                                       this.Dispatcher?.BeginInvoke(new Action(() =>
                                                                      {
                                                                          this.DoStart();
                                                                      }));
                                                                   }
                                                                   catch { }
                                                               }, null
                            );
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
        /// Does the same thing as OnHandleExceptionProcessExit for the WebViewCefSharpRpcCtrl path.
        /// It also appends the error text it receives to the exception report, and it shares the
        /// same _tryCount budget.
        /// </summary>
        private void OnHandleExceptionProcessExitEx(string info)
        {
            this.Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (this._isStart)
                    {
                        //上报
                        CenterInfo.AppltException(CenterInfo.AppltType.CefSharpOsr, "url" + _urlString + " e:" + info, "pc.hypcexe.kiwi.base.view");

                        //停止
                        this.DoStop();

                        //尝试重写启动
                        this._tryCount += 1;
                        if (this._tryCount <= 3)
                        {
                            BelvaTra.Tools.DelayTaskHelp.Instance.AddTask(1000,  o =>
                                                               {
                                                                   try
                                                                   {
                                                                       this.Dispatcher?.BeginInvoke(new Action(() =>
                                                                      {
                                                                          this.DoStart();
                                                                      }));
                                                                   }
                                                                   catch { }
                                                               }, null
                            );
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

        private void OnLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Maps a popupContainer of 0 to 1 and resets the view size to 1x1. The public
        /// constructor's defaults, (1, 500, 500), pass through unchanged.
        /// </summary>
        private void InitData(string url, long internalId = 0, int popupContainer = 0, int popupLevel = 0, int popupWeight = 0)
        {
            if (popupContainer == 0)
            {
                this._popupContainer = 1;
            }
            else
            {
                this._popupContainer = popupContainer;
            }
            this._popupLevel = popupLevel;
            this._popupWeight = popupWeight;
            this._urlString = url;
            // GetStringMD5 receives the URL field by reference.
            var uuid = StringTools.GetStringMD5(ref this._urlString);
            this._uuid = uuid;
            this._curWidth = this._curHeight = 1;
            SetInternalID(internalId);
        }

        /// <summary>
        /// Unlike InitData, this method stores popupContainer as given (0 stays 0), keeps the
        /// current size and resets the restart counter. Call DoStop first if a view is running,
        /// because DoStop sends SendDestoryControl with whatever _uuid is current at that moment.
        /// </summary>
        public void ResetDate(string url, long internalId = 0, int popupContainer = 1, int popupLevel = 500, int popupWeight = 900)
        {
            _urlString = url;
            var uuid = StringTools.GetStringMD5(ref this._urlString);
            _uuid = uuid;
            this._popupContainer = popupContainer;
            this._popupLevel = popupLevel;
            this._popupWeight = popupWeight;
            this._tryCount = 0;
            SetInternalID(internalId);
        }

        /// <summary>
        /// Returns false after logging and reporting an open failure. In that case DoStart neither
        /// navigates nor marks the control as started.
        /// </summary>
        private bool CreateWebView()
        {
            if (this._isUserCefSharp)
            {
                try
                {
                    LogHelper.LogInfo("CreateWebView");
                    CenterInfo.AppltStartupQuality(CenterInfo.AppltType.CefSharpOsr, CenterInfo.AppltStartupStatu.kStartupOpen, "", "pc.hypcexe.kiwi.base.view");
                    // _cefSharpCtrl is created and added to the grid only once. DoStop only calls
                    // Destroy on it, so its handlers are attached a single time and Create runs
                    // again on each start.
                    if (null == this._cefSharpCtrl)
                    {
                        this._cefSharpCtrl = new WebViewCefSharpRpcCtrl();
                        BrowerGrid.Children.Add(this._cefSharpCtrl);
                        this._cefSharpCtrl.OnCursorChanged += this.OnHandleCursorChanged;
                        this._cefSharpCtrl.OnMmfNotify += this.OnHandleInitMmf;
                        this._cefSharpCtrl.DocumentReady += this.OnDocumentReady;
                        this._cefSharpCtrl.ConsoleError += this.OnConsoleError;
                        this._cefSharpCtrl.LoadingError += this.OnLoadingError;
                        this._cefSharpCtrl.setJsHyPcCall(onJsCall);
                        this._cefSharpCtrl.setTelmeToCall(onTelmeToCall);
                        this._cefSharpCtrl.setCefException(OnHandleExceptionProcessExitEx);

                    }
                    _cefSharpCtrl.Create();
                    // The CefSharp path resends the stored size after every Create.
                    this._cefSharpCtrl.SendResize(this._curWidth, this._curHeight);
                }
                catch (Exception ex)
                {
                    LogHelper.LogInfo("WebViewCefSharpRpcCtrl DoStart Faile:" + ex.ToString());
                    CenterInfo.AppltStartupQuality(CenterInfo.AppltType.CefSharpOsr, CenterInfo.AppltStartupStatu.kStartupOpenFail, ex.ToString(), "pc.hypcexe.kiwi.base.view");
                    return false;
                }

            }
            else
            {

                try
                {
                    CenterInfo.AppltStartupQuality(CenterInfo.AppltType.CefSharpOsr, CenterInfo.AppltStartupStatu.kStartupOpen, "", "pc.hypcexe.kiwi.base.view");
                    // DoStop sets _webViewCtrl to null, so this branch builds and wires a new
                    // instance on every start. Its SendResize inside the block therefore runs on
                    // each start as well.
                    if (this._webViewCtrl == null)
                    {
                        this._webViewCtrl = new H5SdkWebViewRpc();
                        BrowerGrid.Children.Add(this._webViewCtrl);
                        this._webViewCtrl.WebViewType = 1;
                        this._webViewCtrl.AddApiObject(this._h5sdk);
                        this._webViewCtrl.InspectorPath = "D:\\front_end\\inspector.html";
                        this._webViewCtrl.OnCursorChanged += this.OnHandleCursorChanged;
                        this._webViewCtrl.OnMmfNotify += this.OnHandleInitMmf;

                        this._webViewCtrl.OnExceptionProcessExit += this.OnHandleExceptionProcessExit;

                        this._webViewCtrl.NavigateToUrl += new RoutedEventHandler(this.OnNavigateToUrl);
                        this._webViewCtrl.DocumentReady += this.OnDocumentReady;
                        this._webViewCtrl.ConsoleError += this.OnConsoleError;
                        this._webViewCtrl.LoadingError += this.OnLoadingError;
                        // One AppletJsCallObject is kept across recreated views, so onJsCall is
                        // attached to actOnCall only once.
                        if (null == _jsCall)
                        {
                            this._jsCall = new AppletJsCallObject();
                            this._jsCall.actOnCall += onJsCall;
                        }
                        this._webViewCtrl.ObjectForScripting = this._jsCall;
                        this._webViewCtrl.SendResize(this._curWidth, this._curHeight);
                    }
                    _webViewCtrl.Create();
                }
                catch (Exception ex)
                {
                    LogHelper.LogInfo("WebViewOsrRpc Fail:" + ex.ToString());
                    CenterInfo.AppltStartupQuality(CenterInfo.AppltType.miniBlinkOsr, CenterInfo.AppltStartupStatu.kStartupOpenFail, ex.ToString(), "pc.hypcexe.kiwi.base.view");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reports a load failure only while a navigation is still pending, then logs the error
        /// whether or not anything was reported. If the event args are not LoadingErrorEventArgs,
        /// the method returns without doing anything.
        /// </summary>
        private void OnLoadingError(object sender, RoutedEventArgs e)
        {
            try
            {
                var info = e as LoadingErrorEventArgs;
                if (info == null)
                {
                    return;
                }
                if (!this._isLoadFinish)
                {
                    this._isLoadFinish = true;
                    var dt = DateTime.Now - _loadBegingTime;
                    CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadFail, this._urlString, info.Error, _isUserCefSharp, dt.Seconds, "pc.hypcexe.kiwi.base.view");
                }
                LogHelper.LogError("OnLoadingError:" + _urlString + " " + info.Error);
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo("OnLoadingError:" + _urlString + " " + ex.ToString());
            }

        }

        /// <summary>
        /// Every console error is forwarded, regardless of the load state.
        /// </summary>
        private void OnConsoleError(object sender, RoutedEventArgs e)
        {
            var info = e as
                    ConsoleErrorEventArgs;
            if (info == null)
            {
                return;
            }
            CenterInfo.WebErrorQuality(_urlString, info.ErrorMsg, _isUserCefSharp, "pc.hypcexe.kiwi.base.view");
        }

        /// <summary>
        /// The pending flag and start time are set only after the backend's Navigate returns. If
        /// Navigate throws, no load-begin report is sent and the load state stays as it was.
        /// </summary>
        private void Navigate()
        {
            try
            {
                if (this._isUserCefSharp)
                {
                    LogHelper.LogInfo("[CefSharp] DoStart Navigate:" + this._urlString);
                    this._cefSharpCtrl.Navigate(this._urlString);
                }
                else
                {
                    LogHelper.LogInfo("[mb] DoStart Navigate:" + this._urlString);
                    this._webViewCtrl.Navigate(this._urlString, false);

                }
                this._isLoadFinish = false;
                _loadBegingTime = DateTime.Now;
                CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadBegin, this._urlString, "", _isUserCefSharp, 0, "pc.hypcexe.kiwi.base.view");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("MiniProgramHostWnd OnLoaded=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Reports a show only on a transition from not visible to visible; hiding the control
        /// sends nothing.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var isvisable = Boolean.Parse(e.NewValue.ToString());
            var preableVal = Boolean.Parse(e.OldValue.ToString());
            if (isvisable && !preableVal)
            {
                _heartBeatReport.ReportShow();
            }
        }
        public bool IsStaring()
        {
            return this._isStart;
        }

        /// <summary>
        /// The order of steps is: announce the control over RPC, create the view, navigate, then
        /// set _isStart. A second call while the control is started is logged and ignored. If
        /// CreateWebView returns false, _isStart stays false, so a later DoStart tries again.
        /// </summary>
        public void DoStart(string paramex = "")
        {
            try
            {
                if (this._isStart)
                {
                    LogHelper.LogError("CreateNewView DoStart ErorrId: 0 ");
                    return;
                }
                RpcCtrlProxy.SendCreateControl(_uuid, GetInternalID(), _popupContainer, this._popupLevel, this._popupWeight, this._innerGuid);
                if (CreateWebView() == false)
                {
                    return;
                }
                this.Navigate();
                this._isStart = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"DoStart! uuid=>{this._uuid}, url=>{this._urlString},popupContainer=>{this._popupContainer}, popupLevel=>{this._popupLevel}, exception=>{ex}");
            }
        }

        /// <summary>
        /// Clears _isStart before tearing down, so a process-exit callback that runs afterwards
        /// does not try a restart. A navigation that is still pending is reported as a break before
        /// SendDestoryControl is sent.
        /// </summary>
        public void DoStop()
        {
            try
            {
                if (!this._isStart)
                {
                    return;
                }
                this._isStart = false;
                this.IsVisibleChanged -= this.OnIsVisibleChanged;
                _heartBeatReport.UpdateState(false);
                if (this._isUserCefSharp)
                {
                    // The CefSharp control is destroyed but kept in the grid and in the field, so
                    // CreateWebView can reuse it.
                    _cefSharpCtrl.Destroy();
                }
                else
                {
                    // The other backend is fully discarded: it is destroyed, removed from
                    // BrowerGrid and set to null. The next CreateWebView builds a new one.
                    this._webViewCtrl.Destroy();
                    BrowerGrid.Children.Remove(this._webViewCtrl);
                    this._webViewCtrl = null;
                }
                if (!this._isLoadFinish)
                {
                    this._isLoadFinish = true;
                    var dt = DateTime.Now - this._loadBegingTime;
                    CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadBreak, this._urlString, "", _isUserCefSharp, dt.Seconds, "pc.hypcexe.kiwi.base.view");
                }
                RpcCtrlProxy.SendDestoryControl(_uuid, GetInternalID(), 0);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"DoStop! uuid=>{this._uuid}, popupContainer=>{this._popupContainer}, popupLevel=>{this._popupLevel}, exception=>{ex}");
            }

        }

        public string GetExtUuid()
        {
            return this._uuid;
        }

        public string GetInnerGuid()
        {
            return this._innerGuid;
        }

        /// <summary>
        /// Returns null if the active backend has not been created. On the CefSharp path args must
        /// not be null. That path turns each argument into a string or null. For example, {"a", 3,
        /// null} becomes {"a", "3", null}, and an object with x=1 becomes the JSON text {"x":1}.
        /// The other backend receives args unchanged.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            if (this._isUserCefSharp)
            {
                if (null == this._cefSharpCtrl)
                {
                    return null;
                }
                ArrayList list = new ArrayList();
                for (int i = 0; i < args.Length; ++i)
                {
                    var t = args[i]?.GetType();
                    Object arg = args[i];
                    if (null == arg)
                    {
                        list.Add(null);
                    }
                    else if (t == typeof(string))
                    {
                        list.Add(arg.ToString());
                    }
                    else
                    {
                        var jsonstr = JsonConvert.SerializeObject(arg, Newtonsoft.Json.Formatting.None,
                                                        UiComponentJson.Settings);
                        list.Add(jsonstr);
                    }

                }

                return this._cefSharpCtrl?.InvokeScript(functionName, list.ToArray());

            }
            else
            {

                if (this._webViewCtrl == null)
                {
                    return null;
                }

                return this._webViewCtrl?.InvokeScript(functionName, args);

            }

        }
        void onJsCall(string obj)
        {

        }

        void onTelmeToCall(string obj)
        {

        }


        /// <summary>
        /// Marking the routed event as handled stops ordinary handlers further up the element tree
        /// from acting on it, so navigation requests from the page go no further here.
        /// </summary>
        public void OnNavigateToUrl(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

        }

        /// <summary>
        /// Sends the page's cursor to the remote side under this control's uuid and internal id.
        /// Event args of any other type are ignored.
        /// </summary>
        public void OnHandleCursorChanged(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var evt = e as WebViewRpcCursorChangedArgs;
            if (evt == null)
            {
                return;
            }

            var cursor = evt.cursor;

            RpcCtrlProxy.SendCursorChanged(_uuid, GetInternalID(), cursor);
        }

        /// <summary>
        /// A notifyType of 1 announces a new mapping with its guid. Any other value sends a destroy
        /// with 0.
        /// </summary>
        public void OnHandleInitMmf(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var evt = e as WebViewRpcMmfNotifyArgs;
            if (evt == null)
            {
                return;
            }
            LogHelper.LogInfo($"_isUserCefSharp{this._isUserCefSharp}, {evt.notifyType}, {evt.mmfGuid}");
            if (evt.notifyType == 1)
            {
                RpcCtrlProxy.SendCreateMMF(_uuid, GetInternalID(), evt.mmfGuid);
            }
            else
            {
                RpcCtrlProxy.SendDestoryMMF(_uuid, GetInternalID(), 0);
            }

        }

        /// <summary>
        /// Passes every layout field straight through, in the order visible, x, y, width, height,
        /// alpha, duration, animate.
        /// </summary>
        internal void OnSetLayou(SetLayoutParam layoutParam)
        {
            RpcCtrlProxy.SetLayout(_uuid, GetInternalID(), layoutParam.visible, layoutParam.x, layoutParam.y, layoutParam.width, layoutParam.height, layoutParam.alpha, layoutParam.duration, layoutParam.animate);
        }

        /// <summary>
        /// Reports success only for the first ready event after a Navigate. The heartbeat is set to
        /// active on every ready event, including later ones from the same navigation.
        /// </summary>
        public void OnDocumentReady(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (!this._isLoadFinish)
            {
                this._isLoadFinish = true;
                var dt = DateTime.Now - this._loadBegingTime;
                CenterInfo.WebLoadQuality(CenterInfo.WebsiteLoadStatus.kLoadSuccess, this._urlString, "", _isUserCefSharp, dt.Seconds, "pc.hypcexe.kiwi.base.view");
            }
            _heartBeatReport.UpdateState(true);
        }

        private void SetInternalID(long internalId)
        {
            this._internalId = internalId;

        }

        public long GetInternalID()
        {
            return this._internalId;

        }


        public void SetListenLayoutChange(bool bListen, string cbName)
        {

        }

        public bool IsListenLayoutChange()
        {
            return true;
        }

        /// <summary>
        /// Hiding uses Collapsed, so the control also gives up its layout space. The property is
        /// assigned only when its value would change.
        /// </summary>
        public void SetVisable(bool visable)
        {
            if (visable == true && this.Visibility != Visibility.Visible)
            {
                this.Visibility = Visibility.Visible;
            }

            if (visable == false && this.Visibility != Visibility.Collapsed)
            {
                this.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The size is stored before it is forwarded, so a view created later starts at this size.
        /// If no backend exists yet, only the stored value changes.
        /// </summary>
        public void SendResizeEvent(ResizeEventArgs arg)
        {
            LogHelper.LogInfo($"_isUserCefSharp:{this._isUserCefSharp} NewSize w:{arg.iWidth}, h:{arg.iHeight}");
            _curWidth = arg.iWidth;
            _curHeight = arg.iHeight;
            if (this._isUserCefSharp)
            {
                this._cefSharpCtrl?.SendResize(arg.iWidth, arg.iHeight);
            }
            else
            {
                this._webViewCtrl?.SendResize(arg.iWidth, arg.iHeight);
            }
        }

        /// <summary>
        /// Input is forwarded to whichever backend is active. The null-conditional call drops the
        /// event if that backend has not been created.
        /// </summary>
        public void SendKeyDownEvent(RpcKeyEventArgs arg)
        {
            if (this._isUserCefSharp)
            {
                this._cefSharpCtrl?.SendKeyDownEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
            }
            else
            {
                this._webViewCtrl?.SendKeyDownEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
            }
        }

        public void SendKeyUpEvent(RpcKeyEventArgs arg)
        {
            if (this._isUserCefSharp)
            {
                this._cefSharpCtrl?.SendKeyUpEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
            }
            else
            {
                this._webViewCtrl?.SendKeyUpEvent(arg.iVirtualKey, arg.iFlags, arg.bSystemKey);
            }
        }

        public void SendMouseEvent(RpcMouseEventArgs arg)
        {
            if (this._isUserCefSharp)
            {
                this._cefSharpCtrl?.SendMouseEvent(arg.iMessage, arg.X, arg.Y, arg.iFlags);
            }
            else
            {
                this._webViewCtrl?.SendMouseEvent(arg.iMessage, arg.X, arg.Y, arg.iFlags);
            }
        }

        public void SendMouseWheelEvent(RpcMouseWheelEventArgs arg)
        {
            if (this._isUserCefSharp)
            {
                this._cefSharpCtrl?.SendMouseWheelEvent(arg.X, arg.Y, arg.iDelta, arg.iFlags);
            }
            else
            {
                this._webViewCtrl?.SendMouseWheelEvent(arg.X, arg.Y, arg.iDelta, arg.iFlags);
            }
        }

        public void SendKeyPressEvent(KeyPressEventArgs arg)
        {
            if (this._isUserCefSharp)
            {
                this._cefSharpCtrl?.SendPressEvent(arg.sCode, arg.iFlags, arg.bSystemKey);
            }
            else
            {
                this._webViewCtrl?.SendPressEvent(arg.sCode, arg.iFlags, arg.bSystemKey);
            }
        }

        /// <summary>
        /// Records the popup layout size, then sends a fixed layout through the same SetLayout
        /// argument order. That layout is visible at (0, 0) with size 1x1, alpha 1, duration 1 and
        /// no animation, whatever the incoming size.
        /// </summary>
        public void OnLayoutChange(OnLayoutChangeArgs arg)
        {
            _popupLayoutWidth = arg.iWidth;
            _popupLayoutHeight = arg.iHeight;
            RpcCtrlProxy.SetLayout(_uuid, GetInternalID(), true, 0, 0, 1, 1, 1, 1, false);
        }

    }

    /// <summary>
    /// Pairs a script callback function name, which is empty by default, with its ApiProperty.
    /// </summary>
    class LayoutChangeCallbackInfo
    {
        public string CallbackFunctionName { get; set; } = "";
        public ApiProperty CallbackApiProperty { get; set; }
    }
}
