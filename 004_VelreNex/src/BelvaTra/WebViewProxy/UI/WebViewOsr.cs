/*
 * Displays an off-screen-rendered web view. The proxy delivers paint updates as BGRA buffers
 * tagged with a PaintIndex; each covers the whole view or one dirty rectangle.
 * OnHandlePaintBitUpdated copies the alpha bytes into a per-pixel map and the pixels into a locked
 * frame cache, then stores the index. The per-frame Rendering callback sees the changed index and
 * invalidates, and OnRender turns the cache into a WriteableBitmap. The alpha map drives hit
 * testing, so clicks on transparent pixels fall through, and input goes to the proxy as message
 * codes. Create wires the paint and input events; Destroy removes them.
 */
using EvneVik.WebView.Args;
using PaintBitUpdatedArgs = Zenterix.IPC.WebView.Args.PaintBitUpdatedArgs;
using BelvaTra.WebViewProxy.Args;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelvaTra.WebViewProxy.UI
{
    /// <summary>
    /// Relies on the inherited _browserProxy and Child members. It swaps in the off-screen proxy
    /// and adds painting, hit testing and input forwarding on top of them.
    /// </summary>
    public class WebViewOsr : WebViewBase
    {
        #region member variable
        /// <summary>
        /// Same object as the inherited _browserProxy, typed as WebViewOsrProxy so the paint,
        /// cursor and input calls below need no cast.
        /// </summary>
        private WebViewOsrProxy _osrBrowserProxy;

        public static readonly DependencyProperty TimerOptionProperty = DependencyProperty.Register("TimerOption", typeof(int), typeof(WebViewOsr), new PropertyMetadata(0));
        public int TimerOption
        {
            get { return (int)GetValue(TimerOptionProperty); }
            set { SetValue(TimerOptionProperty, value); }
        }
        /// <summary>
        /// Bubbling routed event raised by OnHandleCursorChanged; its args carry the raw cursor
        /// number from the proxy, not the translated WPF cursor.
        /// </summary>
        public static RoutedEvent OnCursorChangedEvent = EventManager.RegisterRoutedEvent("OnCursorChanged", RoutingStrategy.Bubble, typeof(EventHandler<WebViewRpcCursorChangedArgs>), typeof(WebViewOsr));
        public event RoutedEventHandler OnCursorChanged
        {
            add { AddHandler(OnCursorChangedEvent, value); }
            remove { RemoveHandler(OnCursorChangedEvent, value); }
        }

        /// <summary>
        /// One byte per view pixel at index y * Width + x, taken from byte 3 of each BGRA pixel,
        /// and handed to _imageAlphaData after every update.
        /// </summary>
        private byte[] _osrAlphaData = null;        // osr透明数据
        /// <summary>
        /// Holds 4 bytes per pixel in row order. It only grows, so after a shrink it can be longer
        /// than _osrImageWidth * _osrImageHeight * 4. Guarded by _lockWriteMemory.
        /// </summary>
        private byte[] _osrImageData;               // osr显示图片缓存
        private int _osrImageWidth;
        private int _osrImageHeight;
        /// <summary>
        /// Bitmap drawn by OnRender; GenerateImage rebuilds it or refreshes it from _osrImageData.
        /// </summary>
        private WriteableBitmap _frameBitmap;

        /// <summary>
        /// Alpha map plus its dimensions, read by IsPointTransparent.
        /// </summary>
        private ImageAlphaData _imageAlphaData = new ImageAlphaData();

        // 帧数据刷新
        private long _lastDrawIndex;                // 上一次的绘制帧     
        /// <summary>
        /// Set by GenerateImage only after a successful copy, so a failed copy leaves it behind and
        /// the next render retries. _lastDrawIndex above takes this value when OnRender draws.
        /// </summary>
        private long _curGenerateImgIndex;          // 当前生成图片的index
        /// <summary>
        /// Written by the paint handler once the pixels are cached; the other two indices chase
        /// this value, and inequality means a frame is waiting.
        /// </summary>
        private long _curDrawIndex;                 // 当前绘制帧

        /// <summary>
        /// Serializes OnPaintBitToGlobalMemory writing the cache and its dimensions against
        /// GenerateImage reading them.
        /// </summary>
        private object _lockWriteMemory = new object();
        private bool _bIsDebugOutputFile;
        /// <summary>
        /// True while subscribed to CompositionTarget.Rendering; keeps OnLoaded from subscribing
        /// twice and OnUnloaded from removing a handler that was never added.
        /// </summary>
        private bool _bRendering;
        private Int32Rect _clipDictRect;

        // 鼠标消息
        private const uint WM_MOUSEMOVE = 0x0200;
        /// <summary>
        /// These and WM_MOUSEMOVE above are the standard Win32 mouse message identifiers, passed as
        /// Message in each forwarded mouse event.
        /// </summary>
        private const uint WM_LBUTTONDOWN = 0x0201;
        private const uint WM_LBUTTONUP = 0x0202;
        private const uint WM_RBUTTONDOWN = 0x0204;
        private const uint WM_RBUTTONUP = 0x0205;

        // 按键、鼠标标志
        private const uint WKE_LBUTTON = 0x01;
        /// <summary>
        /// With WKE_LBUTTON above, these button bits match the Win32 MK_ mouse-key flags and are
        /// OR-ed by GetMouseEventFlags; left and right held together give 0x03.
        /// </summary>
        private const uint WKE_RBUTTON = 0x02;
        private const uint WKE_MBUTTON = 0x10;
        /// <summary>
        /// The only key flag set here, added by GetKeyEventFlags for auto-repeated key presses.
        /// </summary>
        private const uint WKE_REPEAT = 0x4000;
        #endregion

        /// <summary>
        /// The proxy exists from construction, but nothing listens to it until Create runs; the
        /// render hook follows the control's Loaded and Unloaded events.
        /// </summary>
        public WebViewOsr()
        {
            // Must come before the cast, because _osrBrowserProxy is just this object seen as
            // WebViewOsrProxy.
            this._browserProxy = new WebViewOsrProxy();
            this._osrBrowserProxy = this._browserProxy as WebViewOsrProxy;

            this._clipDictRect = new Int32Rect(0, 0, 0, 0);

            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        /// <summary>
        /// Returns true only when base creation succeeds and the input and paint handlers are
        /// attached. Any exception is logged and yields false, and whatever was attached before the
        /// throw stays attached.
        /// </summary>
        public override bool Create()
        {
            Logging.Info("Enter");
            System.Diagnostics.Trace.WriteLine("[Dev] WebViewOsr Create");
            bool isCrete = false;
            try
            {
                // Handlers are attached only after the base succeeds, so a failed creation never
                // receives paint or cursor events.
                if (base.Create())
                {
                    this.InitOsrControl();

                    // 注册全局消息
                    this._osrBrowserProxy.OnCursorChanged += this.OnHandleCursorChanged;
                    // From here each paint update reaches OnHandlePaintBitUpdated, which fills the
                    // caches that OnRender draws.
                    this._osrBrowserProxy.OnPaintBitUpdated += this.OnHandlePaintBitUpdated;

                    isCrete = true;
                }

            }
            catch (System.Exception e)
            {
                Logging.Exception("Create exception : " + e.Message);
                System.Diagnostics.Trace.WriteLine("[Dev] WebViewOsr Create：" + e.Message);
            }

            Logging.Info("Leave");
            return isCrete;
        }

        /// <summary>
        /// Returns true whatever the base call reports.
        /// </summary>
        public override bool Destroy()
        {
            Logging.Info("Enter");
            System.Diagnostics.Trace.WriteLine("[Dev] WebViewOsr Destroy");
            // Base teardown runs before this control's input handlers and proxy subscriptions are
            // removed.
            base.Destroy();
            this.UninitOsrControl();

            // 反注册消息
            this._osrBrowserProxy.OnCursorChanged -= this.OnHandleCursorChanged;
            this._osrBrowserProxy.OnPaintBitUpdated -= this.OnHandlePaintBitUpdated;
            Logging.Info("Leave");
            return true;
        }

        /// <summary>
        /// Mouse.OverrideCursor is set at once, so the whole application shows the translated
        /// cursor until OnMouseLeave clears it. The routed event is queued to the UI thread.
        /// </summary>
        private void OnHandleCursorChanged(object sender,int cursor)
        {
            Mouse.OverrideCursor = this.TranslateCursor(cursor);

            WebViewRpcCursorChangedArgs routedEventArgs = new WebViewRpcCursorChangedArgs(OnCursorChangedEvent, this) { cursor = cursor };
            // The args are built before queuing, so listeners see this call's cursor number even
            // if another change arrives before the queued action runs.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                this.RaiseEvent(routedEventArgs);
            });
        }

        /// <summary>
        /// Unlisted numbers, such as 6, fall back to Arrow, the same as 0. Both 17 and 18 give
        /// SizeNWSE, so the mapping cannot be reversed.
        /// </summary>
        private Cursor TranslateCursor(int wkeCursor)
        {
            Cursor cursor = null;
            switch (wkeCursor)
            {
                case 0: cursor = Cursors.Arrow; break;  // WKE_CURSOR_POINTER
                case 1: cursor = Cursors.Cross; break;  // CURSOR_CROSS_HAIR
                case 2: cursor = Cursors.Hand; break;   // CURSOR_POINT
                case 3: cursor = Cursors.IBeam; break;  // WKE_CURSOR_TEXT
                case 4: cursor = Cursors.Wait; break;   // CURSOR_WAIT
                case 5: cursor = Cursors.Help; break;   // CURSOR_HELP

                case 14: cursor = Cursors.SizeNS; break;    // 垂直双箭头
                case 15: cursor = Cursors.SizeWE; break;    // 水平双箭头、
                case 16: cursor = Cursors.SizeNESW; break;  // 对角双箭头
                case 17: cursor = Cursors.SizeNWSE; break;  // 对角双箭头
                case 18: cursor = Cursors.SizeNWSE; break;  // 对角双箭头

                case 38: cursor = Cursors.No; break;    // 禁用

                default:
                    cursor = Cursors.Arrow;
                    break;
            }

            return cursor;
        }

        #region paint
        private void OnPaintBitToWriteBitmap(PaintBitUpdatedArgs paintBitUpdatedEventArgs)
        {
            try
            {
                // 大小变化：直接覆盖新数据
                // 大小不变：按需更新，如果Dirty和RenderView窗体的大小一致则没有变化，否则需要按照Dirty的大小更新(慢)
                if (this._frameBitmap == null ||
                    this._frameBitmap.Width != paintBitUpdatedEventArgs.Width ||
                    this._frameBitmap.Height != paintBitUpdatedEventArgs.Height)
                {
                    if (this._bIsDebugOutputFile)
                    {
                        Logging.Info(string.Format("PaintUpdate _frameBitmap SizeChange : ({0}, {1})", paintBitUpdatedEventArgs.Width, paintBitUpdatedEventArgs.Height));
                        Logging.Info(string.Format("PaintUpdate Dirty : ({0}, {1}, {2}, {3})", paintBitUpdatedEventArgs.DirtyX, paintBitUpdatedEventArgs.DirtyY, paintBitUpdatedEventArgs.DirtyW, paintBitUpdatedEventArgs.DirtyH));
                    }

                    this._frameBitmap = new WriteableBitmap(paintBitUpdatedEventArgs.Width, paintBitUpdatedEventArgs.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);
                    Int32Rect dirtyRect = new Int32Rect(paintBitUpdatedEventArgs.DirtyX, paintBitUpdatedEventArgs.DirtyY, paintBitUpdatedEventArgs.DirtyW, paintBitUpdatedEventArgs.DirtyH);

                    int stride = paintBitUpdatedEventArgs.DirtyW * _frameBitmap.Format.BitsPerPixel / 8;
                    this._frameBitmap.WritePixels(dirtyRect, paintBitUpdatedEventArgs.Buffer, stride, 0);

                    this._clipDictRect = dirtyRect;
                }
                else
                {
                    if (this._bIsDebugOutputFile)
                    {
                        Logging.Info(string.Format("PaintUpdate _frameBitmap Not SizeChange ({0}, {1})", paintBitUpdatedEventArgs.Width, paintBitUpdatedEventArgs.Height));
                        Logging.Info(string.Format("PaintUpdate Dirty : ({0}, {1}, {2}, {3})", paintBitUpdatedEventArgs.DirtyX, paintBitUpdatedEventArgs.DirtyY, paintBitUpdatedEventArgs.DirtyW, paintBitUpdatedEventArgs.DirtyH));
                    }

                    Int32Rect dirtyRect = new Int32Rect(paintBitUpdatedEventArgs.DirtyX, paintBitUpdatedEventArgs.DirtyY, paintBitUpdatedEventArgs.DirtyW, paintBitUpdatedEventArgs.DirtyH);

                    int stride = paintBitUpdatedEventArgs.DirtyW * this._frameBitmap.Format.BitsPerPixel / 8;
                    this._frameBitmap.Lock();
                    this._frameBitmap.WritePixels(dirtyRect, paintBitUpdatedEventArgs.Buffer, stride, 0);
                    this._frameBitmap.AddDirtyRect(dirtyRect);
                    this._frameBitmap.Unlock();

                    this._clipDictRect = dirtyRect;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] PaintUpdate exception : " + ex.Message);
                Logging.Exception("PaintUpdate exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps _osrImageData holding the latest full frame. A full-size update overwrites it from
        /// offset 0; a partial one is written row by row at its place in the frame.
        /// </summary>
        private void OnPaintBitToGlobalMemory(PaintBitUpdatedArgs task)
        {
            try
            {
                // Held across the resize and the copy so GenerateImage never reads a half-written
                // frame or a size that doesn't match the data.
                lock (this._lockWriteMemory)
                {
                    int sizeOfPixel = 4;
                    int size = task.Width * task.Height * sizeOfPixel;
                    // A larger frame gets a new, zeroed array; 800x600 needs 1,920,000 bytes. A
                    // frame that fits but has new dimensions reuses the array after clearing it,
                    // so pixels laid out for the old width never show in the new layout.
                    if (this._osrImageData == null || this._osrImageData.Length < size)
                    {
                        this._osrImageData = new byte[size];
                    }
                    else if (task.Width != this._osrImageWidth || task.Height != this._osrImageHeight)
                    {
                        System.Array.Clear(this._osrImageData, 0, this._osrImageData.Length);
                    }

                    // Dimensions are recorded even for a partial update; the next update's
                    // comparison against them decides whether the cache is cleared.
                    this._osrImageWidth = task.Width;
                    this._osrImageHeight = task.Height;

                    #region write to memory
                    {
                        // 脏矩形覆盖整个窗体：直接覆盖新数据
                        if (task.DirtyW == task.Width && task.DirtyH == task.Height)
                        {
                            // A MemoryStream over an existing array cannot grow, so a buffer
                            // longer than the cache throws NotSupportedException, which the catch
                            // below only traces.
                            var dataSteam = new System.IO.MemoryStream(this._osrImageData);
                            dataSteam.Write(task.Buffer, 0, task.Buffer.Length);
                            dataSteam.Flush();
                            dataSteam.Close();
                        }
                        else
                        {
                            var dataSteam = new System.IO.MemoryStream(this._osrImageData);
                            var rect = new Int32Rect(task.DirtyX, task.DirtyY, task.DirtyW, task.DirtyH);
                            // The dirty buffer is packed, with rows DirtyW*4 bytes long. Example:
                            // Width 100 and a dirty rect at (10, 20) of width 30. Row 0 starts at
                            // 10*4 + 20*100*4 = 8040 and takes buffer bytes 0..119. Row 1 starts
                            // 400 bytes later at 8440 and takes bytes 120..239.
                            for (int row = 0; row < rect.Height; row++)
                            {
                                // 起始位置
                                int beignPos = rect.X * sizeOfPixel + (row + rect.Y) * task.Width * sizeOfPixel;
                                // 从脏矩形的左上角出发
                                dataSteam.Seek(beignPos, System.IO.SeekOrigin.Begin);
                                // 从左上角拷贝整行的数据
                                dataSteam.Write(task.Buffer, (row * rect.Width) * sizeOfPixel, rect.Width * sizeOfPixel);
                            }
                            dataSteam.Flush();
                            dataSteam.Close();
                        }
                    }
                    #endregion
                }
            }
            catch (System.Exception e)
            {
                // Exceptions end here, so the caller still records the new PaintIndex for this
                // update.
                System.Diagnostics.Trace.WriteLine("[Dev] PaintUpdate exception : " + e.Message);
            }
        }

        #endregion

        #region paint event deal

        /// <summary>
        /// Entry point for every paint update from the proxy. It refreshes the alpha map, then the
        /// pixel cache, then the PaintIndex, in that order, so the index never points ahead of the
        /// cached pixels.
        /// </summary>
        private void OnHandlePaintBitUpdated(object sender, PaintBitUpdatedArgs paintBitUpdatedEventArgs)
        {
            if (this._bIsDebugOutputFile)
            {
                Logging.Info(string.Format("Enter PaintIndex:{0}", paintBitUpdatedEventArgs.PaintIndex));
            }

            try
            {
                #region deal with alpha data

                const int sizeOfPixel = 4;
                // The map is reallocated whenever the pixel count changes, not only when it grows;
                // 640x480 gives a 307,200-byte map.
                if (this._osrAlphaData == null || paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height != this._osrAlphaData.Length)
                {
                    int size = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    this._osrAlphaData = new byte[size];
                }

                // 如果Dirty和RenderView窗体的大小一致则没有变化，否则需要按照Dirty的大小更新(慢)
                if (paintBitUpdatedEventArgs.DirtyW == paintBitUpdatedEventArgs.Width && paintBitUpdatedEventArgs.DirtyH == paintBitUpdatedEventArgs.Height)
                {
                    // In the B, G, R, A byte order used by the Pbgra32 bitmaps, byte 3 of each
                    // 4-byte pixel is alpha. So pixel i's alpha is Buffer[i*4+3]; for i = 2 that
                    // is Buffer[11].
                    int size = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    for (int i = 0; i < size; i++)
                    {
                        this._osrAlphaData[i] = paintBitUpdatedEventArgs.Buffer[i * sizeOfPixel + 3];
                    }
                }
                else
                {
                    // 因为buffer全部是脏矩形数据，所以需要从脏矩阵开始复制
                    int row = paintBitUpdatedEventArgs.DirtyY * paintBitUpdatedEventArgs.Width + paintBitUpdatedEventArgs.DirtyX;
                    // Alpha位置，一个矩形数据大小*sizeOfPixel + 3(微调位置)
                    int alphaPos = 3;
                    // row is the map index of the dirty rectangle's top-left pixel, and alphaPos
                    // walks the packed buffer 4 bytes at a time. Example: Width 100, DirtyX 10,
                    // DirtyY 20 gives row = 2010. Then i = 1, j = 0 writes map index 2110 from
                    // buffer byte DirtyW*4+3, the first pixel of the second dirty row.
                    for (int i = 0; i < paintBitUpdatedEventArgs.DirtyH; i++)
                    {
                        for (int j = 0; j < paintBitUpdatedEventArgs.DirtyW; j++)
                        {
                            // 数组偏移 = 第几行（从rect.Y位置开始）*_window.WkeRect.Width + 列 + rect.X从左上角开始
                            int pos = row + paintBitUpdatedEventArgs.Width * i + j;
                            this._osrAlphaData[pos] = paintBitUpdatedEventArgs.Buffer[alphaPos];
                            alphaPos += sizeOfPixel;
                        }
                    }
                }
                #endregion

                #region save alpha data

                // Width and Height are set together with the array so IsPointTransparent computes
                // y*Width+x against the matching layout.
                this._imageAlphaData.Width = paintBitUpdatedEventArgs.Width;
                this._imageAlphaData.Height = paintBitUpdatedEventArgs.Height;
                this._imageAlphaData.PointAlphaData = this._osrAlphaData;

                #endregion

                // Runs after the alpha map and before the index is stored, and takes the cache
                // lock itself.
                this.OnPaintBitToGlobalMemory(paintBitUpdatedEventArgs);

                #region Save image index
                // A new PaintIndex is what the rendering callback, the timer and GenerateImage
                // compare against to decide whether there is a frame to draw. It is stored only
                // after the pixels are in the cache, so a render cannot mark it done on old pixels.
                this._curDrawIndex = paintBitUpdatedEventArgs.PaintIndex;
                #endregion
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] PaintUpdate exception : " + ex.Message);
                Logging.Exception("PaintUpdate exception: " + ex.Message);
            }

            if (this._bIsDebugOutputFile)
            {
                Logging.Info(string.Format("Leave PaintIndex:{0}", paintBitUpdatedEventArgs.PaintIndex));
            }
        }

        #endregion paint event deal.

        /// <summary>
        /// Copies the cached frame into _frameBitmap when a newer PaintIndex has arrived. Returns
        /// true when the bitmap is current, either because nothing is new or because the copy
        /// succeeded. Returns false when the cache is empty or the copy throws;
        /// _curGenerateImgIndex then stays behind, so the next call retries. bIsThread true forces
        /// a new bitmap each time; the only call here, from OnRender, passes false, which reuses
        /// the bitmap while its size matches.
        /// </summary>
        private bool GenerateImage(bool bIsThread = true)
        {
            // 图片未更新，直接返回
            if (this._curGenerateImgIndex == this._curDrawIndex)
            {
                return true;
            }

            lock (this._lockWriteMemory)
            {
                try
                {
                    if (this._osrImageData != null && this._osrImageWidth > 0 && this._osrImageHeight > 0)
                    {
                        // 不管是不是启动的线程，如果发现图片已经更新了，那么重新创建bitmap，否则会发生模糊问题。
                        if (bIsThread || this._frameBitmap == null ||
                            (int)this._frameBitmap.Width != this._osrImageWidth ||
                            (int)this._frameBitmap.Height != this._osrImageHeight)
                        {
                            this._frameBitmap = new WriteableBitmap(this._osrImageWidth, this._osrImageHeight, 96.0, 96.0, PixelFormats.Pbgra32, null);

                            // stride = width * 32 bits / 8 = width*4 bytes, so 800 pixels gives
                            // 3200. The whole frame is written because the cache does not track
                            // which rows changed.
                            int stride = this._osrImageWidth * this._frameBitmap.Format.BitsPerPixel / 8;
                            Int32Rect dirtyRect = new Int32Rect(0, 0, this._osrImageWidth, this._osrImageHeight);
                            this._frameBitmap.WritePixels(dirtyRect, this._osrImageData, stride, 0);
                        }
                        else
                        {
                            int stride = this._osrImageWidth * this._frameBitmap.Format.BitsPerPixel / 8;
                            Int32Rect dirtyRect = new Int32Rect(0, 0, this._osrImageWidth, this._osrImageHeight);
                            // The same-size path keeps the bitmap object, refreshes all pixels in
                            // place and marks the whole area dirty.
                            this._frameBitmap.Lock();
                            this._frameBitmap.WritePixels(dirtyRect, this._osrImageData, stride, 0);
                            this._frameBitmap.AddDirtyRect(dirtyRect);
                            this._frameBitmap.Unlock();
                        }

                        // Recorded only after the write succeeds.
                        this._curGenerateImgIndex = this._curDrawIndex;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached only when the copy threw; the exception is dropped.
            return false;
        }

        #region 界面刷新
        #region 定时器
        private void OnRefreshTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (this._lastDrawIndex != this._curDrawIndex)
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        this.InvalidateVisual();
                    });
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 绘制事件
        /// <summary>
        /// Runs once per WPF frame while the control is loaded. It only requests a redraw when the
        /// last drawn PaintIndex differs from the newest, so an idle page costs one comparison per
        /// frame.
        /// </summary>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            try
            {
                if (this._lastDrawIndex != this._curDrawIndex)
                {
                    this.InvalidateVisual();
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds the bitmap on the UI thread, then draws it at its pixel size from the top-left
        /// corner.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);

                // The return value is ignored: on failure the previous bitmap, if any, is drawn
                // again.
                this.GenerateImage(false);

                // With no bitmap yet, nothing is drawn and _lastDrawIndex is left unchanged, so
                // redraws keep being requested.
                if (this._frameBitmap == null || this._frameBitmap.Width == 0.0 || this._frameBitmap.Height == 0.0)
                {
                    return;
                }

                // Taking the generated index rather than _curDrawIndex means a failed or skipped
                // copy leaves _lastDrawIndex unequal to _curDrawIndex, so the Rendering callback
                // invalidates again next frame.
                this._lastDrawIndex = this._curGenerateImgIndex;

                dc.DrawImage(this._frameBitmap, new Rect(0, 0, this._frameBitmap.Width, this._frameBitmap.Height));
            }
            catch (Exception e)
            {
                Logging.Info("Leave PaintIndex:" + e.ToString());
            }
        }

        #region 处理OSR浏览器内部消息

        /// <summary>
        /// 初始化操作：接收响应消息
        /// </summary>
        private void InitOsrControl()
        {
            // 键盘消息
            this.PreviewKeyDown += this.OnKeyDown_offScreenRenderContainer;
            // Preview key events tunnel to this control before its children, so keys reach the
            // proxy even when a child holds focus.
            this.PreviewKeyUp += this.OnKeyUp_offScreenRenderContainer;
            

            // 鼠标消息
            this.MouseWheel += this.OnMouseWheel_offScreenRenderContainer;
            // Mouse handlers forward coordinates relative to this control. Only left-button-down
            // also takes focus, which keyboard forwarding depends on.
            this.MouseMove += this.OnMouseMove_offScreenRenderContainer;
            this.MouseLeave += this.OnMouseLeave_offScreenRenderContainer;
            this.MouseLeftButtonDown += this.OnMouseLButtonDown_offScreenRenderContainer;
            this.MouseLeftButtonUp += this.OnMouseLButtonUp_offScreenRenderContainer;
            this.MouseRightButtonDown += this.OnMouseRButtonDown_offScreenRenderContainer;
            this.MouseRightButtonUp += this.OnMouseRButtonUp_offScreenRenderContainer;
            // Text input is forwarded apart from key down and up, so typed characters arrive as
            // press events carrying the composed text.
            this.PreviewTextInput += this.OnTextInput;
        }

        /// <summary>
        /// Must mirror InitOsrControl handler for handler, or the control keeps forwarding input
        /// after Destroy.
        /// </summary>
        private void UninitOsrControl()
        {
            this.PreviewKeyDown -= this.OnKeyDown_offScreenRenderContainer;
            this.PreviewKeyUp -= this.OnKeyUp_offScreenRenderContainer;

            this.MouseWheel -= this.OnMouseWheel_offScreenRenderContainer;
            this.MouseMove -= this.OnMouseMove_offScreenRenderContainer;
            this.MouseLeave -= this.OnMouseLeave_offScreenRenderContainer;
            this.MouseLeftButtonDown -= this.OnMouseLButtonDown_offScreenRenderContainer;
            this.MouseLeftButtonUp -= this.OnMouseLButtonUp_offScreenRenderContainer;
            this.MouseRightButtonDown -= this.OnMouseRButtonDown_offScreenRenderContainer;
            this.MouseRightButtonUp -= this.OnMouseRButtonUp_offScreenRenderContainer;
            this.PreviewTextInput -= this.OnTextInput;
        }

        /// <summary>
        /// 判断某一点是透明还是不通过
        /// </summary>
        /// <param name="p">控件坐标</param>
        /// <returns></returns>
        private bool IsPointTransparent(Point p)
        {
            try
            {
                // Defaults to transparent: negative coordinates, an empty map or a zero size all
                // report transparent.
                bool bIsTransparent = true;

                // 参数合法性判断
                if (p.X >= 0 && p.Y >= 0 && this._imageAlphaData.PointAlphaData.Length > 0 &&
                    this._imageAlphaData.Width > 0 && this._imageAlphaData.Height > 0)
                {
                    // 防止出现数组越界的情况
                    p.X = (p.X >= this._imageAlphaData.Width) ? this._imageAlphaData.Width - 1 : p.X;
                    p.Y = (p.Y >= this._imageAlphaData.Height) ? this._imageAlphaData.Height - 1 : p.Y;

                    // 计算定位查看Alpha透明
                    int pos = (int)p.Y * this._imageAlphaData.Width + (int)p.X;
                    // Fractional coordinates are truncated. Example: Width 100 and point (250.7,
                    // 3.2): X was clamped to 99, so pos = 3*100 + 99 = 399. Any nonzero alpha
                    // there means opaque, so even a faint edge pixel takes the click.
                    if (pos < this._imageAlphaData.PointAlphaData.Length && this._imageAlphaData.PointAlphaData[pos] != 0)
                    {
                        bIsTransparent = false;
                    }
                }

                return bIsTransparent;
            }
            catch (Exception e)
            {
                // Any failure while reading the map is logged and treated as transparent.
                Logging.Exception(string.Format("Calculate transparent exception : {0}", e));
                return true;
            }
        }

        /// <summary>
        /// 根据透明来设置点击事件
        /// </summary>
        /// <param name="hitTestParameters"></param>
        /// <returns></returns>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // Returning null for a transparent pixel makes WPF treat the point as a miss, so the
            // click reaches whatever lies beneath. Child's IsHitTestVisible is switched on every
            // test, so the child only takes input over opaque pixels. Without a Child, or on an
            // exception, every point is a hit.
            Point point = hitTestParameters.HitPoint;
            try
            {
                if (this.Child != null)
                {
                    // 在没有激活WebView的时候，如果点击的是透明区域则不响应此处的响应事件
                    if (this.IsPointTransparent(point))
                    {
                        this.Child.IsHitTestVisible = false;
                        return null;
                    }

                    // 激活WebView
                    this.Child.IsHitTestVisible = true;
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] HitTestCore exception : " + e.Message);
                Logging.Exception("Exception: " + e.Message);
            }

            return new PointHitTestResult(this, point);
        }
        #endregion

        #region 键盘消息
        /// <summary>
        /// Only the repeat bit is reported; modifier keys add no flags here.
        /// </summary>
        private uint GetKeyEventFlags(KeyEventArgs e)
        {
            uint flags = 0;
            if (e.IsRepeat)
            {
                flags |= WKE_REPEAT;
            }
            return flags;
        }

        /// <summary>
        /// Builds the flags from the current button states; left and middle held together give
        /// 0x11.
        /// </summary>
        private uint GetMouseEventFlags(System.Windows.Input.MouseEventArgs e)
        {
            uint flags = 0;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                flags = flags | WKE_LBUTTON;
            }
            if(e.MiddleButton == MouseButtonState.Pressed)
            {
                flags |= WKE_MBUTTON;
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                flags = flags | WKE_RBUTTON;
            }
            return flags;
        }

        public void OnMouseLeave_offScreenRenderContainer(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Clears the application-wide cursor override set by OnHandleCursorChanged, so the
            // normal cursor returns outside the view.
            Mouse.OverrideCursor = null;
        }

        #region 输入事件处理函数
        /// <summary>
        /// Each text composition goes to the proxy as a key press with the string as Code; empty
        /// compositions are skipped.
        /// </summary>
        public void OnTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                if (e.Text.Length > 0)
                {
                    this._osrBrowserProxy.FireKeyPressEvent(new FireKeyPressEventToMbArgs
                    {
                        Code = e.Text,
                        Flags = 0,
                        SystemKey = false
                    });
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnTextInput exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }
        public void OnKeyDown_offScreenRenderContainer(object sender, KeyEventArgs e)
        {
            try
            {
                // The WPF Key is converted to a Win32 virtual-key code for the proxy, and
                // SystemKey is sent as false.
                this._osrBrowserProxy.FireKeyDownEvent(new FireKeyEventToMbArgs
                {
                    VirtualKey = (uint)KeyInterop.VirtualKeyFromKey(e.Key),
                    Flags = this.GetKeyEventFlags(e),
                    SystemKey = false
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnKeyDown_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        public void OnKeyUp_offScreenRenderContainer(object sender, KeyEventArgs e)
        {
            try
            {
                // Uses the same translation as key down, so the proxy sees matching down and up
                // codes.
                this._osrBrowserProxy.FireKeyUpEvent(new FireKeyEventToMbArgs
                {
                    VirtualKey = (uint)KeyInterop.VirtualKeyFromKey(e.Key),
                    Flags = this.GetKeyEventFlags(e),
                    SystemKey = false
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnKeyUp_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }
        #endregion
        #endregion

        #region 鼠标消息

        #region 输入事件处理函数
        /// <summary>
        /// Forwards a move when the pixel is opaque or there is no Child. Over transparent pixels
        /// the move is dropped after the child's hit testing is switched off.
        /// </summary>
        public void OnMouseMove_offScreenRenderContainer(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Transparency is tested at the position relative to sender, while the forwarded
                // coordinates are relative to this control. The two match when the handler is
                // attached to this control, as InitOsrControl does.
                Point pos = e.GetPosition((UIElement)sender);

                if (this.Child != null)
                {
                    // 在没有激活WebView的时候，如果点击的是透明区域则不响应此处的响应事件
                    if (this.IsPointTransparent(pos))
                    {
                        this.Child.IsHitTestVisible = false;
                        return;
                    }

                    // 激活WebView
                    this.Child.IsHitTestVisible = true;
                }

                // Coordinates are truncated to whole pixels, so 12.9 becomes 12.
                this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
                {
                    Message = WM_MOUSEMOVE,
                    X = (int)e.GetPosition(this).X,
                    Y = (int)e.GetPosition(this).Y,
                    Flags = this.GetMouseEventFlags(e)
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnMouseMove_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }

        }

        /// <summary>
        /// 鼠标左键按下，控件设置焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMouseLButtonDown_offScreenRenderContainer(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Focus lets the Preview key handlers receive keys after a click; OnLoaded made
                // the control focusable.
                this.Focus();

                this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
                {
                    Message = WM_LBUTTONDOWN,
                    X = (int)e.GetPosition(this).X,
                    Y = (int)e.GetPosition(this).Y,
                    Flags = this.GetMouseEventFlags(e)
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnMouseLButtonDown_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        public void OnMouseLButtonUp_offScreenRenderContainer(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // GetMouseEventFlags reads button states at event time, so on a release the
                // released button is no longer reported as pressed.
                this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
                {
                    Message = WM_LBUTTONUP,
                    X = (int)e.GetPosition(this).X,
                    Y = (int)e.GetPosition(this).Y,
                    Flags = this.GetMouseEventFlags(e)
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnMouseLButtonUp_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        public void OnMouseRButtonDown_offScreenRenderContainer(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Unlike the left-button-down handler, right-button events do not take focus.
                this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
                {
                    Message = WM_RBUTTONDOWN,
                    X = (int)e.GetPosition(this).X,
                    Y = (int)e.GetPosition(this).Y,
                    Flags = this.GetMouseEventFlags(e)
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnMouseRButtonDown_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        public void OnMouseRButtonUp_offScreenRenderContainer(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
                {
                    Message = WM_RBUTTONUP,
                    X = (int)e.GetPosition(this).X,
                    Y = (int)e.GetPosition(this).Y,
                    Flags = this.GetMouseEventFlags(e)
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnMouseRButtonUp_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }

        public void OnMouseWheel_offScreenRenderContainer(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            try
            {

                // Delta is passed unchanged; WPF reports 120 per wheel notch, negative when the
                // wheel turns toward the user.
                this._osrBrowserProxy.FireMouseWheelEvent(new FireMouseWheelEventToMbArgs
                {
                    X = (int)e.GetPosition(this).X,
                    Y = (int)e.GetPosition(this).Y,
                    Delta = e.Delta,
                    Flags = this.GetMouseEventFlags(e)
                });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Dev] OnMouseWheel_offScreenRenderContainer exception : " + ex.Message);
                Logging.Exception("Exception: " + ex.Message);
            }
        }
        #endregion
        #endregion

        #region 生命周期：加载、卸载
        /// <summary>
        /// Loaded can fire again when the control re-enters the visual tree, so the _bRendering
        /// guard keeps a single Rendering subscription.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.Focusable = true;

            Logging.Info("Enter");
            System.Diagnostics.Trace.WriteLine("[Dev] WebViewOsr Loaded");

            // 要进行渲染，需要注册渲染刷新事件
            if (!this._bRendering)
            {
                this._bRendering = true;
                // CompositionTarget.Rendering is a static event, so while subscribed the control
                // is kept alive and polled every frame; OnUnloaded removes the handler.
                CompositionTarget.Rendering += this.CompositionTarget_Rendering;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Logging.Info("Enter");
            System.Diagnostics.Trace.WriteLine("[Dev] WebViewOsr OnUnloaded");

            if (this._bRendering)
            {
                // Cleared before unsubscribing, so a later Loaded subscribes again.
                this._bRendering = false;
                // 停止渲染刷新
                CompositionTarget.Rendering -= this.CompositionTarget_Rendering;
            }
        }

        #endregion

        #region 发送输入消息的接口
        /// <summary>
        /// 发送左键按下消息给osr浏览器
        /// </summary>
        /// <param name="p"></param>
        /// <param name="flag"></param>
        /// <param name="modifiterKey"></param>
        public void SendLeftButtonDown(Point p, uint flag, uint modifiterKey = (uint)0)
        {
            // Takes focus like a real left click so later key events can reach the control. p is
            // read as control coordinates and truncated, and the flags sent are modifiterKey.
            this.Focus();

            this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
            {
                Message = WM_LBUTTONDOWN,
                X = (int)p.X,
                Y = (int)p.Y,
                Flags = modifiterKey
            });
        }

        /// <summary>
        /// 发送左键松开消息给osr浏览器
        /// </summary>
        /// <param name="p"></param>
        /// <param name="flag"></param>
        /// <param name="modifiterKey"></param>
        public void SendLeftButtonUp(Point p, uint flag, uint modifiterKey = (uint)0)
        {
            // Focus is taken on release as well, and on both right-button calls, unlike the mouse
            // handlers, which only focus on left-button-down.
            this.Focus();

            this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
            {
                Message = WM_LBUTTONUP,
                X = (int)p.X,
                Y = (int)p.Y,
                Flags = modifiterKey
            });
        }

        /// <summary>
        /// 发送右键按下消息给osr浏览器
        /// </summary>
        /// <param name="p"></param>
        /// <param name="flag"></param>
        /// <param name="modifiterKey"></param>
        public void SendRightButtonDown(Point p, uint flag, uint modifiterKey = (uint)0)
        {
            this.Focus();

            this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
            {
                Message = WM_RBUTTONDOWN,
                X = (int)p.X,
                Y = (int)p.Y,
                Flags = modifiterKey
            });
        }

        /// <summary>
        /// 发送右键松开消息给osr浏览器
        /// </summary>
        /// <param name="p"></param>
        /// <param name="flag"></param>
        /// <param name="modifiterKey"></param>
        public void SendRightButtonUp(Point p, uint flag, uint modifiterKey = (uint)0)
        {
            this.Focus();

            this._osrBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs
            {
                Message = WM_RBUTTONUP,
                X = (int)p.X,
                Y = (int)p.Y,
                Flags = modifiterKey
            });
        }

        /// <summary>
        /// 发送键盘按下消息给osr浏览器
        /// </summary>
        /// <param name="virtualKey"></param>
        /// <param name="flags"></param>
        /// <param name="systemKey"></param>
        /// <param name="modifiterKey"></param>
        public void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey, uint modifiterKey = (uint)0)
        {
            try
            {
                // The flag word sent is modifiterKey, and SystemKey is sent as false.
                this._osrBrowserProxy.FireKeyDownEvent(new FireKeyEventToMbArgs
                {
                    VirtualKey = (uint)virtualKey,
                    Flags = modifiterKey,
                    SystemKey = false
                });
            }
            catch (System.Exception ex)
            {
                // Failures are logged through a different logger from the mouse handlers, and
                // nothing is rethrown.
                SynoTec.LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// 发送键盘松开消息给osr浏览器
        /// </summary>
        /// <param name="virtualKey"></param>
        /// <param name="flags"></param>
        /// <param name="systemKey"></param>
        /// <param name="modifiterKey"></param>
        public void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey, uint modifiterKey = (uint)0)
        {
            try
            {
                // Builds the same fields as SendKeyDownEvent, so a down and up pair made from the
                // same arguments matches.
                this._osrBrowserProxy.FireKeyUpEvent(new FireKeyEventToMbArgs
                {
                    VirtualKey = (uint)virtualKey,
                    Flags = modifiterKey,
                    SystemKey = false
                });
            }
            catch (System.Exception ex)
            {
                SynoTec.LogHelper.LogError("exception=>" + ex.ToString());
            }
        }
        #endregion
    }
}
