/*
 * Runs a web view that a host process drives over a named pipe. Start checks the launch args and
 * connects a ClientPipe. When the pipe connects, the window is created on the dispatcher, goes to
 * the initial URL, and sends its host handle back to the host. Host commands are registered once
 * in the constructor through the Messenger and mostly queued onto the dispatcher. Navigation,
 * title, document-ready and page-script calls go out over the same Messenger. SetLaunchParams must
 * run before Start. A failed create, a closed pipe or a destroyed window ends the process.
 */
#region Using Directives

using System;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Pipe;
using Zenterix.IPC.WebView.Rpc;
using BelvaTra.WebView.Core;
using Zenterix.WebView.Enum;
using Zenterix.WebView.Js;
using Logging = BelvaTra.Log.Logging;
using BelvaTra.WebView.Js;

#endregion

namespace Zenterix.WebView.UI
{
  // RPC调用窗口
  internal class RpcWindow : WebViewWindow
  {
    #region Public Members

    // 构造函数
    public RpcWindow()
    {
      // 创建前
      PreCreateWindow += OnPreCreateWindow;
      // 初始化回调
      WindowInitialize += OnInitializeWindow;

      // 初始化事件响应器
      InitHandlers();
    }

    // 处理产生导航到新URL事件
    private void OnHandleNavigateToUrlEvent(object sender, NavigateEventArgs args)
    {
      // Every navigation is sent to the host, and the host's reply can set the cancel flag. If the
      // reply is null, args.Cancel keeps the value the web view gave it.
      _mMessenger.SendEvent(MessageType.NavigateToUrl,
          new Zenterix.IPC.WebView.Args.NavigateEventArgs {Url = args.URL, CancelNavigate = args.Cancel}, navArgs =>
          {
            if (navArgs != null)
            {
              args.Cancel = navArgs.CancelNavigate;
            }
          });
    }

    // 处理JavaScript脚本函数调用
    private bool OnJsFunctionCall(JavascriptRpcCall javascriptRpcCall)
    {
      // Called when page script uses an RpcJsExternalObject. The host's reply fills either
      // Exception or RetValue on the same call object, never both. SendEvent's result is returned
      // unchanged.
      return _mMessenger.SendEvent(MessageType.RpcCall, javascriptRpcCall, fun =>
      {
        if (fun == null)
          return;

        // A non-empty exception string wins, and RetValue is left as it was.
        if (!string.IsNullOrEmpty(fun.Exception))
        {
          javascriptRpcCall.Exception = fun.Exception;
          return;
        }

        javascriptRpcCall.RetValue = fun.RetValue;
      });
    }

    // 初始化事件响应器
    private void InitHandlers()
    {
      // 打开URL
      _mMessenger.Handler
          .OnHandle<NavigateToUrlArgs>(MessageType.NavigateToUrl, args => NavigateTo(args.Url, args.IsForceLoad))
          // 关闭程序
          .OnHandle(MessageType.CloseWindow, () => ShutdownApp(AppShutdownCode.WindowClosed))
          // 重新加载
          .OnHandle(MessageType.ReloadUrl, () => Dispatcher?.BeginInvoke(new Action(() => MBApi.wkeReload(Handle))))
          // 调整大小
          .OnHandle<FireResizeToMbArgs>(MessageType.FireResizeEventToMb, args => Dispatcher?.BeginInvoke(new Action(() => MBApi.wkeResize(Handle, args.Width, args.Height))))
          // 开启Webkit窗口
          .OnHandleSimple<bool>(MessageType.ShowWindow, SetWindowVisible)
          // 调用JavaScript函数
          .OnHandle<JavascriptRpcCall>(MessageType.RpcCall, ExecuteJsFunction)
          .OnHandle<ScriptObjectOperateArgs>(MessageType.ScriptObject, scriptObjectOperateArgs =>
          {
            if (scriptObjectOperateArgs == null)
              return;

            // A create request binds a new RpcJsExternalObject that shares this window's Messenger
            // and sends its page calls to OnJsFunctionCall. A remove request unbinds the object by
            // name. Either way, the outcome is written back into the request args.
            scriptObjectOperateArgs.OperateSuccess = scriptObjectOperateArgs.IsCreateObject
                ? AddExternalObject(new RpcJsExternalObject(_mMessenger)
                {
                    ObjectName = scriptObjectOperateArgs.ObjectName,
                    OnFunctionCallEvent = OnJsFunctionCall
                })
                : RemoveExternalObject(scriptObjectOperateArgs.ObjectName);
          })
          ;
    }

    // 设置窗口显示状态
    private void SetWindowVisible(bool windowVisible)
    {
      // Queued with BeginInvoke, so the call returns before visibility changes. If there is no
      // Dispatcher, the request is dropped.
      Dispatcher?.BeginInvoke(new Action(() => { MBApi.wkeShowWindow(Handle, windowVisible); }));
    }

    // 关闭程序
    private void ShutdownApp(AppShutdownCode appShutdownCode)
    {
      // The Messenger is shut down before Environment.Exit so the pipe is closed while the process
      // still runs.
      _mMessenger.Shutdown();
      Environment.Exit(0);
    }

    // 管道关闭
    private void OnPipeClosed(object sender, EventArgs e)
    {
      ShutdownApp(AppShutdownCode.PipeClosed);
    }

    // 管道连接成功
    private void OnPipeConnected(object sender, EventArgs e)
    {
      // Creation is queued onto the dispatcher, so this handler returns at once.
      Dispatcher?.BeginInvoke(new Action(() =>
      {
        try
        {
          Logging.Impl.Info($"Pipe Connected. pipeName=>{_mInitArgs.PipeName}");

          // Uses the parent, width and height from the launch args. On success, the host gets
          // HostHandle as an Int32 through SyncWindowHandle.
          if (Create(_mInitArgs.ParentWindow, _mInitArgs.Width, _mInitArgs.Height))
          {
            NavigateTo(_mInitArgs.Url);
            _mMessenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.SyncWindowHandle,
                HostHandle.ToInt32()));
          }
          else
          {
            Logging.Impl.Error($"Create Window Failed!");
            // The host is told about the failure before the process exits.
            _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.WindowCreateFailed, null));
            ShutdownApp(AppShutdownCode.CreateWindowFailed);
          }
        }
        catch (Exception ex)
        {
          // Any exception during creation or the first navigation ends the process.
          Logging.Impl.Fatal($"Create Window Failed! exception=>{ex}");
          ShutdownApp(AppShutdownCode.ExceptionOccured);
        }
      }));
    }

    // 设置启动参数
    public void SetLaunchParams(LaunchArgs args)
    {
      // Start reads these args, so this call has to come first.
      _mInitArgs = args;
    }


    public bool Start()
    {
      // Invalid args stop here, before any pipe is created.
      if (!_mInitArgs.IsValid)
      {
        Logging.Impl.Error($"Initialize Params Invalid! init args=>{_mInitArgs}");
        return false;
      }

      var clientPipe = new ClientPipe(".", _mInitArgs.PipeName);
      // Handlers are attached before Connect so no connect or close event is missed.
      clientPipe.EventPipeConnect += OnPipeConnected;
      clientPipe.EventPipeClosed += OnPipeClosed;

      // The Messenger gets the pipe before Connect, so the handlers from InitHandlers use this
      // connection.
      _mMessenger.Pipe = clientPipe;
      clientPipe.Connect();

      Logging.Impl.Info($"Start Connect To Pipe. pipeName=>{_mInitArgs.PipeName}");
      // True only means the connection was started; the window does not exist until
      // OnPipeConnected runs.
      return true;
    }

    #endregion

    #region Private Members

    // 启动参数
    private LaunchArgs _mInitArgs;

    // 消息通信器
    private readonly Messenger _mMessenger = new Messenger();

    // 初始化窗口回调
    private bool OnInitializeWindow(WebViewWindow window, WindowInitializeArgs winInitArgs)
    {
      // Keeps the window hidden during base initialisation; it appears only when the host sends
      // ShowWindow with true.
      winInitArgs.WindowVisible = false;

      // These subscriptions run inside WindowInitialize, after the native view exists.
      OnNavigate += OnHandleNavigateToUrlEvent;
      OnWindowDestroy += OnHandleWindowDestroy;
      OnTitleChange += OnHandleTitleChange;
      OnDocumentReady += OnHandleDocumentReady;

      // Dev tools are turned on only when an inspector path was supplied.
      if (!string.IsNullOrEmpty(_mInitArgs.InspectorPath))
      {
        DebugConfigSetter.ShowDevTools(_mInitArgs.InspectorPath);
      }

      return true;
    }

    // 文档准备完毕的响应
    private void OnHandleDocumentReady(object sender, DocumentReadyEventArgs args)
    {
      // Posted without waiting for a reply; the payload is the loaded URL.
      _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.DocumentReady, SimpleJceObject<string>.New(args.Url)));
    }

    // 销毁窗口的响应
    private void OnHandleWindowDestroy(object sender, WindowDestroyEventArgs args)
    {
      // Destroying the view always ends the process.
      ShutdownApp(AppShutdownCode.WindowDestroyed);
    }

    // 标题栏更新的消息响应
    private void OnHandleTitleChange(object sender, TitleChangeEventArgs args)
    {
      _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.TitleChanged,
          SimpleJceObject<string>.New(args.Title)));
    }

    // 窗口创建前的回调函数
    private static bool OnPreCreateWindow(WebViewWindow window, CreateWindowArgs createArgs)
    {
      // Replaces the 0 that CreateWebViewWindow sets by default; returning true lets creation go
      // on.
      createArgs.WindowType = 2; // 类型:分层窗口
      return true;
    }

    // 子视窗构造
    public override WebViewWindow OnCreateNewViewWindow(object sender, CreateViewEventArgs args)
    {
      // Child views become PopupWebWindow instances with no parent. Each one sends its own child
      // requests back here, so nested popups are built the same way. If creation fails, null is
      // returned and NewWebViewHandle stays unset.
      var popupWindow = new PopupWebWindow();
      popupWindow.CreateNewViewWindow += OnCreateNewViewWindow;
      if (!popupWindow.Create(IntPtr.Zero, args.WindowFeatures.width, args.WindowFeatures.height))
        return null;

      return popupWindow;
    }

    #endregion
  }
}
