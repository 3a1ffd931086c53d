/*
 * Lays out scrolling chat barrage and framed TV barrage items on a single screen by rendering them
 * into one wide bitmap that slides left, and exposes a static entry point that forwards pushes,
 * settings and clears to the view model singleton. Incoming messages wait in two queues until
 * RefreshBullet runs. RefreshBullet moves the items already placed by the scroll distance so far,
 * drops those that have left the screen, and places queued messages into rows to the right.
 * CreateScreenMem then draws all placed items into a bitmap as wide as the control plus a cache
 * margin. DrawScreen draws that bitmap at offset _iMoveSize and MovePix reduces the offset, and
 * IsNeedRefresh reports when the bitmap is missing or has scrolled past the cache margin.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using GalaSoft.MvvmLight.Messaging;
using Zenterix.ViewFrame.BarrageView.ViewModel;

namespace Zenterix.ViewFrame.BarrageView
{
	/// <summary>
	/// Static entry point: one shared view, and calls passed straight on to the view model
	/// singleton.
	/// </summary>
	public class Impl
    {
		/// <summary>
		/// The first call creates the view and later calls return the same instance.
		/// </summary>
		public static FrameworkElement CreateView()
		{
			return _barrageView ?? (_barrageView = new BarrageView());
		}
        public static void DoPush(long lUri, List<byte> vData)
        {
            BarrageViewModel.Instance().DoPush(lUri, vData);
        }
        public static void SetBarrageInfo(bool bVisable, int iBarrageViewMode, int iBarrageTransparencyMode, int iFontSizeMode)
        {
            BarrageViewModel.Instance().SetBarrageInfo(bVisable, iBarrageViewMode, iBarrageTransparencyMode, iFontSizeMode);
        }

        public static void CleanBarrage()
        {
            BarrageViewModel.Instance().CleanBarrage();
        }

		public static void CleanTvBarrage()
		{
			BarrageViewModel.Instance().CleanTvBarrage();
		}

        private static BarrageView _barrageView;

    }

    class Win32
    {
        [DllImport("Kernel32.dll", EntryPoint = "GetTickCount")]
        public static extern uint GetTickCount();
    }

    /// <summary>
    /// Layout and render data for one barrage item. ShowRect is in the coordinates of the bitmap
    /// built at the last refresh, before any scroll.
    /// </summary>
    public class BarrageOwnDrawInfo
    {
        public bool							IsTvBarrage { get; set; }
        public long							Uid { get; set; }
        public string						Nick { get; set; } = "";
        public bool							IsOwner { get; set; }
        public uint							FontColor { get; set; } = 0xFFFFFFFF;
        public String						Content { get; set; } = "";
        public int							CurRowIndex { get; set; }
        /// <summary>
        /// A public field rather than a property, so RefreshBullet can call Offset on this struct
        /// in place; on a property, Offset would change a copy.
        /// </summary>
        public Rect							ShowRect = new Rect(0, 0, 0, 0);
        public FormattedText				TextFormatted;
										    
        public int							RandSpeed { get; set; }
        // bitmapCache暂为[1]
        public WriteableBitmap[]			TextBitmap = new WriteableBitmap[1];
										    
        public int							TvFrameIndex { get; set; }
        public bool							IsTvLargeSize { get; set; }
    }

    public class ScreenBarrageInfo
    {
        public ScreenBarrageInfo( double msc, int moveSpeedPix, bool bRandRow = false)
        {
            _bulletOwnDrawInfoList = new List<BarrageOwnDrawInfo>();
            _rowByMarRightList = new List<double>();
            _bRandRow = bRandRow;
            SetCacheInfo(msc, moveSpeedPix);
        }
        public BarrageView GetBarrageCtrl()
        {
            return BarrageViewModel.Instance().BarrageCtrl;
        }

        /// <summary>
        /// Row right edges are set to zero rather than removed, so the row count survives. A null
        /// bitmap makes IsNeedRefresh true, while _iMoveSize keeps its value until the next
        /// refresh.
        /// </summary>
        public void Clean()
        {
            _bulletOwnDrawInfoList.Clear();
            _messageNoticeList.Clear();
            _messageTvNoticeList.Clear();
            for (int i = 0; i < _rowByMarRightList.Count; i++)
            {
                _rowByMarRightList[i] = 0;
            }
            _globalBitamp = null;
        }
        //将accMove计数的时间 转成 像素
        public void SetCacheInfo(double msc, int moveSpeedPix)
        {
            _speed = moveSpeedPix;
            // Cache width in pixels, cast down to an integer. For example, msc 1 and speed 2 give
            // 1 * 33 * 2.4 = 79.2, so the cache is 79 pixels.
            _cacheSize = (int)(msc * 33 * ( 1.2* moveSpeedPix));   //(pix/msc*1000ms/2s*1.2)
        }
        public void SetLimitBarrageCacheCount(int limitCount)
        {
            _limitCount = limitCount;
        }
        /// <summary>
        /// The offset only advances while a bitmap exists, so _iMoveSize is zero or negative.
        /// </summary>
        public void MovePix()
        {
            if (_globalBitamp != null) 
                _iMoveSize -= _speed;
        }
        public bool IsNeedRefresh()
        {
            // With cache 79 and speed 2, the offset reaches -80 after 40 moves; -80 < -79, so a
            // refresh is due.
            return _globalBitamp == null || _iMoveSize < -_cacheSize;
        }
        //队列是否已经满载 满载返回false
        private bool IsCanAdd()
        {
            // A limit of -1 means no limit. Both queues count toward the limit, although
            // AddTVBarrage adds without this check.
            return (_limitCount == -1) || _messageNoticeList.Count + _messageTvNoticeList.Count < _limitCount;
        }

        /// <summary>
        /// When the queue is full, the message is dropped and nothing signals it.
        /// </summary>
        public void AddBarrage(ref MessageNotice pack)
        {
            if (IsCanAdd())
            {
                _messageNoticeList.Add(pack);
            }
        }

        public void AddTVBarrage(ref OnTVBarrageNotice pack)
        {
            _messageTvNoticeList.Add(pack);
        }

        /// <summary>
        /// Places one chat message using the row state and returns whether it was placed. A false
        /// return ends RefreshBullet's drain loop, and the rest of the queue is then cleared. The
        /// text is laid out with a white brush; the real colour is passed separately as FontColor
        /// when the bitmap is made.
        /// </summary>
        public bool _addBarrage(MessageNotice pack)
        {
            try
            {
                SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                BarrageOwnDrawInfo ownDrawInfo = new BarrageOwnDrawInfo();
                ownDrawInfo.Uid = pack.tUserInfo.lUid;
                ownDrawInfo.Nick = pack.tUserInfo.sNickName;
                ownDrawInfo.Content = GetBarrageCtrl().formatSkTextUseEmojiTag(pack.sContent);
                ownDrawInfo.FontColor = (uint)pack.tBulletFormat.iFontColor;
                ownDrawInfo.IsOwner = (GetBarrageCtrl().loginProxy.LoginArgs.lUid == ownDrawInfo.Uid);
                ownDrawInfo.TextFormatted = new FormattedText(ownDrawInfo.Content, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, GetBarrageCtrl()._typeface, GetBarrageCtrl()._emSize, sc);

                // FindFreeRow returns -1 only when there are no rows. An index past the end is
                // clamped to the last row.
                ownDrawInfo.CurRowIndex = FindFreeRow();
                if (ownDrawInfo.CurRowIndex == -1)
                    return false;
                if (ownDrawInfo.CurRowIndex >= _rowByMarRightList.Count)
                {
                    if (_rowByMarRightList.Count - 1 < 0)
                        return false;
                    ownDrawInfo.CurRowIndex = _rowByMarRightList.Count - 1;
                }
                ownDrawInfo.RandSpeed = 0;

                int right = (int)_rowByMarRightList[ownDrawInfo.CurRowIndex];
                //自己发的弹幕不过滤
                if (!ownDrawInfo.IsOwner && right >= GetBarrageCtrl()._crtlWidth * 2) {
                    return false;
                }
                int textWidth = (int)ownDrawInfo.TextFormatted.WidthIncludingTrailingWhitespace;
                if (textWidth == 0)
                    return false;
                // New items start at least at control width plus cache, which is outside the drawn
                // range of the current bitmap. For example, with width 800, cache 79, spacing 20
                // and a row edge of 0, right becomes 879. After a scroll of 80 pixels, the next
                // refresh moves it to 799, and it enters from the right edge.
                right += GetBarrageCtrl()._cBarrageSpace;
                if (right < GetBarrageCtrl()._crtlWidth + _cacheSize)
                    right = GetBarrageCtrl()._crtlWidth + _cacheSize;

                // Height is Baseline plus a third of it, so a baseline of 15 gives 20. The width
                // gets one extra pixel.
                ownDrawInfo.ShowRect = new Rect(right, GetBarrageCtrl().GetMargin() + ownDrawInfo.CurRowIndex * GetBarrageCtrl()._bulletRowHeight, textWidth + 1, ownDrawInfo.TextFormatted.Baseline + ownDrawInfo.TextFormatted.Baseline / 3);

                // Records the new rightmost edge of this row, so later items on the row queue up
                // behind this one.
                _rowByMarRightList[ownDrawInfo.CurRowIndex] = (double)(right + textWidth);
                _bulletOwnDrawInfoList.Add(ownDrawInfo);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Places a framed TV item. Unlike _addBarrage, having no row returns true, so the drain
        /// continues. Its width includes the frame width.
        /// </summary>
        public bool _addTVBarrage(OnTVBarrageNotice pack)
        {
            try
            {
                BarrageOwnDrawInfo ownDrawInfo = new BarrageOwnDrawInfo();
                ownDrawInfo.IsTvBarrage = true;
                ownDrawInfo.TvFrameIndex = pack.tBarrage.iTVColor;
                ownDrawInfo.IsTvLargeSize = (pack.tBarrage.iTVType == 2);
                ownDrawInfo.Uid = pack.lUid;
                ownDrawInfo.Nick = pack.sNickName;
                ownDrawInfo.Content = GetBarrageCtrl().formatSkTextUseEmojiTag(pack.tBarrage.sContent);

                int index = 0;
                // The clamp to 0–8 applies only to the font colour lookup. Font size, brush, frame
                // width and frame height use iTVColor as it is.
                if (pack.tBarrage.iTVColor >= 0 && pack.tBarrage.iTVColor < 9)
                {
                    index = pack.tBarrage.iTVColor;
                }
                ownDrawInfo.FontColor = GetBarrageCtrl()._tvResource.GetTvFontColor(index);
                ownDrawInfo.IsOwner = false;

                ownDrawInfo.CurRowIndex = FindFreeRow();
                if (ownDrawInfo.CurRowIndex == -1)
                    return true;
                if (ownDrawInfo.CurRowIndex >= _rowByMarRightList.Count)
                {
                    if (_rowByMarRightList.Count - 1 < 0)
                        return false;
                    ownDrawInfo.CurRowIndex = _rowByMarRightList.Count - 1;
                }

                ownDrawInfo.RandSpeed = 0;

                int right = (int)_rowByMarRightList[ownDrawInfo.CurRowIndex];
                // A row edge below width minus spacing moves to width plus cache; otherwise the
                // item follows the current edge. With width 800, spacing 20 and cache 79, an edge
                // of 500 gives 899, while an edge of 790 gives 810.
                if (right < GetBarrageCtrl()._crtlWidth - GetBarrageCtrl()._cBarrageSpace)
                {
                    right = GetBarrageCtrl()._crtlWidth + _cacheSize;
                }

                right += GetBarrageCtrl()._cBarrageSpace;

                ownDrawInfo.TextFormatted = new FormattedText(ownDrawInfo.Content, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, GetBarrageCtrl()._typeface, GetBarrageCtrl()._tvResource.GetTvFontSize(pack.tBarrage.iTVColor), GetBarrageCtrl()._tvResource.GetTvFontBrush(pack.tBarrage.iTVColor));

                int textWidth = (int)ownDrawInfo.TextFormatted.WidthIncludingTrailingWhitespace;
                if (textWidth == 0)
                    return false;
                double frameWidth = GetBarrageCtrl()._tvResource.GetTvFrameWidth(pack.tBarrage.iTVColor);
                textWidth += (int)frameWidth;
                ownDrawInfo.ShowRect = new Rect(right, GetBarrageCtrl().GetMargin() + ownDrawInfo.CurRowIndex * GetBarrageCtrl()._bulletRowHeight, textWidth, GetBarrageCtrl()._tvResource.GetTvFrameHeight(pack.tBarrage.iTVColor));

                _rowByMarRightList[ownDrawInfo.CurRowIndex] = (double)(right + textWidth);
                _bulletOwnDrawInfoList.Add(ownDrawInfo);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks a row for the next item. In random mode it is rand modulo the row count. Otherwise
        /// it returns the first row, among the first min(count, _maxRow) rows, whose right edge is
        /// at most width minus spacing, and failing that the row with the smallest edge. With width
        /// 800, spacing 20 and edges [900, 850, 1200], it returns 1. An exception returns 0.
        /// </summary>
        public int FindFreeRow()
        {
            int nRanRow = 0;
            try
            {
                if (_rowByMarRightList.Count == 0)
                    return -1;
                if (_bRandRow)
                {
                    return (GetBarrageCtrl().rand() % _rowByMarRightList.Count);
                }
                else
                {
                    int nMinRow = 0;
                    int right = (int)_rowByMarRightList[0];
                    if (right <= GetBarrageCtrl()._crtlWidth - GetBarrageCtrl()._cBarrageSpace)
                        return 0;
                    // Rows at or beyond _maxRow are never searched here. They can be reached in
                    // random mode or by clamping, and DrawBulletBitmapCache does not draw items in
                    // those rows.
                    int nFindMaxRow = _rowByMarRightList.Count < GetBarrageCtrl()._maxRow ? _rowByMarRightList.Count : GetBarrageCtrl()._maxRow;
                    for (int i = 1; i < nFindMaxRow; ++i)
                    {
                        int nCompra = (int)_rowByMarRightList[i];
                        if (nCompra <= GetBarrageCtrl()._crtlWidth - GetBarrageCtrl()._cBarrageSpace)
                        {
                            return i;
                        }
                        else
                        {
                            if (nCompra < right)
                            {
                                right = nCompra;
                                nMinRow = i;
                            }
                        }
                    }
                    nRanRow = nMinRow;

                }
            }
            catch (Exception ex)
            {
            }
            return nRanRow;
        }


        /// <summary>
        /// The row list only grows, to maxRow + 1. After growing, its count is maxRow + 1, so
        /// calling again with the same value does not take the early return: the loop adds nothing,
        /// but the refresh and re-render still run.
        /// </summary>
        public void ResetRowCount(int maxRow)
        {
            if (_rowByMarRightList.Count == maxRow)
                return;
            while (_rowByMarRightList.Count < maxRow + 1)    //比显示弹幕数大一，为发送的TV客户端弹幕增加
                _rowByMarRightList.Add(0);

            RefreshBullet();
            CreateScreenMem();
        }

        /// <summary>
        /// Rebuilds the layout for a new bitmap and must run before CreateScreenMem. It works in
        /// three steps. First it applies the scroll, then it copies the new row edges, then it
        /// drains both queues into rows. Exceptions are swallowed.
        /// </summary>
        public void RefreshBullet()
        {
            try
            {
                List<BarrageOwnDrawInfo> ownDrawList = new List<BarrageOwnDrawInfo>();
                List<double> newRowByMarRightList = new List<double>();
                int nCount = 0;
                nCount = _rowByMarRightList.Count;
                for (int i = 0; i < nCount; i++)
                {
                    // Zero-filled edges, one per existing row.
                    newRowByMarRightList.Insert(0, 0);
                }

                //删除所有屏上弹幕(弹幕暂存在列表中，在下次帧数据刷新后加到OnPaint上)
                if (_iMoveSize != 0)
                {
                    for (int i = 0; i < _bulletOwnDrawInfoList.Count; i++)
                    {
                        if (_bulletOwnDrawInfoList.ElementAt(i) != null)
                        {
                            _bulletOwnDrawInfoList.ElementAt(i).ShowRect.Offset(_iMoveSize, 0);
                            var right = _bulletOwnDrawInfoList.ElementAt(i).ShowRect.Right;
                            var index = _bulletOwnDrawInfoList.ElementAt(i).CurRowIndex;
                            if (right > 0)
                            {
                                ownDrawList.Add(_bulletOwnDrawInfoList.ElementAt(i));
                                if (newRowByMarRightList[index] < right)
                                    newRowByMarRightList[index] = right;
                            }
                        }
                    }
                    _bulletOwnDrawInfoList.Clear();
                    _bulletOwnDrawInfoList = ownDrawList;
                }

                // Both lists have the same length here, so this copies the new edges over the old
                // ones one for one.
                int dbLen = _rowByMarRightList.Count > newRowByMarRightList.Count ? _rowByMarRightList.Count : newRowByMarRightList.Count;
                for (int i = 0; i < dbLen; i++)
                {
                    if (i >= _rowByMarRightList.Count)
                        _rowByMarRightList.Add(0);
                    if (i >= newRowByMarRightList.Count)
                        _rowByMarRightList[i] = 0;
                    else
                        _rowByMarRightList[i] = newRowByMarRightList[i];
                }

                // The new bitmap starts unscrolled. Clearing _globalBitamp keeps IsNeedRefresh
                // true until CreateScreenMem succeeds.
                _iMoveSize = 0;
                _globalBitamp = null;

                bool continueFlag = true;
                int barrIndex = 0;
                int barrTvIndex = 0;
                while (continueFlag)
                {
                    if ((_messageNoticeList.Count == 0) && (_messageTvNoticeList.Count == 0))
                        break;
                    // When both queues have items left, a coin flip of rand() % 2 mixes chat and
                    // TV items. Otherwise the remaining queue drains alone. The first false return
                    // stops the loop.
                    if ((barrIndex < _messageNoticeList.Count) && (barrTvIndex < _messageTvNoticeList.Count))
                    {
                        if (GetBarrageCtrl().rand() % 2 == 0)
                        {
                            continueFlag = _addBarrage(_messageNoticeList.ElementAt(barrIndex));
                            barrIndex ++;
                        }
                        else
                        {
                            continueFlag = _addTVBarrage(_messageTvNoticeList.ElementAt(barrTvIndex));
                            barrTvIndex ++;
                        }
                    }
                    else if (barrIndex < _messageNoticeList.Count)
                    {
                        continueFlag = _addBarrage(_messageNoticeList.ElementAt(barrIndex));
                        barrIndex ++;
                    }
                    else if (barrTvIndex < _messageTvNoticeList.Count)
                    {
                        continueFlag = _addTVBarrage(_messageTvNoticeList.ElementAt(barrTvIndex));
                        barrTvIndex ++;
                    }
                    else
                    {
                        continueFlag = false;
                    }
                }
                // Both queues are emptied even when the loop stopped early, so any messages not
                // yet placed are lost.
                _messageNoticeList.Clear();
                _messageTvNoticeList.Clear();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Renders every placed item into a new bitmap, control width plus cache wide and control
        /// height tall. With no items, it leaves the bitmap null.
        /// </summary>
        public void CreateScreenMem()
        {
            try
            {
                _globalBitamp = null;
                _iMoveSize = 0;
                if (_bulletOwnDrawInfoList.Count == 0)
                    return;
                WriteableBitmap globalBitamp = null;
                Rect rect = new Rect(0, 0, GetBarrageCtrl()._crtlWidth + _cacheSize, GetBarrageCtrl()._crtlHeight);
                // Pbgra32 uses 4 bytes per pixel, which sets the buffer size; 96 DPI makes pixels
                // equal device-independent units.
                globalBitamp = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32, null);
                byte[] pixelBits = new byte[(int)rect.Width * (int)rect.Height * 4];

                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext dc = drawingVisual.RenderOpen();
                ToDrawBarrage(dc);
                dc.Close();
                dc = null;

                RenderTargetBitmap bitmap = new RenderTargetBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(drawingVisual);
                // Row stride in bytes. For width 879 at 32 bits per pixel, (879 * 32 + 7) / 8 =
                // 3516.
                int stride = (bitmap.PixelWidth * bitmap.Format.BitsPerPixel + 7) / 8;
                bitmap.CopyPixels(pixelBits, stride, 0);
                bitmap.Freeze();
                // The rendered pixels are copied into a WriteableBitmap under Lock/Unlock. The
                // field is set only after the copy, so a failure leaves it null.
                globalBitamp.Lock();
                Int32Rect dstRect = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                globalBitamp.WritePixels(dstRect, pixelBits, stride, 0);
                globalBitamp.AddDirtyRect(dstRect);
                globalBitamp.Unlock();
                _globalBitamp = globalBitamp;
            }
            catch (Exception ex)
            {
            }
        }

        //绘制内存
        private void ToDrawBarrage(DrawingContext dc)
        {
            DrawBulletBitmapCache(dc);
        }

        //跑马灯 轨迹缓存绘制
        private void DrawBulletBitmapCache(DrawingContext dc)
        {
            try
            {
                for (int i = 0; i < _bulletOwnDrawInfoList.Count; ++i)
                {
                    Rect	bn = _bulletOwnDrawInfoList.ElementAt(i).ShowRect;

                    if (_bulletOwnDrawInfoList.ElementAt(i) != null && !(bn.Left >= GetBarrageCtrl()._crtlWidth) && !(bn.Right <= 0) && _bulletOwnDrawInfoList.ElementAt(i).CurRowIndex < GetBarrageCtrl()._maxRow)
                    {
						int j = 0;

                        int alpha = 255;
                        // Each item's bitmap is created once. Its TextFormatted is then released,
                        // so the bitmap is the only render source from then on.
                        if (_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[j] == null)
                        {
                            if (_bulletOwnDrawInfoList.ElementAt(i).IsTvBarrage == false)
                            {
                                _bulletOwnDrawInfoList.ElementAt(i).TextBitmap[j] = GetBarrageCtrl().CreateBulletBitmap(_bulletOwnDrawInfoList.ElementAt(i).TextFormatted, _bulletOwnDrawInfoList.ElementAt(i).FontColor, alpha, _bulletOwnDrawInfoList.ElementAt(i).IsOwner);
                                _bulletOwnDrawInfoList.ElementAt(i).TextFormatted = null;
                            }
                            else
                            {
                                _bulletOwnDrawInfoList.ElementAt(i).TextBitmap[j] = GetBarrageCtrl().CreateBulletTvBitmap(_bulletOwnDrawInfoList.ElementAt(i));
                                _bulletOwnDrawInfoList.ElementAt(i).TextFormatted = null;
                            }
                        }

                        // Top, width and height are scaled by _ratio, but the left edge is not.
                        Rect showRect = new Rect(bn.Left, bn.Top * GetBarrageCtrl()._ratio, (int)_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[j].Width * GetBarrageCtrl()._ratio, (int)_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[j].Height * GetBarrageCtrl()._ratio);
                        dc.DrawImage(_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[j], showRect);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

		/// <summary>
		/// Draws the cached bitmap shifted left by the scroll so far, then advances the scroll one
		/// step unless movePix is false. Nothing is drawn while no bitmap exists.
		/// </summary>
		public void DrawScreen(DrawingContext dc, bool movePix = true)
        {
            try
            {
                if (_globalBitamp != null)
                {
                    Rect dstRect = new Rect((double)_iMoveSize, 0, _globalBitamp.Width, _globalBitamp.Height);
                    dc.DrawImage(_globalBitamp, dstRect);
                    //绘制完成后跑马灯动画更新
                    if (movePix)
                        MovePix();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Pixels added to the scroll on each MovePix call.
        /// </summary>
        public int _speed;	//移动像素大小
        /// <summary>
        /// Extra bitmap width beyond the control. It also sets where new items start and how far
        /// the bitmap may scroll before a refresh.
        /// </summary>
        public int _cacheSize;	//缓存大小 用于位置设置
        /// <summary>
        /// Scroll offset since the last refresh, zero or negative.
        /// </summary>
        public int _iMoveSize;	//移动的距离
        public bool _bRandRow;
        public int _limitCount = -1; //-1代表无上限
        public WriteableBitmap _globalBitamp;
        public List<BarrageOwnDrawInfo> _bulletOwnDrawInfoList = new List<BarrageOwnDrawInfo>();
        /// <summary>
        /// Right edge of the last item in each row, in the coordinates of the last refresh. Row
        /// count is display rows plus one.
        /// </summary>
        public List<double> _rowByMarRightList = new List<double>();  //记录每行最右弹幕当前的Rigth值
        public List<MessageNotice> _messageNoticeList = new List<MessageNotice>();
        public List<OnTVBarrageNotice> _messageTvNoticeList = new List<OnTVBarrageNotice>();
    }
}
