/*
 * Hosts a web view in a separate renderer process and talks to it over a named pipe. Init stores
 * the view settings and makes a fresh guid. It names the pipe after that guid, registers the
 * inbound message handlers, then starts the renderer with its launch arguments serialized on the
 * command line. Until the renderer reports its window handle, Navigate and FireResizeEvent only
 * cache the requested URL and size, and OnHandleAfterCreated replays them. Inbound messages
 * surface as events, most of them posted to the dispatcher thread. DestroyBrowser closes the
 * renderer and kills it if it lingers; Uninit closes the pipe and messenger.
 */
using BelvaTra.WebViewProxy;
using BelvaTra.WebViewProxy.Enum;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Jce;
using EvneVik.WebView.Pipe;
using EvneVik.WebView.Rpc;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace BelvaTra.WebViewProxy
{
    /// <summary>
    /// WebView 代理类
    /// </summary>
    public class WebViewBaseProxy : DispatcherObject
    {
        /// <summary>
        /// 子进程名称
        /// </summary>
        private static string RENDERER_PROCESS_NAME = "BelvaTra.WebView.exe";

        /// <summary>
        /// Shared by all instances: each launch takes the current value as its session id and then
        /// increments it, so the first launch in the process logs as session 0.
        /// </summary>
        private static int _sessionCount = 0;
        private int _sessionId = 0;

        protected string _guid;                                 // 在具体代理的Init中赋值
        protected string _startUrl;
        protected int _viewWidth;
        protected int _viewHeight;
        protected string _useragent;
        protected string _inspectorPath;
        /// <summary>
        /// Not set in this class; the derived constructors fix it (true for both off-screen
        /// proxies, false for the window proxy), and LaunchRendererProcess passes it to the
        /// renderer as EnableOffScreen.
        /// </summary>
        protected bool _enableOffScreen;
        protected int _webViewType;

        /// <summary>
        /// The pipe and messenger form the IPC channel: InitMessenger creates the pipe and hands it
        /// to the messenger, and most outbound calls check _messenger.IsConnected before posting.
        /// </summary>
        protected ServerPipe _pipe;
        protected Messenger _messenger;
        /// <summary>
        /// Owner window whose handle becomes the renderer's parent; with no window,
        /// LaunchRendererProcess starts nothing.
        /// </summary>
        protected Window _window;

        /// <summary>
        /// 启动的子进程
        /// </summary>
        private Process _mainProcess;

        /// <summary>
        /// 检查子进程是否意外退出
        /// </summary>
        private RendererProcessMonitor _rendererProcessMonitor;

        // 在与渲染进程握手前的临时缓存
        private string _tmpUrl;

        /// <summary>
        /// Hold the last size asked for while no renderer was connected. Init seeds both with the
        /// initial view size, and they are replayed in OnHandleAfterCreated when they differ from it.
        /// </summary>
        private int _tmpWidth;
        private int _tmpHeight;

        #region events

        public event EventHandler<int> OnAfterCreated;

        public event EventHandler OnCreateFailed;

        public event EventHandler<RpcCall> OnRpcCall;

        public event EventHandler<NavigateEventArgs> OnNavigateToUrl;

        public event EventHandler<string> OnDocumentReady;

        public event EventHandler<string> OnLoadingError;

        public event EventHandler<string> OnTitleChanged;

        public event EventHandler<GetJsObjectPropertyArgs> OnScriptGetProperty;

        /// <summary>
        /// Raised with LaunchProcessFailure synchronously on the calling thread when launching
        /// throws, and with ProcessCrashed through the dispatcher when the pipe reports it has
        /// closed.
        /// </summary>
        public event EventHandler<WebViewErrorType> OnError;

        /// <summary>
        /// Raised through the dispatcher when the renderer process monitor reports an exit; Uninit
        /// detaches from the monitor so later exits no longer reach this event.
        /// </summary>
        public event EventHandler OnExceptionProcessExit;

        public event EventHandler<string> OnConsoleError;

        #endregion events

        public WebViewBaseProxy()
        {
            _guid = ""; // 将会在Init进行赋值
            // The messenger exists from construction, so InitMessenger can configure its Handler
            // and IsConnected can be read before Init; the pipe is attached to it later.
            _messenger = new Messenger();
        }

        #region 公共方法

        /// <summary>
        /// 初始化，创建进程及IPC连接
        /// </summary>
        /// <param name="startUrl"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="useragent"></param>
        /// <param name="window"></param>
        /// <returns>true成功，false失败</returns>
        public virtual bool Init(string startUrl, int width, int height,
            string useragent, string inspectorPath, Window window, int webViewType)
        {
            // Order matters: the guid must exist before InitMessenger names the pipe and before
            // the launch passes it as LaunchGuid, and the handlers are registered before the
            // renderer process is started.
            try
            {
                _startUrl = startUrl;
                _viewWidth = width;
                _viewHeight = height;
                _useragent = useragent;
                _inspectorPath = inspectorPath;
                _window = window;
                _guid = Guid.NewGuid().ToString("N"); // 生成唯一GUID
                // Seeding the cache with the start values means OnHandleAfterCreated replays
                // nothing unless Navigate or FireResizeEvent changed them while disconnected.
                _tmpUrl = _startUrl;
                _tmpWidth = _viewWidth;
                _tmpHeight = _viewHeight;
                _webViewType = webViewType;

                InitMessenger();

                // 3.启动进程
                if (!LaunchRendererProcess())
                {
                    // LaunchRendererProcess returns false when no window was given, when
                    // Process.Start reports false, or when launching threw; any of these makes
                    // Init fail.
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every exception is logged and turned into a false return rather than rethrown.
                Logging.Exception($"Init exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewProxyBase Init exception：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 释放相关资源
        /// </summary>
        public virtual void Uninit()
        {

            // Unlike DestroyBrowser, this neither asks the renderer to close nor kills it; it
            // drops the window, closes the pipe, shuts the messenger down and detaches from the
            // monitor.
            _window = null;

            UninitMessenger();

            // The monitor is created only once a launch has reached Process.Start, so it can be
            // null here.
            if (_rendererProcessMonitor != null)
            {
                _rendererProcessMonitor.OnRendererProcessExit -= OnRendererProcessExit;
            }
        }

        /// <summary>
        /// 初始化编号，必须与渲染进程初始化命名方式保持一致
        /// </summary>
        protected virtual void InitMessenger()
        {
            // The pipe name is the per-instance guid plus a fixed suffix; the same guid reaches
            // the renderer as LaunchGuid in the launch arguments.
            _pipe = new ServerPipe(_guid + "_pipe", 0);
            _pipe.EventPipeClosed += OnHandlePipeClose;
            _messenger.Pipe = _pipe;

            // Each message type is bound to one handler; both off-screen proxies call this base
            // method first and then add a CursorChanged binding to the same Handler.
            _messenger.Handler
                .OnHandleSimple<int>(MessageType.SyncWindowHandle, OnHandleAfterCreated)
                .OnHandle(MessageType.WindowCreateFailed, OnHandleCreateFailed)
                .OnHandle<RpcCall>(MessageType.RpcCall, OnHandleRpcCall)
                .OnHandle<NavigateEventArgs>(MessageType.NavigateToUrl, OnHandleNavigateToUrl)
                .OnHandleSimple<string>(MessageType.DocumentReady, OnHandleDocumentReady)
                .OnHandleSimple<string>(MessageType.LoadingError, OnHandleLoadingError)
                .OnHandleSimple<string>(MessageType.ErrorEvent, OnHandleErrorEvent)
                .OnHandleSimple<string>(MessageType.TitleChanged, OnHandleTitleChanged)
                .OnHandle<GetJsObjectPropertyArgs>(MessageType.ScriptGetProperty, OnHandleScriptGetProperty);
        }

        /// <summary>
        /// 释放编号
        /// </summary>
        protected virtual void UninitMessenger()
        {
            // Requires InitMessenger to have run, since _pipe is null until then.
            _pipe.Close();
            _messenger.Shutdown();
        }

        /// <summary>
        /// 更新视图
        /// </summary>
        /// <param name="url"></param>
        public void Navigate(string url, bool bForceLoad = false)
        {
            // While disconnected the URL is only cached, and each call overwrites the last, so
            // only the most recent URL is replayed once the renderer reports creation.
            if (_messenger != null && _messenger.IsConnected)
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
            // Unlike Navigate, a reload requested while disconnected is dropped rather than
            // cached.
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfMessage(MessageType.ReloadUrl, null));
            }
        }

        /// <summary>
        /// When connected the args are posted as they are; when disconnected only Width and Height
        /// are kept, and the last size requested wins. Example: Init at 800x600, then a resize to
        /// 1024x768 before the handshake caches 1024x768 for replay.
        /// </summary>
        public void FireResizeEvent(FireResizeToMbArgs args)
        {
            try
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
            catch (Exception ex)
            {
                Trace.WriteLine("[Lmh] FireResizeEvent exception : " + ex.Message);
                Logging.Exception($"Exception: {ex.Message}");
            }
        }

        public void DestroyBrowser()
            {
            Logging.Info($"DestroyBrowser {_sessionId}");

            // The renderer is asked to close its window only when connected; either way the
            // background task below ends the process.
            if (_messenger != null && _messenger.IsConnected)
            {
                try
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.CloseWindow, null));
                    _messenger.Shutdown();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("DestroyBrowser exception : " + ex.Message);
                    Logging.Exception($"Exception: {ex.Message}");
                }
            }


            // Not awaited, so DestroyBrowser returns and logs Leave before the renderer is gone.
            // Every 2 seconds the task refreshes the process state. It stops once the process has
            // exited or none was launched; otherwise it kills the process with its whole process
            // tree and checks again. The first check comes after the full 2 second wait, which
            // gives the renderer that long to close by itself after CloseWindow.
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        Thread.Sleep(2000);

                        _mainProcess?.Refresh();

                        if (_mainProcess == null || _mainProcess.HasExited)
                        {
                            break;
                        }

                        Logging.Exception($"Kill Process: {_mainProcess.Id}");
                        _mainProcess.Kill(true);
                    }

                    Logging.Info($"Stop {_sessionId}");
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("DestroyBrowser exception : " + ex.Message);
                    Logging.Exception($"Exception: {ex.Message}");
                }
            });

            Logging.Info($"Leave {_sessionId}");
        }

        /// <summary>
        /// 执行脚本
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public object InvokeScript(string functionName, object[] args)
        {
            // retVal is only set inside the reply callback, so the result is whatever that
            // callback stored before SendEvent returned; a null reply, a callback not yet run, or
            // any exception all yield null.
            object retVal = null;
            try
            {
                _messenger.SendEvent<RpcCall>(MessageType.RpcCall,
                    new RpcCall()
                    {
                        Name = functionName,
                        Args = args
                    },
                    jsFunctionRet => {
                        if (jsFunctionRet != null)
                        {
                            retVal = jsFunctionRet.RetValue;
                        }
                    }
                    );
            }
            catch (Exception)
            {
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// 执行脚本
        /// </summary>
        /// <param name="jsFunction"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            object callFunctionRet = null;

            // Same pattern as InvokeScript, but the call is made by index with the function's
            // ToString as its name, and without a try block, so exceptions from SendEvent reach
            // the caller.
            _messenger.SendEvent<RpcCall>(MessageType.RpcCall,
                new RpcCall()
                {
                    Type = RpcCall.CallType.ByIndex,
                    Name = jsFunction.ToString(),
                    Args = parameters
                },
                 call => callFunctionRet = call?.RetValue);

            return callFunctionRet;
        }

        public bool NotifyCreateScriptObject(ScriptingObjectInvoker.StatedScriptingObject scriptingObject)
        {
            bool createSuccess = false;
            // Returns false without sending when disconnected or when scriptingObject is null;
            // otherwise the callback both updates the object's state and records the result, and a
            // null reply leaves both untouched.
            if (_messenger.IsConnected)
            {
                if (scriptingObject != null)
                {
                    _messenger.SendEvent<ScriptObjectOperateArgs>(
                    MessageType.ScriptObject,
                    ScriptObjectOperateArgs.CreateObject(scriptingObject.Name),
                    (args) =>
                    {
                        if (args == null)
                            return;

                        scriptingObject.UpdateState(args.OperateSuccess);
                        createSuccess = args.OperateSuccess;
                    });
                }
            }

            return createSuccess;
        }

        public bool DeleteScriptObject(string objectName)
        {
            bool deleteSuccess = false;
            if (_messenger.IsConnected)
            {
                // Same flow as creation, but there is no state object to update, only the success
                // flag to return.
                _messenger.SendEvent<ScriptObjectOperateArgs>(
                MessageType.ScriptObject,
                ScriptObjectOperateArgs.DeleteObject(objectName),
                (args) =>
                {
                    if (args == null)
                        return;

                    deleteSuccess = args.OperateSuccess;
                });
            }

            return deleteSuccess;
        }

        #endregion 公共方法

        #region 进程

        /// <summary>
        /// 启动渲染进程
        /// </summary>
        /// <returns></returns>
        private bool LaunchRendererProcess()
        {
            // Example: two proxies launched one after the other get session ids 0 and 1.
            _sessionId = _sessionCount++;
            Logging.Info($"Enter {_sessionId}");

            Trace.WriteLine("[Lmh] LaunchRendererProcess");

            var bStart = false;
            try
            {
                //kill掉之前的进程
                if (_mainProcess != null)
                {
                    // A renderer this instance launched earlier is killed if still running before
                    // a new Process object replaces the field.
                    _mainProcess.Refresh();
                    if (!_mainProcess.HasExited)
                        _mainProcess.Kill();
                }

                // 准备启动进程
                _mainProcess = new Process();
                // Without a window nothing is started and bStart stays false.
                if (_window != null)
                {
                    // WindowInteropHelper.Handle is zero while the window has no native handle
                    // yet, and that value is what the renderer then receives as its parent.
                    WindowInteropHelper helper = new WindowInteropHelper(_window);
                    LaunchArgs args = new LaunchArgs()
                    {
                        Url = _startUrl,
                        ParentWindow = helper.Handle,
                        Width = _viewWidth,
                        Height = _viewHeight,
                        UserAgent = _useragent,
                        InspectorPath = _inspectorPath,
                        EnableOffScreen = _enableOffScreen,
                        LaunchGuid = _guid,
                        MainProcessId = Process.GetCurrentProcess().Id,
                        WebViewType = _webViewType
                    };

                    // Shell execute is off so the serialized launch arguments go on a plain
                    // command line and CreateNoWindow takes effect.
                    _mainProcess.StartInfo.UseShellExecute = false;
                    _mainProcess.StartInfo.FileName = RENDERER_PROCESS_NAME;
                    _mainProcess.StartInfo.CreateNoWindow = true;
                    _mainProcess.StartInfo.Arguments = JceSerializer.ToString(args);
                    bStart = _mainProcess.Start();

                    // 启动渲染进程监控（检查子进程是否退出，如果意外退出及时通知）
                    _rendererProcessMonitor = new RendererProcessMonitor(_mainProcess);
                    // The monitor watches the process just started; its exit notice is turned into
                    // OnExceptionProcessExit by OnRendererProcessExit.
                    _rendererProcessMonitor.Start();
                    _rendererProcessMonitor.OnRendererProcessExit += OnRendererProcessExit;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and also reported through OnError, synchronously on the
                // calling thread; the method then returns whatever bStart held when the exception
                // occurred.
                Logging.Exception($"Launch process exception: {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewProxyBase LaunchRendererProcess exception：" + ex.Message);
                // 发送进程启动失败事件
                OnError?.Invoke(this, WebViewErrorType.LaunchProcessFailure);
            }

            Logging.Info("Leave");
            return bStart;
        }
        #endregion 进程

           #region IPC相关回调

        /// <summary>
        /// Runs when the renderer sends SyncWindowHandle. Example: Init with start URL A at
        /// 800x600, then Navigate(B) and a resize to 1024x768 before the handshake leave B and
        /// 1024x768 cached, so both are sent here. Had Navigate(A) been the last call, the URL
        /// check would send nothing.
        /// </summary>
        private void OnHandleAfterCreated(int obj)
        {
            // 创建成功以后马上导航到指定URL 和 分辨率
            if (!string.IsNullOrEmpty(_tmpUrl) && _tmpUrl != _startUrl)
            {
                Navigate(_tmpUrl, false);
            }

            if (_tmpWidth != _viewWidth || _tmpHeight != _viewHeight)
            {
                FireResizeEvent(new FireResizeToMbArgs() { Width = _tmpWidth, Height = _tmpHeight });
            }

            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnAfterCreated?.Invoke(this, obj); }));
        }

        private void OnHandleCreateFailed()
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnCreateFailed?.Invoke(this, null); }));
        }

        /// <summary>
        /// Unlike the other IPC handlers here, this raises its event directly on the thread that
        /// delivered the message, without going through the dispatcher.
        /// </summary>
        private void OnHandleRpcCall(RpcCall jsFunctionObject)
        {
            OnRpcCall?.Invoke(this, jsFunctionObject);
        }

        private void OnHandleNavigateToUrl(NavigateEventArgs content)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnNavigateToUrl?.Invoke(this, content); }));
        }

        private void OnHandleDocumentReady(string obj)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnDocumentReady?.Invoke(this, obj); }));
        }

        private void OnHandleLoadingError(string obj)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnLoadingError?.Invoke(this, obj); }));
        }

        /// <summary>
        /// Renderer ErrorEvent messages surface as OnConsoleError, not as OnError.
        /// </summary>
        private void OnHandleErrorEvent(string obj)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnConsoleError?.Invoke(this, obj); }));
        }

        private void OnHandleTitleChanged(string newTitle)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnTitleChanged?.Invoke(this, newTitle); }));
        }

        private void OnHandleScriptGetProperty(GetJsObjectPropertyArgs args)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnScriptGetProperty?.Invoke(this, args); }));

        }

        /// <summary>
        /// 管道被关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHandlePipeClose(object sender, EventArgs e)
        {
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnError?.Invoke(this, WebViewErrorType.ProcessCrashed); }));
        }

        /// <summary>
        /// 渲染进程意外退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRendererProcessExit(object sender, EventArgs e)
        {
            // The EventArgs from the monitor are passed on unchanged to OnExceptionProcessExit
            // subscribers.
            Trace.WriteLine("[Lmh] OnRendererProcessExit");
            // 切换到UI线程
            Dispatcher?.BeginInvoke(new Action(() => { OnExceptionProcessExit?.Invoke(this, e); }));
        }
        #endregion IPC相关回调

    }
}
