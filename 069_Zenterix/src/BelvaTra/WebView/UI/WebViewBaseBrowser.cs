/*
 * Base for an embedded browser that a host object drives through events, run on a WPF dispatcher.
 * Create stores the launch arguments and calls InitBrowserHost, which initialises the host and
 * subscribes to its events. The host's create event makes the engine view through CreateBrowser
 * (overridden by derived classes), registers every engine callback, applies storage, debug, popup
 * and CSP settings, and loads the start URL. Engine callbacks forward titles, load progress,
 * network responses and console errors back to the host. The host can also request navigation,
 * reloads, resizes, JS calls and named JS objects that are re-injected into every new script
 * context. Closing, destroying the window, or failing to create it ends the whole process through
 * Exit.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Threading;
using BelvaTra.WebView.Core;
using BelvaTra.WebView.Js;
using BelvaTra.WebView.Util;
using EvneVik.WebView.Args;
using EvneVik.WebView.Js;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace BelvaTra.WebView.UI
{
    unsafe public abstract partial class WebViewBaseBrowser : DispatcherObject
    {
        #region Protected Fields

        /// <summary>
        /// Parent handle from the launch arguments, copied in OnHandleCreate and passed to the host
        /// after creation.
        /// </summary>
        protected IntPtr _parentWindow = IntPtr.Zero;
        /// <summary>
        /// Engine view handle, set by a derived CreateBrowser; methods that drive the engine return
        /// early while it is zero.
        /// </summary>
        protected IntPtr _wkeWebView = IntPtr.Zero;
        /// <summary>
        /// Must be assigned by a derived class before Create runs, since InitBrowserHost uses it at
        /// once.
        /// </summary>
        protected WebViewBaseHost _browserHost;
        protected DebugConfigSetter _debugConfigSetter;
        protected LaunchArgs _launchArgs;

        #endregion

        /// <summary>
        /// JS objects by name; each is set as a global whenever the engine creates a script
        /// context, and removing one unsets it from the view.
        /// </summary>
        private readonly IDictionary<String, JsExternalObject> _jsExternalObjects = new System.Collections.Generic.Dictionary<String, JsExternalObject>();

        #region Private Fields

        /// <summary>
        /// Static readonly, so every browser in the process shares one cookie jar file chosen on
        /// first use of the type.
        /// </summary>
        private static readonly string _cookiePath = GetCookieJarFullPath();
        /// <summary>
        /// Registered delegates are kept in fields so they stay reachable after being handed to the
        /// engine.
        /// </summary>
        private wkeCreateViewCallback? _wkeCreateViewCallback;
        private wkeNavigationCallback? _wkeNavigationCallback;
        private wkeWindowDestroyCallback? _wkeWindowDestroyCallback;
        private wkeTitleChangedCallback? _wkeTitleChangedCallback;
        private wkeDocumentReady2Callback? _wkeDocumentReadyCallback;
        private wkeLoadUrlBeginCallback? _wkeLoadUrlBeginCallback;
        private wkeLoadUrlEndCallback? _wkeLoadUrlEndCallback;
        private wkeLoadingFinishCallback? _wkeLoadingFinishCallback;
        private wkeNetResponseCallback? _wkeNetResponseCallback;
        private wkeConsoleCallback? _wkeConsoleCallback;
        private wkeDidCreateScriptContextCallback? _wkeDidCreateScriptContextCallback;

        #endregion

        #region Construction & Deconstruction

        public WebViewBaseBrowser()
        {
            _debugConfigSetter = new DebugConfigSetter();
        }

        #endregion

        #region APIs

        /// <summary>
        /// Returns whatever InitBrowserHost returns; the engine view itself is built later, when
        /// the host raises OnCreate.
        /// </summary>
        virtual public bool Create(LaunchArgs args)
        {
            Logging.Info("Enter");
            _launchArgs = args;

            var ret = InitBrowserHost();
            Logging.Info("Leave");
            return ret;
        }

        /// <summary>
        /// Only tears down the host link here; Exit calls this before ending the process.
        /// </summary>
        virtual public void Destroy()
        {
            Logging.Info("Enter");
            UninitBrowserHost();
            Logging.Info("Leave");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Init runs before any handler is subscribed, so if Init throws, no handlers are attached
        /// and false is returned.
        /// </summary>
        virtual protected bool InitBrowserHost()
        {
            try
            {
                var bInited = _browserHost.Init(_launchArgs.LaunchGuid);

                _browserHost.OnCreate += OnHandleCreate;
                _browserHost.OnClose += OnHandleClose;
                _browserHost.OnNavigate += OnHandleNavigate;
                _browserHost.OnExecuteJsFunction += OnHandleExecuteJsFunction;
                _browserHost.OnScriptObject += OnHandleScriptObject;
                _browserHost.OnReloadUrl += OnHandleReloadUrl;
                _browserHost.OnFireResizeEventToMb += OnHandleFireResizeEventToMb;

                return bInited;
            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Uninit runs first; if it throws, the handlers stay subscribed and the exception is only
        /// logged.
        /// </summary>
        virtual protected void UninitBrowserHost()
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
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
        }

        /// <summary>
        /// Derived classes override this to create the view and set _wkeWebView; the base returns
        /// false, which OnHandleCreate treats as a failed creation.
        /// </summary>
        virtual protected bool CreateBrowser(IntPtr hWndParent, int width, int height, wkeWindowType window_type)
        {
            return false;
        }

        /// <summary>
        /// Runs when the host raises OnCreate; any failure, whether a false result or an exception,
        /// notifies the host and then ends the process.
        /// </summary>
        protected virtual void OnHandleCreate(Object? sender, EventArgs e)
        {
            try
            {
                var bCreateSuccess = false;

                // Create MB Object!
                _parentWindow = _launchArgs.ParentWindow;
                // Callbacks are registered before the settings and the first load, so events from
                // that first navigation reach the host.
                if (CreateBrowser(_launchArgs.ParentWindow, _launchArgs.Width, _launchArgs.Height, wkeWindowType.WKE_WINDOW_TYPE_CONTROL))
                {
                    // Init Event Callback
                    InitBrowserEventCallback();

                    // Set Engine Options!
                    SetBrowserCachePath();
                    SetUseragent(_launchArgs.UserAgent);
                    SetDebugConfig(_launchArgs.InspectorPath);

                    // 关闭滚动条
                    SetScrollbarEnable(false);

                    // Set Default Navigate Policy，Will Be Replaced With OnNavigate Callback
                    SetAllowNewWindowPopup(true);

                    // Set Csp Check policy
                    SetCspCheckEnable(false);

                    // Navigate to Url
                    if (IsValidUrl(_launchArgs.Url))
                    {
                        // A start URL that fails IsValidUrl is skipped silently, leaving the view
                        // empty.
                        Navigate(_launchArgs.Url, false);
                    }

                    // Fire MB Event
                    FireOnAfterCreatedEvent();

                    bCreateSuccess = true;
                }

                // Create Failed!
                if (false == bCreateSuccess)
                {
                    Logging.Error("Create Window Failed!");
                    _browserHost.OnWindowCreateFailedEvent();
                    // Exit terminates the process after the failure has been reported to the host.
                    Exit();
                }
            }
            catch (Exception exception)
            {
                Logging.Exception($"Create Window Failed! exception=>{exception}");
                _browserHost.OnWindowCreateFailedEvent();
                Exit();
            }
        }

        /// <summary>
        /// Applies the shared cookie jar path and a local-storage folder under the same temp root;
        /// an empty path skips its step.
        /// </summary>
        private void SetBrowserCachePath()
        {
            try
            {
                if (!String.IsNullOrEmpty(_cookiePath))
                {
                    Logging.Info($"Set Cookie Jar Path. path={_cookiePath}");
                    MBApi.wkeSetCookieJarFullPath(_wkeWebView, _cookiePath);
                }

                var localStoragePath = GetFileSystemFullPath("localStorage");
                if (!string.IsNullOrEmpty(localStoragePath))
                {
                    Logging.Info($"Set Local Storage Path. path={_cookiePath}");
                    MBApi.wkeSetLocalStorageFullPath(_wkeWebView, localStoragePath);
                }
            }
            catch (Exception e)
            {
                Logging.Exception($"Set Cookie Path Failed! exception=>{e}");
            }
        }

        /// <summary>
        /// DevTools is configured only when the inspector path names an existing file; the path
        /// goes to the engine as UTF-8 bytes.
        /// </summary>
        private void SetDebugConfig(string inspectorPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(inspectorPath) && File.Exists(inspectorPath))
                {
                    MBApi.wkeSetDebugConfig(_wkeWebView, "showDevTools", Encoding.UTF8.GetBytes(inspectorPath));
                }
            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
        }

        private void SetScrollbarEnable(bool enable)
        {
        }

        /// <summary>
        /// Called with true during creation, so new-window requests go to the create-view callback.
        /// </summary>
        private void SetAllowNewWindowPopup(bool allow)
        {
            try
            {
                MBApi.wkeSetNavigationToNewWindowEnable(_wkeWebView, allow);
            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
        }

        private void SetCspCheckEnable(bool enable)
        {
            try
            {
                MBApi.wkeSetCspCheckEnable(_wkeWebView, enable);
            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
        }

        /// <summary>
        /// Does nothing before the view exists; a forced load always reloads, and a normal one is
        /// skipped when the current URL compares equal as a Uri.
        /// </summary>
        public void Navigate(string url, bool forced = false)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }

            var currentUrl = GetUrl();
            if (forced)
            {
                Logging.Info($"Force or First Navigate to Url. url=>{url}");
                MBApi.wkeLoadURLW(_wkeWebView, url);
                return;
            }

            // The equality check builds Uri objects from both strings, so the same address with
            // different letter case in the host still counts as equal.
            if (!string.IsNullOrEmpty(currentUrl) && new Uri(currentUrl) == new Uri(url))
            {
                return;
            }

            Logging.Info($"Navigate to Url. url=>{url}");
            MBApi.wkeLoadURLW(_wkeWebView, url);
        }

        /// <summary>
        /// Reports creation to the host with the parent handle converted to a 32-bit integer; any
        /// exception is only logged.
        /// </summary>
        protected virtual void FireOnAfterCreatedEvent()
        {
            try
            {
                _browserHost.OnAfterCreatedEvent(_parentWindow.ToInt32());
            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
        }

        /// <summary>
        /// Creates the cookie folder if needed and tries up to 1000 random "&lt;guid&gt;.tmp"
        /// names, returning the first one not on disk.
        /// </summary>
        static string GetCookieJarFullPath()
        {
            try
            {
                var dir = GetFileSystemFullPath("cookie");
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                for (var i = 0; i < 1000; ++i)
                {
                    var fileName = String.Format("{0}.tmp", Guid.NewGuid());
                    var fullPath = Path.Combine(dir, fileName);
                    if (!File.Exists(fullPath))
                    {
                        return fullPath;
                    }
                }

            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
            // Empty result means either every name existed or a file-system call threw, and
            // callers then skip setting the cookie jar.
            return "";
        }

        /// <summary>
        /// For name "localStorage" this gives the temp directory plus a fixed two-level subfolder
        /// plus that name, or an empty string if Path throws.
        /// </summary>
        private static string GetFileSystemFullPath(string name)
        {
            try
            {
                return Path.Combine(
                    Path.Combine(Path.GetTempPath(), "huyapc/webview"),
                    name);
            }
            catch (Exception e)
            {
                Logging.Exception(e.ToString());
            }
            return "";
        }
        #endregion

        #region 事件回调

        /// <summary>
        /// A close request from the host ends the whole process.
        /// </summary>
        private void OnHandleClose(Object? sender, EventArgs e)
        {
            Logging.Info("Enter");
            try
            {
                Exit();
            }
            catch (Exception exception)
            {
                Logging.Exception(exception.ToString());
            }
        }

        /// <summary>
        /// Invalid URLs are logged and dropped; valid ones go to Navigate with the host's force
        /// flag.
        /// </summary>
        private void OnHandleNavigate(Object? sender, NavigateToUrlArgs args)
        {
            Logging.Info("Enter");
            try
            {
                if (IsValidUrl(args.Url))
                {
                    Navigate(args.Url, args.IsForceLoad);
                }
                else
                {
                    Logging.Error("invalid url = " + args.Url);
                }
            }
            catch (Exception exception)
            {
                Logging.Exception($"Navigate exception : {exception.Message}");
                Trace.WriteLine($"[Zed] WebViewBaseBrowser Navigate：{exception.Message}");
            }
            Logging.Info("Leave");
        }

        /// <summary>
        /// Runs a JS call for the host and reports back through the same object: RetValue for a
        /// result, Exception for a failure message.
        /// </summary>
        private void OnHandleExecuteJsFunction(Object? sender, JavascriptRpcCall? javascriptRpcCall)
        {
            if (null == javascriptRpcCall)
            {
                Logging.Error("Invoke Invalid JsFunction!");
                return;
            }

            try
            {
                if (_wkeWebView == IntPtr.Zero)
                {
                    return;
                }

                // The global exec state is passed to the value translators for both call types.
                var es = MBApi.wkeGlobalExec(_wkeWebView);

                switch (javascriptRpcCall.Type)
                {
                    case RpcCall.CallType.ByName:
                        {
                            // By name, the call's function code is evaluated as script and its
                            // result is converted to a .NET object in RetValue.
                            var funcCode = javascriptRpcCall.GetFunctionCode();
                            var jsValue = (JsValue)MBApi.wkeRunJSW(_wkeWebView, funcCode);
                            javascriptRpcCall.RetValue = JsValueTranslator.ToObject(es, jsValue);
                            Logging.Info($"jsFunction.Call[{funcCode}]: {es}, {javascriptRpcCall.Args.Length} {(javascriptRpcCall.Args.Length > 0 ? javascriptRpcCall.Args[0].ToString() : "")}");
                            break;
                        }
                    case RpcCall.CallType.ByIndex:
                        {
                            // By index, Name must be the numeric form of a JS value; a non-numeric
                            // name makes Int64.Parse throw, which ends in the catch below.
                            var jsRawValue = new JsValue(Int64.Parse(javascriptRpcCall.Name));
                            var args = JsValueTranslator.ToValues(es, javascriptRpcCall.Args);

                            Logging.Info($"jsFunction.Call[{javascriptRpcCall.Name}]: {es}, {javascriptRpcCall.Args.Length} {(javascriptRpcCall.Args.Length > 0 ? javascriptRpcCall.Args[0].ToString() : "")}");
                            // The value is called with itself as this; the call's result is not
                            // stored, so RetValue is left as it was.
                            jsRawValue.Call(es, jsRawValue, args);
                            break;
                        }
                    default:
                        javascriptRpcCall.Exception = $"Invalid Rpc Call Type. type=>{javascriptRpcCall.Type}";
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error in the by-index path, is reported to the
                // host through Exception.
                javascriptRpcCall.Exception = ex.Message;
                Logging.Exception($"Execute Js Function Failed! jsFun=>{javascriptRpcCall}, exception=>{ex}");
                Trace.WriteLine($"[Zed] WebViewBaseBrowser OnHandleExecuteJsFunction：{ex.Message}");
            }
        }

        /// <summary>
        /// Creates or removes a named JS object on the host's request and writes the outcome to
        /// OperateSuccess.
        /// </summary>
        private void OnHandleScriptObject(Object? sender, ScriptObjectOperateArgs scriptObjectOperateArgs)
        {
            if (null == scriptObjectOperateArgs)
            {
                return;
            }

            try
            {
                // A created object routes its JS function calls back to the host through
                // OnJsFunctionCall.
                scriptObjectOperateArgs.OperateSuccess = scriptObjectOperateArgs.IsCreateObject
                    ? AddExternalObject(new RpcJsExternalObject(_browserHost)
                    {
                        ObjectName = scriptObjectOperateArgs.ObjectName,
                        OnFunctionCallEvent = OnJsFunctionCall
                    })
                    : RemoveExternalObject(scriptObjectOperateArgs.ObjectName);
            }
            catch (Exception exception)
            {
                Logging.Exception(exception.ToString());
            }
        }

        private void OnHandleReloadUrl(object? sender, EventArgs e)
        {
            // Reload and resize are ignored until the view exists.
            if (_wkeWebView == IntPtr.Zero) return;
            MBApi.wkeReload(_wkeWebView);
        }

        private void OnHandleFireResizeEventToMb(object? sender, FireResizeToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero) return;

            Logging.Warning($"wkeResize width={args.Width} height={args.Height}");
            MBApi.wkeResize(_wkeWebView, args.Width, args.Height);
        }

        /// <summary>
        /// Runs synchronously on the dispatcher thread; an existing entry with the same name is
        /// replaced, so adding twice keeps only the latest object.
        /// </summary>
        private bool AddExternalObject(JsExternalObject jsExternalObject)
        {
            bool bAddExternalObjectSuccess = false;
            // If Dispatcher is null the lambda never runs and the method returns false.
            Dispatcher?.Invoke(() =>
            {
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
            });
            return bAddExternalObjectSuccess;
        }

        /// <summary>
        /// Returns false for an unknown name; otherwise the object is unset from the view first and
        /// then dropped from the dictionary.
        /// </summary>
        private bool RemoveExternalObject(string objectName)
        {
            bool bRemoteExternalObjectSuccess = false;
            Dispatcher?.Invoke(() =>
            {
                if (!_jsExternalObjects.ContainsKey(objectName))
                {
                    bRemoteExternalObjectSuccess = false;
                }
                else
                {
                    _jsExternalObjects[objectName].UnsetGlobalObject(_wkeWebView);
                    bRemoteExternalObjectSuccess = _jsExternalObjects.Remove(objectName);
                }
            });
            return bRemoteExternalObjectSuccess;
        }

        /// <summary>
        /// Passes JS function calls made on an external object to the host and returns the host's
        /// answer.
        /// </summary>
        private bool OnJsFunctionCall(JavascriptRpcCall javascriptRpcCall)
        {
            return _browserHost.OnJsFunctionCall(javascriptRpcCall);
        }

        /// <summary>
        /// Builds every engine callback and then registers them; callers must have set _wkeWebView
        /// first.
        /// </summary>
        protected virtual void InitBrowserEventCallback()
        {
            // New-window requests never create an engine view: http and https targets open through
            // the shell's default handler, any other scheme is ignored, and zero is returned.
            _wkeCreateViewCallback = (IntPtr webView, IntPtr param, wkeNavigationType navigationType, IntPtr url, IntPtr windowFeatures) =>
            {
                NavigateEventArgs args = new NavigateEventArgs(navigationType, url);
                if (Uri.TryCreate(args.URL, UriKind.Absolute, out var target)
                    && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
                {
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = args.URL,
                        UseShellExecute = true,
                    };
                    Process.Start(startInfo);
                }
                return IntPtr.Zero;
            };

            // Every navigation is allowed; the event args are built but not used.
            _wkeNavigationCallback = (IntPtr webView, IntPtr param, wkeNavigationType navigationType, IntPtr url) =>
            {
                NavigateEventArgs args = new NavigateEventArgs(navigationType, url);
                return true;
            };

            // When the engine window is destroyed the process exits through Exit.
            _wkeWindowDestroyCallback = (IntPtr webWindow, IntPtr args) =>
            {
                Logging.Info("Enter");
                try
                {
                    Exit();
                }
                catch (Exception exception)
                {
                    Logging.Exception($"_wkeWindowDestroyCallback exception: {exception.Message}");
                    Trace.WriteLine($"[Zed] WebViewBaseBrowser _wkeWindowDestroyCallback exception：{exception.Message}");
                }
                return true;
            };

            _wkeTitleChangedCallback = (IntPtr webView, IntPtr param, IntPtr title) =>
            {
                try
                {
                    Logging.Info("Enter");
                    _browserHost.OnTitleChange(new TitleChangeEventArgs(title));
                    Logging.Info("Leave");
                }
                catch (Exception exception)
                {
                    Logging.Exception($"_wkeWindowDestroyCallback exception: {exception.Message}");
                    Trace.WriteLine($"[Zed] WebViewBaseBrowser _wkeTitleChangedCallback exception：{exception.Message}");
                }
            };

            // Reports the current URL and the ready frame to the host.
            _wkeDocumentReadyCallback = (IntPtr webView, IntPtr param, IntPtr frame) =>
            {
                Logging.Info("Enter");
                _browserHost.OnDocumentReady(new DocumentReadyEventArgs(GetUrl(), frame));
                Logging.Info("Leave");

            };
            // Lets the host cancel a request: the callback returns 1 when the host set Cancel and
            // 0 otherwise.
            _wkeLoadUrlBeginCallback = (IntPtr webView, IntPtr param, IntPtr url, IntPtr job) =>
            {
                var e = new LoadUrlBeginEventArgs(webView, url, job);
                _browserHost.OnLoadUrlBeginEvent(e);
                return (byte)(e.Cancel ? 1 : 0);
            };

            // Passes the finished request's buffer and length to the host.
            _wkeLoadUrlEndCallback = ((IntPtr webView, IntPtr param, IntPtr url, IntPtr job, IntPtr buf, int len) =>
            {
                var e = new LoadUrlEndEventArgs(url, job, buf, len);
                _browserHost.OnLoadUrlEndEvent(e);
            });

            _wkeLoadingFinishCallback = (IntPtr webView, IntPtr param, IntPtr url, wkeLoadingResult result, IntPtr failedReason) =>
            {
                _browserHost.OnLoadingFinishEvent(new LoadingFinishEventArgs(url, result, failedReason));
            };

            // Same cancel convention as load begin, 1 when the host set Cancel.
            _wkeNetResponseCallback = (IntPtr webView, IntPtr param, IntPtr url, IntPtr job) =>
            {
                var e = new NetResponseEventArgs(url, job);
                _browserHost.OnHandleNetResponseEvent(e);
                return (byte)(e.Cancel ? 1 : 0);
            };
            // The message text is read from the engine string for logging, while the host receives
            // the raw pointers in ConsoleEventArgs.
            _wkeConsoleCallback = (IntPtr webView, IntPtr param, wkeConsoleLevel level, IntPtr message, IntPtr sourceName, uint sourceLine, IntPtr stackTrace) =>
            {
                string message_str = Marshal.PtrToStringUni(MBApi.wkeGetStringW(message))!;
                string log_str = $"{sourceName}(Line:{sourceLine}):{message_str}";

                var eventArgs = new ConsoleEventArgs(level, message, sourceName, sourceLine, stackTrace);
                // Info and Warning are only logged; Error and RevokedError are logged and also
                // sent to the host; any other level goes to the debug log.
                switch (level)
                {
                    case wkeConsoleLevel.Info:
                        Logging.Info(log_str);
                        break;
                    case wkeConsoleLevel.Warning:
                        Logging.Warning(log_str);
                        break;
                    case wkeConsoleLevel.Error:
                        Logging.Error(log_str);
                        _browserHost.OnErrorEvent(eventArgs);
                        break;
                    case wkeConsoleLevel.RevokedError:
                        Logging.Exception(log_str);
                        _browserHost.OnErrorEvent(eventArgs);
                        break;
                    default:
                        Logging.Debug(log_str);
                        break;
                }
            };

            // A new script context starts without earlier globals, so every registered object is
            // set again on each context.
            _wkeDidCreateScriptContextCallback = (IntPtr webView, IntPtr param, IntPtr frame, IntPtr context, int extensionGroup, int worldId) =>
            {
                foreach (var keyValue in _jsExternalObjects)
                {
                    keyValue.Value.SetGlobalObject(webView);
                }
            };
            // Registration happens after all callbacks are built, so each handler exists before
            // the engine can call it.
            MBApi.wkeOnCreateView(_wkeWebView, _wkeCreateViewCallback, IntPtr.Zero);
            MBApi.wkeOnNavigation(_wkeWebView, _wkeNavigationCallback, IntPtr.Zero);
            MBApi.wkeOnWindowDestroy(_wkeWebView, _wkeWindowDestroyCallback, IntPtr.Zero);
            MBApi.wkeOnTitleChanged(_wkeWebView, _wkeTitleChangedCallback, IntPtr.Zero);
            MBApi.wkeOnDocumentReady2(_wkeWebView, _wkeDocumentReadyCallback, IntPtr.Zero);
            MBApi.wkeOnLoadUrlBegin(_wkeWebView, _wkeLoadUrlBeginCallback, IntPtr.Zero);
            MBApi.wkeOnLoadUrlEnd(_wkeWebView, _wkeLoadUrlEndCallback, IntPtr.Zero);
            MBApi.wkeOnLoadingFinish(_wkeWebView, _wkeLoadingFinishCallback, IntPtr.Zero);
            MBApi.wkeNetOnResponse(_wkeWebView, _wkeNetResponseCallback, IntPtr.Zero);
            MBApi.wkeOnConsole(_wkeWebView, _wkeConsoleCallback, IntPtr.Zero);
            MBApi.wkeOnDidCreateScriptContext(_wkeWebView, _wkeDidCreateScriptContextCallback, IntPtr.Zero);
        }

        /// <summary>
        /// Destroy runs first so the host is uninitialised before the process ends.
        /// </summary>
        protected void Exit()
        {
            Destroy();
            // Ends the whole process with code 0, including the failure paths in OnHandleCreate.
            System.Environment.Exit(0);
        }

        /// <summary>
        /// True only for a non-empty, well-formed absolute URI; a relative path such as page.html
        /// returns false, even though the local is named bInvalid.
        /// </summary>
        private bool IsValidUrl(string url)
        {
            var bInvalid = false;
            if (false == string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                bInvalid = true;
            }
            return bInvalid;
        }

        #endregion
    }
}
