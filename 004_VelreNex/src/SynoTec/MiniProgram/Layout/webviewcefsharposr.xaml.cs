/*
 * Hosts an off-screen Chromium browser inside a WPF UserControl. CreateInit builds the browser and
 * attaches its handlers and JavaScript objects, CreateBrower creates it, and Navigate or the
 * after-created callback loads the stored URL. Each Paint callback copies the dirty region out of
 * the native buffer, pulls its alpha bytes into a hit-test mask, patches the pixels into a
 * full-frame BGRA cache under _lockWriteMemory, then advances _curDrawIndex. A dispatcher timer
 * invalidates the control when that index is ahead of the last drawn one, and OnRender turns the
 * cache into a WriteableBitmap and draws it. WPF mouse, key and text input go back to the browser
 * host, skipping pixels the mask marks transparent, and load, console, title, address and crash
 * notices go out as routed events or Action callbacks.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using BOOL = System.Int32;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using System.Windows.Shapes;
using BelvaTra;
using BelvaTra.WebViewProxy;
using BelvaTra.WebViewProxy.Args;
using BelvaTra.UI;
using BelvaTra.Tools;
using System.Windows.Threading;
using SynoTec.Model;
using SynoTec.MiniProgram.Layout.ImeSupport;
using SynoTec.MsgBus;
using SynoTec.MiniProgram.CefSharpBrower;
using System.Web;
using SynoTec.MiniProgram.H5SupportJS;
using CefSharp.OffScreen;
using System.Windows.Markup;
using CefSharp;

namespace SynoTec.MiniProgram.Layout
{
    public partial class WebViewCefSharpOsr : UserControl, IIMETextEditor
    {
        /// <summary>
        /// Bridge object exposed to page script as "external" when no objects were queued through
        /// RegisterJavascriptObject; setStatePcCall, getContentsPcCall and setJsMelriZoCall
        /// subscribe to its events.
        /// </summary>
        AppletCefSharpJsCallObject _jsCallBack = new AppletCefSharpJsCallObject();
        /// <summary>
        /// Life-span handler assigned to the browser in CreateInit; its OnAfterCreatedCall drives
        /// the first navigation through OnAfterCreated, and setTelmeToCall subscribes to another of
        /// its events.
        /// </summary>
        CefLifeSpanHandler _ceflifeSpan = new CefLifeSpanHandler();
        /// <summary>
        /// Subscribers added through setCefException; invoked with the termination status text when
        /// the render process ends.
        /// </summary>
        private Action<string> _cefException;
        /// <summary>
        /// The off-screen browser; null until CreateInit runs and again after Destroy, which is why
        /// nearly every method checks it first.
        /// </summary>
        private ChromiumWebBrowser _BrowerBase = null;

        /// <summary>
        /// Created once and kept across Destroy, so a rebuilt browser reuses the same request and
        /// display handlers along with their subscriptions.
        /// </summary>
        private RequestHandler _rh;
        private CefDisplayHandler _dh;

        /// <summary>
        /// _NavUrls is the last requested URL, loaded once the browser exists; _shortUrl is its
        /// query-free form from GetShortUrl, used for cookie removal and logging.
        /// </summary>
        string _NavUrls = "";
        string _shortUrl = "";
        /// <summary>
        /// Set by Navigate; when true and the user is logged in, loading goes through
        /// BussinessProxy.RequestWebTokenUrl instead of the plain URL.
        /// </summary>
        private bool _useToken = false;
        string _communicatorId = "";
        Random _random = new Random();
        /// <summary>
        /// Bit set of CefEventFlags for Control, Shift and Alt currently held, kept up to date by
        /// SendKeyDownEvent and SendKeyUpEvent and merged into every key and mouse event sent to
        /// the browser.
        /// </summary>
        uint _modifiterKey = 0;
        /// <summary>
        /// _isInit becomes true once the browser is created and gates DelCookie, Navigate and the
        /// one-time work in OnAfterCreated; _loadFinisth is reset by Navigate and set when loading
        /// stops.
        /// </summary>
        bool _isInit = false;
        bool _loadFinisth = false;
        private readonly IMESupporter<WebViewCefSharpOsr> _imeSupporter;
        private readonly BelvaTra.WebViewProxy.H5SDK.H5SupportSDK _jsHySdkCallBack = new BelvaTra.WebViewProxy.H5SDK.H5SupportSDK();  //新 jsbridge
        private RenraVelAPIFuction _jsHySdkCall = new RenraVelAPIFuction();
        /// <summary>
        /// When true, the refresh timer interval comes from CenterInfo by pixel count instead of
        /// the fixed 30 ms.
        /// </summary>
        private bool _userGlobalRefreshLimit = false;
        /// <summary>
        /// Requested browser size in pixels. It starts at 1 by 1 and is what CreateInit applies, so
        /// a SendResize call before creation sets the initial size.
        /// </summary>
        private int _curWidth = 1;
        private int _curHeight = 1;
        /// <summary>
        /// _isDown is true between a left press on an opaque pixel and its release; while it is
        /// set, mouse moves are forwarded even over transparent pixels.
        /// </summary>
        private bool _isDown = false;
        private bool _mouseEnten = false;
        /// <summary>
        /// Set by CreateInit and cleared by CreateBrower, so the native browser is created once per
        /// ChromiumWebBrowser instance.
        /// </summary>
        private bool _bCreating = false;
        private double _dDpiScale = 1;
        /// <summary>
        /// Started in OnLoaded and stopped on unload or Destroy; each tick asks for a redraw only
        /// when a newer frame is cached.
        /// </summary>
        private DispatcherTimer _refreshTimer = new DispatcherTimer();
        /// <summary>
        /// Script objects queued by RegisterJavascriptObject before the browser exists; if any are
        /// queued, CreateInit registers them in place of the two default objects.
        /// </summary>
        private Dictionary<string, object> _jsCallDict = new Dictionary<string, object>();

        string _title = "";
        string _address = "";

        /// <summary>
        /// Frame counters: _PaintIndex numbers every paint callback, _curDrawIndex is the newest
        /// frame copied into the cache, _curGenerateImgIndex the newest turned into _frameBitmap,
        /// and _lastDrawIndex the one OnRender last drew. Equal values mean no work is pending.
        /// </summary>
        long _PaintIndex = 0;
        /// <summary>
        /// _osrAlphaData keeps one alpha byte per pixel (width times height) for hit testing;
        /// _osrImageData keeps the whole frame at four bytes per pixel and is only touched under
        /// _lockWriteMemory.
        /// </summary>
        byte[] _osrAlphaData = null;   //图像数据
        byte[] _osrImageData = null;   //图像数据
        WriteableBitmap _frameBitmap = null;   //渲染的图像
        /// <summary>
        /// Hit-test mask read by IsPointTransparent; its PointAlphaData refers to the same array as
        /// _osrAlphaData, which is updated in place.
        /// </summary>
        ImageAlphaData _imageAlphaData = new ImageAlphaData();
        /// <summary>
        /// Guards _osrImageData, its stored width and height, and _frameBitmap between
        /// OnPaintBitToGlobalMemory and GenerateImage.
        /// </summary>
        private object _lockWriteMemory = new object();
        long _lastDrawIndex = 0;    //最后的渲染数据索引
        long _curGenerateImgIndex = -1;    //当前生成的图片的索引
        long _curDrawIndex = 0;    //当前要渲染的数据索引
        private int _osrImageWidth = 0;
        private int _osrImageHeight = 0;

        /// <summary>
        /// The routed events declared here bubble from this control; each CLR event wrapper only
        /// adds or removes handlers on the element.
        /// </summary>
        public static RoutedEvent OnCursorChangedEvent = EventManager.RegisterRoutedEvent("OnCursorChanged", RoutingStrategy.Bubble, typeof(EventHandler<WebViewRpcCursorChangedArgs>), typeof(WebViewCefSharpOsr));
        public event RoutedEventHandler OnCursorChanged
        {
            add
            {
                this.AddHandler(WebViewCefSharpOsr.OnCursorChangedEvent, value);
            }
            remove
            {
                this.RemoveHandler(WebViewCefSharpOsr.OnCursorChangedEvent, value);
            }
        }
        public static RoutedEvent OnMmfNotifyEvent = EventManager.RegisterRoutedEvent("OnMmfNotify", RoutingStrategy.Bubble, typeof(EventHandler<WebViewRpcMmfNotifyArgs>), typeof(WebViewCefSharpOsr));
        public event RoutedEventHandler OnMmfNotify
        {
            add
            {
                this.AddHandler(WebViewCefSharpOsr.OnMmfNotifyEvent, value);
            }
            remove
            {
                this.RemoveHandler(WebViewCefSharpOsr.OnMmfNotifyEvent, value);
            }
        }
        /// <summary>
        /// Raised after a load finishes, carrying the requested URL rather than the current
        /// address.
        /// </summary>
        public static RoutedEvent DocumentReadyEvent = EventManager.RegisterRoutedEvent("DocumentReady", RoutingStrategy.Bubble, typeof(EventHandler<DocumentReadyEventArgs>), typeof(WebViewCefSharpOsr));
        public event RoutedEventHandler DocumentReady
        {
            add
            {
                this.AddHandler(WebViewCefSharpOsr.DocumentReadyEvent, value);
            }
            remove
            {
                this.RemoveHandler(WebViewCefSharpOsr.DocumentReadyEvent, value);
            }
        }
        /// <summary>
        /// Raised from Browser_ConsoleMessage for Error and Fatal console messages.
        /// </summary>
        public static RoutedEvent ConsoleErrorEvent = EventManager.RegisterRoutedEvent("ConsoleError", RoutingStrategy.Bubble, typeof(EventHandler<ConsoleErrorEventArgs>), typeof(WebViewCefSharpOsr));
        public event RoutedEventHandler ConsoleError
        {
            add
            {
                this.AddHandler(WebViewCefSharpOsr.ConsoleErrorEvent, value);
            }
            remove
            {
                this.RemoveHandler(WebViewCefSharpOsr.ConsoleErrorEvent, value);
            }
        }
        /// <summary>
        /// Raised only for the timeout and connection error codes listed in Browser_LoadError.
        /// </summary>
        public static RoutedEvent LoadingErrorEvent = EventManager.RegisterRoutedEvent("LoadingError", RoutingStrategy.Bubble, typeof(EventHandler<LoadingErrorEventArgs>), typeof(WebViewCefSharpOsr));
        public event RoutedEventHandler LoadingError
        {
            add
            {
                this.AddHandler(WebViewCefSharpOsr.LoadingErrorEvent, value);
            }
            remove
            {
                this.RemoveHandler(WebViewCefSharpOsr.LoadingErrorEvent, value);
            }
        }

        /// <summary>
        /// Plain callbacks used alongside the routed events: TitleChanged and AddressChanged
        /// receive new values, CefLoadError receives the numeric error code and formatted text, and
        /// LoadStateChange receives true while loading.
        /// </summary>
        public Action<string> TitleChanged;
        public Action<string> AddressChanged;
        public Action<int, string> CefLoadError;
        public Action<bool> LoadStateChange;

        /// <summary>
        /// Caret position reported to the IME: the last left-click point moved 20 units down, so
        /// the candidate window opens below the click.
        /// </summary>
        Point MouseDownPoint = new Point();

        /// <summary>
        /// Wires WPF input and lifetime events to the forwarding handlers; the browser itself is
        /// not built here but in OnLoaded through Create.
        /// </summary>
        public WebViewCefSharpOsr()
        {
            this.InitializeComponent();
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnLoaded;
            this.SizeChanged += OnSize;
            this.MouseWheel += OnMouseWheel;
            this.PreviewKeyDown += OnKeyDown;
            this.PreviewKeyUp += OnKeyUp;
            this.MouseMove += OnMouseMove;
            this.MouseLeave += OnMouseLeave;
            this.MouseLeftButtonDown += OnMouseLButtonDown;
            this.MouseLeftButtonUp += OnMouseLButtonUp;
            this.MouseRightButtonDown += OnMouseRButtonDown;
            this.MouseRightButtonUp += OnMouseRButtonUp;

            this.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnTextInput);
            // The IME helper is given this control, which supplies font, DPI and caret data
            // through the IIMETextEditor members at the bottom.
            _imeSupporter = new IMESupporter<WebViewCefSharpOsr>(this);
        }

        /// <summary>
        /// Current address from AddressChanged, cut at the query string by GetShortUrl.
        /// </summary>
        public string GetCurShortUrl()
        {
            string urls = GetCurUrls();
            return GetShortUrl(urls);
        }
        public string GetCurUrls()
        {
            return _address;
        }
        public void SetRequestContext(CefSharp.RequestContext contex)
        {
        }
        /// <summary>
        /// Adds a subscriber to the API object that CreateInit inserts into the script bridge SDK.
        /// </summary>
        public void AddJsCloseEvent(Action<object> act)
        {
            _jsHySdkCall.jsCloseEvent += act;
        }
        public void AddJsChangeSizeEvent(Action<int, int> act)
        {
            _jsHySdkCall.jsChangeSizeEvent += act;
        }
        protected void SetUseRefreshLimit(bool use)
        {
            _userGlobalRefreshLimit = use;
        }
        /// <summary>
        /// Caches the DPI scale from the visual, which the IME helper reads through GetDpiScale.
        /// </summary>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            _dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
        }

        /// <summary>
        /// Builds the button bit set passed to SendMouseEvent: 0x0001 for left, 0x0002 for right,
        /// 0x0010 for middle. Only the left bit is read there, for mouse moves. For example, left
        /// and right held together give 0x0003.
        /// </summary>
        private uint GetMouseEventFlags(MouseEventArgs e)
        {
            uint flags = 0;
            if (e.LeftButton == MouseButtonState.Pressed) flags |= 0x0001;
            if (e.MiddleButton == MouseButtonState.Pressed) flags |= 0x0010;
            if (e.RightButton == MouseButtonState.Pressed) flags |= 0x0002;
            return flags;
        }

        /// <summary>
        /// Marks auto-repeated key presses with 0x4000; every other flag stays zero.
        /// </summary>
        private uint GetKeyEventFlags(KeyEventArgs e)
        {
            uint flags = 0;
            if (e.IsRepeat) flags |= 0x4000;
            return flags;
        }

        /// <summary>
        /// Position is in this control's units, truncated to whole numbers.
        /// </summary>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            SendMouseWheelEvent((int)e.GetPosition(this).X, (int)e.GetPosition(this).Y, e.Delta, GetMouseEventFlags(e));
        }

        public void ShowDevTools()
        {
            try
            {
                _BrowerBase?.ShowDevTools();
            }
            catch { }
        }
        /// <summary>
        /// Forwards the key as a virtual-key down event; Key.System marks Alt combinations as
        /// system keys.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                SendKeyDownEvent(KeyInterop.VirtualKeyFromKey(e.Key), GetKeyEventFlags(e), e.Key == Key.System);
                // Ctrl+F12 opens dev tools only in the test environment or in debug mode.
                if (CefSharpHelp.Instance.IsTestEnv() || CenterInfo.Instance.bDebugMode)
                {
                    if (e.Key == Key.F12 && Keyboard.IsKeyDown(Key.LeftCtrl))
                    {
                        ShowDevTools();
                    }
                }
                // Arrow keys, Enter, End and Home are marked handled after being forwarded, so WPF
                // handlers of the bubbling KeyDown don't also act on them.
                if ((e.Key >= Key.Left && e.Key <= Key.Down) || e.Key == Key.Enter || e.Key == Key.End || e.Key == Key.Home)
                {
                    e.Handled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends the key-up; on Enter it also commits "\r\n" as text through SendKeyPressEvent,
        /// after the key-up has gone out.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            SendKeyUpEvent(KeyInterop.VirtualKeyFromKey(e.Key), GetKeyEventFlags(e), e.Key == Key.System);
            if (e.Key == Key.Enter)
            {
                this.SendKeyPressEvent("\r\n", 0, false);
            }
        }

        /// <summary>
        /// Moves over transparent pixels are dropped unless a left drag started on an opaque pixel.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition((UIElement)sender);
            if (IsPointTransparent(p) && _isDown == false)
            {
                return;
            }
            this.IsHitTestVisible = true;
            SendMouseEvent((uint)MouseEventMesssage.WM_MOUSEMOVE, (int)e.GetPosition(this).X, (int)e.GetPosition(this).Y, GetMouseEventFlags(e));
        }

        /// <summary>
        /// Mouse.OverrideCursor applies to the whole application, so the cursor taken from the page
        /// is cleared when the pointer leaves.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Returning null for a transparent pixel makes WPF hit testing pass through to what lies
        /// behind; an opaque pixel, or an exception during the check, counts as a hit.
        /// </summary>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            Point p = hitTestParameters.HitPoint;
            try
            {
                if (IsPointTransparent(p))
                {
                    return null;
                }
                this.IsHitTestVisible = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine($"HitTestCore exception : {e.Message}");
                LogHelper.LogError($"Exception: {e.Message}");
            }
            return new PointHitTestResult(this, p);
        }

        /// <summary>
        /// Ignored on transparent pixels and left unhandled so elements behind can take the click.
        /// </summary>
        private void OnMouseLButtonDown(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition(this);
            if (IsPointTransparent(p))
            {
                e.Handled = false;
                return;
            }
            _isDown = true;
            // Capture keeps moves and the release coming here even when the pointer leaves the
            // control; Focus routes keyboard input here.
            CaptureMouse();
            Focus();

            SendMouseEvent((uint)MouseEventMesssage.WM_LBUTTONDOWN, (int)p.X, (int)p.Y, GetMouseEventFlags(e));

            MouseDownPoint = e.GetPosition(this);
            MouseDownPoint.Y += 20;
            _imeSupporter.SetCompositionWindow();
            e.Handled = true;
        }

        /// <summary>
        /// Releases capture and ends the drag state before forwarding, then clears the override
        /// cursor taken from the page.
        /// </summary>
        private void OnMouseLButtonUp(object sender, MouseEventArgs e)
        {
            ReleaseMouseCapture();
            _isDown = false;
            SendMouseEvent((uint)MouseEventMesssage.WM_LBUTTONUP, (int)e.GetPosition(this).X, (int)e.GetPosition(this).Y, GetMouseEventFlags(e));
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Right clicks on transparent pixels pass through; opaque ones take focus but don't
        /// capture the mouse.
        /// </summary>
        private void OnMouseRButtonDown(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition(this);
            if (IsPointTransparent(p))
            {
                e.Handled = false;
                return;
            }
            Focus();
            SendMouseEvent((uint)MouseEventMesssage.WM_RBUTTONDOWN, (int)e.GetPosition(this).X, (int)e.GetPosition(this).Y, GetMouseEventFlags(e));
        }

        private void OnMouseRButtonUp(object sender, MouseEventArgs e)
        {
            SendMouseEvent((uint)MouseEventMesssage.WM_RBUTTONUP, (int)e.GetPosition(this).X, (int)e.GetPosition(this).Y, GetMouseEventFlags(e));
        }

        /// <summary>
        /// Reports whether the mask's alpha at p is zero. Negative coordinates and an empty mask
        /// count as transparent, and coordinates past the right or bottom edge are clamped to the
        /// last column or row. For example, width 800 and point (10.7, 3.2) give index 3 * 800 + 10
        /// = 2410.
        /// </summary>
        public bool IsPointTransparent(Point p)
        {
            try
            {
                bool res = true;
                if(p.X < 0 || p.Y < 0)
                {
                    return res;
                }
                if (_imageAlphaData.PointAlphaData.Length > 0 && _imageAlphaData.Width > 0 && _imageAlphaData.Height > 0)
                {
                    p.X = (p.X >= _imageAlphaData.Width ? _imageAlphaData.Width - 1 : p.X);
                    p.Y = (p.Y >= _imageAlphaData.Height ? _imageAlphaData.Height - 1 : p.Y);

                    int index = ((int)p.Y) * (_imageAlphaData.Width) + (int)(p.X);
                    // An index beyond the mask counts as transparent rather than throwing.
                    if(index < _imageAlphaData.PointAlphaData.Length && _imageAlphaData.PointAlphaData[index] > 0)
                    {
                        res = false;
                    }
                }
                return res;
            }
            catch (Exception e)
            {
                // Any failure counts as transparent, so the pointer falls through.
                LogHelper.LogError($"Calculate transparent exception : {e}");
                return true;
            }
        }

        /// <summary>
        /// Text from WPF composition is committed to the page as IME text; a lone backspace
        /// character is dropped here and left to the key events.
        /// </summary>
        private void OnTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text.Length > 0)
            {
                if (e.Text == "\b")
                {
                    return;
                }
                SendKeyPressEvent(e.Text, 0, false);
            }
        }

        public void SendKeyPressEvent(string code, uint flags, bool systemKey)
        {
            if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
            {
                return;
            }

            // The range (-1, -1) passes no replacement range, so the text goes in at the current
            // selection or caret.
            _BrowerBase.GetBrowser().GetHost().ImeCommitText(code, new CefSharp.Structs.Range(-1, -1), 0);
        }

        /// <summary>
        /// Resizes the browser to the new control size, truncated to whole pixels, and recomputes
        /// the refresh interval. Before the browser is initialized nothing is stored, so the size
        /// then comes from SendResize or a later resize.
        /// </summary>
        private void OnSize(object sender, SizeChangedEventArgs e)
        {
            if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
            {
                return;
            }
            _curWidth = (int)e.NewSize.Width;
            _curHeight = (int)e.NewSize.Height;
            _BrowerBase.Size = new System.Drawing.Size((int)e.NewSize.Width, (int)e.NewSize.Height);
            _imeSupporter.SetCompositionWindow();

            if(_userGlobalRefreshLimit)
            {
                // The interval is never below 30 ms, and CenterInfo's value for the pixel count
                // can only raise it. For example, a returned 16 becomes 30.
                _refreshTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(SynoTec.MsgBus.CenterInfo.Instance.GetRefreshLimitsByResolution(this.ActualWidth * this.ActualHeight), 30));
            }
            else
            {
                _refreshTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(30, 30));
            }
        }

        private void RpcControl_MouseEnter(object sender, MouseEventArgs e)
        {
            _mouseEnten = true;
        }
        private void RpcControl_MouseLeave(object sender, MouseEventArgs e)
        {
            _mouseEnten = false;
        }

        /// <summary>
        /// Applies a cursor code only while _mouseEnten is set and the control is visible, so a
        /// hidden or un-hovered control doesn't change the application cursor.
        /// </summary>
        public void SetCursorChanged(int cursor)
        {
            if (_mouseEnten && this.Visibility == Visibility.Visible)
            {
                Mouse.OverrideCursor = TranslateCursor(cursor);
            }
        }

        /// <summary>
        /// Maps numeric cursor codes to WPF cursors; 17 and 18 both give SizeNWSE, and any unlisted
        /// code falls back to Arrow.
        /// </summary>
        Cursor TranslateCursor(int wkeCursor)
        {
            Cursor cursor = null;
            switch (wkeCursor)
            {
                case 0:
                    cursor = Cursors.Arrow;
                    break;
                case 1:
                    cursor = Cursors.Cross;
                    break;
                case 2:
                    cursor = Cursors.Hand;
                    break;
                case 3:
                    cursor = Cursors.IBeam;
                    break;
                case 4:
                    cursor = Cursors.Wait;
                    break;
                case 5:
                    cursor = Cursors.Help;
                    break;
                case 14:
                    cursor = Cursors.SizeNS;
                    break;
                case 15:
                    cursor = Cursors.SizeWE;
                    break;
                case 16:
                    cursor = Cursors.SizeNESW;
                    break;
                case 17:
                    cursor = Cursors.SizeNWSE;
                    break;
                case 18:
                    cursor = Cursors.SizeNWSE;
                    break;
                case 38:
                    cursor = Cursors.No;
                    break;
                default:
                    cursor = Cursors.Arrow;
                    break;
            }
            return cursor;
        }

        //setstate注册
        public void setStatePcCall(Action<string, Object> call)
        {
            // Subscribes to the "external" bridge object's events; they can only come from page
            // script when that object was registered, which happens when nothing was queued before
            // creation.
            _jsCallBack.stateOnCall += call;
        }
        public void getContentsPcCall(Action call)
        {
            _jsCallBack.getContentsOnCall += call;
        }
        public void setJsMelriZoCall(Action<string> call)
        {
            _jsCallBack.actOnCall += call;
        }
        public void setTelmeToCall(Action<string> call)
        {
            // Subscribes to an event of the life-span handler shared by every browser this control
            // builds.
            this._ceflifeSpan.telmetoOnCall += call;
        }

        public void setCefException(Action<string> call)
        {
            _cefException += call;
        }

        /// <summary>
        /// Builds the browser on first load, makes the control focusable for key forwarding, and
        /// starts the refresh timer with the same interval rule as OnSize.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {   
            Create();
            this.Focusable = true;
            _dDpiScale = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
            if (_userGlobalRefreshLimit)
            {
                _refreshTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(SynoTec.MsgBus.CenterInfo.Instance.GetRefreshLimitsByResolution(this.ActualWidth * this.ActualHeight), 30));
            }
            else
            {
                _refreshTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(30, 30));
            }
            _refreshTimer.Tick += OnRefreshTimer;
            _refreshTimer.Start();
        }

        /// <summary>
        /// Only the timer stops on unload; the browser stays alive until Destroy.
        /// </summary>
        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            _refreshTimer.Stop();
        }

        /// <summary>
        /// Invalidates only when the cache holds a newer frame than the last drawn one and the
        /// control is visible and larger than 1 by 1, so an idle page causes no redraws.
        /// </summary>
        private void OnRefreshTimer(object sender, EventArgs e)
        {
            try
            {
                if (_lastDrawIndex != _curDrawIndex && this.ActualWidth > 1 && this.ActualHeight > 1 && this.Visibility == Visibility.Visible)
                {
                    this.InvalidateVisual();
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError($"{exp.Message}");
            }
        }

        /// <summary>
        /// True from a finished load until the next Navigate.
        /// </summary>
        public bool IsLoadFinish()
        {
            return _loadFinisth;
        }

        //Don't change the Buffer, must Clone and Send
        private void OnPaintBitUpdated(byte[] dirtyBuf, int width, int height, Rect rect)
        {
            try
            {
                // A null buffer is dropped before a paint number is taken.
                if (dirtyBuf == null) { return; }
                var args = new EvneVik.WebView.Args.PaintBitUpdatedArgs()
                {
                    Buffer = dirtyBuf,
                    Width = width,
                    Height = height,
                    DirtyX = (int)rect.X,
                    DirtyY = (int)rect.Y,
                    DirtyW = (int)rect.Width,
                    DirtyH = (int)rect.Height,
                };
                var payload = args;
                // Each accepted paint gets the next number, starting at 1, which becomes
                // _curDrawIndex once the cache holds its pixels.
                payload.PaintIndex = ++_PaintIndex;
                OnHandlePaintBitUpdated(this, payload);
            }
            catch (Exception e)
            {
                Trace.WriteLine($"[Osr] Rpc OnPaintBitUpdated exception : {e.Message}");
            }
        }

        /// <summary>
        /// Updates the alpha mask first, then the BGRA cache, then publishes the paint number.
        /// </summary>
        private void OnHandlePaintBitUpdated(object sender, EvneVik.WebView.Args.PaintBitUpdatedArgs paintBitUpdatedEventArgs)
        {
            try
            {
                int pixelSize = 4;  //默认大小为32为
                // The mask is reallocated whenever the pixel count changes; a reshape with the
                // same count, such as 200 by 100 to 100 by 200, keeps the old array.
                if (_osrAlphaData == null || paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height != _osrAlphaData.Length)
                {
                    int allSize = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    _osrAlphaData = new byte[allSize];
                }

                //过滤出alpha数据
                if (paintBitUpdatedEventArgs.DirtyW == paintBitUpdatedEventArgs.Width && paintBitUpdatedEventArgs.DirtyH == paintBitUpdatedEventArgs.Height)
                {
                    int totalSize = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    for (int i = 0; i < totalSize; ++i)
                    {
                        // The buffer is BGRA, so alpha is the last byte of each 4-byte pixel: byte
                        // i * 4 + 3.
                        _osrAlphaData[i] = paintBitUpdatedEventArgs.Buffer[i * pixelSize + pixelSize - 1];
                    }
                }
                else
                {
                    // For a dirty region the buffer holds only that rectangle, packed row by row.
                    // For example, width 100 and region (10, 5, 3, 2) start at 5 * 100 + 10 = 510,
                    // write mask indices 510 to 512 and 610 to 612, and read buffer bytes 3, 7, 11
                    // and so on.
                    int beginOffset = paintBitUpdatedEventArgs.DirtyY * paintBitUpdatedEventArgs.Width + paintBitUpdatedEventArgs.DirtyX;  //RGBA行的偏移
                    int bufferOffset = 0 + pixelSize - 1;  //bgra过滤a行的偏移
                    for (int i = 0; i < paintBitUpdatedEventArgs.DirtyH; ++i)       //区域的高度
                    {
                        for (int j = 0; j < paintBitUpdatedEventArgs.DirtyW; ++j)   //区域的宽度
                        {
                            int index = beginOffset + paintBitUpdatedEventArgs.Width * i + j;       
                            _osrAlphaData[index] = paintBitUpdatedEventArgs.Buffer[bufferOffset];
                            bufferOffset += pixelSize;
                        }
                    }
                }

                // The mask keeps the same array, so readers see updates as they are written.
                _imageAlphaData.Width = paintBitUpdatedEventArgs.Width;
                _imageAlphaData.Height = paintBitUpdatedEventArgs.Height;
                _imageAlphaData.PointAlphaData = _osrAlphaData;
                OnPaintBitToGlobalMemory(paintBitUpdatedEventArgs);
                // Raised only once the pixels are in the cache, so GenerateImage cannot mark this
                // index done after copying the previous frame.
                _curDrawIndex = paintBitUpdatedEventArgs.PaintIndex;
            }
            catch (Exception e)
            {
                Trace.WriteLine($"[Osr] PaintUpdate exception : {e.Message}");
            }
        }

        /// <summary>
        /// Copies the paint into the full-frame cache under the lock that GenerateImage also takes.
        /// </summary>
        private void OnPaintBitToGlobalMemory(EvneVik.WebView.Args.PaintBitUpdatedArgs task)
        {
            try
            {
                lock (_lockWriteMemory)
                {
                    // The cache grows when the frame needs more bytes and is zeroed when the
                    // dimensions change without growing, so pixels from an earlier layout don't
                    // show around a dirty update.
                    int iLength = task.Width * task.Height * 4;
                    if (_osrImageData == null || _osrImageData.Length < iLength)
                    {
                        _osrImageData = new byte[iLength];
                    }
                    else if(task.Width != _osrImageWidth || task.Height != _osrImageHeight)
                    {
                        Array.Clear(_osrImageData, 0, _osrImageData.Length);
                    }
                    _osrImageWidth = task.Width;
                    _osrImageHeight = task.Height;

                    // A full-frame paint overwrites the cache from the start.
                    if (task.DirtyW == task.Width && task.DirtyH == task.Height)
                    {
                        MemoryStream stream = new MemoryStream(_osrImageData);
                        stream.Write(task.Buffer, 0, task.Buffer.Length);
                        stream.Flush();
                        stream.Close();
                    }
                    else
                    {
                        Stream stream = new MemoryStream(_osrImageData);
                        Int32Rect area = new Int32Rect((int)task.DirtyX, (int)task.DirtyY, (int)task.DirtyW, (int)task.DirtyH);
                        for (int i = 0; i < area.Height; i++)
                        {
                            // Each dirty row goes to its place in the full frame. For example,
                            // width 100 and a region at (10, 5) put row 0 at 10 * 4 + 5 * 100 * 4
                            // = 2040, read from offset i * area.Width * 4 in the packed buffer.
                            var pos = area.X * 4 + (i + area.Y) * task.Width * 4;
                            stream.Seek(pos, SeekOrigin.Begin);
                            stream.Write(task.Buffer, i * area.Width * 4, area.Width * 4);
                        }
                        stream.Flush();
                        stream.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine($"[Osr] PaintUpdate exception : {e.Message}");
            }
        }

        //生成可显示的图片数据
        private bool GenerateImage(bool bIsThread = true)
        {
            // Returns early, before taking the lock, when the cached frame is already in the
            // bitmap.
            if(_curGenerateImgIndex == _curDrawIndex)
            {
                return true;        //数据一样
            }
            lock (_lockWriteMemory)
            {
                try
                {
                    if (_osrImageData != null && _osrImageWidth > 0 && _osrImageHeight > 0)
                    {
                        // A new bitmap is made for the thread case, when none exists, or when the
                        // cached frame has outgrown it; otherwise the existing one is rewritten in
                        // place.
                        if (bIsThread || _frameBitmap == null || _frameBitmap.Width < _osrImageWidth || _frameBitmap.Height < _osrImageHeight)
                        {
                            if (_frameBitmap != null)
                            {
                                _frameBitmap = null;
                                GC.Collect();
                            }
                            // 96 DPI with premultiplied BGRA at four bytes per pixel, so the
                            // stride is width * 4, for example 3200 for width 800.
                            _frameBitmap = new WriteableBitmap(_osrImageWidth, _osrImageHeight, 96, 96, PixelFormats.Pbgra32, null);
                            int stride = _osrImageWidth * (_frameBitmap.Format.BitsPerPixel / 8);
                            Int32Rect area = new Int32Rect(0, 0, _osrImageWidth, _osrImageHeight);
                            _frameBitmap.WritePixels(area, _osrImageData, stride, 0);
                            if (bIsThread)
                            {
                                // Frozen only when made for the thread case, since a frozen bitmap
                                // can be read from other threads but not written again.
                                _frameBitmap.Freeze();
                            }
                        }
                        else
                        {
                            int stride = _osrImageWidth * (_frameBitmap.Format.BitsPerPixel / 8);
                            Int32Rect area = new Int32Rect(0, 0, _osrImageWidth, _osrImageHeight);
                            TimeSpan timeout = TimeSpan.FromMilliseconds(10);
                            // If the bitmap can't be locked within 10 ms, the method returns false
                            // without updating _curGenerateImgIndex, so the next render tries
                            // again.
                            if (!_frameBitmap.TryLock(timeout))
                            {
                                return false;
                            }
                            // Only the top-left area the size of the cached frame is rewritten and
                            // marked dirty; a larger existing bitmap keeps its other pixels.
                            _frameBitmap.WritePixels(area, _osrImageData, stride, 0);
                            _frameBitmap.AddDirtyRect(area);
                            _frameBitmap.Unlock();
                        }
                        _curGenerateImgIndex = _curDrawIndex;
                        return true;
                    }
                    return false;
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"GenerateImage : {e.Message}");
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the browser's Paint event: copies either the whole frame or just the dirty
        /// rectangle, packed row by row, from the native buffer, then passes it to
        /// OnPaintBitUpdated.
        /// </summary>
        private void OnWebviewPaintUpdated(object sender, OnPaintEventArgs e)
        {
            try
            {
                // A zero handle is logged and skipped.
                if (e.BufferHandle == IntPtr.Zero)
                {
                    LogHelper.LogInfo($"e.BufferHandle is null");
                    return;
                }
                var dirty = e.DirtyRect;
                int width = e.Width;
                int height = e.Height;
                int pixelSize = 4;      //ARGB 
                int size = e.Width * e.Height * pixelSize;
                byte[] PaintBuffer = null;
                // A dirty rectangle that covers the full frame is copied in one block of width *
                // height * 4 bytes.
                if (dirty.Width == width && dirty.Height == height)
                {
                    byte[] PaintBufferPre = new byte[size];
                    Marshal.Copy(e.BufferHandle, PaintBufferPre, 0, size);
                    PaintBuffer = PaintBufferPre;
                }
                else
                {
                    IntPtr pixelBuf = e.BufferHandle;
                    PaintBuffer = new byte[dirty.Width * dirty.Height * pixelSize];
                    // The native buffer holds the whole frame, so the dirty rectangle's first
                    // pixel is dirty.Y * width + dirty.X; for example, width 100 and a rectangle
                    // at (10, 5) give pixel 510, byte 2040.
                    int paintStartIndex = dirty.Y * width + dirty.X;
                    int paintIndex = 0;
                    for (int y = 0; y < dirty.Height; y++)
                    {
                        for (int x = 0; x < dirty.Width; x++)
                        {
                            //获取PaintBuffer数据
                            int index = (paintStartIndex + width * y + x) * pixelSize;
                            for (int i = 0; i < pixelSize; i++)
                            {
                                IntPtr index1 = IntPtr.Add(pixelBuf, index + i);
                                // Bytes are read one at a time through Marshal.ReadByte, four per
                                // pixel, in buffer order.
                                PaintBuffer[paintIndex++] = Marshal.ReadByte(index1);
                            }
                        }
                    }
                }
                if (PaintBuffer != null)
                {
                   OnPaintBitUpdated(PaintBuffer, width, height, new Rect(dirty.X, dirty.Y, dirty.Width, dirty.Height));
                }
            }
            catch (Exception exp)
            {
                Trace.WriteLine($"[Osr] m_wkePaintBitUpdatedCallback exception : {exp.Message}");
                LogHelper.LogError($"m_wkePaintBitUpdatedCallback exception : {exp.Message}");
            }
        }

        /// <summary>
        /// Builds or refreshes the bitmap from the cache with bIsThread false, then draws it at its
        /// own size from the top-left, clipped to the smaller of the control and the bitmap.
        /// Exceptions are swallowed.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                GenerateImage(false);

                if (_frameBitmap == null || _frameBitmap.Width == 0 || _frameBitmap.Height == 0)
                    return;

                // Recording the generated index stops the timer from invalidating again until a
                // newer paint arrives.
                _lastDrawIndex = _curGenerateImgIndex;

                var clip = new RectangleGeometry(new Rect(0, 0, Math.Min(ActualWidth, _frameBitmap.Width), Math.Min(ActualHeight, _frameBitmap.Height)));
                dc.PushClip(clip);
                dc.DrawImage(_frameBitmap, new Rect(0, 0, _frameBitmap.Width, _frameBitmap.Height));
                dc.Pop();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes every cookie for the given URL and then for its host; it needs the browser and
        /// _isInit. A string that isn't an absolute URI throws in the Uri constructor and is only
        /// logged.
        /// </summary>
        public void DelCookie(string urls)
        {
            try
            {
                if (_BrowerBase != null && _isInit)
                {
                    string url = urls;
                    CefSharp.ICookieManager manager =_BrowerBase.GetCookieManager();
                    // An empty cookie name asks the cookie manager to delete all cookies matching
                    // the URL.
                    manager.DeleteCookies(url, "");
                    if (!string.IsNullOrEmpty(urls))
                    {
                        Uri uri = new Uri(urls);
                        string domain = uri.Host;
                        manager.DeleteCookies(domain, "");
                    }
                    LogHelper.LogInfo($"remove cookie {url}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Stores the URL and the token choice and resets the load-finished flag. If the browser is
        /// already created it loads now; otherwise OnAfterCreated loads _NavUrls later.
        /// </summary>
        public void Navigate(string urls, bool useToken = false)
        {

            try
            {
                _useToken = useToken;
                _loadFinisth = false;
                _NavUrls = urls;
                _shortUrl = GetShortUrl(urls);
                if (_isInit)
                {
                    // Logged-in token path: a token URL is requested, and the callback clears the
                    // page's cookies and loads the returned address.
                    if (useToken && CenterInfo.Instance.UserInfo.bLogined)
                    {
                        //del old cookies
                        BussinessProxy.RequestWebTokenUrl(urls, urls, (uid, loginUrls, context) =>
                        {
                            DelCookie(_shortUrl);
                            if (_BrowerBase != null)
                            {
                                LogHelper.LogInfo($"nav: {loginUrls}");
                                _BrowerBase.Load(loginUrls);
                            }
                        });
                    }
                    else
                    {
                        // Without login, a token request still clears cookies for the short URL
                        // before the plain load.
                        if (useToken)
                        {
                            DelCookie(_shortUrl);
                        }
                        LogHelper.LogInfo($"nav: {_NavUrls}");
                        if (_BrowerBase != null)
                        {
                            _BrowerBase.Load(_NavUrls);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Strips the query: input with no '?' comes back unchanged, otherwise the part before the
        /// first '?' is cut to 100 characters. For example, "abc?x=1" gives "abc" and "?x=1" gives
        /// an empty string; null or empty input also gives an empty string.
        /// </summary>
        public string GetShortUrl(string urls)
        {
            if (string.IsNullOrEmpty(urls))
            {
                return "";
            }
            string res = "";

            int index = urls.IndexOf("?");
            if (index == -1)
            {
                return urls;
            }
            if (index > 0)
            {
                res = urls.Substring(0, index);
            }

            res = res.Length > 100 ? res.Substring(0, 100) : res;

            return res;
        }

        /// <summary>
        /// Filters load errors: aborted loads, unknown schemes and the other listed cases are
        /// ignored; the listed timeout and connection failures also raise LoadingError; every
        /// remaining code is logged and passed to CefLoadError.
        /// </summary>
        private void Browser_LoadError(object sender, LoadErrorEventArgs e)
        {
            try
            {
                bool oldNotice = false;
                switch (e.ErrorCode)
                {
                    case CefErrorCode.None:
                    case CefErrorCode.Aborted:  //有新的请求产生中断
                    case CefErrorCode.ConnectionAborted:
                    case CefErrorCode.UnknownUrlScheme:
                    case CefErrorCode.FtpTransferAborted:
                        return;
                    case CefErrorCode.TimedOut:
                    case CefErrorCode.ConnectionClosed:
                    case CefErrorCode.ConnectionFailed:
                    case CefErrorCode.NameNotResolved:
                    case CefErrorCode.ConnectionTimedOut:
                        oldNotice = true;
                        break;
                    default:
                        break;
                }
                // Formatting, logging and event raising are handed to Helper.InvokeOnUIAsync;
                // oldNotice is fixed before the hand-off.
                Helper.InvokeOnUIAsync(() =>
                {
                    string error = string.Format("Error=>{0} code=>{1} urls=>{2}", e.ErrorText, e.ErrorCode, e.FailedUrl);
                    LogHelper.LogInfoWebError(error);

                    if (oldNotice)
                    {
                        var args = new LoadingErrorEventArgs(WebViewCefSharpOsr.LoadingErrorEvent, this);
                        args.Error = error;
                        this.RaiseEvent(args);
                    }
                    CefLoadError?.Invoke((int)e.ErrorCode, error);
                });
            }
            catch { }
        }

        /// <summary>
        /// Error and Fatal messages are logged with the current short URL and raised as
        /// ConsoleError, with message, source and line joined by dashes; warnings are only logged.
        /// </summary>
        private void Browser_ConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                switch (e.Level)
                {
                    case CefSharp.LogSeverity.Error:
                        LogHelper.LogInfoWebError("Error=>" + e.Message + " Url=>" + GetCurShortUrl());
                        var args = new ConsoleErrorEventArgs(ConsoleErrorEvent, this);
                        args.ErrorMsg = $"{e.Message}-{e.Source}-{e.Line}";
                        RaiseEvent(args);
                        break;
                    case CefSharp.LogSeverity.Fatal:
                        LogHelper.LogInfoWebError("Fatal=>" + e.Message + " Url=>" + GetCurShortUrl() + " ");
                        var arg = new ConsoleErrorEventArgs(ConsoleErrorEvent, this);
                        arg.ErrorMsg = $"{e.Message}-{e.Source}-{e.Line}";
                        RaiseEvent(arg);
                        break;
                    case CefSharp.LogSeverity.Warning:
                        LogHelper.LogInfoWebError("Warning=>" + e.Message + " Url=>" + GetCurShortUrl() + " ");
                        break;
                    default:
                        break;
                }
            });
        }

        private void OnShowDevToolsTime(object sender, EventArgs e)
        {
            try
            {
                _BrowerBase.ShowDevTools();
            }
            catch { 
            }


        }
        /// <summary>
        /// When loading stops, raises DocumentReady with the requested URL, re-reports the address,
        /// and resizes the browser if it no longer matches the control. LoadStateChange and the log
        /// run on every state change.
        /// </summary>
        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            try
            {
                if (!e.IsLoading)
                {
                    var args = new DocumentReadyEventArgs(WebViewCefSharpOsr.DocumentReadyEvent, this);
                    args.Url = _NavUrls;

                    _loadFinisth = true;

                    Helper.InvokeOnUIAsync(() =>
                    {
                        this.RaiseEvent(args);
                        AddressChanged?.Invoke(GetCurUrls());
                        LogHelper.LogInfo("AddressChanged:" + GetCurUrls());
                        // The browser size is checked against ActualWidth and ActualHeight because
                        // OnSize skips resizing while the browser is not yet initialized.
                        if (this.ActualHeight != _BrowerBase.Size.Height || this.ActualWidth != _BrowerBase.Size.Width)
                        {
                            _curWidth = _BrowerBase.Size.Width;
                            _curHeight = _BrowerBase.Size.Height;
                            _BrowerBase.Size = new System.Drawing.Size((int)this.ActualWidth, (int)this.ActualHeight);
                        }

                        // Dev tools open after a random delay taken from CenterInfo.Rand(0,
                        // 10000), and only in the test environment.
                        if (CenterInfo.Instance.bStartOpenPopupDevTools)
                        {
                            DelayTaskHelp.Instance.AddTask((ulong)CenterInfo.Instance.Rand(0, 10000), (s) =>
                            { 
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    if (CefSharpHelp.Instance.IsTestEnv()) {
                                        _BrowerBase?.ShowDevTools();
                                    }
                                });
                            }, null);
                        }
                    });
                }

                LoadStateChange?.Invoke(e.IsLoading);
                LogHelper.LogInfo($"{_shortUrl}:{e.IsLoading}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError($"exception=>{ex.ToString()}");
            }
        }
        /// <summary>
        /// Reports a startup failure when the render process ends and passes the termination status
        /// name to the setCefException subscribers.
        /// </summary>
        private void _rh_RenderProcessTerminated(object sender, CefTerminationStatus e)
        {
            try
            {
                CenterInfo.AppltStartupQuality(CenterInfo.AppltType.CefSharpNor, CenterInfo.AppltStartupStatu.kStartupFail, "崩溃", "pc.hypcexe.kiwi.base.view");
                _cefException?.Invoke(e.ToString());
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError($"exception=>{ex.ToString()}");
            }
        }
        /// <summary>
        /// Queues a call to functionName with args in the main frame without waiting. The return
        /// value is always null, and nothing runs if the frame can't execute script yet.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            try
            {
                if (_BrowerBase != null) 
                {
                    if (_BrowerBase.CanExecuteJavascriptInMainFrame)
                    {
                        _BrowerBase?.ExecuteScriptAsync(functionName, args);

                    }
                }

            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
            return null;
        }
        /// <summary>
        /// Same as the function form, but for a raw script string.
        /// </summary>
        public object InvokeScript(string script)
        {
            try
            {
                if (_BrowerBase != null)
                {
                    if (_BrowerBase.CanExecuteJavascriptInMainFrame) 
                    {
                        _BrowerBase?.ExecuteScriptAsync(script);
                    }
                }

            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
            return null;
        }

        void OnBrowserInitialized(object sender, EventArgs e)
        {
            try
            {
                _isInit = true;

                if (!string.IsNullOrEmpty(_NavUrls))
                {
                    _BrowerBase.Load(_NavUrls);
                }
                _curWidth = _BrowerBase.Size.Width;
                _curHeight = _BrowerBase.Size.Height;

                _BrowerBase.Size = new System.Drawing.Size(_curWidth, _curHeight);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError($"exception=>{ex.ToString()}");
            }
        }

        public Action<string> GetCefException()
        {
            return _cefException;
        }

        /// <summary>
        /// Builds the ChromiumWebBrowser once, and only when CefSharpHelp.Instance.IsInitialize()
        /// returns true. The false argument defers native creation so that handlers and script
        /// objects are attached first; CreateBrower creates it later.
        /// </summary>
        public void CreateInit()
        {
            if (!CefSharpHelp.Instance.IsInitialize())
            {
                return;
            }
            if (_BrowerBase == null)
            {
                _bCreating = true;
                _BrowerBase = new ChromiumWebBrowser("", null, null, false, null, true);

                // The SDK bridge gets the API object whose close and resize events AddJsCloseEvent
                // and AddJsChangeSizeEvent subscribe to, and uses this browser as its script host.
                _jsHySdkCallBack.InsertApiObject(_jsHySdkCall);
                _jsHySdkCallBack.SetScriptHost(new JavascriptObjectCefSharp(_BrowerBase));
                // Legacy binding lets page script reach the objects registered below under their
                // names.
                _BrowerBase.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

                _BrowerBase.LifeSpanHandler = _ceflifeSpan;
                _BrowerBase.AddressChanged += this.BrowerBase_AddressChanged;
                _BrowerBase.TitleChanged += this.BrowerBase_TitleChanged;
                _BrowerBase.LoadingStateChanged += Browser_LoadingStateChanged;
                _BrowerBase.ConsoleMessage += Browser_ConsoleMessage;
                _BrowerBase.LoadError += Browser_LoadError;

                _BrowerBase.MenuHandler = new CefNullMenuHandler();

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

                // Queued objects replace the defaults: when any were registered early, "external"
                // and "KiwiJSBridge" are not registered here.
                if (_jsCallDict.Count > 0)
                {
                    foreach (var keyValue in _jsCallDict)
                    {
                        _BrowerBase.JavascriptObjectRepository.Register(keyValue.Key, keyValue.Value, BindingOptions.DefaultBinder);
                    }
                }
                else
                {
                    _BrowerBase.JavascriptObjectRepository.Register("external", _jsCallBack, BindingOptions.DefaultBinder);
                    _BrowerBase.JavascriptObjectRepository.Register("KiwiJSBridge", _jsHySdkCallBack, BindingOptions.DefaultBinder);
                }

                _BrowerBase.Paint += OnWebviewPaintUpdated;
                _communicatorId = Guid.NewGuid().ToString("N");
                // Applies the size stored by SendResize, or 1 by 1 if none was set.
                _BrowerBase.Size = new System.Drawing.Size(_curWidth, _curHeight);
                // Subscribed after the browser is configured; OnAfterCreated then runs the first
                // navigation.
                _ceflifeSpan.OnAfterCreatedCall += OnAfterCreated;
            }
        }
        /// <summary>
        /// Runs once per creation, guarded by _isInit. At Background dispatcher priority it
        /// reapplies the browser size, then loads _NavUrls: through a token URL when one was
        /// requested and the user is logged in, otherwise after clearing the short URL's cookies.
        /// </summary>
        private void OnAfterCreated(int ires)
        {
            try
            {
                if (_isInit == false)
                {
                    _isInit = true;
                    Helper.InvokeOnUIPriority(() =>
                    {
                        _curWidth = _BrowerBase.Size.Width;
                        _curHeight = _BrowerBase.Size.Height;
                        _BrowerBase.Size = new System.Drawing.Size(_curWidth, _curHeight);   //解决白屏初始化问题 (分辨率与实时的不同 导至)
                        if (string.IsNullOrEmpty(_NavUrls) == false)
                        {
                            if (_useToken && CenterInfo.Instance.UserInfo.bLogined)
                            {
                                BussinessProxy.RequestWebTokenUrl(_NavUrls, _NavUrls, (uid, loginUrls, context) =>
                                {
                                    // The token reply is used only if its context still equals
                                    // _NavUrls, so a reply for a URL replaced by a later Navigate
                                    // is ignored.
                                    if ((context.ToString() == _NavUrls))
                                    {
                                        LogHelper.LogInfo($"nav: {loginUrls}");
                                        if (_BrowerBase != null)
                                        {
                                            _BrowerBase.Load(loginUrls);
                                        }
                                    }

                                });
                            }
                            else
                            {
                                DelCookie(_shortUrl);   //del old cookies
                                LogHelper.LogInfo($"nav: {_NavUrls}");
                                if (_BrowerBase != null)
                                {
                                    _BrowerBase.Load(_NavUrls);
                                }
                            }
                        }
                    }, DispatcherPriority.Background);
                }
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }           
        }

        /// <summary>
        /// Keeps the latest address for GetCurUrls and GetCurShortUrl, then notifies
        /// AddressChanged.
        /// </summary>
        private void BrowerBase_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            _address = e.Address;
            AddressChanged?.Invoke(_address);
            LogHelper.LogInfo("AddressChanged:" + GetCurUrls());
        }

        public string GetTiltle()
        {
            return _title;
        }
        public string GetOrgUrls()
        {
            return _NavUrls;
        }
        private void BrowerBase_TitleChanged(object sender, TitleChangedEventArgs e)
        {
            try
            {
                _title = e.Title;
                TitleChanged?.Invoke(_title);
            }
            catch { }
        }


        /// <summary>
        /// Before the browser exists, the object is queued by name, and a repeated name replaces
        /// the earlier entry; afterwards it is registered directly.
        /// </summary>
        public void RegisterJavascriptObject(string name, object jsCallBack)
        {
            if (_BrowerBase == null)
            {
                _jsCallDict[name] = jsCallBack;
            }
            else
            {
                _BrowerBase.JavascriptObjectRepository.Register(name, jsCallBack, BindingOptions.DefaultBinder);
            }
        }

        /// <summary>
        /// Replaces the request handler, and with it the render-process termination callback wired
        /// to _rh; the browser must already exist.
        /// </summary>
        public void SetRequestHandler(IRequestHandler req)
        {
            _BrowerBase.RequestHandler = req;
        }

        /// <summary>
        /// Creates the native browser only after CreateInit has set _bCreating, so repeat calls do
        /// nothing.
        /// </summary>
        public void CreateBrower()
        {
            if(_bCreating)
            {
                _BrowerBase.CreateBrowser();
                _bCreating = false;
            }
        }

        /// <summary>
        /// Entry point from OnLoaded; failures in either step are logged, not thrown.
        /// </summary>
        public void Create()
        {
            try
            {
                CreateInit();
                CreateBrower();
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Cursor changes reported by the display handler are applied through
        /// Helper.InvokeOnUIAsync, with no hover or visibility check.
        /// </summary>
        private void OnCursorChangeEvnet(int iCursorType)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    Mouse.OverrideCursor = TranslateCursor(iCursorType);
                });
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }
        /// <summary>
        /// Stops rendering, disposes the browser and clears its state so a later Create can build a
        /// new one; _rh and _dh are kept. Always returns true, even when a step throws.
        /// </summary>
        public bool Destroy()
        {
            try
            {
                _refreshTimer.Stop();
                LogHelper.LogInfo("Enter");
                Trace.WriteLine("WebViewCefSharpOsr Destroy");
                _BrowerBase?.Dispose();
                _BrowerBase = null;
                _communicatorId = "";
                _isInit = false;
                _NavUrls = "";
                _jsHySdkCallBack?.Clean();
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
            return true;
        }

        public void Refresh()
        {
            if (_BrowerBase != null)
            {
                _BrowerBase.Reload();
            }
        }

        /// <summary>
        /// Back and Forward do nothing before the browser exists or when the history doesn't allow
        /// the move.
        /// </summary>
        public void Back()
        {
            if (_BrowerBase != null && _BrowerBase.CanGoBack)
            {
                _BrowerBase.Back();
            }
        }

        public void Forward()
        {
            if (_BrowerBase != null && _BrowerBase.CanGoForward)
            {
                _BrowerBase.Forward();
            }
        }

        /// <summary>
        /// Stores the size first so it applies at creation if the browser doesn't exist yet;
        /// otherwise the browser is resized at once.
        /// </summary>
        public void SendResize(int width, int height)
        {
            try
            {
                LogHelper.LogInfo($"width:{width}, height:{height}");
                _curWidth = width;
                _curHeight = height;

                if (_BrowerBase == null)
                {
                    return;
                }
                _BrowerBase.Size = new System.Drawing.Size(_curWidth, _curHeight);
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Updates the held-modifier bits for Control, Shift and Alt before building the event, so
        /// a Control press already carries ControlDown.
        /// </summary>
        public void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey)
        {
            try
            {
                if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
                {
                    return;
                }

                switch (virtualKey)
                {
                    case CefSharpHelp.VK_LCONTROL:
                    case CefSharpHelp.VK_RCONTROL:
                        _modifiterKey |= (uint)CefEventFlags.ControlDown;
                        break;
                    case CefSharpHelp.VK_LSHIFT:
                    case CefSharpHelp.VK_RSHIFT:
                        _modifiterKey |= (uint)CefEventFlags.ShiftDown;
                        break;
                    case CefSharpHelp.VK_LMENU:
                    case CefSharpHelp.VK_RMENU:
                        _modifiterKey |= (uint)CefEventFlags.AltDown;
                        break;
                }
                KeyEvent keyEvent = new KeyEvent();

                keyEvent.IsSystemKey = systemKey;
                keyEvent.Type = KeyEventType.KeyDown;
                keyEvent.Modifiers = (CefEventFlags)_modifiterKey;
                keyEvent.WindowsKeyCode = virtualKey;
                // NativeKeyCode carries the WPF Key value converted back from the virtual key.
                keyEvent.NativeKeyCode = (int)KeyInterop.KeyFromVirtualKey(virtualKey);
                keyEvent.FocusOnEditableField = true;

                _BrowerBase.GetBrowser().GetHost().SendKeyEvent(keyEvent);
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Clears the released modifier's bit before sending, so a Shift release goes out without
        /// ShiftDown.
        /// </summary>
        public void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey)
        {
            try
            {
                if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
                {
                    return;
                }

                switch (virtualKey)
                {
                    case CefSharpHelp.VK_LCONTROL:
                    case CefSharpHelp.VK_RCONTROL:
                        _modifiterKey &= ~(uint)CefEventFlags.ControlDown;
                        break;
                    case CefSharpHelp.VK_LSHIFT:
                    case CefSharpHelp.VK_RSHIFT:
                        _modifiterKey &= ~(uint)CefEventFlags.ShiftDown;
                        break;
                    case CefSharpHelp.VK_LMENU:
                    case CefSharpHelp.VK_RMENU:
                        _modifiterKey &= ~(uint)CefEventFlags.AltDown;
                        break;
                }
                KeyEvent keyEvent = new KeyEvent();
                keyEvent.IsSystemKey = systemKey;
                keyEvent.Type = KeyEventType.KeyUp;
                keyEvent.WindowsKeyCode = virtualKey;
                keyEvent.Modifiers = (CefEventFlags)_modifiterKey;
                keyEvent.NativeKeyCode = (int)KeyInterop.KeyFromVirtualKey(virtualKey);
                keyEvent.FocusOnEditableField = true;

                _BrowerBase.GetBrowser().GetHost().SendKeyEvent(keyEvent);
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Translates a window-message style code into a CEF move or click. Button messages always
        /// carry their own button flag, and the modifiers combine the held keys with modifiterKey.
        /// Unknown messages are ignored.
        /// </summary>
        public void SendMouseEvent(uint message, int x, int y, uint flag, uint modifiterKey = 0)
        {
            try
            {
                if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
                {
                    return;
                }

                switch (message)
                {
                    case (uint)MouseEventMesssage.WM_MOUSEMOVE:
                        // The left-button flag is set only when GetMouseEventFlags reports the
                        // left button pressed.
                        var mea1 = new MouseEvent(x, y, (CefEventFlags)(_modifiterKey | modifiterKey | ((flag & 0x0001) != 0 ? (uint)CefEventFlags.LeftMouseButton : 0u)));
                        _BrowerBase.GetBrowser().GetHost().SendMouseMoveEvent(mea1, false);
                        break;
                    case (uint)MouseEventMesssage.WM_LBUTTONDOWN:
                        var mea2 = new MouseEvent(x, y, (CefEventFlags)(_modifiterKey | modifiterKey | (uint)CefEventFlags.LeftMouseButton));
                        _BrowerBase?.GetBrowser().GetHost().SendMouseClickEvent(mea2, MouseButtonType.Left, false, 1);
                        break;
                    case (uint)MouseEventMesssage.WM_LBUTTONUP:
                        var mea3 = new MouseEvent(x, y, (CefEventFlags)(_modifiterKey | modifiterKey | (uint)CefEventFlags.LeftMouseButton));
                        // The true argument marks a release; the click count is always 1.
                        _BrowerBase?.GetBrowser().GetHost().SendMouseClickEvent(mea3, MouseButtonType.Left, true, 1);
                        break;
                    case (uint)MouseEventMesssage.WM_RBUTTONDOWN:
                        var mea4 = new MouseEvent(x, y, (CefEventFlags)(_modifiterKey | modifiterKey | (uint)CefEventFlags.RightMouseButton));
                        _BrowerBase?.GetBrowser().GetHost().SendMouseClickEvent(mea4, MouseButtonType.Right, false, 1);
                        break;
                    case (uint)MouseEventMesssage.WM_RBUTTONUP:
                        var mea5 = new MouseEvent(x, y, (CefEventFlags)(_modifiterKey | modifiterKey | (uint)CefEventFlags.RightMouseButton));
                        _BrowerBase?.GetBrowser().GetHost().SendMouseClickEvent(mea5, MouseButtonType.Right, true, 1);
                        break;
                }
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Sends vertical scroll only: the horizontal delta is 0 and no modifiers are set.
        /// </summary>
        public void SendMouseWheelEvent(int x, int y, int delta, uint flag)
        {
            try
            {
                if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
                {
                    return;
                }

                MouseEvent mouseEvent = new MouseEvent(x, y, CefEventFlags.None);
                _BrowerBase.GetBrowser().GetHost().SendMouseWheelEvent(mouseEvent, 0, delta);
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        /// <summary>
        /// Like SendKeyPressEvent, but drops a backspace and turns a lone "\r" into "\r\n" before
        /// committing.
        /// </summary>
        public void SendPressEvent(string code, uint flags, bool systemKey)
        {
            try
            {
                if (_BrowerBase == null || _BrowerBase.IsBrowserInitialized == false)
                {
                    return;
                }
                if (code == "\b")
                {
                    return;
                }
                if (code == "\r")
                {
                    _BrowerBase.GetBrowser().GetHost().ImeCommitText("\r\n", new CefSharp.Structs.Range(-1, -1), 0);
                    return;
                }
                _BrowerBase.GetBrowser().GetHost().ImeCommitText(code, new CefSharp.Structs.Range(-1, -1), 0);
            }
            catch (System.Exception e)
            {
                LogHelper.LogError($"exception=>{e.ToString()}");
            }
        }

        #region IIMETextEditor
        /// <summary>
        /// The IME font settings are fixed: this family name and size 30, whatever the page's text
        /// uses.
        /// </summary>
        string IIMETextEditor.GetFontFamilyName()
        {
            return "微软雅黑";
        }

        int IIMETextEditor.GetFontSize()
        {
            return 30;
        }

        /// <summary>
        /// The editor origin is the control's top-left corner, so the caret point is relative to
        /// it.
        /// </summary>
        Point IIMETextEditor.GetTextEditorLeftTop()
        {
            return new Point(0, 0);
        }

        double IIMETextEditor.GetDpiScale()
        {
            return _dDpiScale;
        }

        Point IIMETextEditor.GetCaretLeftTop()
        {
            return MouseDownPoint;
        }
        #endregion

        /// <summary>
        /// Programmatic clicks: each takes focus and forwards directly, without the transparency
        /// check, mouse capture or _isDown changes that the WPF handlers apply.
        /// </summary>
        public void SendLeftButtonDown(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            SendMouseEvent((uint)MouseEventMesssage.WM_LBUTTONDOWN, (int)p.X, (int)p.Y, flag, modifiterKey);
        }

        public void SendLeftButtonUp(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            SendMouseEvent((uint)MouseEventMesssage.WM_LBUTTONUP, (int)p.X, (int)p.Y, flag, modifiterKey);
        }
        public void SendRightButtonDown(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            SendMouseEvent((uint)MouseEventMesssage.WM_RBUTTONDOWN, (int)p.X, (int)p.Y, flag, modifiterKey);
        }
        public void SendRightButtonUp(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            SendMouseEvent((uint)MouseEventMesssage.WM_RBUTTONUP, (int)p.X, (int)p.Y, flag, modifiterKey);
        }
    }
}
