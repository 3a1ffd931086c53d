/*
 * Base class for an embedded browser control that a host object drives through events. Create
 * stores the launch arguments and subscribes to the host. When the host raises OnCreate, a
 * subclass's CreateBrowser builds the native view, and then native callbacks are registered,
 * storage, user agent and debug settings applied, the launch URL loaded and the host told that
 * creation finished. After that, host events navigate, reload, resize, run JavaScript and add or
 * remove script objects, while native callbacks report navigation, loading, console output and
 * titles back to the host. Failing to create the view, a host close request or destruction of the
 * native window each end the whole process through Exit.
 */
using BelvaTra.WebView.Core;
using BelvaTra.WebView.Js;
using System.Diagnostics;
using System.IO;
using EvneVik.WebView.Args;


namespace BelvaTra.WebView.UI
{
    /// <summary>
    /// Derives from DispatcherObject, so Dispatcher is the thread that constructed the browser;
    /// script-object bookkeeping is marshalled onto that thread.
    /// </summary>
    public abstract class WebViewBaseBrowser : System.Windows.Threading.DispatcherObject
    {
        /// <summary>
        /// Computed once per process and shared by every instance; an empty string leaves the
        /// engine's cookie location unchanged.
        /// </summary>
        static readonly string _cookiePath = GetCookieJarFullPath();

        protected nint _wkeWebView = nint.Zero;
        protected nint _parentWindow = nint.Zero;
        /// <summary>
        /// Not assigned in this class; it has to be set before Create, since InitBrowserHost uses
        /// it directly and a null host makes Create log the exception and return false.
        /// </summary>
        protected WebViewBaseHost _browserHost;
        protected BelvaTra.WebView.Util.DebugConfigSetter _debugConfigSetter;
        protected EvneVik.WebView.Args.LaunchArgs _launchArgs;
        /// <summary>
        /// Script objects by name; the script-context callback installs each one into every new
        /// context, and removal unsets it from the page.
        /// </summary>
        private readonly IDictionary<string, JsExternalObject> _jsExternalObjects = new Dictionary<string, JsExternalObject>();


        #region wke event callbacks
        /// <summary>
        /// Held in fields so the delegates stay alive while native code keeps pointers to them
        /// after registration.
        /// </summary>
        private wkeCreateViewCallback _wkeCreateViewCallback;
        private wkeNavigationCallback _wkeNavigationCallback;
        private wkeWindowDestroyCallback _wkeWindowDestroyCallback;
        private wkeTitleChangedCallback _wkeTitleChangedCallback;
        private wkeDocumentReady2Callback _wkeDocumentReadyCallback;
        private wkeLoadUrlBeginCallback _wkeLoadUrlBeginCallback;
        private wkeLoadUrlEndCallback _wkeLoadUrlEndCallback;
        private wkeLoadingFinishCallback _wkeLoadingFinishCallback;
        private wkeNetResponseCallback _wkeNetResponseCallback;
        private wkeConsoleCallback _wkeConsoleCallback;
        private wkeDidCreateScriptContextCallback _wkeDidCreateScriptContextCallback;
        #endregion //wke event callbacks

        #region pubic method
        public WebViewBaseBrowser()
        {
            _debugConfigSetter = new BelvaTra.WebView.Util.DebugConfigSetter();
        }
        /// <summary>
        /// The arguments are stored before the host is initialised because OnHandleCreate reads
        /// them later; the result is InitBrowserHost's.
        /// </summary>
        public virtual bool Create(EvneVik.WebView.Args.LaunchArgs args)
        {
            Logging.Info("Enter");
            _launchArgs = args;
            bool bRet = InitBrowserHost();
            Logging.Info("Leave");
            return bRet;
        }

        public virtual void Destroy()
        {
            Logging.Info("Enter");
            UninitBrowserHost();
            Logging.Info("Leave");
        }
        #endregion //pubic method

        #region protected method

        #region create and destroy life cycle
        /// <summary>
        /// Init gets the launch GUID and its result becomes Create's result; handlers are attached
        /// only after Init returns, and if Init throws none are attached and false is returned.
        /// </summary>
        protected virtual bool InitBrowserHost()
        {
            try
            {
                var retVal = _browserHost.Init(this._launchArgs.LaunchGuid);
                _browserHost.OnCreate += OnHandleCreate;
                _browserHost.OnClose += OnHandleClose;
                _browserHost.OnNavigate += OnHandleNavigate;
                _browserHost.OnExecuteJsFunction += OnHandleExecuteJsFunction;
                _browserHost.OnScriptObject += OnHandleScriptObject;
                _browserHost.OnReloadUrl += OnHandleReloadUrl;
                _browserHost.OnFireResizeEventToMb += OnHandleFireResizeEventToMb;
                return retVal;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Mirrors InitBrowserHost: Uninit runs first and then every handler is detached; if Uninit
        /// throws, the handlers stay attached and the exception is only logged.
        /// </summary>
        protected virtual void UninitBrowserHost()
        {
            try
            {
                _browserHost.Uninit();
                _browserHost.OnCreate -= OnHandleCreate;
                _browserHost.OnClose -= OnHandleClose;
                _browserHost.OnNavigate -= OnHandleNavigate;
                _browserHost.OnExecuteJsFunction -= OnHandleExecuteJsFunction;
                _browserHost.OnScriptObject -= OnHandleScriptObject;
                _browserHost.OnReloadUrl -= OnHandleReloadUrl;
                _browserHost.OnFireResizeEventToMb -= OnHandleFireResizeEventToMb;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        /// <summary>
        /// The base returns false, so a subclass that doesn't override this always takes the
        /// failure path in OnHandleCreate, which exits the process. Later steps use _wkeWebView,
        /// which nothing else in this class assigns.
        /// </summary>
        protected virtual bool CreateBrowser(nint hWndParent, int width, int height, wkeWindowType window_type)
        {
            return false;
        }

        protected virtual void OnHandleCreate(object? sender, EventArgs e)
        {
            try
            {
                bool bCreateWindowSuccess = false;
                _parentWindow = _launchArgs.ParentWindow;
                // Callbacks are registered before the first Navigate, so the initial load already
                // reports navigation and load events; the host hears of creation only after that
                // load has started.
                if (CreateBrowser(_launchArgs.ParentWindow, _launchArgs.Width, _launchArgs.Height, wkeWindowType.WKE_WINDOW_TYPE_CONTROL))
                {
                    InitBrowserEventCallback();
                    SetBrowserCachePath();
                    SetUseragent(_launchArgs.UserAgent);
                    SetDebugConfig(_launchArgs.InspectorPath);
                    SetScrollbarEnable(false);
                    SetAllowNewWindowPopup(true);

                    SetCspCheckEnable(false);
                    // An empty or invalid launch URL is not an error: the view stays blank and
                    // creation still counts as successful.
                    if (IsValidUrl(_launchArgs.Url))
                    {
                        Navigate(_launchArgs.Url);
                    }
                    FireOnAfterCreatedEvent();
                    bCreateWindowSuccess = true;
                }
                if (!bCreateWindowSuccess)
                {
                    Logging.Error("Create Window Failed!");
                    _browserHost.OnWindowCreateFailedEvent();
                    // Exit ends the process, so the failure is reported to the host first.
                    this.Exit();
                }
            }
            catch (Exception ex)
            {
                Logging.Exception($"Create Window Failed! exception=>{ex}");
                _browserHost.OnWindowCreateFailedEvent();
                this.Exit();
            }
        }

        private void SetBrowserCachePath()
        {
            try
            {
                // cookie file path
                if (!string.IsNullOrEmpty(_cookiePath))
                {
                    Logging.Info("Set Cookie Jar Path. path=" + _cookiePath);
                    MBApi.wkeSetCookieJarFullPath(_wkeWebView, _cookiePath);
                }

                // local storage path
                var localStoragePath = GetFileSystemFullPath("localStorage");
                if (!string.IsNullOrEmpty(localStoragePath))
                {
                    Logging.Info("Set Local Storage Path. path=" + localStoragePath);
                    MBApi.wkeSetLocalStorageFullPath(_wkeWebView, localStoragePath);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception($"Set Cookie Path Failed! exception=>{ex}");
            }
        }

        private void SetUseragent(string useragent)
        {
            try
            {
                // An empty user agent leaves the engine default. Otherwise a "%UA%" marker, found
                // case-insensitively, is replaced by the engine's current agent: "%ua% App/2" with
                // a current agent "Mozilla/5.0 X" becomes "Mozilla/5.0 X App/2".
                if (!string.IsNullOrEmpty(useragent))
                {
                    // if not contain useragent format flag, set directly
                    var uaFormatFlag = "%UA%";
                    var newUserAgent = useragent;
                    if (-1 != newUserAgent.IndexOf(uaFormatFlag, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The marker is cut from the string itself so the case-sensitive Replace
                        // matches the casing that was found; other occurrences written in a
                        // different casing stay as they are.
                        var oldUserAgentFormat = newUserAgent.Substring(newUserAgent.IndexOf(uaFormatFlag, StringComparison.CurrentCultureIgnoreCase), uaFormatFlag.Length);
                        var oldUserAgent = "";
                        var oldUserAgentPtr = MBApi.wkeGetUserAgent(_wkeWebView);
                        if (oldUserAgentPtr != nint.Zero)
                        {
                            oldUserAgent = BelvaTra.WebView.Core.Help.PtrToStringUTF8(oldUserAgentPtr);
                        }
                        newUserAgent = newUserAgent.Replace(oldUserAgentFormat, oldUserAgent);
                    }
                    MBApi.wkeSetUserAgentW(_wkeWebView, newUserAgent);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        private void SetDebugConfig(string inspectorPath)
        {
            try
            {
                // DevTools are configured only when the inspector path names an existing file; the
                // path goes to the engine as UTF-8 bytes.
                if (!string.IsNullOrEmpty(inspectorPath) && File.Exists(inspectorPath))
                {
                    MBApi.wkeSetDebugConfig(_wkeWebView, "showDevTools", System.Text.Encoding.UTF8.GetBytes(inspectorPath));
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        private void SetScrollbarEnable(bool enable)
        {
            // NOP
        }

        private void SetAllowNewWindowPopup(bool allow)
        {
            try
            {
                MBApi.wkeSetNavigationToNewWindowEnable(_wkeWebView, allow);
            }
            catch (System.Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        private void SetCspCheckEnable(bool enable)
        {
            try
            {
                MBApi.wkeSetCspCheckEnable(_wkeWebView, enable);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        #endregion //create and destroy life cycle

        #region tools


        public void Navigate(string url, bool forced = false)
        {
            if (_wkeWebView == nint.Zero)
            {
                return;
            }
            var oldUrl = GetUrl();

            if (forced)
            {
                Logging.Info("Force or First Navigate to Url. url=>" + url);
                MBApi.wkeLoadURLW(_wkeWebView, url);
            }
            else
            {
                if (!string.IsNullOrEmpty(oldUrl) && new Uri(oldUrl) == new Uri(url))
                {
                    return;
                }

                Logging.Info("Navigate to Url. url=>" + url);
                MBApi.wkeLoadURLW(_wkeWebView, url);
            }
        }

        protected virtual void FireOnAfterCreatedEvent()
        {
            try
            {
                // The parent handle is passed as a 32-bit int; any exception, including one from
                // the host, is logged and not rethrown.
                _browserHost.OnAfterCreatedEvent(_parentWindow.ToInt32());
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Creates the cookie folder, tries up to 1000 random GUID names and returns the first that
        /// isn't on disk; an I/O failure or running out of attempts yields "", which
        /// SetBrowserCachePath treats as no cookie path.
        /// </summary>
        private static string GetCookieJarFullPath()
        {
            try
            {
                var cookiePath = GetFileSystemFullPath("cookie");

                if (!Directory.Exists(cookiePath))
                {
                    Directory.CreateDirectory(cookiePath);
                }

                for (int i = 0; i < 1000; ++i)
                {
                    var name = $"{Guid.NewGuid()}.tmp";
                    var fullPath = Path.Combine(cookiePath, name);
                    if (!File.Exists(fullPath))
                    {
                        return fullPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }

            return "";
        }

        /// <summary>
        /// Returns "" if building the path throws, and callers treat that as no path.
        /// </summary>
        private static string GetFileSystemFullPath(string name)
        {
            try
            {
                var path = Path.Combine(Path.GetTempPath(), "huyapc/webview");
                return Path.Combine(path, name);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }

            return "";
        }

        #endregion //tools

        #region   on se events
        /// <summary>
        /// The host asking to close ends the whole process through Exit.
        /// </summary>
        private void OnHandleClose(object? sender, EventArgs e)
        {
            Logging.Info("Enter");
            try
            {
                Exit();
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }

        private void OnHandleNavigate(object? sender, NavigateToUrlArgs args)
        {
            Logging.Info("Enter");
            try
            {
                // Invalid URLs are logged and dropped before Navigate, whose Uri constructor would
                // throw on them.
                if (!IsValidUrl(args.Url))
                {
                    Logging.Error("invalid url = " + args.Url);
                }
                else
                {
                    Navigate(args.Url, args.IsForceLoad);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception($"Navigate exception : {ex.Message}");
                Trace.WriteLine($"[Tqm] WebViewBaseBrowser Navigate：{ex.Message}");
            }
            Logging.Info("Leave");
        }

        /// <summary>
        /// Results and failures are written back into the call object rather than returned:
        /// RetValue for by-name calls, and Exception for unknown types or anything thrown. A null
        /// call is logged and ignored, and without a view the call is left untouched.
        /// </summary>
        private void OnHandleExecuteJsFunction(object? sender, JavascriptRpcCall javascriptRpcCall)
        {
            if (null == javascriptRpcCall)
            {
                Logging.Error("Invoke Invalid JsFunction!");
                return;
            }

            try
            {
                if (_wkeWebView == nint.Zero)
                {
                    return;
                }

                // The global exec state is needed to convert values between JavaScript and .NET.
                var state = MBApi.wkeGlobalExec(_wkeWebView);
                switch (javascriptRpcCall.Type)
                {
                    case Zenterix.IPC.WebView.Js.RpcCall.CallType.ByName:
                        {
                            // The call renders itself as a code string, which runs in the page,
                            // and its result becomes RetValue.
                            var jsCode = javascriptRpcCall.GetFunctionCode();
                            var value = MBApi.wkeRunJSW(_wkeWebView, jsCode);
                            javascriptRpcCall.RetValue = JsValueTranslator.ToObject(state, (JsValue)value);

                            Logging.Info($"jsFunction.Call[{jsCode}]: {state}, {javascriptRpcCall.Args.Length} {javascriptRpcCall.Args.FirstOrDefault()}");
                            break;
                        }

                    case Zenterix.IPC.WebView.Js.RpcCall.CallType.ByIndex:
                        {
                            // Name must parse as a decimal long, and the number is wrapped as a
                            // JsValue and called with the converted arguments; its result is not
                            // stored. A non-numeric Name throws FormatException, which ends up in
                            // Exception.
                            var func = new JsValue(long.Parse(javascriptRpcCall.Name));
                            var args = JsValueTranslator.ToValues(state, javascriptRpcCall.Args);

                            Logging.Info($"jsFunction.Call[{javascriptRpcCall.Name}]: {state}, {javascriptRpcCall.Args.Length} {javascriptRpcCall.Args.FirstOrDefault()}");

                            func.Call(state, func, args);
                            break;
                        }

                    default:
                        {
                            javascriptRpcCall.Exception = $"Invalid Rpc Call Type. type=>{javascriptRpcCall.Type}";
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // 出现异常说明有页面bug，无需处理，继续执行业务流程
                javascriptRpcCall.Exception = ex.Message;
                Logging.Exception($"Execute Js Function Failed! jsFun=>{javascriptRpcCall}, exception=>{ex}");
                Trace.WriteLine($"[Tqm] WebViewBaseBrowser OnHandleExecuteJsFunction：{ex.Message}");
            }
        }
        private void OnHandleScriptObject(object? sender, ScriptObjectOperateArgs scriptObjectOperateArgs)
        {
            if (null == scriptObjectOperateArgs)
            {
                return;
            }
            try
            {
                // Creating registers a new RpcJsExternalObject bound to the host, whose function
                // calls reach the host through OnJsFunctionCall; removing unsets the object and
                // drops it. If an exception occurs, OperateSuccess is not assigned.
                scriptObjectOperateArgs.OperateSuccess = scriptObjectOperateArgs.IsCreateObject
                    ? AddExternalObject(new RpcJsExternalObject(_browserHost)
                    {
                        ObjectName = scriptObjectOperateArgs.ObjectName,
                        OnFunctionCallEvent = OnJsFunctionCall,
                    })
                    : RemoveExternalObject(scriptObjectOperateArgs.ObjectName);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex.ToString());
            }
        }
        private void OnHandleReloadUrl(object? sender, EventArgs e)
        {
            if (_wkeWebView == nint.Zero)
            {
                return;
            }

            // Reload and resize requests are ignored until the view exists.
            MBApi.wkeReload(_wkeWebView);
        }
        private void OnHandleFireResizeEventToMb(object? sender, FireResizeToMbArgs args)
        {
            if (_wkeWebView == nint.Zero)
            {
                return;
            }

            Logging.Warning($"wkeResize width={args.Width} height={args.Height}");
            MBApi.wkeResize(_wkeWebView, args.Width, args.Height);
        }

        #endregion //on se events

        #region   private
        /// <summary>
        /// Empty when the engine has no URL yet; otherwise the engine's URL is decoded from UTF-8.
        /// </summary>
        private string GetUrl()
        {
            var webViewUrlPtr = MBApi.wkeGetURL(_wkeWebView);
            if (webViewUrlPtr != nint.Zero)
            {
                return BelvaTra.WebView.Core.Help.PtrToStringUTF8(webViewUrlPtr); ;
            }
            return string.Empty;
        }
        /// <summary>
        /// The blocking Invoke runs on the dispatcher thread, so the flag is set before it is read.
        /// An existing name is overwritten by the new object. Adding only records the object, and
        /// the script-context callback puts it into the page.
        /// </summary>
        private bool AddExternalObject(JsExternalObject jsExternalObject)
        {
            bool bAddExternalObjectSuccess = false;
            this.Dispatcher?.Invoke(new Action(() => {
                if (_jsExternalObjects.ContainsKey(jsExternalObject.ObjectName))
                {
                    _jsExternalObjects[jsExternalObject.ObjectName] = jsExternalObject;
                    bAddExternalObjectSuccess = true;
                }
                else
                {
                    _jsExternalObjects.Add(jsExternalObject.ObjectName, jsExternalObject);
                    bAddExternalObjectSuccess = true;
                }
            }));
            return bAddExternalObjectSuccess;
        }
        /// <summary>
        /// The object is unset from the page before it is forgotten; an unknown name returns false.
        /// </summary>
        private bool RemoveExternalObject(string objectName)
        {
            bool bRemoteExternalObjectSuccess = false;
            this.Dispatcher?.Invoke(new Action(() => {
                if (_jsExternalObjects.ContainsKey(objectName))
                {
                    _jsExternalObjects[objectName].UnsetGlobalObject(_wkeWebView);
                    bRemoteExternalObjectSuccess = _jsExternalObjects.Remove(objectName);
                }
                else
                {
                    bRemoteExternalObjectSuccess = false;
                }
            }));
            return bRemoteExternalObjectSuccess;
        }
        private bool OnJsFunctionCall(JavascriptRpcCall javascriptRpcCall)
        {
            return _browserHost.OnJsFunctionCall(javascriptRpcCall);
        }

        protected virtual void InitBrowserEventCallback()
        {
            // No view is ever supplied for a new window: http and https URLs are opened by the
            // shell's default handler, other schemes such as file are dropped, and returning zero
            // leaves the engine no view to load into.
            _wkeCreateViewCallback = delegate (nint webView, nint param, wkeNavigationType navigationType, nint url, nint windowFeatures)
            {
                var navigateEventArgsNewWindow = new NavigateEventArgs(navigationType, url);
                if (Uri.TryCreate(navigateEventArgsNewWindow.URL, UriKind.Absolute, out var newWindowUri)
                    && (newWindowUri.Scheme == Uri.UriSchemeHttp || newWindowUri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(new ProcessStartInfo { FileName = navigateEventArgsNewWindow.URL, UseShellExecute = true });
                }
                return nint.Zero;
            };

            // 这个事喷跳转页面前触发
            _wkeNavigationCallback = delegate (nint webView, nint param, wkeNavigationType navigationType, nint url)
            {
                Logging.Info("Enter");
                // Defaults to allow (1); cancelling only happens for mini-programs, where the
                // host's Cancel or a URL containing "telmeto=callpc" blocks the load.
                byte bNavigateRet = 1;
                try
                {
                    // A zero URL pointer skips the host and lets the navigation through.
                    if (url != nint.Zero)
                    {
                        var navigateEventArgs = new NavigateEventArgs(navigationType, url);

                        // The host sees every navigation and may set Cancel on the arguments.
                        _browserHost.OnNavigation(navigateEventArgs);

                        if (_launchArgs.IsMiniProgram)
                        {
                            bNavigateRet = navigateEventArgs.Cancel ? (byte)0 : (byte)1;
                            if (navigateEventArgs.URL.ToLower().IndexOf("telmeto=callpc") != -1)
                            {
                                bNavigateRet = 0;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.Exception($"_wkeNavigationCallback exception: {ex.Message}");
                    Trace.WriteLine($"[Tqm] WebViewBaseBrowser _wkeNavigationCallback exception：{ex.Message}");
                }

                Logging.Info("Leave");
                return bNavigateRet;
            };

            // 窗口退出前触发
            _wkeWindowDestroyCallback = delegate (nint webWindow, nint args)
            {
                Logging.Info("Enter");
                try
                {
                    // Exit ends the process, so true is returned only when Exit throws.
                    Exit();
                }
                catch (Exception ex)
                {
                    Logging.Exception($"_wkeWindowDestroyCallback exception: {ex.Message}");
                    Trace.WriteLine($"[Tqm] WebViewBaseBrowser _wkeWindowDestroyCallback exception：{ex.Message}");
                }
                return true;
            };

            // 当前页面标题变化时触发
            _wkeTitleChangedCallback = delegate (nint webView, nint param, nint title)
            {
                try
                {
                    Logging.Info("Enter");
                    _browserHost.OnTitleChange(new TitleChangeEventArgs(title));
                    Logging.Info("Leave");
                }
                catch (Exception ex)
                {
                    Logging.Exception($"_wkeTitleChangedCallback exception: {ex.Message}");
                    Trace.WriteLine($"[Tqm] WebViewBaseBrowser _wkeTitleChangedCallback exception：{ex.Message}");
                }
            };

            // 页面文档、资源文件下载完成时触发
            _wkeDocumentReadyCallback = delegate (nint webView, nint param, nint frame)
            {
                Logging.Info("Enter");
                // Reports the view's current URL, not one read from the frame, together with the
                // frame handle.
                _browserHost.OnDocumentReady(new DocumentReadyEventArgs(GetUrl(), frame));
                Logging.Info("Leave");
            };

            // 资源请求开始时触发
            _wkeLoadUrlBeginCallback = delegate (nint webView, nint param, nint url, nint job)
            {
                var loadUrlBeginEvArgs = new LoadUrlBeginEventArgs(webView, url, job);
                _browserHost.OnLoadUrlBeginEvent(loadUrlBeginEvArgs);
                // Unlike the navigation callback, 1 here means cancel: the host setting Cancel
                // gives 1, otherwise 0.
                return loadUrlBeginEvArgs.Cancel ? (byte)1 : (byte)0;
            };

            // 资源请求结束时触发
            _wkeLoadUrlEndCallback = delegate (nint webView, nint param, nint url, nint job, nint buf, int len)
            {
                var evt = new LoadUrlEndEventArgs(url, job, buf, len);
                _browserHost.OnLoadUrlEndEvent(evt);
            };

            // 整个页面加载完成时触发
            _wkeLoadingFinishCallback = delegate (nint webView, nint param, nint url, wkeLoadingResult result, nint failedReason)
            {
                _browserHost.OnLoadingFinishEvent(new LoadingFinishEventArgs(url, result, failedReason));

            };

            // 网络请求响应时触发
            _wkeNetResponseCallback = delegate (nint webView, nint param, nint url, nint job)
            {
                var responseEvArgs = new NetResponseEventArgs(url, job);
                _browserHost.OnHandleNetResponseEvent(responseEvArgs);
                // As with load begin, 1 tells the engine to cancel and 0 to continue.
                return (byte)(responseEvArgs.Cancel ? 1 : 0);
            };

            // 网络日志打印时触发
            _wkeConsoleCallback = delegate (nint webView, nint param, wkeConsoleLevel level, nint message, nint sourceName, uint sourceLine, nint stackTrace)
            {
                var string_message = System.Runtime.InteropServices.Marshal.PtrToStringUni(MBApi.wkeGetStringW(message));
                var console_message = $"{sourceName}(Line:{sourceLine}):{string_message}";

                var args = new ConsoleEventArgs(level, message, sourceName, sourceLine, stackTrace);
                // Info, Warning and Error map to the matching log levels, RevokedError is logged
                // as an exception and any other level as debug; only Error and RevokedError are
                // also forwarded to the host.
                switch (level)
                {
                    case wkeConsoleLevel.Info:
                        Logging.Info(console_message);
                        break;

                    case wkeConsoleLevel.Warning:
                        Logging.Warning(console_message);
                        break;

                    case wkeConsoleLevel.Error:
                        Logging.Error(console_message);
                        _browserHost.OnErrorEvent(args);
                        break;

                    case wkeConsoleLevel.RevokedError:
                        Logging.Exception(console_message);
                        _browserHost.OnErrorEvent(args);
                        break;
                    default:
                        Logging.Debug(console_message);
                        break;
                }
            };

            // 创建js script context时触发
            _wkeDidCreateScriptContextCallback = (webView, param, frame, context, extensionGroup, worldId) =>
            {
                // Every recorded script object is set on each newly created context, so objects
                // added earlier are present again in every new context.
                foreach (var pair in _jsExternalObjects)
                {
                    pair.Value.SetGlobalObject(webView);
                }
            };
            // The callbacks are registered only once the view exists, because each registration
            // needs the view handle.
            MBApi.wkeOnCreateView(_wkeWebView, _wkeCreateViewCallback, 0);
            MBApi.wkeOnNavigation(_wkeWebView, _wkeNavigationCallback, 0);
            MBApi.wkeOnWindowDestroy(_wkeWebView, _wkeWindowDestroyCallback, 0);
            MBApi.wkeOnTitleChanged(_wkeWebView, _wkeTitleChangedCallback, 0);
            MBApi.wkeOnDocumentReady2(_wkeWebView, _wkeDocumentReadyCallback, 0);
            MBApi.wkeOnLoadUrlBegin(_wkeWebView, _wkeLoadUrlBeginCallback, 0);
            MBApi.wkeOnLoadUrlEnd(_wkeWebView, _wkeLoadUrlEndCallback, 0);
            MBApi.wkeOnLoadingFinish(_wkeWebView, _wkeLoadingFinishCallback, 0);
            MBApi.wkeNetOnResponse(_wkeWebView, _wkeNetResponseCallback, 0);
            MBApi.wkeOnConsole(_wkeWebView, _wkeConsoleCallback, 0);
            MBApi.wkeOnDidCreateScriptContext(_wkeWebView, _wkeDidCreateScriptContextCallback, 0);
        }

        /// <summary>
        /// Destroy detaches from the host, and then Environment.Exit(0) ends the process, so no
        /// code after a call to Exit runs.
        /// </summary>
        protected void Exit()
        {
            Destroy();
            Environment.Exit(0);
        }

        private bool IsValidUrl(string url)
        {
            bool bValidUrl = false;
            if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                bValidUrl = true;
            }
            return bValidUrl;
        }
        #endregion //private

        #endregion protected method
    }
}
