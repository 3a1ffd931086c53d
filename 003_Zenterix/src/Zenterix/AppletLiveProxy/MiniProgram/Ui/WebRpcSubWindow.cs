/*
 * Hosts a native web view as a child window placed over this control's area; the view is created
 * through CefViewHelp and driven over the applet RPC channel. Navigate stores the URL, parameters
 * and token flag. If the control is not loaded yet, OnLoaded replays the call; if no view is
 * running, it goes to CreateWebView, which registers a WebviewInfo carrying callbacks for the
 * view's events. When creation succeeds, OnActCreateSuccend reparents the native window into the
 * hosting window, and RefreshSubWindow keeps it aligned on size and visibility changes. Refresh,
 * back, forward, key, SDK and dev-tools commands are sent only after creation has finished, and
 * unloading destroys the view.
 */
using VelreNex.Applet;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using BelvaTra.Tools;
using Vector = System.Windows.Vector;
using Wup;
using Wup.Jce;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public partial class WebRpcSubWindow : UserControl
    {
        private bool _isCefSharp = false;
        /// <summary>
        /// Identifies the web view in every CefViewHelp call and RPC message. A new value is
        /// generated on every Loaded, so each load is a separate view.
        /// </summary>
        private string _guid = "";
        private string _innerGuid = "";
        private long _lInternalId = 0;
        private int _curLayerLevel = 0;
        private Window _ownWindow;
        private IntPtr _ownWindowHandle = IntPtr.Zero;
        /// <summary>
        /// Native handle of the created view, set by OnActCreateSuccend. RefreshSubWindow and the
        /// size and visibility handlers do nothing while it is zero.
        /// </summary>
        private IntPtr _webWindow = IntPtr.Zero;
        /// <summary>
        /// Set when the view reports creation; every command method checks it.
        /// </summary>
        private bool _isCreateFinish = false;
        /// <summary>
        /// Set on Loaded; until then Navigate only stores its arguments.
        /// </summary>
        private bool _isLoadFinish = false;
        private bool _needLoadRefresh = false;
        private string _curUrl = "";
        private string _curparams = "";
        /// <summary>
        /// Description handed to CefViewHelp, kept so later navigations can update it. Destroy
        /// clears it, so the next CreateWebView builds a new one.
        /// </summary>
        private WebviewInfo _webInfo;
        private bool _useToken = false;

        /// <summary>
        /// Events forwarded unchanged from the web view callbacks registered in CreateWebView.
        /// </summary>
        public Action<string> ActTitleChanged;
        public Action<string> ActUrlsChanged;
        public Action<string> ActDocumentReady;
        public Action<string> ActLoadingError;
        public Action<bool> ActCefLoadState;
        public Action<int, int> ActDoSizeChange;
        public Action<string> ActDoCloseWebsize;
        public Action<int> ActOnCrash;
        public Action<int> ActWebsiteActive;
        public Action<IntPtr> ActWebsiteCreated;
        public Action<string, string> ActWebsiteNotice;

        public string Guid { get { return _guid; } }
        public string InnerGuid { get { return _innerGuid; } }
        public long InternalId { get { return _lInternalId; } }
        public int LayoutLevel { get { return _curLayerLevel; } }

        public WebRpcSubWindow()
        {
            _guid = System.Guid.NewGuid().ToString();
            Background = Brushes.Black;
            Loaded += OnLoaded;
            Unloaded += OnUnLoaded;

            this.SizeChanged += WebRpcSubWindow_SizeChanged;
            this.IsVisibleChanged += WebRpcSubWindow_IsVisibleChanged;
        }

        /// <summary>
        /// Both handles must exist before repositioning, because the child window is placed
        /// relative to the hosting window.
        /// </summary>
        private void WebRpcSubWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_ownWindowHandle == IntPtr.Zero || _webWindow == IntPtr.Zero)
            {
                return;
            }
            RefreshSubWindow();
        }

        private void WebRpcSubWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_ownWindowHandle == IntPtr.Zero || _webWindow == IntPtr.Zero)
            {
                return;
            }
            RefreshSubWindow();
        }

        private void OnSizeChange(object sender, SizeChangedEventArgs e)
        {
            if (_ownWindowHandle == IntPtr.Zero || _webWindow == IntPtr.Zero)
            {
                return;
            }
            RefreshSubWindow();
        }
        /// <summary>
        /// 初始化H5界面
        /// </summary>
        /// <param name="urls">初始化的URl地址</param>
        public void Navigate(string urls, string param, bool useToken)
        {
            try
            { 
                // When AppletService reports true here, the load is abandoned. A loading error is
                // raised at once, and ActOnCrash(0) follows two seconds later from a thread-pool
                // task, so those handlers may run off the UI thread.
                if (AppletService.Instance.KeepRunApplet())
                {
                    ActLoadingError?.Invoke("进程崩溃");
                    Task.Run(async () =>
                    {
                        await Task.Delay(2000);
                        ActOnCrash?.Invoke(0);
                    });
                    return;
                }
                // Arguments are stored before the early returns, so OnLoaded or a later creation
                // can still use them.
                _curUrl = urls;
                _curparams = param;
                _useToken = useToken;
                if (!_isLoadFinish)
                {
                    return;
                }
                // A view that was never created, or that CefViewHelp no longer reports as running,
                // is created again. That path sends no OpenUrl; the URL travels in the WebviewInfo
                // instead.
                if (!_isCreateFinish || !CefViewHelp.Instance.IsRuning(_guid))
                {
                    CreateWebView();
                    return;
                }
                UpdataWebInfo();
                if (_isCreateFinish && !string.IsNullOrEmpty(_guid))
                {
                    // A token-flag change re-registers the view info with the new flag and URL
                    // before the URL is opened.
                    if (_webInfo.bUseToken != useToken)
                    {
                        //发送请求刷新网页
                        _webInfo.bUseToken = useToken;
                        _webInfo.urls = urls;
                        CefViewHelp.Instance.InsertWebView(_webInfo);
                    }
                    // Params are appended after an ampersand, with a question mark added first if
                    // the URL has none. For example, "page" with "a=1" becomes "page?&a=1", and
                    // "page?x=2" becomes "page?x=2&a=1".
                    String con = _curUrl;
                    if (!String.IsNullOrEmpty(param))
                    {
                        if ((con.IndexOf("?") == -1))
                        {
                            con = con + "?";
                        }
                        con = con + "&" + param;
                    }
                    OpenUrlArgs args = new OpenUrlArgs();
                    args.sGuid = _guid;
                    args.sUrl = con;
                    args.bUseToken = useToken;
                    SendMessage((int)RPCType.RPCType_OpenUrl, args);
                }
                else
                {
                    LogHelper.LogError("_guid is null!?");
                }
            }
            catch { }
        }

        /// <summary>
        /// 用于实时更新URl参数
        /// </summary>
        /// <param name="param"></param>
        public void UpdataUrlParams(string param)
        {
            // Only updates what CefViewHelp holds; no navigation message is sent, and _curUrl
            // stays as it is.
            _curparams = param;
            UpdataWebInfo();
        }

        /// <summary>
        /// Pushes the current URL, params and token flag for this guid to CefViewHelp.
        /// </summary>
        private void UpdataWebInfo()
        {
            //通知父窗口更新信息
            CefViewHelp.Instance.UpdataWebInfo(_guid, _curUrl, _curparams, _useToken);
        }


        /// <summary>
        /// 刷新界面
        /// </summary>
        public void Refresh()
        {
            try
            { 
                // Refresh, Back, Forward and ShowDevTools all send a CommandRpcArgs carrying only
                // the guid; before creation has finished they do nothing.
                if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
                {
                    CommandRpcArgs args = new CommandRpcArgs();
                    args.sGuid = _guid;
                    SendMessage((int)RPCType.RPCType_SendRefresh, args);
                }
            }
            catch { }

        }
        /// <summary>
        /// 网页回退操作
        /// </summary>
        public void Back()
        {
            try
            { 
                if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
                {
                    CommandRpcArgs args = new CommandRpcArgs();
                    args.sGuid = _guid;
                    SendMessage((int)RPCType.RPCType_SendBack, args);
                }
            }
            catch { }
        }
        /// <summary>
        /// 网页前进操作
        /// </summary>
        public void Forward()
        {
            try
            {
                if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
                {
                    CommandRpcArgs args = new CommandRpcArgs();
                    args.sGuid = _guid;
                    SendMessage((int)RPCType.RPCType_SendForward, args);
                }
            }
            catch { }
        }

        /// <summary>
        /// The key payload carries no guid; the only guid sent is the one SendMessage puts in the
        /// RpcControlMsg wrapper.
        /// </summary>
        public void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey)
        {
            if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
            {
                RpcKeyEventArgs args = new RpcKeyEventArgs();
                args.iVirtualKey = virtualKey;
                args.iFlags = flags;
                args.bSystemKey = systemKey;
                SendMessage((int)RPCType.RPCType_SendKeyDownEvent, args);
            }
        }

        public void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey)
        {
            if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
            {
                RpcKeyEventArgs args = new RpcKeyEventArgs();
                args.iVirtualKey = virtualKey;
                args.iFlags = flags;
                args.bSystemKey = systemKey;
                SendMessage((int)RPCType.RPCType_SendKeyUpEvent, args);
            }
        }

        /// <summary>
        /// Sends the function name and parameter string as a CommandCallH5Sdk message for this
        /// view.
        /// </summary>
        public void CallH5Sdk(string funName, string param)
        {
            try
            {
                if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
                {
                    CommandCallH5SdkArgs args = new CommandCallH5SdkArgs();
                    args.sGuid = _guid;
                    args.sFunName = funName;
                    args.sParams = param;
                    SendMessage((int)RPCType.RPCType_SendRpcCallH5, args);
                }
            }
            catch { }
        }

        public void ShowDevTools()
        {
            try
            {
                if (_isCreateFinish && !String.IsNullOrEmpty(_guid))
                {
                    var args = new CommandRpcArgs();
                    args.sGuid = _guid;
                    SendMessage((int)RPCType.RPCType_ShowDevTools, args);
                }
            }
            catch { }
        }

        public IntPtr GetWndHwnd()
        {
            return _webWindow;
        }

        /// <summary>
        /// Builds the WebviewInfo once between Destroy calls, with an initial 100x100 size and the
        /// hosting window handle, and asks CefViewHelp to show it. The real size comes from
        /// RefreshSubWindow after creation. If the info already exists, only its URL, params and
        /// token flag are refreshed and nothing is shown.
        /// </summary>
        private void CreateWebView()
        {
            //创建webview视图
            if (_webInfo == null)
            {
                _webInfo = new WebviewInfo()
                {
                    guid = _guid,
                    urls = _curUrl,
                    param = _curparams,
                    wndWidth = 100,
                    wndHeight = 100,
                    ownPtr = (int)_ownWindowHandle,
                    bUseToken = _useToken,
                    bRpcCtrl = false,
                    bSubWindow = true,
                    actCreateSuccend = OnActCreateSuccend,
                    actOnUrlsChanged = OnUrlsChanged,
                    actOnTitleChanged = OnTitleChanged,
                    actOnDocumentReady = OnDocumentReady,
                    actOnLoadingError = OnLoadingError,
                    actLoadStateChanged = OnLoadStateChanged,
                    actDoSizeChange = OnDoSizeChange,
                    actDoClose = OnDoCloseWebsite,
                    ActOnCrash = OnWebSitCrash,
                    ActOnWebsiteActive = OnWebSitActive,
                    ActOnWebsiteNotice = OnWebSitNotice
                };
                ShowWebView(_webInfo);

            }
            else
            {
                _webInfo.urls = _curUrl;
                _webInfo.param = _curparams;
                _webInfo.bUseToken = _useToken;
            }
        }


        public string GetCurUrls()
        {
            return _curUrl;
        }

        /// <summary>
        /// Captures the hosting window and its handle, generates a fresh guid, and replays any
        /// Navigate call made before load.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _isLoadFinish = true;
                _ownWindow = Window.GetWindow(this);
                WindowInteropHelper owner = new WindowInteropHelper(_ownWindow);
                _ownWindowHandle = owner.Handle;
                _guid = System.Guid.NewGuid().ToString();
                if (!string.IsNullOrEmpty(_curUrl))
                {
                    Navigate(_curUrl, _curparams, _useToken);
                }
            }
            catch { };
        }

        /// <summary>
        /// Creates the view again when passed true.
        /// </summary>
        private void OnResetWebisite(object suc)
        {
            if ((bool)suc)
            {
                CreateWebView();
            }
        }




        private void OnTitleChanged(string obj)
        {
            ActTitleChanged?.Invoke(obj);
        }
        private void OnUrlsChanged(string obj)
        {
            ActUrlsChanged?.Invoke(obj);
        }

        private void OnDocumentReady(string obj)
        {
            ActDocumentReady?.Invoke(obj);
        }


        private void OnLoadingError(string obj)
        {
            ActLoadingError?.Invoke(obj);
        }

        private void OnLoadStateChanged(bool loading)
        {
            ActCefLoadState?.Invoke(loading);
        }

        /// <summary>
        /// Clears the native handle, so RefreshSubWindow stops moving the window.
        /// </summary>
        private void OnDisConnect(object obj)
        {
            _webWindow = IntPtr.Zero;
        }

        private void OnDoSizeChange(int width, int height)
        {
            ActDoSizeChange?.Invoke(width, height);
        }


        private void OnDoCloseWebsite(string sth)
        {
            ActDoCloseWebsize?.Invoke(sth);
        }

        private void OnWebSitCrash(int sth)
        {
            ActOnCrash?.Invoke(sth);
        }

        private void OnWebSitActive(int sth)
        {
            ActWebsiteActive?.Invoke(sth);
        }

        private void OnWebSitNotice(string command, string ext)
        {
            ActWebsiteNotice?.Invoke(command, ext);
        }

        /// <summary>
        /// Marks creation at once so commands are allowed, then, on the dispatcher at Background
        /// priority, reparents the native window into the hosting window. SetParent is retried
        /// every 30 ms; after 101 failures the error is logged and the loop stops. Either way, the
        /// view is positioned and ActWebsiteCreated is raised. The sleeps run on the dispatcher
        /// thread, so retries hold up the UI for up to about 3 s.
        /// </summary>
        private void OnActCreateSuccend(int wnd)
        {
            try
            {
                _isCreateFinish = true;
                //创建成功
                Helper.BeginInvokeOnPriority(new Action(async () =>
                {
                    IntPtr hWebKit = IntPtr.Zero;
                    hWebKit = new IntPtr(wnd);
                    _webWindow = hWebKit;
                    int setNum = 0;
                    while (WinApi.SetParent(hWebKit, _ownWindowHandle) == 0)
                    {
                        System.Threading.Thread.Sleep(30);
                        setNum++;
                        if (setNum > 100)
                        {
                            LogHelper.LogError($"设置子窗口失败{WinApi.GetLastError()}");
                            break;
                        }
                    }
                     RefreshSubWindow();
                    ActWebsiteCreated?.Invoke(_webWindow);
                }), System.Windows.Threading.DispatcherPriority.Background);
               

            }
            catch { }
        }

        /// <summary>
        /// When visible, moves the child to this control's offset from the hosting window's origin,
        /// both read in screen pixels, with the size padded by 2 and scaled by DPI; for example,
        /// 400x300 at scale 1.5 becomes 603x453. When hidden, it keeps the size but moves the child
        /// to (35000, 35000).
        /// </summary>
        private void RefreshSubWindow()
        {
            try
            {
                if (_webWindow == null || (_webWindow == IntPtr.Zero))
                    return;
                // A handle that no longer names a window is skipped.
                if (!WinApi.IsWindow(_webWindow))
                    return;
                if (IsVisible)
                {
                    var dpi = DPIHelper.GetDpiFromVisual(this);
                    var pc = this.PointToScreen(new System.Windows.Point(0, 0));
                    var pw = _ownWindow.PointToScreen(new System.Windows.Point(0, 0));
                    Vector offCtrl = pc - pw;
                    int width = (int)ActualWidth + 2;
                    int height = (int)ActualHeight + 2;
                    var X = (double)offCtrl.X;
                    var Y = (double)offCtrl.Y;
                    WinApi.MoveWindow(_webWindow, (int)X, (int)Y, (int)(width * dpi), (int)(height * dpi), true);
                }
                else
                {
                    var dpi = DPIHelper.GetDpiFromVisual(this);
                    int width = (int)ActualWidth + 2;
                    int height = (int)ActualHeight + 2;
                    int X = 35000;
                    int Y = 35000;
                    WinApi.MoveWindow(_webWindow, (int)X, (int)Y, (int)(width * dpi), (int)(height * dpi), true);
                }
            }
            catch (Exception)
            {

            };
        }

        /// <summary>
        /// Closes the view through CefViewHelp and resets its info and creation flag, so a later
        /// Navigate creates a new one; _webWindow is left as it is.
        /// </summary>
        public void Destroy()
        {
            try
            { 
                if (_guid != "")
                {
                    CloseWebView(_guid);
                    _webInfo = null;
                    _isCreateFinish = false;
                }
            }
            catch { };
        }

        /// <summary>
        /// Sends a close request for the given guid directly to the client as an applet packet,
        /// without going through CefViewHelp.
        /// </summary>
        public void CloseWebViewWindow(string guid)
        {
            try
            {
                CloseWebViewReq closeWebViewReq = new CloseWebViewReq
                {
                    guid = guid
                };
                AppletService.Instance.ToSendClient(closeWebViewReq, VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeApplet, false);
            }
            catch { }
        }

        /// <summary>
        /// Unloading always destroys the view. OnLoaded creates a new guid, so a reloaded control
        /// starts a new view.
        /// </summary>
        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            try
            { 
                Destroy();
            }
            catch { }
        }

        /// <summary>
        /// Serializes the payload with WupHelper, wraps it in RpcControlMsg with this control's
        /// guid and internal id, and sends it as a web-view packet. Failures are only traced.
        /// </summary>
        public void SendMessage(int rpcMsgType, JceStruct jce)
        {
            try
            {

                var vdata = WupHelper.RespToBytes(jce);
                var rpcMsg = new RpcControlMsg
                {
                    sGuid = _guid,
                    lInternalId = _lInternalId,
                    iMsgType = rpcMsgType,
                    vData = vdata.ToList()
                };
                AppletService.Instance.ToSendClient(rpcMsg, VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeAppletWebViewMsg, false);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SendMessage exception : " + ex.Message);
            }
        }

        /// <summary>
        /// Thin wrappers that swallow any exception thrown by CefViewHelp.
        /// </summary>
        public void ShowWebView(WebviewInfo wi)
        {
            try
            {
                CefViewHelp.Instance.ShowWebView(wi);
            }
            catch { };
        }
        public void CloseWebView(string guid)
        {
            try
            {
                CefViewHelp.Instance.CloseWebView(guid);
            }
            catch { };
        }
    }
}
