using BelvaTra.Log;
using BelvaTra.WebViewCtrl.Enum;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Pipe;
using Zenterix.IPC.WebView.Rpc;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// Starts the renderer process and talks to it over a named pipe; events come back on the UI
    /// thread except RPC calls.
    /// </summary>
    public class WebViewBaseProxy : DispatcherObject
    {
        private static int _sessionCount = 0;
        private int _sessionId = 0;

        /// <summary>
        /// Set by Init; the pipe and shared memory names come from it and must match the renderer's.
        /// </summary>
        protected string _guid = "";
        protected string _startUrl;
        protected int _viewWidth;
        protected int _viewHeight;
        protected string _useragent;
        protected string _inspectorPath;
        protected bool _enableOffScreen;

        protected ServerPipe _pipe;
        protected Messenger _messenger = new Messenger();
        protected Window _window;

        private Process _mainProcess;

        // Kept until the renderer connects, then replayed.
        private string _tmpUrl;
        private int _tmpWidth;
        private int _tmpHeight;

        public event EventHandler<int> OnAfterCreated;

        public event EventHandler OnCreateFailed;

        public event EventHandler<RpcCall> OnRpcCall;

        public event EventHandler<NavigateEventArgs> OnNavigateToUrl;

        public event EventHandler<string> OnDocumentReady;

        public event EventHandler<string> OnTitleChanged;

        public event EventHandler<GetJsObjectPropertyArgs> OnScriptGetProperty;

        public event EventHandler<WebViewErrorType> OnError;

        /// <summary>
        /// The pipe must exist before the process starts, since the renderer connects to it by name.
        /// </summary>
        public virtual bool Init(string startUrl, int width, int height, string useragent, string inspectorPath, Window window)
        {
            try
            {
                _startUrl = startUrl;
                _viewWidth = width;
                _viewHeight = height;
                _useragent = useragent;
                _inspectorPath = inspectorPath;
                _window = window;
                _guid = Guid.NewGuid().ToString("N");
                _tmpUrl = _startUrl;
                _tmpWidth = width;
                _tmpHeight = height;

                InitMessenger();

                return LaunchRendererProcess();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Init exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewProxyBase Init exception：" + ex.Message);
                return false;
            }
        }

        public virtual void Uninit()
        {
            _window = null;
            UninitMessenger();
        }

        protected virtual void InitMessenger()
        {
            _pipe = new ServerPipe(_guid + "_pipe", 0);
            _pipe.EventPipeClosed += OnHandlePipeClose;
            _messenger.Pipe = _pipe;

            _messenger.Handler
                .OnHandleSimple<int>(MessageType.SyncWindowHandle, OnHandleAfterCreated)
                .OnHandle(MessageType.WindowCreateFailed, () => Dispatcher?.BeginInvoke(new Action(() => OnCreateFailed?.Invoke(this, null))))
                .OnHandle<RpcCall>(MessageType.RpcCall, call => OnRpcCall?.Invoke(this, call))
                .OnHandle<NavigateEventArgs>(MessageType.NavigateToUrl, args => Dispatcher?.BeginInvoke(new Action(() => OnNavigateToUrl?.Invoke(this, args))))
                .OnHandleSimple<string>(MessageType.DocumentReady, url => Dispatcher?.BeginInvoke(new Action(() => OnDocumentReady?.Invoke(this, url))))
                .OnHandleSimple<string>(MessageType.TitleChanged, title => Dispatcher?.BeginInvoke(new Action(() => OnTitleChanged?.Invoke(this, title))))
                .OnHandle<GetJsObjectPropertyArgs>(MessageType.ScriptGetProperty, args => Dispatcher?.BeginInvoke(new Action(() => OnScriptGetProperty?.Invoke(this, args))));
        }

        protected virtual void UninitMessenger()
        {
            _pipe?.ClosePipe();
            _messenger.Shutdown();
        }

        public void Navigate(string url, bool bForceLoad = false)
        {
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfMessage(MessageType.NavigateToUrl, new NavigateToUrlArgs() { Url = url, IsForceLoad = bForceLoad }));
            }
            else
            {
                _tmpUrl = url;
            }
        }

        public void Reload()
        {
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfMessage(MessageType.ReloadUrl, null));
            }
        }

        public void FireResizeEvent(FireResizeToMbArgs args)
        {
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfMessage(MessageType.FireResizeEventToMb, args));
            }
            else
            {
                _tmpWidth = args.Width;
                _tmpHeight = args.Height;
            }
        }

        /// <summary>
        /// Asks the renderer to close and returns; a pool thread kills it if it still runs after 2 s.
        /// </summary>
        public void DestroyBrowser()
        {
            Logging.Impl.Info($"DestroyBrowser {_sessionId}");

            if (_messenger.IsConnected)
            {
                try
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.CloseWindow, null));
                    _messenger.Shutdown();
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($"Exception: {ex.Message}");
                }
            }

            Process process = _mainProcess;
            Task.Run(() =>
            {
                try
                {
                    while (process != null)
                    {
                        Thread.Sleep(2000);
                        process.Refresh();
                        if (process.HasExited)
                        {
                            break;
                        }
                        Logging.Impl.Exception($"Kill Process: {process.Id}");
                        process.Kill(true);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($"Exception: {ex.Message}");
                }
            });
        }

        /// <summary>
        /// Returns the page's answer, or null when there is none or the call fails.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            object retVal = null;
            try
            {
                _messenger.SendEvent<RpcCall>(MessageType.RpcCall, new RpcCall() { Name = functionName, Args = args },
                    call => retVal = call?.RetValue);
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
            _messenger.SendEvent<RpcCall>(MessageType.RpcCall,
                new RpcCall() { Type = RpcCall.CallType.ByIndex, Name = jsFunction.ToString(), Args = parameters },
                call => callFunctionRet = call?.RetValue);
            return callFunctionRet;
        }

        public bool NotifyCreateScriptObject(ScriptingObjectInvoker.StatedScriptingObject scriptingObject)
        {
            bool createSuccess = false;
            if (_messenger.IsConnected && scriptingObject != null)
            {
                _messenger.SendEvent<ScriptObjectOperateArgs>(MessageType.ScriptObject, ScriptObjectOperateArgs.CreateObject(scriptingObject.Name),
                    args =>
                    {
                        if (args == null)
                            return;

                        scriptingObject.UpdateState(args.OperateSuccess);
                        createSuccess = args.OperateSuccess;
                    });
            }
            return createSuccess;
        }

        public bool DeleteScriptObject(string objectName)
        {
            bool deleteSuccess = false;
            if (_messenger.IsConnected)
            {
                _messenger.SendEvent<ScriptObjectOperateArgs>(MessageType.ScriptObject, ScriptObjectOperateArgs.DeleteObject(objectName),
                    args => deleteSuccess = args != null && args.OperateSuccess);
            }
            return deleteSuccess;
        }

        private bool LaunchRendererProcess()
        {
            _sessionId = _sessionCount++;
            Logging.Impl.Info($"Enter {_sessionId}");

            bool bStart = false;
            try
            {
                if (_mainProcess != null)
                {
                    _mainProcess.Refresh();
                    if (!_mainProcess.HasExited)
                        _mainProcess.Kill();
                }

                _mainProcess = new Process();
                // Without a window there is no parent handle to give the renderer.
                if (_window != null)
                {
                    _mainProcess.StartInfo = RendererLaunch.StartInfo(_enableOffScreen, _guid, _startUrl, new WindowInteropHelper(_window).Handle,
                        _viewWidth, _viewHeight, _useragent, _inspectorPath);
                    bStart = _mainProcess.Start();
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Launch process exception: {ex.Message}");
                OnError?.Invoke(this, WebViewErrorType.LaunchProcessFailure);
            }

            return bStart;
        }

        /// <summary>
        /// Runs on the pipe thread: the cached URL and size are sent before OnAfterCreated is raised.
        /// </summary>
        private void OnHandleAfterCreated(int windowHandle)
        {
            if (!string.IsNullOrEmpty(_tmpUrl) && _tmpUrl != _startUrl)
            {
                Navigate(_tmpUrl);
            }

            if (_tmpWidth != _viewWidth || _tmpHeight != _viewHeight)
            {
                FireResizeEvent(new FireResizeToMbArgs() { Width = _tmpWidth, Height = _tmpHeight });
            }

            Dispatcher?.BeginInvoke(new Action(() => OnAfterCreated?.Invoke(this, windowHandle)));
        }

        private void OnHandlePipeClose(object sender, EventArgs e)
        {
            Dispatcher?.BeginInvoke(new Action(() => OnError?.Invoke(this, WebViewErrorType.ProcessCrashed)));
        }
    }
}
