/*
 * Shows web content rendered by a separate helper executable, embedding its window as this
 * decorator's child and talking to it through a messenger over a named server pipe. On Loaded the
 * helper is started with JCE-serialized launch arguments and the pipe is opened. When the helper
 * sends its window handle, ConnectToWindow hosts that window, shows it, replays the current URL
 * and any script objects still unconnected, and raises WindowCreate. Helper messages become routed
 * events on the UI thread, and Unloaded asks the helper to close and drops the pipe.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Pipe;
using Zenterix.IPC.WebView.Rpc;
using Zenterix.MessageBus.CmdLog;
using Zenterix.UiComponent.WebView.Args;
using Zenterix.UiComponent.WebView.Enum;
using Zenterix.UiComponent.WebView.JS;
using Wup.Jce;

namespace Zenterix.UiComponent.WebView
{
    public class WebViewWindow : Decorator, IJavascriptObjectHost
    {
        #region Constants and Fields

        /// <summary>
        /// The executable is started by this bare file name in LaunchWebViewProcess; no directory
        /// is prepended.
        /// </summary>
        private const string AppName = "Zenterix.WebView.exe";

        /// <summary>
        /// Name under which ObjectForScripting is registered; other objects use their own names
        /// through CreateScriptObject.
        /// </summary>
        private const string DefaultScriptingObjectName = "external";

        /// <summary>
        /// Fixed for the control's lifetime, so each Loaded reopens a pipe with the same name.
        /// </summary>
        private readonly string _pipeName = GenericPipeName();

        /// <summary>
        /// Used for every send and receive. It has no pipe until CreateServerPipe runs, and its
        /// IsConnected check guards the calls that must reach the helper.
        /// </summary>
        private readonly Messenger _mMessenger = new Messenger();

        /// <summary>
        /// Holds registered script objects with their connection state and runs incoming RPC calls
        /// against them.
        /// </summary>
        private readonly ScriptingObjectInvoker _scriptingObjectInvoker = new ScriptingObjectInvoker(); 

        /// <summary>
        /// Null before the first Loaded and again after Unloaded.
        /// </summary>
        private ServerPipe _serverPipe;

        #endregion

        #region Construct

        public WebViewWindow()
        {
            _scriptingObjectInvoker.JavascriptObjectHost = this;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;

            // Handlers are registered in the constructor, before any pipe exists, so they are in
            // place for the helper's first messages.
            InitMessenger();
        } 
        #endregion

        /// <summary>
        /// Specifies the current scripting object.
        /// </summary>
        public object ObjectForScripting
        {
            // Registered under "external", so the getter returns whatever object that name holds,
            // including one set through CreateScriptObject.
            get { return _scriptingObjectInvoker.GetScriptObject(DefaultScriptingObjectName); }
            set { CreateScriptObject(DefaultScriptingObjectName, value); }
        }

        public bool CreateScriptObject(string objectName, object scriptObject)
        {
            // A null result from the invoker skips the helper message and makes the method return
            // false.
            ScriptingObjectInvoker.StatedScriptingObject createdObject = _scriptingObjectInvoker.CreateScriptObject(objectName, scriptObject);
            return NotifyCreateScriptObject(createdObject);
        }

        private bool NotifyCreateScriptObject(ScriptingObjectInvoker.StatedScriptingObject scriptingObject)
        {
            bool createSuccess = false;
            if (scriptingObject != null)
            {
                // createSuccess is assigned inside the reply callback. The method therefore
                // returns true only if a successful reply has been handled by the time SendEvent
                // returns; otherwise it returns false, while UpdateState may still record success
                // later.
                _mMessenger.SendEvent<ScriptObjectOperateArgs>(MessageType.ScriptObject, ScriptObjectOperateArgs.CreateObject(scriptingObject.Name), delegate(ScriptObjectOperateArgs args)
                {
                    if (args == null)
                    {
                        return;
                    }

                    scriptingObject.UpdateState(args.OperateSuccess);
                    createSuccess = args.OperateSuccess;
                });
            }

            return createSuccess;
        }

        public bool DeleteScriptObject(string objectName)
        {
            bool deleteSuccess = false;
            // The helper is told to delete only when the local object existed and was removed. The
            // return value follows the same reply-timing rule as NotifyCreateScriptObject.
            if (_scriptingObjectInvoker.DeleteScriptObject(objectName))
            {
                _mMessenger.SendEvent<ScriptObjectOperateArgs>(MessageType.ScriptObject, ScriptObjectOperateArgs.DeleteObject(objectName), delegate(ScriptObjectOperateArgs args)
                {
                    if (args == null)
                    {
                        return;
                    }

                    deleteSuccess = args.OperateSuccess;
                });
            }

            return deleteSuccess;
        }
        /// <summary>
        /// Specifies the title of the WebView.
        /// </summary>
        public string Title
        {
            // Updated from the helper's TitleChanged messages, with a null title stored as an
            // empty string.
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set
            {
                // A new value navigates through UrlProperty's change callback; an equal one raises
                // no change, so it is sent here.
                bool unchanged = Url == value;
                SetValue(UrlProperty, value);
                if (unchanged)
                {
                    NavigateTo(value);
                }
            }
        }
      
        public string UserAgent
        {
            // Read only when the helper is launched, so a change after Loaded affects only the
            // next launch.
            get { return (string)GetValue(UserAgentProperty); }
            set { SetValue(UserAgentProperty, value); }
        }

        public string InspectorPath
        {
            // Like UserAgent, this reaches the helper only through the launch arguments.
            get { return (string)GetValue(InspectorPathProperty); }
            set { SetValue(InspectorPathProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(WebViewWindow), new PropertyMetadata(null));

        /// <summary>
        /// Bindings, styles and XAML set Url without the CLR setter, so a change navigates here.
        /// </summary>
        public static readonly DependencyProperty UrlProperty =
            DependencyProperty.Register("Url", typeof(string), typeof(WebViewWindow), new PropertyMetadata(null, (d, e) => ((WebViewWindow)d).NavigateTo((string)e.NewValue)));

        public static readonly DependencyProperty UserAgentProperty =
            DependencyProperty.Register("UserAgent", typeof(string), typeof(WebViewWindow), new PropertyMetadata(null));

        public static readonly DependencyProperty InspectorPathProperty =
            DependencyProperty.Register("InspectorPath", typeof(string), typeof(WebViewWindow), new PropertyMetadata(null));

        /// <summary>
        /// Event raised when the web control navigates to a new URL.
        /// 
        /// If you set <code>CancelNavigate</code> to true, the Navigation
        /// will be cancelled.
        /// </summary>
        public event RoutedEventHandler NavigateToUrl
        {
            add { AddHandler(NavigateToUrlEvent, value); }
            remove { RemoveHandler(NavigateToUrlEvent, value); }
        }

        /// <summary>
        /// Raised synchronously from OnHandleNavigateToUrl, so a handler's CancelNavigate reaches
        /// the helper.
        /// </summary>
        public static RoutedEvent NavigateToUrlEvent =
            EventManager.RegisterRoutedEvent("NavigateToUrl", RoutingStrategy.Bubble, typeof(EventHandler<NavigateToUrlEventArgs>), typeof(WebViewWindow));

        /// <summary>
        /// Event raised when the Error Event Occured.
        /// </summary>
        public event RoutedEventHandler WebViewError
        {
            add { AddHandler(WebViewErrorEvent, value); }
            remove { RemoveHandler(WebViewErrorEvent, value); }
        }

        public static RoutedEvent WebViewErrorEvent =
            EventManager.RegisterRoutedEvent("WebViewError", RoutingStrategy.Bubble, typeof(EventHandler<WebViewErrorEventArgs>), typeof(WebViewWindow));

        public event RoutedEventHandler DocumentReady
        {
            add { AddHandler(DocumentReadyEvent, value); }
            remove { RemoveHandler(DocumentReadyEvent, value); }
        }

        public static RoutedEvent DocumentReadyEvent =
            EventManager.RegisterRoutedEvent("DocumentReady", RoutingStrategy.Bubble, typeof(EventHandler<DocumentReadyEventArgs>), typeof(WebViewWindow));

        public event RoutedEventHandler WindowCreate
        {
            add { AddHandler(WindowCreateEvent, value); }
            remove { RemoveHandler(WindowCreateEvent, value); }
        }

        public static RoutedEvent WindowCreateEvent =
            EventManager.RegisterRoutedEvent("WindowCreate", RoutingStrategy.Bubble, typeof(EventHandler<WindowCreateEventArgs>), typeof(WebViewWindow));

        /// <summary>
        /// Decimal tick count of the local clock followed by a new GUID, so controls made in the
        /// same clock step still get their own pipe.
        /// </summary>
        private static string GenericPipeName()
        {
            return $"{DateTime.Now.Ticks}{Guid.NewGuid():N}";
        }

        private void InitMessenger()
        {
            // In this chain, a window handle connects the host and a create failure raises
            // CreateWindowFailure. RPC calls go straight to the script invoker without being
            // marshalled to the dispatcher. Navigation, document-ready and title messages become
            // events or property updates.
            _mMessenger.Handler.OnHandleSimple<int>(MessageType.SyncWindowHandle, ConnectToWindow).OnHandle(MessageType.WindowCreateFailed,
                () =>
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Create Window Failed! pipeName=>{_pipeName}"));
                    OnHandleError(WebViewErrorType.CreateWindowFailure);
                }).OnHandle<RpcCall>(MessageType.RpcCall, jsFunctionObject => { _scriptingObjectInvoker.Invoke(jsFunctionObject); })
                .OnHandle<NavigateEventArgs>(MessageType.NavigateToUrl, OnHandleNavigateToUrl).OnHandleSimple<string>(MessageType.DocumentReady, OnHandleDocumentReady)
                .OnHandleSimple<string>(MessageType.TitleChanged, newTitle => { Dispatcher?.BeginInvoke(new Action(() => { Title = newTitle ?? ""; })); });
        }

        private void OnHandleDocumentReady(string url)
        {
            // Marshalled with BeginInvoke because RaiseEvent must run on the UI thread; the
            // messenger handler returns before the event runs.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Document Ready! pipeName=>{_pipeName}, Url=>{url}"));
                var documentReadyEventArgs = new DocumentReadyEventArgs(DocumentReadyEvent, this) {Url = url};
                RaiseEvent(documentReadyEventArgs);
            }));
        }

        private void OnHandleNavigateToUrl(NavigateEventArgs args)
        {
            // Invoke, unlike BeginInvoke, blocks until the handlers have run, so the
            // CancelNavigate copied back into args is in place when this handler returns. A
            // handler that cancels turns args.CancelNavigate from false to true. If a handler
            // throws, the exception is logged and args keeps the value it came with.
            Dispatcher?.Invoke(new Action(() =>
            {
                try
                {
                    var navigateEvent = new NavigateToUrlEventArgs(NavigateToUrlEvent, this) {Url = args.Url, CancelNavigate = args.CancelNavigate};
                   
                    RaiseEvent(navigateEvent);
                    args.CancelNavigate = navigateEvent.CancelNavigate;
                }
                catch (Exception ex)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Handle Navigate To Url Error! pipeName=>{_pipeName}, Url=>{Url}, exception=>{ex}"));
                }
            }));
        }

        private void ConnectToWindow(int windowHandleVal)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Start Connect to Window! pipeName=>{_pipeName}"));

                    // The helper sends the handle as an int, which is widened back to IntPtr for
                    // hosting.
                    IntPtr childWindowHandle = new IntPtr(windowHandleVal);
                    // Replacing Child hosts the helper's native window inside this decorator.
                    Child = new WebViewHostWin(childWindowHandle);

                    // The window is shown only after hosting, then navigation and script objects
                    // are replayed. WindowCreate is raised last, so its handlers see a fully
                    // connected control.
                    _mMessenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.ShowWindow, true));
                    OnAfterConnected();

                    var windowCreateEventArgs = new WindowCreateEventArgs(WindowCreateEvent, this) {WebViewWindowHandle = childWindowHandle};
                    RaiseEvent(windowCreateEventArgs);
                }
                catch (Exception ex)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Connect to Window Failed! pipeName=>{_pipeName}, exception=>{ex}"));
                    OnHandleError(WebViewErrorType.GuiFailure, "连接窗口失败", ex);
                }
            }));
        }

        private void OnAfterConnected()
        {
            if (!string.IsNullOrEmpty(Url))
            {
                Navigate(Url);
            }

            // Objects the invoker still reports as unconnected, such as KiwiJSBridge registered
            // during Loaded, are announced to the helper now.
            var unConnectedObjects = _scriptingObjectInvoker.GetUnConnectedObjects();
            foreach (ScriptingObjectInvoker.StatedScriptingObject jsObject in unConnectedObjects)
            {
                NotifyCreateScriptObject(jsObject);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The pipe is created only if the process started; its name is the one already passed
            // in the launch arguments.
            if (LaunchWebViewProcess())
            {
                CreateServerPipe();
            }
            else
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog("Create Process Failed!"));
                OnHandleError(WebViewErrorType.LaunchProcessFailure, "创建进程失败！");
            }
        }

        private void CreateServerPipe()
        {
            _serverPipe = new ServerPipe(_pipeName, 0);
            // Once this handler is attached, a pipe close is reported as a ProcessCrashed error.
            _serverPipe.EventPipeClosed += OnHandlePipeClose;
            // Gives the messenger its pipe, so messages it receives reach the handlers registered
            // in InitMessenger.
            _mMessenger.Pipe = _serverPipe;
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Start Server Pipe, Wait for Client to Connect! pipeName=>{_pipeName}"));
        }

        private void OnHandlePipeClose(object sender, EventArgs args)
        {

            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Pipe Closed! pipeName=>{_pipeName}"));
            OnHandleError(WebViewErrorType.ProcessCrashed, "管道关闭！");
        }

        private bool LaunchWebViewProcess()
        {
            // Disposing the Process object only releases this process's handle to it; the helper
            // keeps running.
            using (var process = new Process())
            {
                // A control not yet placed in a Window has no parent handle, and this counts as a
                // launch failure.
                var window = Window.GetWindow(this);
                if (window == null)
                {
                    return false;
                }

                var handler = new WindowInteropHelper(window);

                // Width and height are truncated from ActualWidth and ActualHeight, so 799.6
                // becomes 799. Url, UserAgent and InspectorPath are read at this moment.
                var launchArgs = new LaunchArgs
                {
                    PipeName = _pipeName,
                    Url = Url,
                    ParentWindow = handler.Handle,
                    Width = (int) ActualWidth,
                    Height = (int) ActualHeight,
                    UserAgent = UserAgent,
                    InspectorPath = InspectorPath
                };

                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = AppName;
                process.StartInfo.CreateNoWindow = true;
                // All launch settings travel as one JCE-serialized string on the command line.
                process.StartInfo.Arguments = JceSerializer.ToString(launchArgs);
                try
                {
                    return process.Start();
                }
                catch (Exception)
                {
                    // A missing or unstartable helper is a launch failure, reported by OnLoaded.
                    return false;
                }
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Component unloaded. Notify Window Close! pipeName=>{_pipeName}"));
            // The child exits on CloseWindow, and its end closing makes the messenger close the
            // pipe. A pipe the child has not reached yet gets no message, so it is closed here and
            // its name is free for the pipe that the next Loaded opens.
            _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.CloseWindow));
            if (_serverPipe != null)
            {
                // Detached first so that closing the pipe here does not raise ProcessCrashed.
                _serverPipe.EventPipeClosed -= OnHandlePipeClose;
                if (!_serverPipe.IsConnected)
                {
                    _serverPipe.ClosePipe();
                }

                _serverPipe = null;
            }
        }

        public void Navigate(string url)
        {
            // Routes through the Url setter: the same value is re-sent directly, and a new value
            // navigates through the property callback.
            Url = url;
        }

        public void Reload()
        {
            // Dropped while no helper is connected; nothing is queued.
            if (_mMessenger.IsConnected)
            {
                _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.ReloadUrl));
            }
        }

        public void NavigateTo(string url, bool bForceLoad = false)
        {
            // A direct call made before the helper connects is dropped. Only a URL held in the Url
            // property is replayed by OnAfterConnected.
            if (_mMessenger.IsConnected)
            {
                _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.NavigateToUrl, new NavigateToUrlArgs {Url = url, IsForceLoad = bForceLoad}));
            }
        }

        public void ShowWindow(bool bWindowVisible)
        {
            // Posted without the IsConnected check that Reload and NavigateTo use.
            _mMessenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.ShowWindow, bWindowVisible));
        }

        public object InvokeScript(string functionName, object[] args)
        {
            object retVal = null;
            try
            {
                // Calls a named script function. retVal holds the reply value only if the callback
                // ran before SendEvent returned, and any exception during sending yields null.
                _mMessenger.SendEvent<RpcCall>(MessageType.RpcCall, new RpcCall {Name = functionName, Args = args}, delegate(RpcCall jsFunctionRet)
                {
                    if (jsFunctionRet != null)
                    {
                        retVal = jsFunctionRet.RetValue;
                    }
                });
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            object callFunctionRet = null;
            // Calls a callback function the page passed earlier, addressed by index with
            // jsFunction's string form as the name. H5SupportSDK replies reach page script this
            // way.
            _mMessenger.SendEvent<RpcCall>(MessageType.RpcCall,
            new RpcCall {Type = RpcCall.CallType.ByIndex, Name = jsFunction.ToString(), Args = parameters},
            delegate(RpcCall call)
            {
                callFunctionRet = call?.RetValue;
            });

            return callFunctionRet;
        }

        private void OnHandleError(WebViewErrorType errorType, string errorMessage = "", Exception exception = null)
        {
            // Always queued to the dispatcher, so callers on any thread return at once. An
            // exception thrown by a WebViewError handler is logged and does not propagate.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Error occured! errorType=>{errorType}, errorMessage=>{errorMessage}, exception=>{exception}", true));
                    var webViewErrorEventArgs = new WebViewErrorEventArgs(WebViewErrorEvent, this) {ErrorType = errorType, ErrorMessage = errorMessage, Exception = exception};
                    RaiseEvent(webViewErrorEventArgs);
                }
                catch (Exception e)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Exception in Error Handling! exception=>{e}", true));
                }
            }));
        }
    }
}
