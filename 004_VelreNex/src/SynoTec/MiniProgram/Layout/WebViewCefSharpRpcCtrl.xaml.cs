/*
 * Hosts an offscreen CefSharp browser inside a WPF UserControl. It feeds the browser keyboard,
 * mouse, wheel and text input from the caller, and pushes each painted frame into a shared-memory
 * channel named after a per-browser GUID. Create builds the browser once CEF is initialized, wires
 * handlers and JavaScript objects, starts the channel and announces its id through the OnMmfNotify
 * routed event; Destroy stops the channel, announces that too and disposes the browser. Navigate
 * and SendResize may be called before the browser is ready, because the URL and size are stored
 * and applied in OnBrowserInitialized. Several browser callbacks are relayed through
 * Helper.InvokeOnUIAsync as bubbling routed events, others go straight to plain Action callbacks,
 * and the key and mouse senders share the held-modifier and left-button state.
 */
using CefSharp;
using CefSharp.OffScreen;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Tools;
using BelvaTra.WebViewProxy.Args;
using EvneVik.WebView;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SynoTec.MiniProgram.CefSharpBrower;
using System.Runtime.InteropServices;
using EvneVik.WebView.MemoryMappedFiles;
using EvneVik.WebView.Args;
using SynoTec.MsgBus;

namespace SynoTec.MiniProgram.Layout
{
  
    /// <summary>
    /// WebViewCefSharpRpcCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class WebViewCefSharpRpcCtrl : UserControl
    {
        #region Field

        /// <summary>
        /// Callbacks added through setCefException; _rh_RenderProcessTerminated invokes them with
        /// the termination status as text.
        /// </summary>
        private Action<string> _cefException;
        /// <summary>
        /// The offscreen browser, null until Create and null again after Destroy; every public
        /// input and navigation method checks it and does nothing while it is null.
        /// </summary>
        private ChromiumWebBrowser _BrowerBase;

        /// <summary>
        /// Created only on the first Create and kept by Destroy, so a later Create reuses it
        /// without subscribing RenderProcessTerminated a second time.
        /// </summary>
        private RequestHandler _rh;
        /// <summary>
        /// Same lifetime as _rh; it forwards cursor changes to OnCursorChangeEvnet, which turns
        /// them into the OnCursorChanged routed event.
        /// </summary>
        private CefDisplayHandler _dh;

        /// <summary>
        /// All five routed events bubble, so any ancestor element can handle them; each is raised
        /// with its own args type carrying the payload.
        /// </summary>
        public static RoutedEvent OnCursorChangedEvent = EventManager.RegisterRoutedEvent("OnCursorChanged", RoutingStrategy.Bubble, typeof(EventHandler<WebViewRpcCursorChangedArgs>), typeof(WebViewCefSharpRpcCtrl));
        public static RoutedEvent OnMmfNotifyEvent = EventManager.RegisterRoutedEvent("OnMmfNotify", RoutingStrategy.Bubble, typeof(EventHandler<WebViewRpcMmfNotifyArgs>), typeof(WebViewCefSharpRpcCtrl));
        public static RoutedEvent DocumentReadyEvent = EventManager.RegisterRoutedEvent("DocumentReady", RoutingStrategy.Bubble, typeof(EventHandler<DocumentReadyEventArgs>), typeof(WebViewCefSharpRpcCtrl));
        public static RoutedEvent ConsoleErrorEvent = EventManager.RegisterRoutedEvent("ConsoleError", RoutingStrategy.Bubble, typeof(EventHandler<ConsoleErrorEventArgs>), typeof(WebViewCefSharpRpcCtrl));
        public static RoutedEvent LoadingErrorEvent = EventManager.RegisterRoutedEvent("LoadingError", RoutingStrategy.Bubble, typeof(EventHandler<LoadingErrorEventArgs>), typeof(WebViewCefSharpRpcCtrl));

        /// <summary>
        /// The navigated URL trimmed by GetShortUrl; it is used only as context in log lines.
        /// </summary>
        private string _shortUrl;

        //共享内存
        MemoryMappedFileClient _mmfClient;
        /// <summary>
        /// Used when CenterInfo.Instance.bUseNewMmfShare is set, and _mmfClient otherwise. The same
        /// flag picks the client in InitMMF, OnWebviewPaintUpdated and UnintMMF, so each uses the
        /// client created by InitMMF only while the flag keeps its value.
        /// </summary>
        CefMMFShareRead _mmfNewClient;

        /// <summary>
        /// Bit set of CefEventFlags for Control, Alt and Shift, kept by SendKeyDownEvent and
        /// SendKeyUpEvent and attached to every key event and to mouse move and click events.
        /// </summary>
        private uint _modifiterKey =0;

        /// <summary>
        /// Set by left-button down and cleared by left-button up, so mouse moves in between carry
        /// LeftMouseButton and the page sees a drag.
        /// </summary>
        private bool _leftButtonDown = false;

        //OSR标记
        private bool _isInit = false;//是否初始化

        /// <summary>
        /// Cleared by Navigate and set when the loading state turns to not loading; IsLoadFinish
        /// returns it.
        /// </summary>
        private bool _loadFinisth = false;

        /// <summary>
        /// Bound to the page as "external" only when no custom objects were queued before Create.
        /// </summary>
        private AppletCefSharpJsCallObject _jsCallBack = new AppletCefSharpJsCallObject();

        /// <summary>
        /// Each event wrapper adds or removes a handler on the matching routed event, so
        /// subscribers of this control and bubbling ancestors see the same raise.
        /// </summary>
        public event RoutedEventHandler OnCursorChanged
        {
            add { base.AddHandler(OnCursorChangedEvent, value); }
            remove { base.RemoveHandler(OnCursorChangedEvent, value); }
        }

        public event RoutedEventHandler OnMmfNotify
        {
            add { base.AddHandler(OnMmfNotifyEvent, value); }
            remove { base.RemoveHandler(OnMmfNotifyEvent, value); }
        }

        public event RoutedEventHandler DocumentReady
        {
            add { base.AddHandler(DocumentReadyEvent, value); }
            remove { base.RemoveHandler(DocumentReadyEvent, value); }
        }

        public event RoutedEventHandler ConsoleError
        {
            add { base.AddHandler(ConsoleErrorEvent, value); }
            remove { base.RemoveHandler(ConsoleErrorEvent, value); }
        }

        public event RoutedEventHandler LoadingError
        {
            add { base.AddHandler(LoadingErrorEvent, value); }
            remove { base.RemoveHandler(LoadingErrorEvent, value); }
        }

        /// <summary>
        /// Invoked with each new title straight from the browser's TitleChanged handler.
        /// </summary>
        public Action<string> TitleChanged;

        public Action<string> AddressChanged;

        /// <summary>
        /// Invoked from inside the Helper.InvokeOnUIAsync delegate with the numeric CefErrorCode
        /// and the formatted error text.
        /// </summary>
        public Action<int, string> CefLoadError;

        /// <summary>
        /// Invoked with the new IsLoading value on every loading-state change, directly from the
        /// handler.
        /// </summary>
        public Action<bool> LoadStateChange;

        /// <summary>
        /// Assigned as the browser's LifeSpanHandler in Create; setTelmeToCall subscribes to its
        /// telmetoOnCall.
        /// </summary>
        CefLifeSpanHandler _ceflifeSpan = new CefLifeSpanHandler();

        /// <summary>
        /// Last URL given to Navigate. OnBrowserInitialized loads it, DocumentReady reports it, and
        /// Destroy clears it to an empty string.
        /// </summary>
        private string _NavUrls = "";

        /// <summary>
        /// A fresh GUID in "N" format (32 hex digits) per Create. It prefixes the shared-memory
        /// name and is the id carried by both OnMmfNotify raises.
        /// </summary>
        private string _communicatorId = "";

        private Random _random = new Random();

        #region JS SDK相关
        /// <summary>
        /// Gets _jsHySdkCall inserted and a script host wrapping the browser in Create, is bound as
        /// "KiwiJSBridge" when nothing is queued, and is cleaned in Destroy.
        /// </summary>
        private readonly BelvaTra.WebViewProxy.H5SDK.H5SupportSDK _jsHySdkCallBack = new BelvaTra.WebViewProxy.H5SDK.H5SupportSDK();
        /// <summary>
        /// Holds the close and size-change events that AddJsCloseEvent and AddJsSizeChangeEvent
        /// subscribe to.
        /// </summary>
        private H5SupportJS.RenraVelAPIFuction _jsHySdkCall = new H5SupportJS.RenraVelAPIFuction();


        /// <summary>
        /// Start at 1x1 so the browser is never created with a zero size; SendResize overwrites
        /// both, and the new shared-memory path drops frames whose size differs from them.
        /// </summary>
        private int _curWidth = 1;
        private int _curHeight = 1;
        /// <summary>
        /// Objects queued by RegisterJavascriptObject while no browser exists. When Create finds
        /// any here, it registers these instead of both default objects.
        /// </summary>
        private Dictionary<string, object> _jsCallDict = new Dictionary<string, object>();


        /// <summary>
        /// The SDK object exists from construction, so this can be called before or after Create.
        /// </summary>
        public  void AddJsCloseEvent(Action<object> act)
        {
            _jsHySdkCall.jsCloseEvent += act;
        }

        public void AddJsSizeChangeEvent(Action<int,int> act)
        {
            _jsHySdkCall.jsChangeSizeEvent += act;
        }

        /// <summary>
        /// Last title and address reported by the browser; both stay empty strings until the first
        /// event.
        /// </summary>
        private string _title = "";
        private string _address = "";

        #endregion
        #endregion

        #region Property

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the XAML and hooks OnLoaded; no browser exists until Create is called.
        /// </summary>
        public WebViewCefSharpRpcCtrl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        #endregion

        #region Method
        /// <summary>
        /// Subscribes to the object bound as "external", which only the page can trigger.
        /// </summary>
        public void setJsHyPcCall(Action<string> call)
        {
            _jsCallBack.actOnCall += call;
        }

        public void setTelmeToCall(Action<string> call)
        {
            _ceflifeSpan.telmetoOnCall += call;
        }
        public void setCefException(Action<string> call)
        {
            _cefException += call;
        }
        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// True from the end of a load until the next Navigate call; a load the page starts by
        /// itself does not clear it first.
        /// </summary>
        public bool IsLoadFinish()
        {
            return _loadFinisth;
        }
        public void setLoadError(Action<int, string> call)
        {
            try
            {
                CefLoadError += call;
            }
            catch { }
        }

        /// <summary>
        /// Works on the address last reported by the browser, not the URL passed to Navigate, so
        /// after a redirect the two differ.
        /// </summary>
        public string GetCurShortUrl()
        {
            string url = GetCurUrls();
            return GetShortUrl(url);
        }

        /// <summary>
        /// Returns an empty string until the first AddressChanged event.
        /// </summary>
        public string GetCurUrls()
        {
            return _address;
        }

        /// <summary>
        /// Two paths send a frame. The new shared-memory path copies the whole frame and passes the
        /// dirty rect beside it. The older path copies the whole buffer when the dirty rect covers
        /// the frame, or else packs only the dirty region, and hands it to OnPaintBitUpdated. Any
        /// exception is logged and the frame is lost.
        /// </summary>
        private void OnWebviewPaintUpdated(object sender, OnPaintEventArgs e)
        {
            try
            {
                if (e.BufferHandle == IntPtr.Zero)
                {
                    LogHelper.LogInfo("e.BufferHandle is null");
                    return;
                }

                if (CenterInfo.Instance.bUseNewMmfShare)
                {
                    // Frames whose size differs from the last SendResize are dropped; after a
                    // resize to 800x600, a frame still painted at the old size is skipped until
                    // CEF paints at 800x600.
                    if (e.Width != _curWidth || e.Height != _curHeight)
                    {
                        LogHelper.LogInfo("size retrun");
                        return;
                    }

                    int bytesPerPixel = 4; 
                    // Four bytes per pixel, so an 800x600 frame is 800*600*4 = 1,920,000 bytes.
                    int bufferSize = e.Width * e.Height * bytesPerPixel;
                    byte[] pixels =new byte[bufferSize];
                    // The full frame is copied even when the dirty rect is small; the rect travels
                    // beside it to the shared-memory reader.
                    Marshal.Copy(e.BufferHandle, pixels, 0, bufferSize);

                    var dirtRect = e.DirtyRect;

                    _mmfNewClient.SendBitmap(pixels,e.Width,e.Height,new System.Windows.Rect(dirtRect.X,dirtRect.Y,dirtRect.Width,dirtRect.Height));

                }
                else
                {
                    // Popup paints are skipped only in this older path; the new path sends them if
                    // their size matches.
                    if (e.IsPopup)
                    {
                        return;
                    }
                    // rect中的 width和height是脏区域的宽和高；x和y则是脏区域位于WebView控件的左上角偏移位置 ==脏区域\全部区域
                    var rect = e.DirtyRect;
                    int width = e.Width;
                    int height = e.Height;
                    int bytesPerPixel = 4;   // 一个像素由 RGBA 四部分组成，每部分占8个bit，这样一个像素点占的字节数就是 4

                    // width * height 就已经是整个图片的分辨率的像素点的数量了，再乘以每一个像素占的字节数(4)，就是整个图片缓存的大小。
                    int bufferSize = e.Width * e.Height * bytesPerPixel;
                    byte[] pixels = null;
                    // A dirty rect the size of the frame means the whole buffer changed, so one
                    // bulk copy replaces the byte loop.
                    if (rect.Width == width && rect.Height == height)
                    {
                        // 创建一个源数据大小的托管缓存来保存非托管的位图缓存
                        byte[] buffer = new byte[bufferSize];
                        Marshal.Copy(e.BufferHandle, buffer, 0, bufferSize);

                        pixels = buffer;
                    }
                    else
                    {
                        // 创建脏区域大小的托管缓存来保存非托管的位图缓存
                        pixels = new byte[rect.Width * rect.Height * bytesPerPixel];

                        // 脏区域的左上角点与整个图片左上角点（0,0）的偏移量（以像素为单位），这正好表示了脏区域位图在源数据中的起始位置
                        int loopbackFromScreenPixel = rect.Y * width + rect.X;
                        int section = 0;

                        // The output is packed row after row with a stride of rect.Width*4 bytes,
                        // while the source stride is width*4; a 100x50 dirty rect yields 20,000
                        // bytes.
                        for (int i = 0; i < rect.Height; i++)
                        {
                            for (int j = 0; j < rect.Width; j++)
                            {
                                // 计算起始点在原数组中的位置、长度
                                int arrayCopyIndex = (loopbackFromScreenPixel + width * i + j) * bytesPerPixel;
                                for (int k = 0; k < bytesPerPixel; k++)
                                {
                                    // Each byte is read separately from unmanaged memory, so the
                                    // cost grows with the dirty area times four.
                                    IntPtr point = IntPtr.Add(e.BufferHandle, arrayCopyIndex + k);
                                    pixels[section++] = Marshal.ReadByte(point);
                                }

                            }
                        }
                    }

                    if (pixels != null)
                    {
                        // The full frame width and height go along with the packed region and its
                        // rect, so the receiver can place the region within the frame.
                        OnPaintBitUpdated(pixels, width, height, new System.Windows.Rect(rect.X, rect.Y, rect.Width, rect.Height));
                    }
                }

            }
            catch (Exception exp)
            {
                Trace.WriteLine($"[Dev] m_wkePaintBitUpdatedCallback exception : {exp.Message}");
                LogHelper.LogError($"m_wkePaintBitUpdatedCallback exception : {exp.Message}");
            }
        }

        /// <summary>
        /// Wraps the buffer and geometry in PaintBitUpdatedArgs and sends it through _mmfClient.
        /// Buffer is either the whole frame or only the packed dirty region, and the rect's double
        /// values are truncated to int.
        /// </summary>
        private void OnPaintBitUpdated(byte[] dirtyBuf, int width, int height, System.Windows.Rect rect)
        {
            try
            {
                if (dirtyBuf == null)
                {
                    LogHelper.LogError("args.Buf == null");
                    return;
                }

                PaintBitUpdatedArgs paInfo = new PaintBitUpdatedArgs
                {
                    Buffer = dirtyBuf,
                    Width = width,
                    Height = height,
                    DirtyX = (int)rect.X,
                    DirtyY = (int)rect.Y,
                    DirtyW = (int)rect.Width,
                    DirtyH = (int)rect.Height,
                };
                _mmfClient.Send(paInfo);
            }
            catch (Exception exp)
            {
                Trace.WriteLine($"[Dev] Rpc OnPaintBitUpdated exception : {exp.Message}");
                LogHelper.LogError("OnPaintBitUpdated Failed! exception=>" + exp.Message);
            }
        }

      
        /// <summary>
        /// Clears the load-finished flag and stores the URL and its short form. The URL loads now
        /// only if the browser exists and is initialized; otherwise OnBrowserInitialized loads it,
        /// which needs Create to have been or to be called.
        /// </summary>
        public void Navigate(string urls)
        {
            try
            {
                _loadFinisth = false;
                _NavUrls = urls;
                _shortUrl = GetShortUrl(urls);
                if ( _BrowerBase != null )
                {
                    if (_isInit)
                    {
                        _BrowerBase.Load(_NavUrls);
                    }
                }
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
            
        }

        public string GetShortUrl(string urls)
        {
            if (string.IsNullOrEmpty(urls))
            {
                return "";
            }
            string shortUrl = urls;
            int index = urls.IndexOf("?");
            if (index > 0)
            {
                shortUrl = urls.Substring(0, index);
            }
            shortUrl = shortUrl.Length > 100 ? shortUrl.Substring(0, 100) : shortUrl;
            return shortUrl;
        }

        /// <summary>
        /// Drops aborted downloads, range errors, invalid or disallowed URLs and client-blocked
        /// loads without logging. Name-resolution and connection failures also raise the
        /// LoadingError routed event. Every other code is only logged and passed to CefLoadError.
        /// </summary>
        void Browser_LoadError(object sender, LoadErrorEventArgs e)
        {
            try
            {
     
                // Don't display an error for downloaded files where the user aborted the download.
                if (e.ErrorCode == CefErrorCode.Aborted || e.ErrorCode == CefErrorCode.RequestRange)
                {
                    return;
                }

                bool oldNotice = false;
                // Only the six name-resolution and connection codes set oldNotice; all other codes
                // fall through to default and reach only the log and CefLoadError.
                switch (e.ErrorCode)
                {
                    case CefErrorCode.Aborted:
                        return;
                    case CefErrorCode.RequestRange:
                        return;
                    case CefErrorCode.InvalidUrl:
                        return;
                    case CefErrorCode.DisallowedUrlScheme:
                        return;
                    case CefErrorCode.BlockedByClient:
                        return;
                    case CefErrorCode.NameNotResolved:
                        oldNotice = true;
                        break;
                    case CefErrorCode.AddressUnreachable:
                        oldNotice = true;
                        break;
                    case CefErrorCode.ConnectionRefused:
                        oldNotice = true;
                        break;
                    case CefErrorCode.ConnectionReset:
                        oldNotice = true;
                        break;
                    case CefErrorCode.ConnectionTimedOut:
                        oldNotice = true;
                        break;
                    case CefErrorCode.ConnectionAborted:
                        oldNotice = true;
                        break;
                    default:
                        break;
                }
                // Logging, the routed event and the callback all run inside the delegate given to
                // Helper.InvokeOnUIAsync, which reads the captured e and oldNotice.
                Helper.InvokeOnUIAsync(() =>
                {
                    string error = string.Format("Error=>{0} code=>{1} urls=>{2}", e.ErrorText, e.ErrorCode, e.FailedUrl);
                    LogHelper.LogInfoWebError(error);
                    if (oldNotice)
                    {
                        LoadingErrorEventArgs passThru = new LoadingErrorEventArgs(LoadingErrorEvent, this)
                        {
                            Error = error
                        };
                        this.RaiseEvent(passThru);
                    }
                    // Called for every error that got this far, including those that also raised
                    // LoadingError.
                    CefLoadError?.Invoke((int)e.ErrorCode, error);
                });
            }
            catch
            {

            }
        }

        private void Browser_ConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                switch (e.Level)
                {
                    case LogSeverity.Error:
                        {
                            LogHelper.LogInfoWebError("Error=>" + e.Message + " Url=>" + _shortUrl);
                            ConsoleErrorEventArgs passThru = new ConsoleErrorEventArgs(ConsoleErrorEvent, this)
                            {
                                ErrorMsg = String.Format("{0}-{1}-{2}", e.Message, e.Source, e.Line)
                            };
                            this.RaiseEvent(passThru);
                        }
                        break;
                    case LogSeverity.Fatal:
                        {
                            LogHelper.LogInfoWebError("Fatal=>" + e.Message + " Url=>" + _shortUrl + " ");
                            ConsoleErrorEventArgs passThru = new ConsoleErrorEventArgs(ConsoleErrorEvent, this)
                            {
                                ErrorMsg = String.Format("{0}-{1}-{2}", e.Message, e.Source, e.Line)
                            };
                            this.RaiseEvent(passThru);
                        }
                        break;
                    case LogSeverity.Warning:
                        LogHelper.LogInfoWebError("Warning=>" + e.Message + " Url=>" + _shortUrl + " ");
                        break;
                }
            });
        }


        private void OnShowDevToolsTime(object sender, EventArgs e)
        {
            try
            {
                _BrowerBase.ShowDevTools(null, 0, 0);
            }catch { }
        }

        /// <summary>
        /// When loading stops, marks the load finished, raises DocumentReady with the navigated URL
        /// and may schedule dev tools. Both starts and stops are passed to LoadStateChange and
        /// logged.
        /// </summary>
        void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            try{
                if (e.IsLoading == false)
                {
                    // Url is the URL passed to Navigate, not the current address, so a redirected
                    // page still reports the requested URL; GetCurUrls gives the actual one.
                    DocumentReadyEventArgs passThru = new DocumentReadyEventArgs(DocumentReadyEvent, this)
                    {
                        Url = _NavUrls
                        
                   };
                    // The flag is set here, before the queued delegate raises DocumentReady.
                    _loadFinisth = true;
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this.RaiseEvent(passThru);
                        if (CenterInfo.Instance.bStartOpenPopupDevTools)
                        {
                            // With bStartOpenPopupDevTools set, dev tools open after a delay drawn
                            // by CenterInfo.Instance.Rand between 0 and 10000, and only when
                            // CefSharpHelp reports a test environment.
                            DelayTaskHelp.Instance.AddTask((ulong)CenterInfo.Instance.Rand(0u, 10000u), (s) =>
                            {
                                Helper.InvokeOnUIAsync(() =>
                                 {
                                     if (CefSharpHelp.Instance.IsTestEnv())
                                     {
                                         _BrowerBase?.ShowDevTools();
                                     }
                                   
                                 });
                            }, null);
                        }
                    });
                }

                // Invoked for both true and false, outside the UI delegate above.
                LoadStateChange?.Invoke(e.IsLoading);

                LogHelper.LogInfo($"{_shortUrl}:{e.IsLoading}");
            }catch(Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
            
        }


  
      

        /// <summary>
        /// Records a failed startup for this applet type and passes the termination status text to
        /// the _cefException callbacks.
        /// </summary>
        private void _rh_RenderProcessTerminated(object sender, CefTerminationStatus e)
        {
            try{
                CenterInfo.AppltStartupQuality(CenterInfo.AppltType.CefSharpNor, CenterInfo.AppltStartupStatu.kStartupFail, "崩溃", "pc.hypcexe.kiwi.base.view");
                _cefException?.Invoke(e.ToString());
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
          
        }

        /// <summary>
        /// Fire-and-forget: the CefSharp overload builds a call from the function name and the
        /// serialized args. The method always returns null, and nothing runs while the main frame
        /// cannot execute JavaScript.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            try{
                if (_BrowerBase != null && _BrowerBase.CanExecuteJavascriptInMainFrame)
                {
                    _BrowerBase?.ExecuteScriptAsync(functionName, args);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
           
            return null;
        }

        /// <summary>
        /// Loads the stored URL and re-applies the latest size, which SendResize may have changed
        /// while the browser was still being created.
        /// </summary>
        private void OnBrowserInitialized(object sender, EventArgs e)
        {
            try{
                _isInit = true;
                if (!String.IsNullOrEmpty(_NavUrls))
                {
                    _BrowerBase.Load(_NavUrls);
                }
                // Uses _curWidth and _curHeight, so a resize made before initialization is not
                // lost.
                _BrowerBase.Size = new System.Drawing.Size(this._curWidth, this._curHeight);
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
            
        }

        /// <summary>
        /// Returns silently if CEF is not initialized, and does nothing while a browser already
        /// exists, so Create is effective once per Destroy. Handlers, bindings and size are all set
        /// before CreateBrowser, and InitMMF follows it.
        /// </summary>
        public void Create()
        {
            try{
                if(CefSharpHelp.Instance.IsInitialize() == false)
                {
                    return;
                }
                if (_BrowerBase == null)
                {
                    // Built with an empty address and automatic creation off, so everything below
                    // is in place before CreateBrowser runs.
                    _BrowerBase = new ChromiumWebBrowser("", automaticallyCreateBrowser: false);

                    // The SDK object receives the API object and a script host wrapping this
                    // browser before it is bound to the page.
                    _jsHySdkCallBack.InsertApiObject(_jsHySdkCall);
                    _jsHySdkCallBack.SetScriptHost(new JavascriptObjectCefSharp(_BrowerBase));


                    // Legacy binding is switched on before any object is registered or the browser
                    // is created.
                    _BrowerBase.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;


                    _BrowerBase.LifeSpanHandler = _ceflifeSpan;

                    _BrowerBase.AddressChanged += BrowerBase_AddressChanged;
                    _BrowerBase.TitleChanged += BrowerBase_TitleChanged;
                    _BrowerBase.LoadingStateChanged += Browser_LoadingStateChanged;
                    _BrowerBase.ConsoleMessage += Browser_ConsoleMessage;
                    _BrowerBase.LoadError += Browser_LoadError;
                   
                    _BrowerBase.MenuHandler = new CefNullMenuHandler();


                    // Created once and reused across Destroy and Create, so their events are
                    // subscribed only once and no handler runs twice.
                    if (_rh == null)
                    {
                        _rh = new RequestHandler();
                        _rh.RenderProcessTerminated += _rh_RenderProcessTerminated;
                    }

                    if (_dh == null)
                    {
                        _dh = new CefDisplayHandler();
                        _dh.CursorChangeEvnet += OnCursorChangeEvnet;
                    }

                    _BrowerBase.DisplayHandler = _dh;

                    _BrowerBase.RequestHandler = _rh;

                    // If any object was queued, only the queued names are bound and "external" and
                    // "KiwiJSBridge" are left out.
                    if (_jsCallDict.Count > 0)//注册JS自定义对象
                    {
                        foreach (var pl in _jsCallDict)
                        {
                            _BrowerBase.JavascriptObjectRepository.Register(pl.Key, pl.Value, BindingOptions.DefaultBinder);
                        }
                    }
                    else
                    {
                        _BrowerBase.JavascriptObjectRepository.Register("external", _jsCallBack, BindingOptions.DefaultBinder);

                        _BrowerBase.JavascriptObjectRepository.Register("KiwiJSBridge", _jsHySdkCallBack, BindingOptions.DefaultBinder);
                    }



                    _BrowerBase.Paint += OnWebviewPaintUpdated;
                    // A new id for each Create; InitMMF, called right after CreateBrowser, uses it
                    // to name the shared memory.
                    _communicatorId = Guid.NewGuid().ToString("N");
                    _BrowerBase.BrowserInitialized += OnBrowserInitialized;
                    _BrowerBase.Size = new System.Drawing.Size(this._curWidth, this._curHeight);
                    _BrowerBase.CreateBrowser();
                    InitMMF();
                }
            }catch(Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
            
        }

        /// <summary>
        /// Stores the address and invokes AddressChanged directly, without moving to the UI thread.
        /// </summary>
        private void BrowerBase_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            _address = e.Address;
            AddressChanged?.Invoke(_address);
            LogHelper.LogInfo("AddressChanged:" + _address);
        }

        /// <summary>
        /// Returns an empty string until the first TitleChanged event.
        /// </summary>
        public string GetTiltle()
        {
            return _title;
        }

        /// <summary>
        /// Returns the last URL given to Navigate, or an empty string after Destroy.
        /// </summary>
        public string GetOrgUrls()
        {
            return this._NavUrls;
        }

        /// <summary>
        /// Stores the title and invokes TitleChanged; exceptions from that callback are swallowed.
        /// </summary>
        private void BrowerBase_TitleChanged(object sender, TitleChangedEventArgs e)
        {
            try
            {
              
                _title = e.Title;
                TitleChanged?.Invoke(_title);
            }
            catch
            {

            }

        }
        /// <summary>
        /// Before the browser is created, objects are queued by name, with a later call for the
        /// same name replacing the earlier one; Create registers the queue only when the browser is
        /// first built.
        /// </summary>
        public void RegisterJavascriptObject(string name, object jsCallBack)
        {
            if ( _BrowerBase == null)//如果没有创建
            {
                _jsCallDict[name] = jsCallBack;
                return;
            }
            // Once the browser exists the queue is bypassed, so an object registered here is not
            // in _jsCallDict and a later Destroy and Create does not register it again.
            _BrowerBase.JavascriptObjectRepository.Register(name, jsCallBack, BindingOptions.DefaultBinder);
        }

        /// <summary>
        /// Wraps the integer cursor type from CefDisplayHandler in WebViewRpcCursorChangedArgs and
        /// raises OnCursorChanged inside Helper.InvokeOnUIAsync.
        /// </summary>
        private void OnCursorChangeEvnet(int iCursorType)
        {
            try
            {
                WebViewRpcCursorChangedArgs passThru = new WebViewRpcCursorChangedArgs(OnCursorChangedEvent, this)
                {
                    cursor = iCursorType
                };

                Helper.InvokeOnUIAsync(() =>
                {
                    this.RaiseEvent(passThru);
                });
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
        }

  
        /// <summary>
        /// Stops the shared memory and announces it before disposing the browser and resetting id,
        /// init flag and URL, then cleans the SDK. It returns true even when a step throws.
        /// </summary>
        public bool Destroy()
        {
            try
            {
                LogHelper.LogInfo("Enter");
                Trace.WriteLine("WebViewCefSharpRpcCtrl Destroy");
                // Must run before _communicatorId is cleared, because the uninit notification
                // carries that id.
                UnintMMF();

                _BrowerBase?.Dispose();
                _BrowerBase = null;
                _communicatorId = "";

                // Cleared so a URL navigated before the next Create waits for OnBrowserInitialized
                // again.
                _isInit = false;
                _NavUrls = "";
                _jsHySdkCallBack?.Clean();
            }
            catch(Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
            return true;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Does nothing before Create or after Destroy.
            _BrowerBase?.Reload();
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void Back()
        {
            // Only steps back when the browser reports history to go back to.
            if (_BrowerBase != null && _BrowerBase.CanGoBack)
                _BrowerBase.Back();
        }

        /// <summary>
        /// 前进
        /// </summary>

        public void Forward()
        {

            // Only steps forward when the browser reports forward history.
            if (_BrowerBase != null && _BrowerBase.CanGoForward)
                _BrowerBase.Forward();
        }

        /// <summary>
        /// 画布大小变化
        /// </summary>

        public void SendResize(int width, int height)
        {
            try
            {
                LogHelper.LogInfo($"width:{width}, height:{height}");
                // The size is stored even without a browser, so Create and OnBrowserInitialized
                // apply it later.
                _curWidth = width;
                _curHeight = height;

                if (_BrowerBase == null)
                {
                    return;
                }
                _BrowerBase.Size = new System.Drawing.Size(this._curWidth, this._curHeight);
            }
            catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }

        }

        public void ShowDevTools()
        {
            try{
                // Opens dev tools without checking the environment; exceptions are swallowed.
                _BrowerBase?.ShowDevTools();
            }catch
            {

            }
        }

        //键盘事件
        public void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey)
        {
            try
            {
                // Key events before initialization are dropped without updating _modifiterKey, so
                // modifiers pressed then are not tracked.
                if (_BrowerBase == null || !_BrowerBase.IsBrowserInitialized)
                {
                    return;
                }

                if(CefSharpHelp.Instance.IsTestEnv() || CenterInfo.Instance.bDebugMode )
                {
                    // In test or debug mode, key 0x7B with Control already held opens dev tools;
                    // the check runs before this key-down's own modifier is added.
                    if(virtualKey == 0x7b && (_modifiterKey & (uint)CefEventFlags.ControlDown) == (uint)CefEventFlags.ControlDown)
                    {
                        ShowDevTools();
                    }
                }

                // Left and right variants set the same flag. Pressing 162 sets ControlDown, and
                // the key-down event for that key already carries it.
                switch (virtualKey)
                {
                    case 162:
                    case 163:
                        _modifiterKey |= (uint)CefEventFlags.ControlDown;
                        break;
                    case 164:
                    case 165:
                        _modifiterKey |= (uint)CefEventFlags.AltDown;
                        break;
                    case 160:
                    case 161:
                        _modifiterKey |= (uint)CefEventFlags.ShiftDown;
                        break;
                    default:
                        break;
                }

                KeyEvent imouse = new KeyEvent();
                imouse.IsSystemKey = systemKey;
                imouse.Type = KeyEventType.KeyDown;
                // The modifiers come from the tracked state, not from the flags argument.
                imouse.Modifiers = (CefEventFlags)_modifiterKey;
                imouse.WindowsKeyCode = virtualKey;
                // KeyInterop converts the Windows virtual key to a WPF Key value, which is sent as
                // the native code.
                imouse.NativeKeyCode = (int)KeyInterop.KeyFromVirtualKey(virtualKey);
                imouse.FocusOnEditableField = true;

                _BrowerBase.GetBrowser().GetHost().SendKeyEvent(imouse);
            }
            catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());
            }
        }

        public void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey)
        {
            try
            {
                if (_BrowerBase == null || !_BrowerBase.IsBrowserInitialized)
                {
                    return;
                }

           
                // Key-up clears the modifier flag, whether or not a matching key-down was seen.
                switch (virtualKey)
                {
                    case 162:
                    case 163:
                        _modifiterKey &= ~(uint)CefEventFlags.ControlDown;
                        break;
                    case 164:
                    case 165:
                        _modifiterKey &= ~(uint)CefEventFlags.AltDown;
                        break;
                    case 160:
                    case 161:
                        _modifiterKey &= ~(uint)CefEventFlags.ShiftDown;
                        break;
                    default:
                        break;
                }

       
                // The key-up event is built after the flag is cleared, so releasing Control sends
                // an event without ControlDown.
                KeyEvent imouse = new KeyEvent();
                imouse.IsSystemKey = systemKey;
                imouse.Type = KeyEventType.KeyUp;
                imouse.WindowsKeyCode = virtualKey;
                imouse.Modifiers = (CefEventFlags)_modifiterKey;
                imouse.FocusOnEditableField = true;
                _BrowerBase.GetBrowser().GetHost().SendKeyEvent(imouse);
            }
            catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        /// <summary>
        /// Handles only mouse move and left and right button down and up; other messages are
        /// dropped. Each press and release is sent with a click count of 1.
        /// </summary>
        public void SendMouseEvent(uint message, int x, int y, uint flag)
        {
            try
            {
                if (_BrowerBase == null || !_BrowerBase.IsBrowserInitialized)
                {
                    return;
                }

                const int WM_MOUSEMOVE = 0x200;
                const int WM_LBUTTONDOWN = 0x201;
                const int WM_LBUTTONUP = 0x202;
                const int WM_RBUTTONDOWN = 0x204;
                const int WM_RBUTTONUP = 0x205;


                switch (message)
                {
                    case WM_MOUSEMOVE:
                        {
                            // Mouse moves carry any held modifiers, and the left-button flag only
                            // while the left button is down.
                            MouseEvent iem = new MouseEvent(x, y, (CefEventFlags)_modifiterKey | (_leftButtonDown ? CefEventFlags.LeftMouseButton : CefEventFlags.None));
                            _BrowerBase.GetBrowser().GetHost()?.SendMouseMoveEvent(iem, mouseLeave: false);
                            break;
                        }
                    case WM_LBUTTONDOWN:
                        {
                            _leftButtonDown = true;
                            // The press carries LeftMouseButton together with any held keyboard
                            // modifiers.
                            MouseEvent iem = new MouseEvent(x, y, (CefEventFlags)_modifiterKey | CefEventFlags.LeftMouseButton);
                            _BrowerBase?.GetBrowser().GetHost()?.SendMouseClickEvent(iem, 
                                MouseButtonType.Left, 
                                mouseUp:false,  1);
                            break;
                        }
                    case WM_LBUTTONUP:
                        {
                            // Cleared before sending, but the release event still carries
                            // LeftMouseButton.
                            _leftButtonDown = false;
                            MouseEvent iem = new MouseEvent(x, y, (CefEventFlags)_modifiterKey | CefEventFlags.LeftMouseButton);
                            _BrowerBase?.GetBrowser().GetHost()?.SendMouseClickEvent(iem, MouseButtonType.Left, mouseUp: true, 1);
                            break;
                        }
                    
                                        case WM_RBUTTONDOWN:
                        {
                            // Right-button presses and releases do not touch _leftButtonDown, so
                            // an ongoing left drag keeps its flag.
                            MouseEvent iem = new MouseEvent(x, y, (CefEventFlags)_modifiterKey | CefEventFlags.RightMouseButton);
                            _BrowerBase?.GetBrowser().GetHost()?.SendMouseClickEvent(iem, MouseButtonType.Right, mouseUp: false, 1);
                            break;
                        }
                    case WM_RBUTTONUP:
                        {
                            MouseEvent iem = new MouseEvent(x, y, (CefEventFlags)_modifiterKey | CefEventFlags.RightMouseButton);
                            _BrowerBase?.GetBrowser().GetHost()?.SendMouseClickEvent(iem, MouseButtonType.Right, mouseUp: true, 1);
                            break;
                        }
                    default:
                        break;
                }

            }
            catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        public void SendMouseWheelEvent(int x, int y, int delta, uint flag)
        {
            try
            {
                if (_BrowerBase == null || !_BrowerBase.IsBrowserInitialized)
                {
                    return;
                }

                // The wheel event carries no modifier flags, and only the vertical delta is sent;
                // the horizontal delta is always 0.
                MouseEvent iem = new MouseEvent(x, y, (CefEventFlags)0 );
                _BrowerBase.GetBrowser().GetHost().SendMouseWheelEvent(iem, 0, delta);
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        /// <summary>
        /// Text arrives as committed IME text at the caret, using the range (-1, -1). A backspace
        /// string is dropped, a carriage return is committed as "\r\n" and everything else is
        /// committed as given.
        /// </summary>
        public void SendPressEvent(string code, uint flags, bool systemKey)
        {
            try
            {
                if (_BrowerBase == null || !_BrowerBase.IsBrowserInitialized)
                {
                    return;
                }

                if (code == "\b")
                {
                    return;
                }
                else if (code == "\r")
                {
                    _BrowerBase.GetBrowser().GetHost().ImeCommitText("\r\n", new CefSharp.Structs.Range(-1, -1), 0);
                    return;
                }
                _BrowerBase.GetBrowser().GetHost().ImeCommitText(code, new CefSharp.Structs.Range(-1, -1), 0);
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        /// <summary>
        /// notifyType 1 marks a channel being set up; OnHandleUninitMMF uses 2 for one being torn
        /// down.
        /// </summary>
        private void OnHandleInitMmf(object sender, string mmf)
        {
            try{
                WebViewRpcMmfNotifyArgs passThru = new WebViewRpcMmfNotifyArgs(OnMmfNotifyEvent, this)
                {
                    mmfGuid = mmf,
                    notifyType = 1                                        
                };
                this.RaiseEvent(passThru);
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        private void OnHandleUninitMMF(object sender, string mmf)
        {
            try{
                WebViewRpcMmfNotifyArgs passThru = new WebViewRpcMmfNotifyArgs(OnMmfNotifyEvent, this)
                {
                    mmfGuid = mmf,
                    notifyType = 2
                };
                this.RaiseEvent(passThru);
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        /// <summary>
        /// Announces the channel id before starting the client chosen by bUseNewMmfShare; both use
        /// the id plus "_WVOffScreenData" as the name.
        /// </summary>
        private void InitMMF()
        {
            try{
                OnHandleInitMmf(this, _communicatorId);

                if (CenterInfo.Instance.bUseNewMmfShare)
                {
                    _mmfNewClient = new CefMMFShareRead(_communicatorId + "_WVOffScreenData");
                    _mmfNewClient.Start();
                }
                else
                {
                    // The second argument is passed to MemoryMappedFileClient as given.
                    _mmfClient = new MemoryMappedFileClient(_communicatorId + "_WVOffScreenData", 26000000);
                    _mmfClient.Start();
                }
            }catch (Exception exp)
            {
                LogHelper.LogError("exception=>" + exp.ToString());

            }
        }

        /// <summary>
        /// Stops the client chosen by the same flag as InitMMF, then raises the uninit notification
        /// even if no client was created.
        /// </summary>
        private void UnintMMF()
        {
            try{
                if (CenterInfo.Instance.bUseNewMmfShare)
                {
                    if (_mmfNewClient != null)
                    {
                        _mmfNewClient.Stop();
                    }
                }
                else
                {
                    if (_mmfClient != null)
                    {
                        _mmfClient.Stop();
                    }
                }

                // Raised after Stop and before Destroy clears _communicatorId, so listeners get
                // the id that InitMMF announced.
                OnHandleUninitMMF(this, _communicatorId);
            }catch (Exception exp)
            {
                LogHelper.LogError("UnintMMF exception : " + exp.Message);
                Trace.WriteLine($"[Dev] WebViewOsrHost UnintMMF：{exp.Message}");
            }

        }
        #endregion

        #endregion

    }
}
