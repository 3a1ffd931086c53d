/*
 * Abstract WPF element that drives a WebViewBaseProxy, which a subclass must assign to
 * _browserProxy before Create or any forwarding call, because nothing here sets it. Create
 * normalizes UserAgent, then initializes the proxy once with Url, the current size, the owning
 * Window, InspectorPath and WebViewType, and subscribes to its callbacks. Destroy clears state,
 * destroys the browser and unsubscribes. Proxy callbacks become bubbling routed events or Title
 * updates, and script calls and property reads from the page are answered by a
 * ScriptingObjectInvoker. Navigate, InvokeScript, FireResize and similar methods forward directly
 * to the proxy.
 */
using BelvaTra.WebViewProxy.Args;
using BelvaTra.WebViewProxy.Enum;
using BelvaTra.WebViewProxy.JS;
using EvneVik.WebView.Args;
using Zenterix.IPC.WebView.Js;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using BelvaTra.Log;

namespace BelvaTra.WebViewProxy.UI
{
    // 对外接口类
    public abstract class WebViewBase : Decorator, IJavascriptObjectHost
    {
        /// <summary>
        /// Set from the page title by OnHandleTitleChanged, which stores null as an empty string.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));

        /// <summary>
        /// Read by Create as the starting address, updated by Navigate before it forwards, and
        /// reset to an empty string by Destroy.
        /// </summary>
        public static readonly DependencyProperty UrlProperty =
            DependencyProperty.Register("Url", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));

        /// <summary>
        /// Rewritten by Create so that it contains zenterix-pc and an exe/ version marker before it
        /// is passed to the proxy.
        /// </summary>
        public static readonly DependencyProperty UserAgentProperty =
            DependencyProperty.Register("UserAgent", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));

        public static readonly DependencyProperty InspectorPathProperty =
            DependencyProperty.Register("InspectorPath", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));

        /// <summary>
        /// Passed unchanged as an int to the proxy's Init; defaults to 0.
        /// </summary>
        public static readonly DependencyProperty WebViewTypeProperty =
            DependencyProperty.Register("WebViewType", typeof(int), typeof(WebViewBase), new PropertyMetadata(0));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }

        public string UserAgent
        {
            get => (string)GetValue(UserAgentProperty);
            set => SetValue(UserAgentProperty, value);
        }

        public string InspectorPath
        {
            get => (string)GetValue(InspectorPathProperty);
            set => SetValue(InspectorPathProperty, value);
        }

        public int WebViewType
        {
            get => (int)GetValue(WebViewTypeProperty);
            set => SetValue(WebViewTypeProperty, value);
        }

        /// <summary>
        /// Handlers receive the requested Url and may set CancelNavigate, which
        /// OnHandleNavigateToUrl copies back into the proxy's arguments.
        /// </summary>
        public static RoutedEvent NavigateToUrlEvent =
            EventManager.RegisterRoutedEvent("NavigateToUrl", RoutingStrategy.Bubble, typeof(EventHandler<NavigateToUrlEventArgs>), typeof(WebViewBase));
        public event RoutedEventHandler NavigateToUrl
        {
            add => AddHandler(NavigateToUrlEvent, value);
            remove => RemoveHandler(NavigateToUrlEvent, value);
        }

        /// <summary>
        /// Raised through OnHandleError for creation failures, failures after window creation, and
        /// proxy process errors.
        /// </summary>
        public static RoutedEvent WebViewErrorEvent = EventManager.RegisterRoutedEvent("WebViewError",
            RoutingStrategy.Bubble, typeof(EventHandler<WebViewErrorEventArgs>), typeof(WebViewBase));

        public event RoutedEventHandler WebViewError
        {
            add => AddHandler(WebViewErrorEvent, value);
            remove => RemoveHandler(WebViewErrorEvent, value);
        }

        public static RoutedEvent DocumentReadyEvent = EventManager.RegisterRoutedEvent("DocumentReady",
            RoutingStrategy.Bubble, typeof(EventHandler<DocumentReadyEventArgs>), typeof(WebViewBase));

        public event RoutedEventHandler DocumentReady
        {
            add => AddHandler(DocumentReadyEvent, value);
            remove => RemoveHandler(DocumentReadyEvent, value);
        }

        public static RoutedEvent LoadingErrorEvent = EventManager.RegisterRoutedEvent("LoadingError",
            RoutingStrategy.Bubble, typeof(EventHandler<LoadingErrorEventArgs>), typeof(WebViewBase));

        public event RoutedEventHandler LoadingError
        {
            add => AddHandler(LoadingErrorEvent, value);
            remove => RemoveHandler(LoadingErrorEvent, value);
        }

        public static RoutedEvent ConsoleErrorEvent = EventManager.RegisterRoutedEvent("ConsoleError",
            RoutingStrategy.Bubble, typeof(EventHandler<ConsoleErrorEventArgs>), typeof(WebViewBase));

        public event RoutedEventHandler ConsoleError
        {
            add => AddHandler(ConsoleErrorEvent, value);
            remove => RemoveHandler(ConsoleErrorEvent, value);
        }

        public static RoutedEvent WindowCreateEvent = EventManager.RegisterRoutedEvent("WindowCreate",
            RoutingStrategy.Bubble, typeof(EventHandler<WindowCreateEventArgs>), typeof(WebViewBase));

        public event RoutedEventHandler WindowCreate
        {
            add => AddHandler(WindowCreateEvent, value);
            remove => RemoveHandler(WindowCreateEvent, value);
        }

        /// <summary>
        /// Plain CLR event relayed from the proxy's own process-exit event; exceptions thrown by
        /// its handlers are logged, not rethrown.
        /// </summary>
        public event EventHandler OnExceptionProcessExit = null;

        /// <summary>
        /// Never assigned in this class; a subclass supplies the proxy, and every member that
        /// forwards to it needs it set first.
        /// </summary>
        protected WebViewBaseProxy _browserProxy = null;
        /// <summary>
        /// When false, SizeChanged stops resizing the browser, but FireResize can still be called
        /// directly.
        /// </summary>
        protected bool bindSzie = true;
        private ScriptingObjectInvoker _scriptingObjectInvoker;
        /// <summary>
        /// Set only after a successful Init and cleared by Destroy. Create therefore initializes
        /// the proxy at most once per Create/Destroy cycle, and a failed attempt can be retried.
        /// </summary>
        private bool inited = false;

        public WebViewBase()
        {
            _scriptingObjectInvoker = new ScriptingObjectInvoker();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            SizeChanged += OnSizeChanged;

            // Default inspector location passed to the proxy's Init; a subclass may assign its own
            // value after this constructor runs.
            InspectorPath = @"D:\front_end\inspector.html";   //测试用
        }

        // virtual
        public virtual bool Create()
        {
            // Returns true only when this call initialized the proxy. A repeat call after success
            // skips Init because inited is set, so it returns false; any exception is logged and
            // also yields false.
            Logging.Info("Enter");

            Trace.WriteLine("[Tmq] WebViewBase Create");
            bool success = false;
            try
            {
                if (string.IsNullOrEmpty(UserAgent))
                {
                    string versionText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    UserAgent = "%UA% zenterix-pc exe/" + versionText;
                }
                else if (UserAgent.IndexOf("zenterix-pc") == -1)
                {
                    string versionText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    UserAgent = UserAgent + " zenterix-pc exe/" + versionText;
                }
                else if (UserAgent.IndexOf("exe") == -1)
                {
                    string versionText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    UserAgent = UserAgent + " exe/" + versionText;
                }

                if (!inited)
                {
                    // The invoker gets this element as its host before the proxy is initialized
                    // and before its callbacks are attached.
                    _scriptingObjectInvoker.JavascriptObjectHost = this;
                    success = InitBrowserProxy();
                    if (success)
                    {
                        inited = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Exception($"Create exception : {e.Message}");
                Trace.WriteLine("[Tmq] WebViewBase Create：" + e.Message);
            }

            Logging.Info("Leave");

            return success;
        }

        public virtual bool Destroy()
        {
            Logging.Info("Enter");

            Trace.WriteLine("[Tmq] WebViewBase Destroy");
            // Cleared first so that the next Create runs InitBrowserProxy again. Destroy needs
            // _browserProxy to be set, and it always reports true.
            inited = false;

            // A later Create passes this empty Url to Init unless Url is set again beforehand.
            Url = "";

            // The browser is destroyed before Uninit runs and before the handlers are detached.
            _browserProxy.DestroyBrowser();
            UninitBrowserProxy();

            Logging.Info("Leave");

            return true;
        }

        private bool InitBrowserProxy()
        {
            Logging.Info("Enter");

            Trace.WriteLine("[Tmq] WebViewBase InitBrowserProxy");

            bool Created = false;
            try
            {
                // Window.GetWindow yields null when the element is not inside a Window. The sizes
                // are truncated, so 300.7 becomes 300, and before the first layout pass
                // ActualWidth and ActualHeight are 0.
                Window currentWindow = Window.GetWindow(this);
                Created = _browserProxy.Init(Url, (int)ActualWidth, (int)ActualHeight, UserAgent, InspectorPath, currentWindow, WebViewType);

                // Handlers are detached and then re-attached so that each is subscribed exactly
                // once, even if this runs again on the same proxy; detaching an unattached handler
                // does nothing. They are attached only after Init returns, and not at all if Init
                // throws, in which case this returns false.
                _browserProxy.OnAfterCreated -= OnHandleAfterCreated;
                _browserProxy.OnCreateFailed -= OnHandleCreateFailed;
                _browserProxy.OnRpcCall -= OnHandleRpcCall;
                _browserProxy.OnNavigateToUrl -= OnHandleNavigateToUrl;
                _browserProxy.OnDocumentReady -= OnHandleDocumentReady;
                _browserProxy.OnConsoleError -= OnHandleConsoleError;
                _browserProxy.OnTitleChanged -= OnHandleTitleChanged;
                _browserProxy.OnScriptGetProperty -= OnScriptGetProperty;
                _browserProxy.OnError -= OnHandleProxyError;
                _browserProxy.OnLoadingError -= OnHandleLoadingError;
                _browserProxy.OnExceptionProcessExit -= OnHandleExceptionProcessExit;

                _browserProxy.OnAfterCreated += OnHandleAfterCreated;
                _browserProxy.OnCreateFailed += OnHandleCreateFailed;
                _browserProxy.OnRpcCall += OnHandleRpcCall;
                _browserProxy.OnNavigateToUrl += OnHandleNavigateToUrl;
                _browserProxy.OnDocumentReady += OnHandleDocumentReady;
                _browserProxy.OnConsoleError += OnHandleConsoleError;
                _browserProxy.OnTitleChanged += OnHandleTitleChanged;
                _browserProxy.OnScriptGetProperty += OnScriptGetProperty;
                _browserProxy.OnError += OnHandleProxyError;
                _browserProxy.OnLoadingError += OnHandleLoadingError;
                _browserProxy.OnExceptionProcessExit += OnHandleExceptionProcessExit;   //渲染进程异常通知
            }
            catch (Exception e)
            {
                Logging.Exception($"InitBrowserProxy exception : {e.Message}");
                Trace.WriteLine("[Tmq] WebViewBase InitBrowserProxy：" + e.Message);
            }

            Logging.Info("Leave");

            return Created;
        }

        /// <summary>
        /// Passes the proxy's sender and arguments through unchanged.
        /// </summary>
        private void OnHandleExceptionProcessExit(object sender, EventArgs e)
        {
            try
            {
                OnExceptionProcessExit?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logging.Exception($"OnHandleExceptionProcessExit exception : {ex.Message}");
                Trace.WriteLine("[Tmq] WebViewBase OnHandleExceptionProcessExit：" + ex.Message);
            }
        }

        /// <summary>
        /// Uninit runs first, then every handler attached in InitBrowserProxy is detached.
        /// </summary>
        private void UninitBrowserProxy()
        {
            _browserProxy.Uninit();

            _browserProxy.OnAfterCreated -= OnHandleAfterCreated;
            _browserProxy.OnCreateFailed -= OnHandleCreateFailed;
            _browserProxy.OnRpcCall -= OnHandleRpcCall;
            _browserProxy.OnNavigateToUrl -= OnHandleNavigateToUrl;
            _browserProxy.OnDocumentReady -= OnHandleDocumentReady;
            _browserProxy.OnConsoleError -= OnHandleConsoleError;
            _browserProxy.OnTitleChanged -= OnHandleTitleChanged;
            _browserProxy.OnScriptGetProperty -= OnScriptGetProperty;
            _browserProxy.OnError -= OnHandleProxyError;
            _browserProxy.OnLoadingError -= OnHandleLoadingError;
            _browserProxy.OnExceptionProcessExit -= OnHandleExceptionProcessExit;
        }

        /// <summary>
        /// Script objects the invoker lists as unconnected are announced to the proxy first. Then
        /// WindowCreate carries the native handle built from the int value. Any exception is
        /// reported as a GuiFailure WebViewError instead of being propagated.
        /// </summary>
        protected virtual void OnHandleAfterCreated(object sender, int windowHandleVal)
        {
            try
            {
                foreach (var so in _scriptingObjectInvoker.GetUnConnectedObjects())
                {
                    _browserProxy.NotifyCreateScriptObject(so);
                }

                IntPtr windowHandle = new IntPtr(windowHandleVal);
                var newEvent = new WindowCreateEventArgs(WindowCreateEvent, this)
                {
                    WebViewWindowHandle = windowHandle,
                };
                RaiseEvent(newEvent);
            }
            catch (Exception e)
            {
                OnHandleError(WebViewErrorType.GuiFailure, "连接窗口失败", e);
            }
        }

        private void OnHandleCreateFailed(object sender, EventArgs e)
        {
            OnHandleError(WebViewErrorType.CreateWindowFailure);
        }

        /// <summary>
        /// Hands the page's call to the ScriptingObjectInvoker, where script objects are
        /// registered.
        /// </summary>
        private void OnHandleRpcCall(object sender, RpcCall jsFunctionObject)
        {
            _scriptingObjectInvoker.Invoke(jsFunctionObject);
        }

        /// <summary>
        /// If a handler sets CancelNavigate to true, that value is written back into args after
        /// RaiseEvent returns. If raising throws, args keeps its original value and the exception
        /// is only logged.
        /// </summary>
        private void OnHandleNavigateToUrl(object sender, NavigateEventArgs args)
        {
            try
            {
                var newEvent = new NavigateToUrlEventArgs(NavigateToUrlEvent, this)
                {
                    Url = args.Url,
                    CancelNavigate = args.CancelNavigate
                };
                RaiseEvent(newEvent);
                args.CancelNavigate = newEvent.CancelNavigate;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Tmq] OnHandleNavigateToUrl exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// DocumentReady, LoadingError and ConsoleError are raised without a try/catch, so an
        /// exception from a handler propagates back into the proxy's event call.
        /// </summary>
        private void OnHandleDocumentReady(object sender, string url)
        {
            var newEvent = new DocumentReadyEventArgs(DocumentReadyEvent, this)
            {
                Url = url
            };
            RaiseEvent(newEvent);
        }

        private void OnHandleLoadingError(object sender, string error)
        {
            var newEvent = new LoadingErrorEventArgs(LoadingErrorEvent, this)
            {
                Error = error
            };
            RaiseEvent(newEvent);
        }

        private void OnHandleConsoleError(object sender, string errMsg)
        {
            var newEvent = new ConsoleErrorEventArgs(ConsoleErrorEvent, this)
            {
                ErrorMsg = errMsg
            };
            RaiseEvent(newEvent);
        }

        private void OnHandleTitleChanged(object sender, string newTitle)
        {
            Title = newTitle ?? "";
        }

        /// <summary>
        /// The looked-up property info is written into args, which is how the result reaches
        /// whoever raised the event.
        /// </summary>
        private void OnScriptGetProperty(object sender, GetJsObjectPropertyArgs args)
        {
            args.PropertyInfo = _scriptingObjectInvoker.GetPropertyInfo(args.ObjectName, args.PropertyName);
        }

        /// <summary>
        /// Every proxy error is raised as ProcessCrashed, and only the message depends on the
        /// input. LaunchProcessFailure gives the process-creation failure text, ProcessCrashed
        /// gives the pipe-closed text, and any other type gives an empty message.
        /// </summary>
        private void OnHandleProxyError(object sender, WebViewErrorType erroeType)
        {
            string errorMsg = "";
            switch (erroeType)
            {
                case WebViewErrorType.LaunchProcessFailure:
                    errorMsg = "创建进程失败！";
                    break;
                case WebViewErrorType.ProcessCrashed:
                    errorMsg = "管道关闭！";
                    break;
                default:
                    break;
            }

            OnHandleError(WebViewErrorType.ProcessCrashed, errorMsg);
        }

        /// <summary>
        /// Url is updated before the proxy is told, so the property reflects the request even if
        /// navigation later fails; bForceLoad is passed through.
        /// </summary>
        public void Navigate(string url, bool bForceLoad = false)
        {
            Url = url;
            _browserProxy.Navigate(url, bForceLoad);
        }

        public void Reload()
        {
            _browserProxy.Reload();
        }

        /// <summary>
        /// Shorthand for the script object registered under the name external.
        /// </summary>
        public object ObjectForScripting
        {
            get => _scriptingObjectInvoker.GetScriptObject(DEFAULT_SCRIPTING_OBJECT_NAME);
            set => CreateScriptObject(DEFAULT_SCRIPTING_OBJECT_NAME, value);
        }

        /// <summary>
        /// Registers the object with the invoker first, then returns what the proxy reports for the
        /// announcement. Unconnected objects are announced again from OnHandleAfterCreated when the
        /// browser window is created.
        /// </summary>
        public bool CreateScriptObject(string objectName, object scriptObject)
        {
            var newObject = _scriptingObjectInvoker.CreateScriptObject(objectName, scriptObject);
            return _browserProxy.NotifyCreateScriptObject(newObject);
        }

        /// <summary>
        /// The proxy is asked to delete the object only if the invoker removed the name, so an
        /// unknown name returns false without touching the proxy.
        /// </summary>
        public bool DeleteScriptObject(string objectName)
        {
            bool success = false;
            if (_scriptingObjectInvoker.DeleteScriptObject(objectName))
            {
                success = _browserProxy.DeleteScriptObject(objectName);
            }
            return success;
        }

        /// <summary>
        /// Forwards to the proxy and returns its result unchanged.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            return _browserProxy.InvokeScript(functionName, args);
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            return _browserProxy.CallFunction(jsFunction, parameters);
        }

        /// <summary>
        /// Exceptions from WebViewError handlers are swallowed, so reporting an error never throws
        /// into the callback that detected it.
        /// </summary>
        protected void OnHandleError(WebViewErrorType errorType, string errorMessage = "", Exception exception = null)
        {
            try
            {
                var newEvent = new WebViewErrorEventArgs(WebViewErrorEvent, this)
                {
                    ErrorType = errorType,
                    ErrorMessage = errorMessage,
                    Exception = exception
                };
                RaiseEvent(newEvent);
            }
            catch { }
        }

        /// <summary>
        /// Only traces and logs; loading does not call Create.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Trace.WriteLine("[Tmq] WebViewBase Loaded");
            Logging.Info("Enter");
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Logging.Info("Enter");

            Trace.WriteLine("[Tmq] WebViewBase OnUnloaded");
        }

        /// <summary>
        /// New sizes are truncated to int, so 640.5 x 480.9 becomes 640 x 480. Exceptions, such as
        /// those from a proxy that is not yet set, are logged instead of thrown.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (bindSzie)
                {
                    FireResize((int)e.NewSize.Width, (int)e.NewSize.Height);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Tmq] OnSizeChanged exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Public so that callers can resize the browser directly, including when bindSzie is
        /// false.
        /// </summary>
        public void FireResize(int width, int height)
        {
            _browserProxy.FireResizeEvent(new FireResizeToMbArgs
            {
                Width = width,
                Height = height
            });
        }

        /// <summary>
        /// Name under which ObjectForScripting stores its object.
        /// </summary>
        private static string DEFAULT_SCRIPTING_OBJECT_NAME = "external";

    }
}
