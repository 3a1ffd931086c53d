/*
 * Hosts a browser as a WPF Decorator. A derived class supplies _browserProxy, and Create hands it
 * the current Url, rendered size, UserAgent, InspectorPath and owning Window. Proxy callbacks are
 * then turned into bubbling routed events or property updates. Objects exposed to page script live
 * in _scriptingObjectInvoker, which answers the proxy's RPC calls and property lookups. Objects
 * registered before the browser window exists are pushed to the proxy once creation completes.
 * Create initialises only once until Destroy clears the flag, detaches every proxy handler and
 * resets Url.
 */
using BelvaTra.Log;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView;
using BelvaTra.WebViewCtrl.Enum;
using BelvaTra.WebViewCtrl.Args;
using Zenterix.IPC.WebView.Args;
using BelvaTra.WebViewCtrl.JS;

namespace BelvaTra.WebViewCtrl
{
    public abstract class WebViewBase : Decorator, IJavascriptObjectHost
    {
        /// <summary>
        /// Never assigned in this class, so a derived class must set it before Create, navigation,
        /// script calls or resizing; every public operation and callback goes through it.
        /// </summary>
        protected WebViewBaseProxy _browserProxy;
        /// <summary>
        /// Created in the constructor, so script objects can be registered before Create; they stay
        /// in this registry across Destroy and Create.
        /// </summary>
        private ScriptingObjectInvoker _scriptingObjectInvoker;
        /// <summary>
        /// Name under which ObjectForScripting registers and looks up its object.
        /// </summary>
        private static string DEFAULT_SCRIPTING_OBJECT_NAME = "external";

        #region 属性

        /// <summary>
        /// Written by the proxy's title-changed callback, with a null title stored as an empty
        /// string.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Read once by InitBrowserProxy as the starting address, overwritten by Navigate and reset
        /// to an empty string by Destroy.
        /// </summary>
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register("Url", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));
        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }

        public static readonly DependencyProperty UserAgentProperty = DependencyProperty.Register("UserAgent", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));
        public string UserAgent
        {
            get { return (string)GetValue(UserAgentProperty); }
            set { SetValue(UserAgentProperty, value); }
        }

        /// <summary>
        /// Only read when initialising the proxy; changing it afterwards has no effect until the
        /// next Create.
        /// </summary>
        public static readonly DependencyProperty InspectorPathProperty = DependencyProperty.Register("InspectorPath", typeof(string), typeof(WebViewBase), new PropertyMetadata(null));

        public string InspectorPath
        {
            get { return (string)GetValue(InspectorPathProperty); }
            set { SetValue(InspectorPathProperty, value); }
        }

        #endregion


        /// <summary>
        /// 浏览器即将访问网站
        /// </summary>
        public static RoutedEvent NavigateToUrlEvent = EventManager.RegisterRoutedEvent("NavigateToUrl", RoutingStrategy.Bubble, typeof(EventHandler<NavigateToUrlEventArgs>), typeof(WebViewBase));

        /// <summary>
        /// 访问异常消息回调、浏览器进程崩溃消息回调
        /// </summary>
        public static RoutedEvent WebViewErrorEvent = EventManager.RegisterRoutedEvent("WebViewError", RoutingStrategy.Bubble, typeof(EventHandler<WebViewErrorEventArgs>), typeof(WebViewBase));

        /// <summary>
        /// JSSDK加载完成消息
        /// </summary>
        public static RoutedEvent DocumentReadyEvent = EventManager.RegisterRoutedEvent("DocumentReady", RoutingStrategy.Bubble, typeof(EventHandler<DocumentReadyEventArgs>), typeof(WebViewBase));

        /// <summary>
        /// 窗口嵌入完成事件
        /// </summary>
        public static RoutedEvent WindowCreateEvent = EventManager.RegisterRoutedEvent("WindowCreate", RoutingStrategy.Bubble, typeof(EventHandler<WindowCreateEventArgs>), typeof(WebViewBase));

        /// <summary>
        /// Handlers receive a NavigateToUrlEventArgs whose CancelNavigate value is copied back to
        /// the proxy after the event, so setting it to true stops that navigation.
        /// </summary>
        public event RoutedEventHandler NavigateToUrl
        {
            add { AddHandler(NavigateToUrlEvent, value); }
            remove { RemoveHandler(NavigateToUrlEvent, value); }
        }

        public event RoutedEventHandler WebViewError
        {
            add { AddHandler(WebViewErrorEvent, value); }
            remove { RemoveHandler(WebViewErrorEvent, value); }
        }

        public event RoutedEventHandler DocumentReady
        {
            add { AddHandler(DocumentReadyEvent, value); }
            remove { RemoveHandler(DocumentReadyEvent, value); }
        }

        public event RoutedEventHandler WindowCreate
        {
            add { AddHandler(WindowCreateEvent, value); }
            remove { RemoveHandler(WindowCreateEvent, value); }
        }


        /// <summary>
        /// Loaded and Unloaded only log; SizeChanged is the one handler that talks to the proxy,
        /// and it can fire before Create has run.
        /// </summary>
        public WebViewBase()
        {
            _scriptingObjectInvoker = new ScriptingObjectInvoker();

            this.Loaded += new RoutedEventHandler(this.OnLoaded);
            this.Unloaded += new RoutedEventHandler(this.OnUnloaded);
            this.SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Set only after InitBrowserProxy succeeds and cleared by Destroy; it keeps a second
        /// Create from subscribing and initialising the proxy again.
        /// </summary>
        private bool inited = false;

        /// <summary>
        /// 初始化CEF WebView 控件
        /// </summary>
        public virtual bool Create()
        {
            Logging.Impl.Info("Enter");
            Trace.WriteLine("[Kto] WebViewBase Create");

            bool bResult = false;

            try
            {
                // When already initialised, bResult stays false, so a second Create without
                // Destroy returns false even though the browser exists.
                if (!inited)
                {

                    // The invoker gets its host before the proxy starts, so RPC calls arriving
                    // during creation can already be dispatched.
                    _scriptingObjectInvoker.JavascriptObjectHost = this;

                    bResult = InitBrowserProxy();

                    if (bResult)
                    {
                        inited = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and Create returns false with inited still false, so the
                // call can be retried.
                Logging.Impl.Exception($"Create exception : {ex.Message}");
                Trace.WriteLine("[Kto] WebViewBase Create：" + ex.Message);
            }

            Logging.Impl.Info("Leave");

            return bResult;
        }

        /// <summary>
        /// Unlike Create there is no exception handling here, so a failure in DestroyBrowser
        /// propagates and skips UninitBrowserProxy.
        /// </summary>
        public virtual bool Destroy()
        {
            Logging.Impl.Info("Enter");
            Trace.WriteLine("[Kto] WebViewBase Destroy");

            inited = false;
            // Cleared before teardown, so a later Create passes an empty address to Init unless
            // Url or Navigate sets one first.
            Url = "";

            _browserProxy.DestroyBrowser();

            UninitBrowserProxy();

            Logging.Impl.Info("Leave");
            return true;
        }


        /// <summary>
        /// 根据浏览器类型实例化浏览器进程
        /// </summary>
        private bool InitBrowserProxy()
        {
            Logging.Impl.Info("Enter");
            Trace.WriteLine("[Kto] WebViewBase InitBrowserProxy");
            bool bResult = false;

            try
            {
                // Returns null when the control is not yet inside a Window, and that null is
                // passed straight to Init.
                Window window = Window.GetWindow(this);

                // Actual sizes are truncated to whole pixels (640.7 becomes 640) and are 0 before
                // the first layout pass.
                bResult = this._browserProxy.Init(Url, (int)ActualWidth, (int)ActualHeight, UserAgent, InspectorPath, window);

                // Each handler is removed before being added so repeated initialisation cannot
                // double-subscribe; removing a handler that is not attached does nothing. Handlers
                // are attached whatever Init returned.
                _browserProxy.OnAfterCreated -= OnHandleAfterCreated;
                _browserProxy.OnCreateFailed -= OnHandleCreateFailed;
                _browserProxy.OnRpcCall -= OnHandleRpcCall;
                _browserProxy.OnNavigateToUrl -= OnHandleNavigateToUrl;
                _browserProxy.OnDocumentReady -= OnHandleDocumentReady;
                _browserProxy.OnTitleChanged -= OnHandleTitleChanged;
                _browserProxy.OnScriptGetProperty -= OnScriptGetProperty;
                _browserProxy.OnError -= OnHandleProxyError;

                _browserProxy.OnAfterCreated += OnHandleAfterCreated;
                _browserProxy.OnCreateFailed += OnHandleCreateFailed;
                _browserProxy.OnRpcCall += OnHandleRpcCall;
                _browserProxy.OnNavigateToUrl += OnHandleNavigateToUrl;
                _browserProxy.OnDocumentReady += OnHandleDocumentReady;
                _browserProxy.OnTitleChanged += OnHandleTitleChanged;

                _browserProxy.OnScriptGetProperty += OnScriptGetProperty;
                _browserProxy.OnError += OnHandleProxyError;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"InitBrowserProxy exception : {ex.Message}");
                Trace.WriteLine("[Kto] WebViewBase InitBrowserProxy：" + ex.Message);
            }

            Logging.Impl.Info("Leave");

            return bResult;
        }

        private void UninitBrowserProxy()
        {

            // The proxy is uninitialised first, and its handlers are detached afterwards.
            _browserProxy.Uninit();

            _browserProxy.OnAfterCreated -= OnHandleAfterCreated;
            _browserProxy.OnCreateFailed -= OnHandleCreateFailed;
            _browserProxy.OnRpcCall -= OnHandleRpcCall;
            _browserProxy.OnNavigateToUrl -= OnHandleNavigateToUrl;
            _browserProxy.OnDocumentReady -= OnHandleDocumentReady;
            _browserProxy.OnTitleChanged -= OnHandleTitleChanged;
            _browserProxy.OnScriptGetProperty -= OnScriptGetProperty;
            _browserProxy.OnError -= OnHandleProxyError;

        }


        #region 浏览器回调

        /// <summary>
        /// Runs when the browser window exists: objects not yet connected are announced to the
        /// proxy first, then WindowCreate is raised with the handle. A failure in either step is
        /// reported as GuiFailure with the exception attached.
        /// </summary>
        protected virtual void OnHandleAfterCreated(object sender, int windowHandleVal)
        {
            try
            {
                foreach (var jsObj in _scriptingObjectInvoker.GetUnConnectedObjects())
                {
                    _browserProxy.NotifyCreateScriptObject(jsObj);
                }

                // The proxy reports the handle as an int, which is widened here to an IntPtr for
                // WindowCreateEventArgs.
                IntPtr windowHandle = new IntPtr(windowHandleVal);

                WindowCreateEventArgs eventArgs = new WindowCreateEventArgs(WindowCreateEvent, this);
                eventArgs.WebViewWindowHandle = windowHandle;

                base.RaiseEvent(eventArgs);
            }
            catch (Exception ex)
            {
                OnHandleError(WebViewErrorType.GuiFailure, "\u8fde\u63a5\u7a97\u53e3\u5931\u8d25", ex);
            }
        }

        /// <summary>
        /// Reported with an empty message and no exception, because the proxy gives no detail.
        /// </summary>
        private void OnHandleCreateFailed(object sender, EventArgs e)
        {
            this.OnHandleError(WebViewErrorType.CreateWindowFailure, "", null);
        }

        private void OnHandleRpcCall(object sender, RpcCall jsFunctionObject)
        {
            // Dispatch of a call from page script is left entirely to the invoker, which resolves
            // it against the registered objects.
            this._scriptingObjectInvoker.Invoke(jsFunctionObject);
        }

        private void OnHandleNavigateToUrl(object sender, NavigateEventArgs args)
        {
            try
            {
                NavigateToUrlEventArgs navigateToUrlEventArgs = new NavigateToUrlEventArgs(NavigateToUrlEvent, this);
                navigateToUrlEventArgs.Url = args.Url;
                // Starting from the proxy's current value means a navigation already cancelled
                // stays cancelled unless a handler clears the flag.
                navigateToUrlEventArgs.CancelNavigate = args.CancelNavigate;

                this.RaiseEvent(navigateToUrlEventArgs);

                // Written back only if raising the event did not throw; on an exception the
                // proxy's flag is left untouched.
                args.CancelNavigate = navigateToUrlEventArgs.CancelNavigate;
            }
            catch(Exception ex)
            {
                Trace.WriteLine("[Kto] OnHandleNavigateToUrl exception : " + ex.Message);
                Logging.Impl.Exception("Exception: " + ex.Message);
            }
        }

        private void OnHandleDocumentReady(object sender, string url)
        {
            DocumentReadyEventArgs documentReadyEventArgs = new DocumentReadyEventArgs(DocumentReadyEvent, this);
            documentReadyEventArgs.Url = url;
            this.RaiseEvent(documentReadyEventArgs);
        }


        private void OnHandleTitleChanged(object sender, string newTitle)
        {
            // Setting Title updates the dependency property, so any binding to it sees the page
            // title.
            Title = newTitle ?? "";
        }

        private void OnScriptGetProperty(object sender, GetJsObjectPropertyArgs args)
        {
            // Answered synchronously: the proxy reads PropertyInfo from the same args object after
            // this handler returns.
            args.PropertyInfo = this._scriptingObjectInvoker.GetPropertyInfo(args.ObjectName, args.PropertyName);
        }

        /// <summary>
        /// The incoming type only selects the message; the raised event always carries
        /// ProcessCrashed. For example, LaunchProcessFailure arrives as ProcessCrashed with the
        /// launch-failure text, and any other type gives an empty message.
        /// </summary>
        private void OnHandleProxyError(object sender, WebViewErrorType erroeType)
        {
            string message = "";
            switch (erroeType)
            {
                case WebViewErrorType.LaunchProcessFailure:
                    message = "创建进程失败！";
                    break;
                case WebViewErrorType.ProcessCrashed:
                    message = "管道关闭！";
                    break;
                default:
                    break;
            }
            this.OnHandleError(WebViewErrorType.ProcessCrashed, message, null);
        }
        #endregion

        #region 对外方法

        public void Navigate(string url, bool bForceLoad = false)
        {
            // Url is updated before the proxy is asked, so it shows the requested address even if
            // a NavigateToUrl handler later cancels it.
            this.Url = url;

            this._browserProxy.Navigate(url, bForceLoad);
        }

        public void Reload()
        {
            this._browserProxy.Reload();
        }

        public object ObjectForScripting
        {
            get { return this._scriptingObjectInvoker.GetScriptObject(WebViewBase.DEFAULT_SCRIPTING_OBJECT_NAME); }
            // Assigning registers the value under the default name through CreateScriptObject, so
            // it is announced to the proxy in the same way.
            set { this.CreateScriptObject(WebViewBase.DEFAULT_SCRIPTING_OBJECT_NAME, value); }
        }

        public bool CreateScriptObject(string objectName, object scriptObject)
        {
            // The invoker returns a connection state for the new object; the proxy's answer to
            // that state is the method's result.
            var connectState = _scriptingObjectInvoker.CreateScriptObject(objectName, scriptObject);
            return _browserProxy.NotifyCreateScriptObject(connectState);
        }

        public bool DeleteScriptObject(string objectName)
        {
            bool bResult = false;
            bool bDeleted = _scriptingObjectInvoker.DeleteScriptObject(objectName);

            // The proxy is told only when the invoker really removed the object, so an unknown
            // name returns false without a proxy call.
            if (bDeleted)
            {
                bResult = _browserProxy.DeleteScriptObject(objectName);
            }


            return bResult;
        }

        public object InvokeScript(string functionName, object[] args)
        {
            // Passed straight to the proxy, with no check that the browser has been created.
            return _browserProxy.InvokeScript(functionName, args);
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            // Calls back a JavaScript function handle that page script handed over, rather than a
            // global function looked up by name.
            return _browserProxy.CallFunction(jsFunction, parameters);
        }

        #endregion

        #region 异常处理

        /// <summary>
        /// 异常统一处理
        /// </summary>
        protected void OnHandleError(WebViewErrorType errorType, string errorMessage = "", Exception exception = null)
        {
            // Exceptions thrown by WebViewError handlers are swallowed, so reporting an error
            // never throws back into the proxy callback that triggered it.
            try
            {
                WebViewErrorEventArgs webViewErrorEventArgs = new WebViewErrorEventArgs(WebViewErrorEvent, this);
                webViewErrorEventArgs.ErrorType = errorType;
                webViewErrorEventArgs.ErrorMessage = errorMessage;
                webViewErrorEventArgs.Exception = exception;
                this.RaiseEvent(webViewErrorEventArgs);
            }
            catch { }

        }

        #endregion

        #region 事件处理

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Trace.WriteLine("[Kto] Loaded");
            Logging.Impl.Info("Enter");

        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Logging.Impl.Info("Enter");
            Trace.WriteLine("[Kto] OnUnloaded");
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The new size is truncated to whole pixels, and the proxy gets it immediately; an
                // exception, including one from a proxy that is not set yet, is only logged.
                _browserProxy.FireResizeEvent(new FireResizeToMbArgs()
                {
                    Width = (int)e.NewSize.Width,
                    Height = (int)e.NewSize.Height
                });
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Kto] OnSizeChanged exception : " + ex.Message);
                Logging.Impl.Exception("Exception: " + ex.Message);
            }
        }
        #endregion
    }
}
