/*
 * Hosts a remotely rendered surface inside WPF. It forwards this control's mouse, wheel, keyboard,
 * text and resize events as serialized messages tagged with its guid and internal id, and it draws
 * the frames that arrive through shared memory. In the older sharing mode, each received frame has
 * its alpha channel copied into a per-pixel mask and its BGRA bytes patched into a backing array
 * under _lockWriteMemory. A timer (30 ms by default) compares the last drawn frame index with the
 * newest one and invalidates the visual, and OnRender then turns the backing array into a
 * WriteableBitmap and draws it clipped to the frame. In the newer mode, an RpcMMFShareDraw reader
 * becomes the DataContext, OnRender draws nothing, and transparency queries go to that reader. The
 * transparency test drives hit testing and mouse-move filtering, so fully transparent pixels
 * report no hit on this control.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using Zenterix.AppletLiveProxy;
using VelreNex.Applet;
using Wup;
using Wup.Jce;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System.Windows.Media.Effects;
using System.Threading;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public partial class RpcControl : UserControl, IIMETextEditor
    {
        /// <summary>
        /// Message type ids that SendMessage places in RpcControlMsg.iMsgType. Each id pairs with
        /// the Jce struct its sender builds, e.g. 7 with ResizeEventArgs and 8 with
        /// RpcMouseEventArgs.
        /// </summary>
        private const int kMsgTypeResizeEvent = 7;
        private const int kMsgTypeMouseEvent = 8;
        private const int kMsgTypeMouseWheelEvent = 9;
        private const int kMsgTypeKeyDown = 10;
        private const int kMsgTypeKeyUp = 11;
        private const int kMsgTypeKeyPress = 12;
        private const int kMsgTypeOnLayoutChange = 13;

        /// <summary>
        /// Compared with _parent.GetLayoutType() in SetLayout; only this layout type retunes the
        /// refresh timer.
        /// </summary>
        private const int kLayoutTypeAllSource = 2;

        /// <summary>
        /// _guid and _lInternalId are copied into every outgoing message; they stay empty and 0
        /// until Init runs.
        /// </summary>
        private string _guid = "";
        private string _innerGuid = "";

        public string Guid
        {
            get
            {
                return _guid;
            }
        }

        public string InnerGuid
        {
            get
            {
                return _innerGuid;
            }
        }


        /// <summary>
        /// Set by CreateMMF and cleared to null by DestroyMMF and Destory. Each CreateMMF call
        /// creates one of the two readers below, chosen by args.bUseNewMmfShare.
        /// </summary>
        private string _mmfGuid = "";
        private RpcControlProxyMMF _mmfServer = null;
        private RpcMMFShareDraw _mmfNewServer = null;

        /// <summary>
        /// Each is assigned once: SetLayoutManger and SetInnerLayout ignore later calls while a
        /// value is set, and Destory clears both.
        /// </summary>
        private LayoutMangerControl _parent = null;
        private InnerLayoutControl _innerParent = null;
        /// <summary>
        /// Tracks whether the pointer is over the control; SetCursorChanged only changes the cursor
        /// while this is true.
        /// </summary>
        private bool _mouseEnten = false;
        /// <summary>
        /// Switches mouse handling. When true, the control captures the mouse on left press and
        /// keeps sending moves over transparent pixels while the button is down.
        /// </summary>
        private bool _isCefSharp = false;
        private int _curLayerLevel = 0;
        private long _lInternalId = 0;

        public long InternalId
        {
            get
            {
                return _lInternalId;
            }
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread every Interval milliseconds, and OnRefreshTimer
        /// marshals the invalidation to the UI thread. SetLayout may raise the interval.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer(30);
        /// <summary>
        /// Per-pixel alpha mask of the latest frame, one byte per pixel in row-major order.
        /// IsPointTransparent reads it in the older sharing mode.
        /// </summary>
        private ImageAlphaData _imageAlphaData = new ImageAlphaData();



        public int LayoutLevel
        {
            get{
                return _curLayerLevel;
            }
        }
    

        /// <summary>
        /// When true, OnHandlePaintBitUpdated logs its entry and exit with each paint index.
        /// </summary>
        private bool _bIsDebugOutputFile = false;

        /// <summary>
        /// _osrAlphaData is the array behind _imageAlphaData. _osrImageData holds the whole frame
        /// at 4 bytes per pixel and is patched in place by dirty rectangles. _frameBitmap is the
        /// WPF bitmap that GenerateImage builds from it for OnRender.
        /// </summary>
        private byte[] _osrAlphaData;
        private byte[] _osrImageData;
        private WriteableBitmap _frameBitmap;

        /// <summary>
        /// These three counters form the redraw pipeline. _curDrawIndex is the PaintIndex of the
        /// newest received frame, _curGenerateImgIndex is the frame last copied into _frameBitmap,
        /// and _lastDrawIndex is the frame last drawn. The timer invalidates while _lastDrawIndex
        /// differs from _curDrawIndex, and GenerateImage does nothing while _curGenerateImgIndex
        /// equals it.
        /// </summary>
        private long _lastDrawIndex = 0;
        private long _curGenerateImgIndex = 0;
        private long _curDrawIndex = 0;
        /// <summary>
        /// Dimensions of the frame held in _osrImageData. After a shrink the array is reused, so it
        /// can be longer than width*height*4.
        /// </summary>
        private int _osrImageWidth = 0;
        private int _osrImageHeight = 0;
        /// <summary>
        /// Guard that makes InitControl apply its subscriptions and render options only once.
        /// </summary>
        private bool _bIsInit = false;
        /// <summary>
        /// Mode flag set by CreateMMF. It decides which reader DestroyMMF stops, and whether
        /// OnRender and IsPointTransparent use the local buffers or _mmfNewServer.
        /// </summary>
        private bool _bUseNewMmfShare = false;


        /// <summary>
        /// Guards _osrImageData, _osrImageWidth, _osrImageHeight and _frameBitmap across the frame
        /// writer, GenerateImage and Destory.
        /// </summary>
        private readonly object _lockWriteMemory = new object();

        private readonly IMESupporter<RpcControl> _imeSupporter;
        /// <summary>
        /// Set by a left press and cleared by the release. In the non-CefSharp path, the next mouse
        /// move also clears it after replaying a button up/down pair.
        /// </summary>
        private bool _isDown = false;
        /// <summary>
        /// Last left-press position shifted 20 units down; GetCaretLeftTop returns it as the caret
        /// position for IME placement.
        /// </summary>
        private Point MouseDownPoint = new Point();

        /// <summary>
        /// Parameterless form. Init must be called later, or outgoing messages carry an empty guid
        /// and id 0.
        /// </summary>
        public RpcControl()
        {
            InitializeComponent();

            // Placeholder DataContext, kept until CreateMMF in the new sharing mode replaces it
            // with the reader.
            this.DataContext = RpcMMFNullVm.Instance;

            _imeSupporter = new IMESupporter<RpcControl>(this);

            InitControl();
        }

        public RpcControl(string guid, long internalId, int level, bool isCefSharp = false, string innerGuid = "")
        {
            InitializeComponent();

            this.DataContext = RpcMMFNullVm.Instance;

            InitControl();

            Init(guid, internalId, level, isCefSharp, innerGuid);

            _imeSupporter = new IMESupporter<RpcControl>(this);
        }

        /// <summary>
        /// Subscribes Loaded and Unloaded and sets pixel-accurate rendering on the control and on
        /// InnerImage. Stretch.None keeps the image at its natural size instead of scaling it to
        /// the control.
        /// </summary>
        private void InitControl()
        {
            if (_bIsInit == true)
            {
                return;
            }

            _bIsInit = true;

            Loaded += OnLoaded;
            Unloaded += OnUnLoaded;

            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
            RenderOptions.SetClearTypeHint(this, ClearTypeHint.Enabled);

            this.UseLayoutRounding = false;
            this.SnapsToDevicePixels = true;

            RenderOptions.SetBitmapScalingMode(InnerImage, BitmapScalingMode.HighQuality);
            RenderOptions.SetClearTypeHint(InnerImage, ClearTypeHint.Auto);

            InnerImage.UseLayoutRounding = false;
            InnerImage.SnapsToDevicePixels = true;

            InnerImage.Stretch = Stretch.None;
        }

        /// <summary>
        /// Only stores identifiers. It neither subscribes events nor starts readers, so it can run
        /// before or after loading.
        /// </summary>
        public void Init(string guid, long internalId, int level, bool isCefSharp = false, string innerGuid = "")
        {
            _guid = guid;
            _lInternalId = internalId;
            _curLayerLevel = level;
            _innerGuid = innerGuid;
            _isCefSharp = isCefSharp;
        }

        double _dDpiScale = 1;

        /// <summary>
        /// Keeps _dDpiScale current, which GetDpiScale hands to the IME support.
        /// </summary>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            _dDpiScale = DPIHelper.GetDpiFromVisual(this);
        }

        /// <summary>
        /// Stops the shared-memory reader first, then asks each parent to drop this control by its
        /// internal id.
        /// </summary>
        private void OnDestoryControl(object sender, int iDestoryCode)
        {
            DestroyMMF();

            if (_parent != null)
            {
                _parent.RemoveRpcControl(_lInternalId);
            }

            if (_innerParent != null)
            {
                _innerParent.RemoveRpcControl(_lInternalId);
            }
        }

        public void OnHandleCursorChanged(object sender, int cursor)
        {
            SetCursorChanged(cursor);
        }

        private void OnSetLayout(object sender, SetLayoutArgs e)
        {
            SetLayout(e);
        }

        /// <summary>
        /// A non-empty innerGuid marks a control hosted inside an InnerLayoutControl.
        /// </summary>
        public bool IsInnerCtrl()
        {
            return !string.IsNullOrEmpty(_innerGuid);
        }

        public void SetLayoutManger(LayoutMangerControl mgrCtrl)
        {
            if (_parent == null)
            {
                _parent = mgrCtrl;
            }
        }

        public void SetInnerLayout(InnerLayoutControl mgrCtrl)
        {
            if (_innerParent == null)
            {
                _innerParent = mgrCtrl;
            } 
        }

        /// <summary>
        /// Uses the layout Width*Height, which is NaN while Width or Height is unset. NaN compares
        /// false against every iResolution, so the last configured entry wins in that case. Any
        /// exception falls back to 30.
        /// </summary>
        public int GetCurFpsLimits()
        {
            try
            {
                double curResolution = Width * Height;

                return GetCurFpsLimitsResolution(curResolution);
            }
            catch
            {

            }
            return 30;
        }

        /// <summary>
        /// Walks the popup config in list order and returns the iOneFrameMs of the first entry
        /// whose iResolution exceeds curResolution, or of the last entry when none does. Example:
        /// entries (100000, 40) and (500000, 20) with a 400x300 control give 120000, which passes
        /// the first entry and returns 20. An empty list or an exception gives 30.
        /// </summary>
        public int GetCurFpsLimitsResolution(double curResolution)
        {
            try
            {
                var popLst = AppletService.Instance.appletConfig.vPopupConfig;

                if (popLst.Count == 0)
                {
                    return 30;
                }

                foreach (var item in popLst)
                {
                    if (curResolution < item.iResolution)
                    {
                        return item.iOneFrameMs;
                    }
                }

                return popLst[popLst.Count - 1].iOneFrameMs;
            }
            catch
            {

            }
            return 30;
        }

        /// <summary>
        /// Detaches from the parents, stops whichever readers exist and shrinks the control to 1x1.
        /// It drops the frame buffers under the lock, so a concurrent GenerateImage finds either
        /// the old buffers or nulls. GC.Collect then reclaims the large arrays at once.
        /// </summary>
        public void Destory()
        {
            if(_parent != null)
            {
                _parent = null;
            }

            if (_innerParent != null)
            {
                _innerParent = null;
            }

            if (_mmfNewServer != null)
            {
                _mmfNewServer.Stop();
            }

            if (_mmfServer != null)
            {
                _mmfServer.Stop();

                _mmfServer.OnReceived -= OnHandlePaintBitUpdated;
            }

            _mmfGuid = null;

            Width = 1;
            Height = 1;

            lock (_lockWriteMemory)
            {
                _osrImageWidth = 1;
                _osrImageHeight = 1;

                _osrAlphaData = null;
                _osrImageData = null;

                _frameBitmap = null;
            }

            GC.Collect();
        }

        /// <summary>
        /// Sends the new size truncated to whole units; errors are only logged.
        /// </summary>
        public void OnLayoutChange(Size size)
        {
            try
            {
                OnLayoutChangeArgs args = new OnLayoutChangeArgs();
                args.iWidth = (int)size.Width;
                args.iHeight = (int)size.Height;

                SendMessage(kMsgTypeOnLayoutChange, args);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnKeyDown_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// The input handlers attached here are detached in OnUnLoaded, so input is forwarded only
        /// while the control is loaded. Focusable lets the Focus() call on left press route key
        /// events here.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {          
            Focusable = true;

            SizeChanged += OnSizeChange_RpcControl;

            // 键盘消息;
            PreviewKeyDown += OnKeyDown_RpcControl;
            PreviewKeyUp += OnKeyUp_RpcControl;

            // 鼠标消息;
            MouseWheel += OnMouseWheel_RpcControl;
            MouseMove += OnMouseMove_RpcControl;
            MouseLeave += OnMouseLeave_RpcControl;
            MouseLeftButtonDown += OnMouseLButtonDown_RpcControl;
            MouseLeftButtonUp += OnMouseLButtonUp_RpcControl;
            MouseRightButtonDown += OnMouseRButtonDown_RpcControl;
            MouseRightButtonUp += OnMouseRButtonUp_RpcControl;
            // PreviewTextInput delivers composed characters, including IME results, apart from the
            // raw key events above. The remote side therefore receives both KeyDown/KeyUp and
            // KeyPress messages.
            PreviewTextInput += OnTextInput;

            this.MouseLeave += RpcControl_MouseLeave;

            this.MouseEnter += RpcControl_MouseEnter;

            // Reads the DPI now, because OnDpiChanged only fires on later changes.
            _dDpiScale = DPIHelper.GetDpiFromVisual(this);

            // The timer starts at its current Interval, which is 30 ms unless SetLayout already
            // changed it.
            _timer.Elapsed += OnRefreshTimer;
            _timer.Start();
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
        /// Reverses the input subscriptions of OnLoaded and stops the timer, so no invalidations
        /// are posted while detached. Width and Height stay 1x1 until the next SetLayout.
        /// </summary>
        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            SizeChanged -= OnSizeChange_RpcControl;

            // 键盘消息;
            PreviewKeyDown -= OnKeyDown_RpcControl;
            PreviewKeyUp -= OnKeyUp_RpcControl;

            // 鼠标消息;
            MouseWheel -= OnMouseWheel_RpcControl;
            MouseMove -= OnMouseMove_RpcControl;
            MouseLeave -= OnMouseLeave_RpcControl;
            MouseLeftButtonDown -= OnMouseLButtonDown_RpcControl;
            MouseLeftButtonUp -= OnMouseLButtonUp_RpcControl;
            MouseRightButtonDown -= OnMouseRButtonDown_RpcControl;
            MouseRightButtonUp -= OnMouseRButtonUp_RpcControl;
            PreviewTextInput -= OnTextInput;

            _timer.Stop();
            _timer.Elapsed -= OnRefreshTimer;

            Width = 1;
            Height = 1;
        }

        /// <summary>
        /// Runs on the UI thread. layoutParam x, y, width and height are fractions of the parent's
        /// actual size. Example: a 1000x800 parent with x 0.1, y 0.25, width 0.5 and height 0.5
        /// gives margin (100, 200) and size 500x400. A control without a LayoutMangerControl parent
        /// returns unchanged.
        /// </summary>
        internal void SetLayout(SetLayoutArgs layoutParam)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if(_parent == null)
                    {
                        return;
                    }

                    int left = (int)(_parent.ActualWidth * layoutParam.x);
                    int top = (int)(_parent.ActualHeight * layoutParam.y);

                    int width = (int)(_parent.ActualWidth * layoutParam.width);
                    int height = (int)(_parent.ActualHeight * layoutParam.height);

                    // Top and left alignment make the margin an absolute offset from the parent's
                    // top-left corner.
                    SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);
                    SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);

                    Margin = new Thickness(left, top, 0, 0);
                    this.Width = width;
                    this.Height = height;

                    this.Opacity = layoutParam.alpha;

                    SetVisable(layoutParam.visible);

                    // The resize is sent even when the control is hidden. Setting Width and Height
                    // can also raise SizeChanged, which sends its own resize through
                    // OnSizeChange_RpcControl.
                    ResizeEventArgs e = new ResizeEventArgs();
                    e.iWidth = (int)(this.Width);
                    e.iHeight = (int)(this.Height);

                    SendMessage(kMsgTypeResizeEvent, e);

                    if (layoutParam.visible == true)
                    {
                        if(_parent != null)
                        {
                            if (_parent.GetLayoutType() == kLayoutTypeAllSource)
                            {
                                // The returned value is a frame time in milliseconds and becomes
                                // the timer interval. Math.Max keeps it at 30 ms or more, so it
                                // can slow the refresh but not push it below 30 ms.
                                int iFps = GetCurFpsLimits();
                                iFps = Math.Max(iFps, 30);

                                if (_timer.Interval != iFps)
                                {
                                    _timer.Interval = iFps;
                                }
                            }                  
                        }                      
                    }

                    LogHelper.LogInfo(string.Format("SetLayout left={0}, top={1}, width={2}, height={3}, fps={4}",
                        left,
                        top,
                        this.Width,
                        this.Height,
                        _timer.Interval));
                }
                catch (Exception e)
                {
                    LogHelper.LogInfo(string.Format("SetLayout: exception={0}",
                        e));
                }
            });
        }

        /// <summary>
        /// Marshals the cursor change to the UI thread, where Mouse and the control's Visibility
        /// belong.
        /// </summary>
        internal void CursorChanged(CursorChangedArgs param)
        {
            Helper.InvokeOnUIAsync(() => {
                try
                {
                    SetCursorChanged(param.iCursorType);
                }
                catch (Exception e)
                {
                    LogHelper.LogInfo(string.Format("CursorChanged: exception={0}",
                        e));
                }
            });
        }

        

        /// <summary>
        /// Clears the application-wide cursor override that SetCursorChanged set, so the cursor
        /// returns to normal outside the control.
        /// </summary>
        private void OnMouseLeave_RpcControl(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Bitmask of the buttons held at event time; left plus right gives MK_LBUTTON |
        /// MK_RBUTTON.
        /// </summary>
        private uint GetMouseEventFlags(MouseEventArgs e)
        {
            uint flags = 0;
            if (e.LeftButton == MouseButtonState.Pressed)
                flags |= (uint)RpcEventFlags.MK_LBUTTON;
            if (e.MiddleButton == MouseButtonState.Pressed)
                flags |= (uint)RpcEventFlags.MK_MBUTTON;
            if (e.RightButton == MouseButtonState.Pressed)
                flags |= (uint)RpcEventFlags.MK_RBUTTON;
            return flags;
        }

        /// <summary>
        /// Only the auto-repeat flag is reported; modifier state is not included.
        /// </summary>
        private uint GetKeyEventFlags(KeyEventArgs e)
        {
            uint flags = 0;
            if (e.IsRepeat)
                flags |= (uint)RpcEventFlags.KF_REPEAT;

            return flags;
        }

        /// <summary>
        /// Empty text is skipped, so every KeyPress message carries at least one character.
        /// </summary>
        private void OnTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (e.Text.Length != 0)
                {
                    KeyPressEventArgs onKeyPress = new KeyPressEventArgs();
                    onKeyPress.sCode = e.Text;
                    onKeyPress.iFlags = 0;
                    onKeyPress.bSystemKey = false;

                    SendMessage(kMsgTypeKeyPress, onKeyPress);
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnTextInput exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Reports the new rendered size, then moves the IME composition window to follow the
        /// control.
        /// </summary>
        private void OnSizeChange_RpcControl(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ResizeEventArgs args = new ResizeEventArgs();
                args.iWidth = (int)e.NewSize.Width;
                args.iHeight = (int)e.NewSize.Height;

                SendMessage(kMsgTypeResizeEvent, args);

                _imeSupporter.SetCompositionWindow();
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnSizeChange_RpcControlOnSizeChange_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        private void OnKeyDown_RpcControl(object sender, KeyEventArgs e)
        {
            try
            {
                RpcKeyEventArgs onKeyPress = new RpcKeyEventArgs();
                // KeyInterop converts the WPF Key to a Win32 virtual-key code for the remote side.
                onKeyPress.iVirtualKey = KeyInterop.VirtualKeyFromKey(e.Key);
                onKeyPress.iFlags = GetKeyEventFlags(e);
                onKeyPress.bSystemKey = false;

                SendMessage(kMsgTypeKeyDown, onKeyPress);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnKeyDown_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        private void OnKeyUp_RpcControl(object sender, KeyEventArgs e)
        {
            try
            {
                RpcKeyEventArgs onKeyPress = new RpcKeyEventArgs();
                onKeyPress.iVirtualKey = KeyInterop.VirtualKeyFromKey(e.Key);
                onKeyPress.iFlags = GetKeyEventFlags(e);
                onKeyPress.bSystemKey = false;

                SendMessage(kMsgTypeKeyUp, onKeyPress);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnKeyUp_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Returning null for a transparent pixel makes WPF treat the point as outside this
        /// control, so input reaches the elements behind it. An exception falls through to a hit.
        /// </summary>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            Point p = hitTestParameters.HitPoint;

            try
            {
                if (IsPointTransparent(p) == true)
                {
                    return null;
                }
                IsHitTestVisible = true;
            }
            catch (Exception exception)
            {
                Trace.WriteLine("[Jdx] HitTestCore exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }

            return new PointHitTestResult(this, p);
        }

        /// <summary>
        /// In CefSharp mode a transparent point is dropped only while no left press is active, so
        /// drags keep reporting over transparent areas. In the other mode every transparent point
        /// is dropped.
        /// </summary>
        private void OnMouseMove_RpcControl(object sender, MouseEventArgs e)
        {
            try
            {
                Point p = e.GetPosition((UIElement)sender);
                if (_isCefSharp)
                {
                    if (IsPointTransparent(p) == true)
                    {
                        if (!_isDown)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    if (IsPointTransparent(p) == true)
                    {
                        return;
                    }
                }
                // In non-CefSharp mode, the first move after a left press sends LBUTTONUP and then
                // LBUTTONDOWN at the current position and clears _isDown, so this pair is replayed
                // once per press.
                if (!_isCefSharp)
                {
                    if (_isDown == true)
                    {
                        _isDown = false;

                        RpcMouseEventArgs mouseLeft = new RpcMouseEventArgs();
                        mouseLeft.iMessage = (uint)RpcMouseEventCode.WM_LBUTTONUP;
                        mouseLeft.X = (int)e.GetPosition(this).X;
                        mouseLeft.Y = (int)e.GetPosition(this).Y;
                        mouseLeft.iFlags = GetMouseEventFlags(e);
                        SendMessage(kMsgTypeMouseEvent, mouseLeft);

                        RpcMouseEventArgs OnMouseClick = new RpcMouseEventArgs();
                        OnMouseClick.iMessage = (uint)RpcMouseEventCode.WM_LBUTTONDOWN;
                        OnMouseClick.X = (int)e.GetPosition(this).X;
                        OnMouseClick.Y = (int)e.GetPosition(this).Y;
                        OnMouseClick.iFlags = GetMouseEventFlags(e);
                        SendMessage(kMsgTypeMouseEvent, OnMouseClick);
                        
                    }
                }
                IsHitTestVisible = true;
                RpcMouseEventArgs onMouseMove = new RpcMouseEventArgs();
                onMouseMove.iMessage = (uint)RpcMouseEventCode.WM_MOUSEMOVE;
                // Negative coordinates can occur while the pointer is captured beyond the left or
                // top edge; they are clamped to 0.
                onMouseMove.X = (int)Math.Max(e.GetPosition(this).X, 0);
                onMouseMove.Y = (int)Math.Max(e.GetPosition(this).Y, 0);
                onMouseMove.iFlags = GetMouseEventFlags(e);
                SendMessage(kMsgTypeMouseEvent, onMouseMove);

            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnMouseMove_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Captures the mouse in CefSharp mode, so moves and the release still arrive outside the
        /// control. Focus makes later key events come here.
        /// </summary>
        private void OnMouseLButtonDown_RpcControl(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isCefSharp)
                {
                    CaptureMouse();
                }

                _isDown = true;
                MouseDownPoint = e.GetPosition(this);
                MouseDownPoint.Y = MouseDownPoint.Y + 20;   // 修改窗口定位位置，贴着光标

                Focus();

                RpcMouseEventArgs onMouseClick = new RpcMouseEventArgs();
                onMouseClick.iMessage = (uint)RpcMouseEventCode.WM_LBUTTONDOWN;
                onMouseClick.X = (int)e.GetPosition(this).X;
                onMouseClick.Y = (int)e.GetPosition(this).Y;
                onMouseClick.iFlags = GetMouseEventFlags(e);

                SendMessage(kMsgTypeMouseEvent, onMouseClick);

                // Marking the event handled stops the press from bubbling to parent elements.
                e.Handled = true;

                _imeSupporter.SetCompositionWindow();
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnMouseLButtonDown_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Releases the capture taken on press and clears the cursor override and _isDown. It then
        /// sends the release with coordinates clamped to 0.
        /// </summary>
        private void OnMouseLButtonUp_RpcControl(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isCefSharp)
                {
                    ReleaseMouseCapture();
                }

                Mouse.OverrideCursor = null;
                _isDown = false;
                RpcMouseEventArgs onMouseClick = new RpcMouseEventArgs();
                onMouseClick.iMessage = (uint)RpcMouseEventCode.WM_LBUTTONUP;
                onMouseClick.X = (int)Math.Max(e.GetPosition(this).X, 0);
                onMouseClick.Y = (int)Math.Max(e.GetPosition(this).Y, 0);
                onMouseClick.iFlags = GetMouseEventFlags(e);

                SendMessage(kMsgTypeMouseEvent, onMouseClick);

                e.Handled = true;
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnMouseLButtonUp_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Right-button events are forwarded without capture, transparency filtering or setting
        /// Handled.
        /// </summary>
        private void OnMouseRButtonDown_RpcControl(object sender, MouseButtonEventArgs e)
        {
            try
            {

                RpcMouseEventArgs onMouseClick = new RpcMouseEventArgs();
                onMouseClick.iMessage = (uint)RpcMouseEventCode.WM_RBUTTONDOWN;
                onMouseClick.X = (int)e.GetPosition(this).X;
                onMouseClick.Y = (int)e.GetPosition(this).Y;
                onMouseClick.iFlags = GetMouseEventFlags(e);

                SendMessage(kMsgTypeMouseEvent, onMouseClick);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnMouseRButtonDown_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        private void OnMouseRButtonUp_RpcControl(object sender, MouseButtonEventArgs e)
        {
            try
            {
                RpcMouseEventArgs onMouseClick = new RpcMouseEventArgs();
                onMouseClick.iMessage = (uint)RpcMouseEventCode.WM_RBUTTONUP;
                onMouseClick.X = (int)e.GetPosition(this).X;
                onMouseClick.Y = (int)e.GetPosition(this).Y;
                onMouseClick.iFlags = GetMouseEventFlags(e);

                SendMessage(kMsgTypeMouseEvent, onMouseClick);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnMouseRButtonUp_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Delta is passed on as WPF reports it, 120 per notch on a standard wheel.
        /// </summary>
        private void OnMouseWheel_RpcControl(object sender, MouseWheelEventArgs e)
        {
            try
            {
                RpcMouseWheelEventArgs onMouseWheel = new RpcMouseWheelEventArgs();
                onMouseWheel.X = (int)e.GetPosition(this).X;
                onMouseWheel.Y = (int)e.GetPosition(this).Y;
                onMouseWheel.iDelta = e.Delta;
                onMouseWheel.iFlags = GetMouseEventFlags(e);

                SendMessage(kMsgTypeMouseWheelEvent, onMouseWheel);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("OnMouseWheel_RpcControl exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Writes Visibility only when it differs. Hiding uses Collapsed, which also removes the
        /// control from layout.
        /// </summary>
        public void SetVisable(bool visable)
        {

            if (visable == true && Visibility != Visibility.Visible)
            {
                Visibility = Visibility.Visible;
            }

            if (visable == false && Visibility != Visibility.Collapsed)
            {
                Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Applies the remote cursor only while the pointer is over a visible control, because
        /// Mouse.OverrideCursor affects the whole application.
        /// </summary>
        public void SetCursorChanged(int cursor)
        {
            if (_mouseEnten == true)
            {
                if (Visibility == Visibility.Visible)
                {
                    Mouse.OverrideCursor = TranslateCursor(cursor);
                }
            }
        }

        /// <summary>
        /// Maps the remote cursor code to a WPF cursor. Unknown codes become the arrow, and 18
        /// shares the NW-SE resize cursor with 17.
        /// </summary>
        private Cursor TranslateCursor(int wkeCursor)
        {
            Cursor cursor = null;
            switch (wkeCursor)
            {
                case 0: // kCursorTypePointer:
                    cursor = Cursors.Arrow;
                    break;

                case 1: // kCursorTypeCross:
                    cursor = Cursors.Cross;
                    break;

                case 2: // kCursorTypeHand:
                    cursor = Cursors.Hand;
                    break;

                case 3: // kCursorTypeIBeam:
                    cursor = Cursors.IBeam;
                    break;

                case 4: // kCursorTypeWait:
                    cursor = Cursors.Wait;
                    break;

                case 5: // kCursorTypeHelp:
                    cursor = Cursors.Help;
                    break;

                case 14: // kCursorTypeNorthSouthResize:
                    cursor = Cursors.SizeNS;
                    break;

                case 15: // kCursorTypeEastWestResize:
                    cursor = Cursors.SizeWE;
                    break;

                case 16: // kCursorTypeNorthEastSouthWestResize:
                    cursor = Cursors.SizeNESW;
                    break;

                case 17: // kCursorTypeNorthWestSouthEastResize:
                    cursor = Cursors.SizeNWSE;
                    break;

                case 18:
                    cursor = Cursors.SizeNWSE;
                    break;

                case 38: // kCursorTypeNotAllowed:
                    cursor = Cursors.No;
                    break;
                default:
                    cursor = Cursors.Arrow;
                    break;
            }

            return cursor;
        }

        /// <summary>
        /// Receives each frame raised by RpcControlProxyMMF. Buffer holds 4 bytes per pixel with
        /// alpha at byte 3. For a partial update, it holds only the dirty rectangle, packed row
        /// after row.
        /// </summary>
        private void OnHandlePaintBitUpdated(object sender, PaintBitUpdatedArgs paintBitUpdatedEventArgs)
        {
            if (_bIsDebugOutputFile == true)
            {
                LogHelper.LogInfo(string.Format("Enter PaintIndex:{0}", paintBitUpdatedEventArgs.PaintIndex));
            }

            try
            {
                const int kBytesPerPixel = 4;
                // The mask is reallocated when the pixel count changes, e.g. from 800x600 to
                // 640x480. A resize with the same count, such as 600x800, keeps the old array.
                if ((_osrAlphaData == null) || (paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height != _osrAlphaData.Length))
                {
                    int alphaDataSize = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    _osrAlphaData = new byte[alphaDataSize];
                }

                // Full-frame update: the alpha of pixel i sits at Buffer[i*4+3].
                if (paintBitUpdatedEventArgs.DirtyW == paintBitUpdatedEventArgs.Width && paintBitUpdatedEventArgs.DirtyH == paintBitUpdatedEventArgs.Height)
                {
                    int len = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    for (int i = 0; i < len; ++i)
                    {
                        _osrAlphaData[i] = paintBitUpdatedEventArgs.Buffer[i * kBytesPerPixel + 3];
                    }
                }
                else
                {
                    // Partial update: index is the dirty rectangle's top-left pixel in the full
                    // frame, and aIdx walks the packed buffer. Example: width 100 and a 2x2 dirty
                    // rectangle at (10,5) give index 510, so mask offsets 510, 511, 610 and 611
                    // are filled from buffer bytes 3, 7, 11 and 15.
                    int index = (paintBitUpdatedEventArgs.DirtyY * paintBitUpdatedEventArgs.Width + paintBitUpdatedEventArgs.DirtyX);
                    int aIdx = 3;
                    for (int h = 0; h < paintBitUpdatedEventArgs.DirtyH; ++h)
                    {
                        for (int w = 0; w < paintBitUpdatedEventArgs.DirtyW; ++w)
                        {
                            int offset = index + (paintBitUpdatedEventArgs.Width * h + w);
                            _osrAlphaData[offset] = paintBitUpdatedEventArgs.Buffer[aIdx];
                            aIdx += kBytesPerPixel;
                        }
                    }
                }

                // Publishing the new index makes the refresh timer invalidate and makes
                // GenerateImage rebuild the bitmap.
                _curDrawIndex = paintBitUpdatedEventArgs.PaintIndex;

                _imageAlphaData.Width = paintBitUpdatedEventArgs.Width;
                _imageAlphaData.Height = paintBitUpdatedEventArgs.Height;
                _imageAlphaData.PointAlphaData = _osrAlphaData;

                OnPaintBitToGlobalMemory(paintBitUpdatedEventArgs);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("[Jdx] PaintUpdate exception : " + exception.Message);
                LogHelper.LogError("PaintUpdate exception: " + exception.Message);
            }

            if (_bIsDebugOutputFile == true)
            {
                LogHelper.LogInfo(string.Format("Leave PaintIndex:{0}", paintBitUpdatedEventArgs.PaintIndex));
            }
        }

        /// <summary>
        /// Copies the frame's pixels into _osrImageData under the lock. The array is replaced when
        /// it is too small. When it is big enough but the dimensions changed, it is zeroed, so
        /// pixels of the previous layout do not stay outside the new dirty rectangles.
        /// </summary>
        private void OnPaintBitToGlobalMemory(PaintBitUpdatedArgs task)
        {
            try
            {
                lock (_lockWriteMemory)
                {
                    int size = task.Width * task.Height * 4;
                    if (_osrImageData == null || _osrImageData.Length < size)
                    {
                        _osrImageData = new byte[size];
                    }

                    else if (task.Width != _osrImageWidth || task.Height != _osrImageHeight)
                    {
                        Array.Clear(_osrImageData, 0, _osrImageData.Length);
                    }

                    _osrImageWidth = task.Width;
                    _osrImageHeight = task.Height;

                    // Full frame: the whole buffer is written from offset 0.
                    if (task.DirtyW == task.Width && task.DirtyH == task.Height)
                    {
                        var ms = new MemoryStream(_osrImageData);
                        ms.Write(task.Buffer, 0, task.Buffer.Length);
                        ms.Flush();
                        ms.Close();
                    }
                    else
                    {
                        // A MemoryStream over the existing array writes into it in place. It
                        // cannot grow, so every write must fit within the array.
                        System.IO.Stream s = new MemoryStream(_osrImageData);

                        Int32Rect rect = new Int32Rect(task.DirtyX, task.DirtyY, task.DirtyW, task.DirtyH);

                        // write pixel presentation
                        for (int height = 0; height < rect.Height; height++)
                        {
                            // Each row starts at byte (X + (row + Y) * Width) * 4. Example: width
                            // 100 and a dirty rectangle at (10,5) put row 0 at (10 + 500) * 4 =
                            // 2040. Source row h starts at h * rect.Width * 4.
                            int position = rect.X * 4 + (height + rect.Y) * task.Width * 4;

                            s.Seek(position, SeekOrigin.Begin);

                            s.Write(task.Buffer, height * rect.Width * 4, rect.Width * 4);
                        }

                        s.Flush();

                        s.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine("[Jdx] PaintUpdate exception : " + exception.Message);
                LogHelper.LogError("PaintUpdate exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Copies _osrImageData into _frameBitmap and records the copied frame index. It returns
        /// true when the bitmap is current. It returns false when there is no frame data, when the
        /// lock wait times out or when an exception occurs; _curGenerateImgIndex then stays
        /// unchanged, so the next invalidation retries.
        /// </summary>
        private bool GenerateImage(bool bIsThread = true)
        {
            // An unchanged frame index means _frameBitmap already holds this frame, so OnRender
            // draws it as it is.
            if (_curGenerateImgIndex == _curDrawIndex)
            {
                return true;
            }

            lock (_lockWriteMemory)
            {
                try
                {
                    if (_osrImageData != null && _osrImageWidth > 0 && _osrImageHeight > 0)
                    {
                        // A new bitmap is made when bIsThread asks for one, when none exists or
                        // when the frame outgrew it. A frame that fits is written into the
                        // top-left area of the existing bitmap instead.
                        if (bIsThread == true || _frameBitmap == null || _frameBitmap.Width < _osrImageWidth || _frameBitmap.Height < _osrImageHeight)
                        {
                            if (_frameBitmap != null)
                            {
                                _frameBitmap = null;
                                GC.Collect();
                            }

                            _frameBitmap = new WriteableBitmap(_osrImageWidth, _osrImageHeight, 96.0, 96.0, PixelFormats.Pbgra32, null);
                            // Stride is bytes per row. Pbgra32 has 32 bits per pixel, so a
                            // 640-pixel row is 2560 bytes.
                            int stride = _osrImageWidth * _frameBitmap.Format.BitsPerPixel / 8;
                            Int32Rect r = new Int32Rect(0, 0, _osrImageWidth, _osrImageHeight);
                            _frameBitmap.WritePixels(r, _osrImageData, stride, 0);

                            // A frozen bitmap can be read from threads other than the one that
                            // created it, but it can no longer be written.
                            if (bIsThread == true)
                            {
                                _frameBitmap.Freeze();
                            }
                        }
                        else
                        {
                            int stride = _osrImageWidth * _frameBitmap.Format.BitsPerPixel / 8;
                            Int32Rect r = new Int32Rect(0, 0, _osrImageWidth, _osrImageHeight);

                            // Waits up to 10 ms for the back buffer; on timeout this render pass
                            // skips the frame.
                            var timeSpan = TimeSpan.FromMilliseconds(10);
                            if (_frameBitmap.TryLock(timeSpan) == false)
                            {
                                return false;
                            }
                            _frameBitmap.WritePixels(r, _osrImageData, stride, 0);
                            _frameBitmap.AddDirtyRect(r);
                            _frameBitmap.Unlock();
                        }

                        _curGenerateImgIndex = _curDrawIndex;
                        return true;
                    }

                    return false;
                }
                catch (Exception exception)
                {
                    LogHelper.LogError("GenerateImage : " + exception.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether a point in control coordinates lies on a fully transparent pixel. The
        /// new sharing mode asks _mmfNewServer after a bounds check against Width and Height; the
        /// older mode reads _imageAlphaData. Any exception counts as transparent.
        /// </summary>
        private bool IsPointTransparent(Point p)
        {
            try
            {
                if(_bUseNewMmfShare == true)
                {
                    if (p.X < 0 || p.Y < 0 || p.X >= Width || p.Y >= Height)
                    {
                        return true;
                    }

                    if(_mmfNewServer.IsTransparency(p) == true)
                    {
                        return true;
                    }

                    return false; 
                }
                // Stays true for negative coordinates and when the mask has no size yet.
                bool isTransparent = true;

                if (p.X >= 0 && p.Y >= 0
                    && _imageAlphaData.PointAlphaData.Length > 0 && _imageAlphaData.Width > 0 && _imageAlphaData.Height > 0)
                {
                    // e.GetPosition(this)的Point.x或者y可能会等于控件的实际宽高属性，导致index越界
                    p.X = p.X >= _imageAlphaData.Width ? _imageAlphaData.Width - 1 : p.X;
                    // Example: in a mask 200 pixels wide, an X of 200 becomes 199.
                    p.Y = p.Y >= _imageAlphaData.Height ? _imageAlphaData.Height - 1 : p.Y;

                    // Row-major index: point (199, 10) in a 200-wide mask reads byte 10*200+199 =
                    // 2199. Only alpha 0 counts as transparent.
                    int idx = (int)p.Y * _imageAlphaData.Width + (int)p.X;
                    if (idx < _imageAlphaData.PointAlphaData.Length
                        && _imageAlphaData.PointAlphaData[idx] != 0)
                    {
                        isTransparent = false;
                    }
                }
                return isTransparent;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("Calculate transparent exception : {0}", ex));
                return true;
            }
        }

        /// <summary>
        /// Runs on a timer thread and only compares counters; the drawing happens later in OnRender
        /// on the UI thread. Exceptions are swallowed so the timer keeps firing.
        /// </summary>
        private void OnRefreshTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (_lastDrawIndex != _curDrawIndex)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this.InvalidateVisual();
                    });
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Nothing is drawn when GenerateImage fails or the bitmap is empty, so the control stays
        /// blank for that pass.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if(_bUseNewMmfShare == true)
                {
                    return;
                }

                if (GenerateImage(false) == false || _frameBitmap == null || _frameBitmap.Width == 0 || _frameBitmap.Height == 0)
                {
                    return;
                }

                base.OnRender(dc);

                // Recording the drawn frame stops the timer from invalidating again until a newer
                // frame arrives.
                _lastDrawIndex = _curGenerateImgIndex;
                // The clip is the smallest of the control's actual size, the frame size and the
                // bitmap size, so a reused larger bitmap shows only the current frame. Example: an
                // 800x600 bitmap holding a 640x480 frame in a 700x700 control is clipped to
                // 640x480.
                var rg = new RectangleGeometry(new Rect(0, 0, Math.Min(ActualWidth, Math.Min(_osrImageWidth, _frameBitmap.Width)), Math.Min(ActualHeight, Math.Min(_osrImageHeight, _frameBitmap.Height))));
                dc.PushClip(rg);
                dc.DrawImage(_frameBitmap, new Rect(0, 0, _frameBitmap.Width, _frameBitmap.Height));
                dc.Pop();
            }
            catch (Exception exception)
            {
                LogHelper.LogError(string.Format(" PaintIndex{0} Exception: {1}", _lastDrawIndex, exception.ToString()));
            }
        }

        /// <summary>
        /// Wraps a Jce struct in an RpcControlMsg tagged with this control's guid and internal id,
        /// then hands it to AppletService. Failures are logged and not rethrown, so no exception
        /// reaches the input handlers.
        /// </summary>
        public void SendMessage(int rpcMsgType, JceStruct jce)
        {
            try
            {
                var rpcCtrlMsg = new RpcControlMsg();
                rpcCtrlMsg.sGuid = _guid;
                // Interlocked.Read gives an atomic 64-bit read of the id.
                rpcCtrlMsg.lInternalId = Interlocked.Read(ref _lInternalId);
                rpcCtrlMsg.iMsgType = rpcMsgType;
                rpcCtrlMsg.vData = WupHelper.RespToBytes(jce).ToList<byte>();

                AppletService.Instance.ToSendClient(rpcCtrlMsg, VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg, false);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("SendMessage exception : " + exception.Message);
                LogHelper.LogError("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Starts receiving frames for args.sMmfGuid in the mode that args.bUseNewMmfShare selects.
        /// </summary>
        public void CreateMMF(CreateMMFArgs args)
        {
            // Any previous shared-memory reader is stopped first. DestroyMMF runs before the new
            // mode is stored, so it stops the reader of the mode that created it.
            DestroyMMF();
            _mmfGuid = args.sMmfGuid;
            _bUseNewMmfShare = args.bUseNewMmfShare;
            if (args.bUseNewMmfShare == true)
            {
                // The new reader is given this control, and the UI thread makes it the
                // DataContext; OnRender then draws nothing itself.
                _mmfNewServer = new RpcMMFShareDraw(_mmfGuid + "_WVOffScreenData", 26000000, this);

                Helper.InvokeOnUIAsync(() =>
                {
                    this.DataContext = _mmfNewServer; 
                });

                _mmfNewServer.Start();
                LogHelper.LogInfo("CreateMMF : bUseNewMmfShare : true");
            }
            else
            {
                // The older reader raises OnReceived for each frame, feeding
                // OnHandlePaintBitUpdated.
                _mmfServer = new RpcControlProxyMMF(_mmfGuid, 26000000);
                _mmfServer.OnReceived += OnHandlePaintBitUpdated;
                _mmfServer.Start();
                LogHelper.LogInfo("CreateMMF : bUseNewMmfShare : false");
            } 
        }

        /// <summary>
        /// Uses the current _bUseNewMmfShare to pick the reader to stop. In the new mode, it also
        /// clears the DataContext on the UI thread. args is not read.
        /// </summary>
        public void DestroyMMF(DestoryMMFArgs args = null)
        {
            if (_bUseNewMmfShare == true)
            {
                if (_mmfNewServer != null)
                {
                    _mmfNewServer.Stop();
                }

                _mmfGuid = null;

                Helper.InvokeOnUIAsync(() =>
                {
                    this.DataContext = null;
                });
            }
            else
            {
                if (_mmfServer != null)
                {
                    _mmfServer.OnReceived -= OnHandlePaintBitUpdated;
                    _mmfServer.Stop();
                }

                _mmfGuid = null;
            }
        }

        /// <summary>
        /// Font settings that IMESupporter uses for the composition window.
        /// </summary>
        string IIMETextEditor.GetFontFamilyName()
        {
            return "微软雅黑";
        }

        int IIMETextEditor.GetFontSize()
        {
            return 30;
        }

        Point IIMETextEditor.GetTextEditorLeftTop()
        {
            return new Point(0, 0);
        }

        /// <summary>
        /// Returns the scale cached on load and on each DPI change.
        /// </summary>
        double IIMETextEditor.GetDpiScale()
        {
            return _dDpiScale;
        }

        /// <summary>
        /// Returns the last left-press point, so the composition window opens near the click.
        /// </summary>
        Point IIMETextEditor.GetCaretLeftTop()
        {
            return MouseDownPoint;
        }
    }
}
