/*
 * Shows a web page that is rendered off screen, and forwards keyboard and mouse input back to it
 * through the proxy. Each paint event from the proxy carries a 4-byte-per-pixel buffer with frame
 * size, dirty rectangle and PaintIndex. OnHandlePaintBitUpdated copies the alpha bytes into a
 * per-pixel mask and the pixels into _osrImageData under _lockWriteMemory, then publishes the new
 * index. A 25 ms timer asks the UI thread to invalidate while that index is ahead of the last
 * drawn one, and OnRender rebuilds _frameBitmap through GenerateImage and draws it. The alpha mask
 * also drives hit testing, so fully transparent pixels let input pass through. Create must succeed
 * before paint and cursor events are wired, and Loaded and Unloaded start and stop the timer.
 */
using BelvaTra.Log;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.Monitoring;

namespace BelvaTra.WebViewCtrl
{
    // 离屏渲染WebView 显示控件
    public class WebViewOsr : WebViewBase
    {
        /// <summary>
        /// The same object as the inherited _browserProxy, held under its concrete type so the
        /// paint and cursor events and the Fire* input calls can be reached without casting each
        /// time.
        /// </summary>
        private WebViewOsrProxy _osrBrowserProxy; // 离屏渲染代理
        //offScreen
        private System.Windows.Controls.Image _offScreenRenderContainer; // 离屏渲染的Image   
        /// <summary>
        /// One alpha byte per pixel, row-major, Width*Height bytes long. It is reallocated only
        /// when that product changes, and hit testing reads it through _imageAlphaData.
        /// </summary>
        private byte[] _osrAlphaData = null;   // 当前的Alpha数据
        /// <summary>
        /// Width*Height*4 bytes in the same pixel layout as the proxy buffer. The paint handler
        /// writes it and GenerateImage reads it, both under _lockWriteMemory.
        /// </summary>
        private byte[] _osrImageData;          // 当前的Image  
        private int _osrImageWidth = 0;        // 当前的ImageWidth
        private int _osrImageHeight = 0;       // 当前的ImageHeight
        /// <summary>
        /// Holds a reference to _osrAlphaData, not a copy, so later in-place alpha writes are seen
        /// by IsPointTransparent at once.
        /// </summary>
        private ImageAlphaData _imageAlphaData = new ImageAlphaData();

        private WriteableBitmap _memoryBitmap = null;
        private Int32Rect _clipDictRect = new Int32Rect(0, 0, 0, 0);
        private WriteableBitmap _frameBitmap = null;

        /// <summary>
        /// Guards _osrImageData, _osrImageWidth and _osrImageHeight between the paint handler that
        /// writes them and GenerateImage that turns them into a bitmap.
        /// </summary>
        private object _lockWriteMemory = new object();

        /// <summary>
        /// The three indices form a pipeline. Paint sets _curDrawIndex, GenerateImage copies it
        /// into _curGenerateImgIndex once the bitmap is rebuilt, and OnRender copies that into
        /// _lastDrawIndex after drawing. The timer keeps requesting renders while _lastDrawIndex
        /// differs from _curDrawIndex.
        /// </summary>
        private long _lastDrawIndex = 0;   // 最后一次绘制 Index
        private long _curGenerateImgIndex = 0;    // 最后一次生成 Index
        private long _curDrawIndex = 0;    // 当前 Index
        /// <summary>
        /// A System.Timers.Timer with a 25 ms interval. Its Elapsed handler runs on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer(25);

        private bool _bIsDebugOutputFile = false; // 是否输出调试信息到文件中，默认是false
        public WebViewOsr()
            : base()
        {
            // The proxy is built here, so it already exists when Create subscribes to its events
            // and when Destroy unsubscribes.
            _browserProxy = new WebViewOsrProxy();
            _osrBrowserProxy = _browserProxy as WebViewOsrProxy; // 把离屏渲染的操作接口保存下来

            this.Loaded += new RoutedEventHandler(OnLoaded);           // Loaded
            this.Unloaded += new RoutedEventHandler(OnUnloaded);       // Unloaded

            // The timer stays off until OnLoaded starts it, so no repaint requests are posted for
            // a control that is not in a visual tree.
            _timer.Enabled = false;                                    // 0.025 秒后触发, 1 是 1毫秒
            _timer.Elapsed += OnRefreshTimer;
            _timer.AutoReset = true;                                   //true 多次后台线程执行,  false仅执行一次
        }

        #region 对外接口

        /// <summary>
        /// 创建本控件
        /// </summary>
        /// <returns></returns>
        public override bool Create()
        {
            // Returns true only when base.Create succeeds. Input handlers and proxy events are
            // wired only after that. A false result from the base, or any exception, leaves bRet
            // false, and the exception is logged rather than thrown.
            Log.Logging.Impl.Info("Enter");

            Trace.WriteLine("[Kxm] WebViewOsr Create");

            bool bRet = false;
            try
            {
                if (base.Create())
                {
                    InitOsrControl();
                    // 设置事件通知.
                    _osrBrowserProxy.OnCursorChanged += OnHandleCursorChanged;
                    _osrBrowserProxy.OnPaintBitUpdated += OnHandlePaintBitUpdated;

                    bRet = true;

                    // Registers this control in the usage counter. Destroy subtracts the same key,
                    // so Create and Destroy are meant to be paired.
                    MonitoringImpl.TheInstance.MonitorCurrentProcess();
                    MonitoringImpl.TheInstance.AddUsageReport("webviewOcrCount", 0);
                }
            }
            catch (Exception e)
            {
                Log.Logging.Impl.Exception($"Create exception : {e.Message}");
                Trace.WriteLine("[Kxm] WebViewOsr Create：" + e.Message);
            }
            Log.Logging.Impl.Info("Leave");

            return bRet;
        }

        public override bool Destroy()
        {
            Log.Logging.Impl.Info("Enter");

            Trace.WriteLine("[Kxm] WebViewOsr Destroy");

            // The base is torn down first, then the input handlers and proxy event subscriptions
            // are removed. Removing a handler that was never added is a no-op for C# events, so
            // this also runs after a failed Create.
            base.Destroy();

            UninitOsrControl();

            _osrBrowserProxy.OnCursorChanged -= OnHandleCursorChanged;
            _osrBrowserProxy.OnPaintBitUpdated -= OnHandlePaintBitUpdated;

            Log.Logging.Impl.Info("Leave");
            MonitoringImpl.TheInstance.SubUsageReport("webviewOcrCount", 0);
            return true;
        }
        #endregion

        #region GetWkeCursor
        /// <summary>
        /// Mouse.OverrideCursor applies to the whole application, not just this control. It stays
        /// in force until OnMouseLeave_offScreenRenderContainer clears it back to null.
        /// </summary>
        private void OnHandleCursorChanged(object sender, int cursor)
        {
            System.Windows.Input.Mouse.OverrideCursor = TranslateCursor(cursor);
        }

        /// <summary>
        /// Maps the integer cursor id from the proxy to a WPF cursor. Ids without a case, and id 0,
        /// give Arrow. Ids 17 and 18 both give SizeNWSE. The method never returns null.
        /// </summary>
        private Cursor TranslateCursor(Int32 wkeCursor)
        {
            Cursor cursor = null;

            switch (wkeCursor)
            {
                // WkeCursorInfoPointer
                case 0:
                    cursor = Cursors.Arrow;
                    break;
                // WkeCursorInfoCross
                case 1:
                    cursor = Cursors.Cross;
                    break;
                // WkeCursorInfoHand
                case 2:
                    cursor = Cursors.Hand;
                    break;
                //WKE_CURSOR_INFO_IBEAM
                case 3:
                    cursor = Cursors.IBeam;
                    break;

                // WkeCursorInfoWait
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

        #endregion GetWkeCursor

        /// <summary>
        /// Writes a dirty region straight into _frameBitmap, without going through _osrImageData. A
        /// size change, or a missing bitmap, creates a new bitmap first. Either way the dirty
        /// rectangle is remembered in _clipDictRect.
        /// </summary>
        private void OnPaintBitToWriteBitmap(Zenterix.IPC.WebView.Args.PaintBitUpdatedArgs paintBitUpdatedEventArgs)
        {
            try
            {
                if (_frameBitmap == null || _frameBitmap.Width != paintBitUpdatedEventArgs.Width || _frameBitmap.Height != paintBitUpdatedEventArgs.Height)
                {
                    if (_bIsDebugOutputFile)
                    {
                        Log.Logging.Impl.Info($"PaintUpdate _frameBitmap SizeChange : ({paintBitUpdatedEventArgs.Width}, {paintBitUpdatedEventArgs.Height})");
                        Log.Logging.Impl.Info($"PaintUpdate Dirty : ({paintBitUpdatedEventArgs.DirtyX}, {paintBitUpdatedEventArgs.DirtyY}, {paintBitUpdatedEventArgs.DirtyW}, {paintBitUpdatedEventArgs.DirtyH})");
                    }

                    _frameBitmap = new WriteableBitmap(paintBitUpdatedEventArgs.Width, paintBitUpdatedEventArgs.Height,
                    96, 96, PixelFormats.Pbgra32, null);

                    Int32Rect rect = new Int32Rect(
                        paintBitUpdatedEventArgs.DirtyX,
                        paintBitUpdatedEventArgs.DirtyY,
                        paintBitUpdatedEventArgs.DirtyW,
                        paintBitUpdatedEventArgs.DirtyH);

                    // The dirty buffer is packed row by row at the dirty width, so the stride is
                    // DirtyW times 4 bytes for Pbgra32. For example, DirtyW 30 gives 120 bytes per
                    // row.
                    int stride32 = paintBitUpdatedEventArgs.DirtyW * _frameBitmap.Format.BitsPerPixel / 8;
                    _frameBitmap.WritePixels(rect, paintBitUpdatedEventArgs.Buffer, stride32, 0);

                    _clipDictRect = rect;
                }
                else
                {
                    if (_bIsDebugOutputFile)
                    {
                        Log.Logging.Impl.Info($"PaintUpdate _frameBitmap Not SizeChange ({paintBitUpdatedEventArgs.Width}, {paintBitUpdatedEventArgs.Height})");
                        Log.Logging.Impl.Info($"PaintUpdate Dirty : ({paintBitUpdatedEventArgs.DirtyX}, {paintBitUpdatedEventArgs.DirtyY}, {paintBitUpdatedEventArgs.DirtyW}, {paintBitUpdatedEventArgs.DirtyH})");
                    }
                    Int32Rect rect = new Int32Rect(
                       paintBitUpdatedEventArgs.DirtyX,
                       paintBitUpdatedEventArgs.DirtyY,
                       paintBitUpdatedEventArgs.DirtyW,
                       paintBitUpdatedEventArgs.DirtyH);

                    int stride32 = paintBitUpdatedEventArgs.DirtyW * _frameBitmap.Format.BitsPerPixel / 8;

                    // On an existing bitmap the write is bracketed by Lock, AddDirtyRect and
                    // Unlock, so the changed rectangle is marked on the bitmap that is already
                    // displayed.
                    _frameBitmap.Lock();
                    _frameBitmap.WritePixels(rect, paintBitUpdatedEventArgs.Buffer, stride32, 0);
                    _frameBitmap.AddDirtyRect(rect);
                    _frameBitmap.Unlock();

                    _clipDictRect = rect;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kxm] PaintUpdate exception : " + e.Message);
                Log.Logging.Impl.Exception("PaintUpdate exception: " + e.Message);
            }
        }

        /// <summary>
        /// Merges one paint event into _osrImageData under the lock. A size change replaces the
        /// whole buffer, a full-frame dirty rectangle overwrites it, and a partial rectangle is
        /// copied row by row. The MemoryStream wraps the existing array with a fixed size, so a
        /// write past its end throws, and the catch below logs it.
        /// </summary>
        private void OnPaintBitToGlobalMemory(Zenterix.IPC.WebView.Args.PaintBitUpdatedArgs task)
        {
            try
            {
                lock (_lockWriteMemory)
                {
                    _osrImageWidth = task.Width;
                    _osrImageHeight = task.Height;

                    // Four bytes per pixel. For example, 800x600 gives 1,920,000 bytes.
                    int datalen = task.Width * task.Height * 4;
                    if (_osrImageData == null || _osrImageData.Length != datalen)
                    {
                        // On a new or resized buffer, the first datalen bytes of the event buffer
                        // are taken as a complete frame, whatever the dirty rectangle says.
                        _osrImageData = new byte[datalen];
                        Stream ms = new MemoryStream(_osrImageData);
                        ms.Write(task.Buffer, 0, datalen);
                        ms.Flush();
                        ms.Close();
                    }
                    else
                    {
                        // When the dirty rectangle covers the whole frame, the entire event buffer
                        // is copied from offset 0.
                        if (task.DirtyW == task.Width && task.DirtyH == task.Height)
                        {
                            Stream ms = new MemoryStream(_osrImageData);
                            ms.Write(task.Buffer, 0, task.Buffer.Length);
                            ms.Flush();
                            ms.Close();
                        }
                        else
                        {
                            // The source rows are packed at DirtyW*4 bytes. Each one is copied to
                            // its place in the full-width destination.
                            Stream ms = new MemoryStream(_osrImageData);
                            Int32Rect rect = new Int32Rect(task.DirtyX, task.DirtyY, task.DirtyW, task.DirtyH);
                            for (int i = 0; i < rect.Height; ++i)
                            {
                                // The destination offset is (X + (row + Y) * Width) * 4. With
                                // Width 100, X 10 and Y 5, row 0 lands at (10 + 500) * 4 = 2040.
                                int offset = (rect.X) * 4 + (i + rect.Y) * task.Width * 4;
                                ms.Seek(offset, SeekOrigin.Begin);
                                // Source row i starts at i*DirtyW*4. With DirtyW 3, row 1 is read
                                // from byte 12 for 12 bytes.
                                ms.Write(task.Buffer, i * rect.Width * 4, rect.Width * 4);
                            }
                            ms.Flush();
                            ms.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kxm] PaintUpdate exception : " + e.Message);
                Log.Logging.Impl.Exception("PaintUpdate exception: " + e.Message);
            }
        }

        /// <summary>
        /// Handles each frame from the proxy in a fixed order: alpha mask first, then the pixel
        /// buffer, and the index last. The render side sees a new index only after both copies are
        /// done. An exception logs the error and leaves _curDrawIndex unchanged, so no redraw is
        /// triggered for that frame.
        /// </summary>
        private void OnHandlePaintBitUpdated(object sender, Zenterix.IPC.WebView.Args.PaintBitUpdatedArgs paintBitUpdatedEventArgs)
        {
            if (_bIsDebugOutputFile)
            {
                Log.Logging.Impl.Info($"Enter PaintIndex:{paintBitUpdatedEventArgs.PaintIndex}");
            }
            Trace.WriteLine($"OnHandlePaintBitUpdated:{paintBitUpdatedEventArgs.PaintIndex}");

            try
            {

                const int depth = 4;
                // The mask is reallocated only when the pixel count changes. For example, going
                // from 100x50 to 50x100 keeps the same array, and it is then re-indexed with the
                // new width.
                if (_osrAlphaData == null || paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height != _osrAlphaData.Length)
                {
                    int datalen = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    _osrAlphaData = new byte[datalen];
                }

                // For a full frame, pixel i's alpha is byte i*4+3 of the buffer. For example,
                // pixel 2 reads Buffer[11].
                if (paintBitUpdatedEventArgs.DirtyW == paintBitUpdatedEventArgs.Width && paintBitUpdatedEventArgs.DirtyH == paintBitUpdatedEventArgs.Height)
                {
                    int dataLen = paintBitUpdatedEventArgs.Width * paintBitUpdatedEventArgs.Height;
                    for (int i = 0; i < dataLen; ++i)
                    {
                        _osrAlphaData[i] = paintBitUpdatedEventArgs.Buffer[i * depth + 3];
                    }
                }
                else
                {
                    // For a partial update, the mask index is (DirtyY + j) * Width + DirtyX + i.
                    // srcIndex walks the packed dirty buffer 4 bytes at a time, starting at the
                    // alpha byte. With Width 100 and dirty (10,5,3,2), baseIndex is 510 and pixel
                    // j=1, i=2 goes to 612 from Buffer[23].
                    int baseIndex = paintBitUpdatedEventArgs.DirtyY * paintBitUpdatedEventArgs.Width + paintBitUpdatedEventArgs.DirtyX;
                    int srcIndex = 3;
                    for (int j = 0; j < paintBitUpdatedEventArgs.DirtyH; ++j)
                    {
                        for (int i = 0; i < paintBitUpdatedEventArgs.DirtyW; ++i)
                        {
                            int curIndex = baseIndex + paintBitUpdatedEventArgs.Width * j + i;
                            _osrAlphaData[curIndex] = paintBitUpdatedEventArgs.Buffer[srcIndex];
                            srcIndex += depth;
                        }
                    }
                }
                // Publishes the frame size together with the mask reference, so IsPointTransparent
                // indexes the mask with the current width.
                _imageAlphaData.Width = paintBitUpdatedEventArgs.Width;
                _imageAlphaData.Height = paintBitUpdatedEventArgs.Height;
                _imageAlphaData.PointAlphaData = _osrAlphaData;
                // Copies the colour data into _osrImageData under _lockWriteMemory. GenerateImage
                // reads it from there.
                OnPaintBitToGlobalMemory(paintBitUpdatedEventArgs);
                // Raising this index is what makes the refresh timer invalidate and GenerateImage
                // rebuild the bitmap. It is set only after the mask and the pixels are updated.
                _curDrawIndex = paintBitUpdatedEventArgs.PaintIndex;
                Trace.WriteLine($"CurDrawIndex:{_curDrawIndex}");
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kxm] PaintUpdate exception : " + e.Message);
                Log.Logging.Impl.Exception("PaintUpdate exception: " + e.Message);
            }

            if (_bIsDebugOutputFile)
            {
                Log.Logging.Impl.Info($"Leave PaintIndex:{paintBitUpdatedEventArgs.PaintIndex}");
            }
        }

        // 根据_osrImageData 生成 _frameBitmap
        private bool GenerateImage(bool bIsThread = true)
        {
            // A cheap early exit when no newer frame has arrived since the last rebuild. It
            // returns true, so the bitmap is treated as current. Otherwise, under the lock,
            // _frameBitmap is rebuilt from _osrImageData and _curGenerateImgIndex catches up.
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
                        // A new bitmap is made when bIsThread is true, when there is no bitmap
                        // yet, or when the size differs. OnRender passes false, so a same-size
                        // frame is written into the existing bitmap instead.
                        if (bIsThread || _frameBitmap == null || (int)_frameBitmap.Width != _osrImageWidth || (int)_frameBitmap.Height != _osrImageHeight)
                        {
                            //create new _frameBitmap
                            _frameBitmap = new WriteableBitmap(_osrImageWidth, _osrImageHeight,
                            96, 96, PixelFormats.Pbgra32, null);

                            // The full buffer is always written. For example, width 800 gives 800
                            // * 32 / 8 = 3200 bytes per row.
                            int stride32 = _osrImageWidth * _frameBitmap.Format.BitsPerPixel / 8;
                            Int32Rect rect = new Int32Rect(0, 0, _osrImageWidth, _osrImageHeight);
                            _frameBitmap.WritePixels(rect, _osrImageData, stride32, 0);
                        }
                        else
                        {
                            //update clipReginon _frameBitmap
                            int stride32 = _osrImageWidth * _frameBitmap.Format.BitsPerPixel / 8;
                            Int32Rect rect = new Int32Rect(0, 0, _osrImageWidth, _osrImageHeight);
                            _frameBitmap.Lock();
                            _frameBitmap.WritePixels(rect, _osrImageData, stride32, 0);
                            _frameBitmap.AddDirtyRect(rect);
                            _frameBitmap.Unlock();
                        }
                        Trace.WriteLine($"GenerateImage -- _curGenerateImgIndex:{_curGenerateImgIndex}, _curDrawIndex:{_curDrawIndex}, _lastDrawIndex:{_lastDrawIndex}");
                        // Marks this frame as turned into a bitmap. OnRender then records it as
                        // drawn, and the timer stops requesting renders.
                        _curGenerateImgIndex = _curDrawIndex;
                        return true;
                    }
                    // Nothing has arrived yet, or the size is zero. The index is left alone, so a
                    // later call tries again.
                    return false;
                }
                catch (Exception)
                {

                }
            }
            // Reached only when the rebuild threw. The exception is swallowed and the index is not
            // advanced.
            return false;
        }

        /// <summary>
        /// Runs on a timer thread, so the invalidation is posted to the UI thread rather than done
        /// here. It repeats every 25 ms while OnRender has not caught up with _curDrawIndex.
        /// </summary>
        private void OnRefreshTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (_lastDrawIndex != _curDrawIndex)
                {
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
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
        /// Rebuilds the bitmap if a newer frame is waiting, then draws it at its pixel size. The
        /// drawing is clipped to whichever is smaller, the control's actual size or the bitmap's.
        /// Any exception is logged and the frame is skipped.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                GenerateImage(false);
                if (_frameBitmap == null || _frameBitmap.Width == 0 || _frameBitmap.Height == 0)
                {
                    return;
                }
                // Set only when there is a bitmap to draw. With no frame yet, the timer keeps
                // asking for renders.
                _lastDrawIndex = _curGenerateImgIndex;
                // At 96 DPI one bitmap pixel is one device-independent unit. For example, a
                // 1000x800 frame in a 900x850 control is clipped to 900x800.
                RectangleGeometry rg = new RectangleGeometry(new Rect(0, 0, Math.Min(ActualWidth, _frameBitmap.Width), Math.Min(ActualHeight, _frameBitmap.Height)));
                dc.PushClip(rg);
                dc.DrawImage(_frameBitmap, new Rect(0, 0, _frameBitmap.Width, _frameBitmap.Height));
                dc.Pop();

                System.Diagnostics.Trace.WriteLine($"OnRender --- _curGenerateImgIndex:{_curGenerateImgIndex}, _curDrawIndex:{_curDrawIndex}, _lastDrawIndex:{_lastDrawIndex}");

            }
            catch (Exception e)
            {
                Log.Logging.Impl.Info("Leave PaintIndex:" + e.ToString());
            }
        }


        #region OSR Control

        /// <summary>
        /// Input handlers are attached to the control itself. Key and text events use the Preview
        /// variants, so they are seen before child elements handle them.
        /// </summary>
        private void InitOsrControl()
        {
            this.PreviewKeyDown += new KeyEventHandler(OnKeyDown_offScreenRenderContainer);
            this.PreviewKeyUp += new KeyEventHandler(OnKeyUp_offScreenRenderContainer);
            this.MouseWheel += new MouseWheelEventHandler(OnMouseWheel_offScreenRenderContainer);
            this.MouseMove += new MouseEventHandler(OnMouseMove_offScreenRenderContainer);
            this.MouseLeave += new MouseEventHandler(OnMouseLeave_offScreenRenderContainer);

            this.MouseLeftButtonDown += new MouseButtonEventHandler(OnMouseLButtonDown_offScreenRenderContainer);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(OnMouseLButtonUp_offScreenRenderContainer);
            this.MouseRightButtonDown += new MouseButtonEventHandler(OnMouseRButtonDown_offScreenRenderContainer);
            this.MouseRightButtonUp += new MouseButtonEventHandler(OnMouseRButtonUp_offScreenRenderContainer);
            this.PreviewTextInput += new TextCompositionEventHandler(OnTextInput);
        }

        /// <summary>
        /// Removal works with fresh delegate instances because delegates compare equal by target
        /// and method.
        /// </summary>
        private void UninitOsrControl()
        {
            this.PreviewKeyDown -= new KeyEventHandler(OnKeyDown_offScreenRenderContainer);
            this.PreviewKeyUp -= new KeyEventHandler(OnKeyUp_offScreenRenderContainer);
            this.MouseWheel -= new MouseWheelEventHandler(OnMouseWheel_offScreenRenderContainer);
            this.MouseMove -= new MouseEventHandler(OnMouseMove_offScreenRenderContainer);
            this.MouseLeave -= new MouseEventHandler(OnMouseLeave_offScreenRenderContainer);

            this.MouseLeftButtonDown -= new MouseButtonEventHandler(OnMouseLButtonDown_offScreenRenderContainer);
            this.MouseLeftButtonUp -= new MouseButtonEventHandler(OnMouseLButtonUp_offScreenRenderContainer);
            this.MouseRightButtonDown -= new MouseButtonEventHandler(OnMouseRButtonDown_offScreenRenderContainer);
            this.MouseRightButtonUp -= new MouseButtonEventHandler(OnMouseRButtonUp_offScreenRenderContainer);
            this.PreviewTextInput -= new TextCompositionEventHandler(OnTextInput);
        }

        /// <summary>
        /// A point is opaque only when its mask byte is nonzero. Negative coordinates, an empty
        /// mask or a zero size count as transparent. Coordinates past the right or bottom edge are
        /// clamped to the last column or row. Any exception is logged and reported as transparent.
        /// </summary>
        private bool IsPointTransparent(Point p)
        {
            try
            {
                bool bIsTransparent = true;
                if (p.X >= 0 && p.Y >= 0 && _imageAlphaData.PointAlphaData.Length != 0 && _imageAlphaData.Width > 0 && _imageAlphaData.Height > 0)
                {
                    // Clamping means a point beyond the frame takes the edge pixel's alpha. For
                    // example, X 120 in a frame of width 100 reads column 99.
                    p.X = p.X >= _imageAlphaData.Width ? _imageAlphaData.Width - 1 : p.X;
                    p.Y = p.Y >= _imageAlphaData.Height ? _imageAlphaData.Height - 1 : p.Y;
                    int pos = (int)p.Y * _imageAlphaData.Width + (int)p.X;
                    if (pos < _imageAlphaData.PointAlphaData.Length && (_imageAlphaData.PointAlphaData[pos] != 0))
                    {
                        bIsTransparent = false;
                    }
                }
                return bIsTransparent;
            }
            catch (Exception e)
            {
                Log.Logging.Impl.Exception($"Calculate transparent exception : {e}");
                return true;
            }
        }

        /// <summary>
        /// When a Child exists, a transparent point turns off the Child's hit testing and returns
        /// null, so the point does not hit this control and input can reach what lies beneath.
        /// Without a Child, every point hits this control.
        /// </summary>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            Point p = hitTestParameters.HitPoint;
            try
            {
                if (Child != null)
                {
                    if (IsPointTransparent(p))
                    {
                        Child.IsHitTestVisible = false;
                        return null;
                    }
                    else
                    {
                        Child.IsHitTestVisible = true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kxm] HitTestCore exception : " + e.Message);
                Log.Logging.Impl.Exception("Exception: " + e.Message);
            }

            return new PointHitTestResult(this, p);
        }

        //获得dui中需要的键盘输入类型
        private uint GetKeyEventFlags(System.Windows.Input.KeyEventArgs e)
        {
            // Only the repeat bit, 0x4000, is ever set here.
            uint flags = 0;
            if (e.IsRepeat)
            {
                flags |= 0x4000;
            }
            return flags;
        }

        //获得dui中需要的鼠标输入类型
        private uint GetMouseEventFlags(System.Windows.Input.MouseEventArgs e)
        {
            // The bits are ORed, so several pressed buttons combine. For example, left and right
            // together give 0x3.
            uint flags = 0;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                flags |= 0x1;
            }
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                flags |= 0x10;
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                flags |= 0x2;
            }
            return flags;
        }

        private void OnMouseLeave_offScreenRenderContainer(object sender, MouseEventArgs e)
        {
            // Undoes the application-wide cursor override set by OnHandleCursorChanged.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void OnTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                // An empty composition is not forwarded. Non-empty text is sent in one key-press
                // call with zero flags.
                if (e.Text.Length > 0)
                {
                    _osrBrowserProxy.FireKeyPressEvent(new Zenterix.IPC.WebView.Args.FireKeyPressEventToMbArgs
                    {
                        Code = e.Text,
                        Flags = (uint)0,
                        SystemKey = false,
                    });
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnTextInput exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnKeyDown_offScreenRenderContainer(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // WPF Key values are converted back to virtual-key codes for the proxy. Key up
                // below does the same.
                _osrBrowserProxy.FireKeyDownEvent(new Zenterix.IPC.WebView.Args.FireKeyEventToMbArgs
                {
                    VirtualKey = (uint)System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key),
                    Flags = (uint)GetKeyEventFlags(e),
                    SystemKey = false
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnKeyDown_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }
        private void OnKeyUp_offScreenRenderContainer(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                _osrBrowserProxy.FireKeyUpEvent(new Zenterix.IPC.WebView.Args.FireKeyEventToMbArgs
                {
                    VirtualKey = (uint)System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key),
                    Flags = (uint)GetKeyEventFlags(e),
                    SystemKey = false,
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnKeyUp_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnMouseMove_offScreenRenderContainer(object sender, MouseEventArgs e)
        {
            try
            {
                // The alpha check uses the position relative to the sender, while the coordinates
                // sent to the proxy are relative to this control.
                Point p = e.GetPosition(sender as IInputElement);
                if (Child != null)
                {
                    if (IsPointTransparent(p))
                    {
                        Child.IsHitTestVisible = false;
                        // Over transparent pixels the move is not forwarded, so the page gets no
                        // mouse-move for that area.
                        return;
                    }
                    else
                    {
                        Child.IsHitTestVisible = true;
                    }
                }

                _osrBrowserProxy.FireMouseEvent(new Zenterix.IPC.WebView.Args.FireMouseEventToMbArgs
                {
                    Message = 0x0200,
                    X = (int)(e.GetPosition(this).X),
                    Y = (int)(e.GetPosition(this).Y),
                    Flags = GetMouseEventFlags(e)
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnMouseMove_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnMouseLButtonDown_offScreenRenderContainer(object sender, MouseEventArgs e)
        {
            try
            {
                // Taking focus on left click lets the Preview key and text handlers receive later
                // keyboard input.
                this.Focus();
                _osrBrowserProxy.FireMouseEvent(new Zenterix.IPC.WebView.Args.FireMouseEventToMbArgs
                {
                    Message = 0x0201,
                    X = (int)(e.GetPosition(this).X),
                    Y = (int)(e.GetPosition(this).Y),
                    Flags = GetMouseEventFlags(e),
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnMouseLButtonDown_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnMouseLButtonUp_offScreenRenderContainer(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Each button handler sends its own message code. X and Y are truncated to whole
                // units relative to this control.
                _osrBrowserProxy.FireMouseEvent(new Zenterix.IPC.WebView.Args.FireMouseEventToMbArgs
                {
                    Message = 0x0202,
                    X = (int)((e as MouseEventArgs).GetPosition(this).X),
                    Y = (int)((e as MouseEventArgs).GetPosition(this).Y),
                    Flags = GetMouseEventFlags(e as MouseEventArgs)
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnMouseLButtonUp_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnMouseRButtonDown_offScreenRenderContainer(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _osrBrowserProxy.FireMouseEvent(new Zenterix.IPC.WebView.Args.FireMouseEventToMbArgs
                {
                    Message = 0x0204,
                    X = (int)((e as MouseEventArgs).GetPosition(this).X),
                    Y = (int)((e as MouseEventArgs).GetPosition(this).Y),
                    Flags = GetMouseEventFlags(e as MouseEventArgs)
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnMouseRButtonDown_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }
        private void OnMouseRButtonUp_offScreenRenderContainer(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _osrBrowserProxy.FireMouseEvent(new Zenterix.IPC.WebView.Args.FireMouseEventToMbArgs
                {
                    Message = 0x0205,
                    X = (int)((e as MouseEventArgs).GetPosition(this).X),
                    Y = (int)((e as MouseEventArgs).GetPosition(this).Y),
                    Flags = GetMouseEventFlags(e as MouseEventArgs)
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnMouseRButtonUp_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnMouseWheel_offScreenRenderContainer(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // The wheel delta is passed on unchanged, together with the current button flags.
                _osrBrowserProxy.FireMouseWheelEvent(new Zenterix.IPC.WebView.Args.FireMouseWheelEventToMbArgs
                {
                    X = (int)((e as MouseEventArgs).GetPosition(this).X),
                    Y = (int)((e as MouseEventArgs).GetPosition(this).Y),
                    Delta = e.Delta,
                    Flags = (uint)GetMouseEventFlags(e as MouseEventArgs)
                });
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Kxm] OnMouseWheel_offScreenRenderContainer exception : " + exc.Message);
                Log.Logging.Impl.Exception("Exception: " + exc.Message);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Log.Logging.Impl.Info("Enter");

            Trace.WriteLine("[Kxm] WebViewOsr Loaded");
            // Repainting starts once the control is in the tree. The timer then fires every 25 ms
            // until Unloaded.
            _timer.Start();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Log.Logging.Impl.Info("Enter");

            Trace.WriteLine("[Kxm] WebViewOsr OnUnloaded");
            // Stops the repaint requests. Paint events can still update the buffers, and a later
            // Loaded resumes the timer.
            _timer.Stop();
        }
        #endregion

    }
}
