/*
 * Builds a native web view window in stages. Create first makes the window, and PreCreateWindow
 * subscribers may change its type, parent and size before that happens. It then sets the shared
 * cookie file and the title and child-view handlers. Finally it lets WindowInitialize subscribers
 * adjust visibility, new-window navigation and CSP checking before those settings are applied.
 * Script-facing objects are kept in a dictionary keyed by name and are bound or unbound on the
 * dispatcher, where JS calls and navigation also run. Child views requested by the page go through
 * the virtual OnCreateNewViewWindow, so subclasses decide the window type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Zenterix.IPC.WebView.Js;
using BelvaTra.WebView.Core;
using Zenterix.WebView.Js;
using Logging = BelvaTra.Log.Logging;
using BelvaTra.WebView.Js;
using BelvaTra.WebView.Util;

#endregion

namespace Zenterix.WebView.UI
{
  // 基本的WebView
  internal class WebViewWindow : WebView
  {
    #region Internal Types

    // 窗口创建参数
    public class CreateWindowArgs
    {
      // 窗口类型
      public int WindowType { get; set; }

      // 父窗口
      public IntPtr ParentWindow { get; set; }

      // 初始宽度
      public int InitWidth { get; set; }

      // 初始高度
      public int InitHeight { get; set; }

      /// <summary>
      /// Used only in log messages when creation fails.
      /// </summary>
      public override string ToString()
      {
        return
            $"parent={ParentWindow.ToInt32()}, type={WindowType}, size=[{InitWidth}, {InitHeight}]";
      }
    }

    // WebView Window初始化参数
    public class WindowInitializeArgs
    {
      // 窗口可视状态
      public bool WindowVisible { get; set; }

      // 新建导航
      public bool NavigateToNewWindow { get; set; }

      // 是否设置为Debug状态
      public bool IsDebug { get; set; }
    }

    // 窗口创建前回调
    public delegate bool PreCreateWindowDelegate(WebViewWindow window, CreateWindowArgs createArgs);

    // 窗口初始化回调
    public delegate bool WindowInitializeDelegate(WebViewWindow window, WindowInitializeArgs winInitArgs);

    #endregion

    #region Public Members

    /// <summary>
    /// 添加网页使用的Js扩展对象
    /// </summary>
    /// <param name="jsExternalObject"></param>
    /// <returns>返回对象添加成功状态</returns>
    public bool AddExternalObject(JsExternalObject jsExternalObject)
    {
      var bAddExternalObjectSuccess = false;
      // Invoke waits for the lambda, so the flag is set before return. With no Dispatcher, the
      // flag stays false.
      Dispatcher?.Invoke(() =>
      {
        // A name that is already known replaces the dictionary entry without calling
        // SetGlobalObject again, and still counts as success.
        if (_jsExternalObjects.ContainsKey(jsExternalObject.ObjectName))
        {
          _jsExternalObjects[jsExternalObject.ObjectName] = jsExternalObject;
          bAddExternalObjectSuccess = true;
        }
        else if (!jsExternalObject.SetGlobalObject(Handle))
        {
          // If binding fails, the dictionary is left unchanged.
          bAddExternalObjectSuccess = false;
        }
        else
        {
          // Objects are added only after a successful bind, so the dictionary holds only bound
          // objects.
          _jsExternalObjects.Add(jsExternalObject.ObjectName, jsExternalObject);
          bAddExternalObjectSuccess = true;
        }
      });

      return bAddExternalObjectSuccess;
    }

    /// <summary>
    /// Removes the external object.
    /// </summary>
    /// <param name="objectName">Name of the object.</param>
    /// <returns>System.Boolean.</returns>
    public bool RemoveExternalObject(string objectName)
    {
      var bRemoteExternalObjectSuccess = false;
      Dispatcher?.Invoke(() =>
      {
        // An unknown name returns false and nothing is unbound.
        if (!_jsExternalObjects.ContainsKey(objectName))
        {
          bRemoteExternalObjectSuccess = false;
        }
        else
        {
          // The object is unbound from the view before its entry is removed.
          _jsExternalObjects[objectName].UnsetGlobalObject(Handle);
          bRemoteExternalObjectSuccess = _jsExternalObjects.Remove(objectName);
        }
      });

      return bRemoteExternalObjectSuccess;
    }


    // Creates the specified h WND parent.
    /// <summary>
    /// Creates the specified h WND parent.
    /// </summary>
    /// <param name="hWndParent">The h WND parent.</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    /// <returns>System.Boolean.</returns>
    public bool Create(IntPtr hWndParent, int width, int height)
    {
      // The native window must exist first, because the cookie, handler and init steps all use
      // Handle.
      if (!CreateWebViewWindow(hWndParent, width, height))
      {
        return false;
      }

      // The cookie path is set before the init callback and before any navigation.
      SetCookieJarPath();
      SetEventHandlers();

      // If WindowInitialize returns false, the native window stays created.
      return InitWebViewWindow();
    }

    #endregion

    #region Private Members

    // cookie文件路径
    private static readonly string CookieJarPath = GetCookieJarFullPath();

    // 初始化WebView
    private bool InitWebViewWindow()
    {
      //普通弹窗，初始化参数
      var winInitArgs = new WindowInitializeArgs
      {
        WindowVisible = true,         // 窗口可显示
        NavigateToNewWindow = true,   // URL新建窗口导航
        IsDebug = true                // 设置为Debug模式，关闭检查CSP标记
      };


      // 窗口创建完成后可以进行的初始化动作
      if (WindowInitialize != null && !WindowInitialize.Invoke(this, winInitArgs))
      {
        // A multicast delegate's Invoke returns only the last subscriber's result. A false result
        // skips every setting below.
        return false;
      }


      // 关闭浮动滚动条模式
      MBApi.wkeSetOverlayScrollbarsEnabled(Handle, false);

      // 设置URL新建窗口事件开闭
      if (winInitArgs.NavigateToNewWindow)
      {
        // This can only turn new-window navigation on; a false value leaves the view's default in
        // place.
        MBApi.wkeSetNavigationToNewWindowEnable(Handle, true);
      }

      // 设置CSP，关闭检测
      if (winInitArgs.IsDebug)
      {
        // IsDebug starts as true, so CSP checking is off unless a subscriber clears the flag.
        MBApi.wkeSetCspCheckEnable(Handle, false);
      }

      // 显示窗口
      if (winInitArgs.WindowVisible)
      {
        // RpcWindow sets WindowVisible to false, so its window is not shown here.
        MBApi.wkeShowWindow(Handle, true);
      }

      return true;
    }

    /// <summary>
    /// Sets the event handlers.
    /// </summary>
    private void SetEventHandlers()
    {
      // Subclasses may add their own title handlers, and those run alongside this one.
      OnTitleChange += OnHandleTitleChange;
      OnCreateView += OnHandleCreateView;
    }

    // 设置Cookie
    private void SetCookieJarPath()
    {
      try
      {
        // An empty path (no free name was found) skips the call, and the view keeps its own cookie
        // setting.
        if (!string.IsNullOrEmpty(CookieJarPath))
        {
          Logging.Impl.Info($"Set Cookie Jar Path. path={CookieJarPath}");
          MBApi.wkeSetCookieJarFullPath(Handle, CookieJarPath);
        }
      }
      catch (Exception e)
      {
        // A failure is only logged; window creation goes on.
        Logging.Impl.Exception($"Set Cookie Path Failed! exception=>{e}");
      }
    }

    // Creates the web view window.
    private bool CreateWebViewWindow(IntPtr hWndParent, int width, int height)
    {
      // These are defaults; PreCreateWindow subscribers may overwrite any field before the window
      // is created.
      var winCreateArgs = new CreateWindowArgs
      {
        WindowType = 0, // 类型:弹出窗口
        ParentWindow = hWndParent, // 父窗口
        InitWidth = width,
        InitHeight = height
      };

      // 窗口创建之前的回调,可用于设置类型及大小
      if (PreCreateWindow != null && !PreCreateWindow.Invoke(this, winCreateArgs))
      {
        Logging.Impl.Warning($"Pre Create Window Failed! createArgs=>{winCreateArgs}");
        return false;
      }

      // 创建设备上下文网页
      var wnd = MBApi.wkeCreateWebWindow(
          winCreateArgs.WindowType,
          winCreateArgs.ParentWindow,
          0,
          0,
          winCreateArgs.InitWidth,
          winCreateArgs.InitHeight
      );
      // A zero handle means the native window was not created.
      if (wnd == IntPtr.Zero)
      {
        Logging.Impl.Error($"Create Web Window Failed! createArgs=>{winCreateArgs}");
        return false;
      }

      // The debug setter gets the new view before SetView attaches it.
      DebugConfigSetter.SetWebView(wnd);
      // 设置设备操作网页
      SetView(wnd);

      return true;
    }

    /// <summary>
    /// 获取cookie的全路径地址.
    /// </summary>
    /// <returns>cookie文件的路径</returns>
    private static string GetCookieJarFullPath()
    {
      // Runs once, from the static field initialiser, so every window in the process shares one
      // cookie file.
      var tempFolderPath = Path.Combine(Path.GetTempPath(), "zenterix.mbcookie");
      if (!Directory.Exists(tempFolderPath))
      {
        Directory.CreateDirectory(tempFolderPath);
      }

      // Tries up to 1000 random names of the form <guid>.tmp and returns the first one not on
      // disk. The file is not created here. After 1000 taken names it returns an empty string.
      for (var i = 0; i < 1000; i++)
      {
        var path = string.Format("{0}.tmp", Guid.NewGuid());
        var filename = Path.Combine(tempFolderPath, path);
        if (!File.Exists(filename))
        {
          return filename;
        }
      }

      return "";
    }

    // 标题栏更新的消息响应
    private static void OnHandleTitleChange(object sender, TitleChangeEventArgs args)
    {
      // Uses the handle carried by the event, so it sets the title of whichever view raised it.
      MBApi.wkeSetWindowTitle(args.Handle, args.Title);
    }

    // 创建View的事件响应
    private void OnHandleCreateView(object sender, CreateViewEventArgs args)
    {
      // Virtual dispatch lets RpcWindow return a PopupWebWindow. A null result leaves
      // NewWebViewHandle unset.
      var childView = OnCreateChildViewWindow(sender, args);
      if (childView != null)
        args.NewWebViewHandle = childView.Handle;
    }

    /// <summary>
    /// 调用JavaScript函数
    /// </summary>
    /// <param name="javascriptRpcCall">JavaScript函数描述</param>
    public void ExecuteJsFunction(JavascriptRpcCall javascriptRpcCall)
    {
      // A null call is logged and dropped; no Exception is reported back.
      if (javascriptRpcCall == null)
      {
        Logging.Impl.Error("Invoke Invalid JsFunction!");
        return;
      }

      // Invoke is synchronous, so RetValue or Exception is set before this method returns to the
      // RPC handler.
      Dispatcher?.Invoke(() =>
      {
        try
        {
          var glbObject = GlobalExec(); // 获取该视图中的JavaScript调用API接口
          switch (javascriptRpcCall.Type)
          {
            // 调用脚本函数
            case RpcCall.CallType.ByName:
              // The call is turned into script source and run in the page. The JS result is
              // converted back into a .NET object.
              var funCode = javascriptRpcCall.GetFunctionCode();
              var result = RunJS(funCode);
              javascriptRpcCall.RetValue = JsValueTranslator.ToObject(glbObject, result);
              break;

            // 呼叫已经暴露的函数
            case RpcCall.CallType.ByIndex:
              // 这里根据调用者Rpc传过来的Name转化是js的Function内存
              var jsFunc = new JsValue(long.Parse(javascriptRpcCall.Name));
              // Name holds a numeric function value parsed as long. A bad number or non-array Args
              // throws and is caught below.
              var args = JsValueTranslator.ToValues(glbObject, (object[]) javascriptRpcCall.Args);
              // The return value of this call is discarded, so RetValue is left unchanged.
              jsFunc.Call(glbObject, jsFunc, args);
              break;

            default:
              // An unknown call type is reported through Exception instead of being thrown.
              javascriptRpcCall.Exception = $"Invalid Rpc Call Type. type=>{javascriptRpcCall.Type}";
              break;
          }
        }
        catch (Exception e)
        {
          // Only the message goes back to the caller; the full exception is logged.
          javascriptRpcCall.Exception = e.Message;
          Logging.Impl.Exception($"Execute Js Function Failed! jsFun=>{javascriptRpcCall}, exception=>{e}");
        }
      });
    }

    /// <summary>
    /// 导航到新的URL
    /// </summary>
    /// <param name="url">The URL.</param>
    /// <param name="bForceNav">if set to <c>true</c> [b force nav].</param>
    public void NavigateTo(string url, bool bForceNav = false)
    {
      // An empty URL is ignored.
      if (string.IsNullOrEmpty(url))
        return;

      // Queued asynchronously, so errors never reach the caller and are only logged.
      Dispatcher?.BeginInvoke(new Action(() =>
      {
        try
        {
          var curURI = GetURL();
          // A forced load, or the first load on an empty view, skips the comparison.
          if (bForceNav || string.IsNullOrEmpty(curURI))
          {
            Logging.Impl.Info($"Force or First Navigate to Url. url=>{url}");
            LoadURL(url);
          }
          else
          {
            var preUrl = new Uri(curURI);
            var curUrl = new Uri(url);

            // 导航到新的链接
            if (preUrl != curUrl)
            {
              Logging.Impl.Info($"Navigate to Url. url=>{url}");
              LoadURL(url);
            }
          }
        }
        catch (Exception e)
        {
          Logging.Impl.Exception(
              $"Navigate To New Url Failed! url=>{url}, bForce=>{bForceNav} exception=>{e}");
        }
      }));
    }

    private WebViewWindow OnCreateChildViewWindow(object sender, CreateViewEventArgs args)
    {
      return OnCreateNewViewWindow(sender, args);
    }

    /// <summary>
    /// The default child is a plain WebViewWindow, parented to this window's HostHandle and sized
    /// from the page's window features.
    /// </summary>
    public virtual WebViewWindow OnCreateNewViewWindow(object sender, CreateViewEventArgs args)
    {
      var webWindow = new WebViewWindow();
      if (!webWindow.Create(HostHandle, args.WindowFeatures.width, args.WindowFeatures.height))
        return null;

      return webWindow;
    }

    // 获取能够调用的全局变量
    private readonly IDictionary<string, JsExternalObject> _jsExternalObjects =
        new Dictionary<string, JsExternalObject>();

    // 调试配置
    protected DebugConfigSetter DebugConfigSetter = new DebugConfigSetter();

    /// <summary>
    /// Subscribers must attach before Create, since both events are raised only during Create.
    /// </summary>
    public event PreCreateWindowDelegate PreCreateWindow;
    public event WindowInitializeDelegate WindowInitialize;

    #endregion
  }
}
