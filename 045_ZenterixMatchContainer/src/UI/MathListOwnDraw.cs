/*
 * Draws a scrollable grid of live-game cards itself in OnRender, instead of creating one visual
 * element per item. SetScrollView attaches it to a host ScrollViewer and the shared
 * CompetitionViewModel. After that, width and size events drive UpdataWidth and UpdataRow, which
 * fix the column count, the item size and the control height. Scroll events record the control's
 * vertical offset, so OnRender paints only the rows inside the viewport. Mouse moves map a point
 * to an item index, and SetSelected moves the two template overlays over that cell. Thumbnails and
 * avatars come from two image caches, which trigger a debounced repaint when a download finishes.
 */
namespace Zenterix.MatchContainer.UI
{
    using System;
	using System.Runtime.InteropServices;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Zenterix.MatchContainer.Model;
    using Zenterix.MatchContainer.ViewModel;

    using GalaSoft.MvvmLight.Threading;

    public class MathListOwnDraw : UserControl
    {
		/// <summary>
		/// Win32 calls used once in SetScrollView to read the screen's logical DPI; the device
		/// context from GetDC must be given back through ReleaseDC.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        static MathListOwnDraw()
        {
            // Lets the theme supply this control's template, which must contain the "OwnSelItem"
            // and "OwnLeaveItem" parts read in OnApplyTemplate.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MathListOwnDraw), new FrameworkPropertyMetadata(typeof(MathListOwnDraw)));
        }

        /// <summary>
        /// Ratio of screen DPI to 96, used to turn the device-pixel screen coordinates in
        /// OnScrollChanged into device-independent units; it stays 1.0 if GetDC fails.
        /// </summary>
        private double dDpiScale = 1.0;

	    /// <summary>
	    /// Set only in SetScrollView; until then GetDataCount returns 0 and OnRender draws nothing.
	    /// </summary>
	    private CompetitionViewModel vm;
	    
		/// <summary>
		/// Thumbnail cache for item images; _imgHeadCache below holds the small avatar images.
		/// </summary>
		public MathImageCacheHelp _imgCache = new MathImageCacheHelp();

        public MathImageCacheHelp _imgHeadCache = new MathImageCacheHelp();

        public ScrollViewer _scrollCtrl;

        /// <summary>
        /// Horizontal shift added to every cell's left edge; UpdataRow resets it to 0.
        /// </summary>
        public int _offsetPosX;
        /// <summary>
        /// Control top minus viewport top, in device-independent units; it goes negative as the
        /// content scrolls up, and OnRender uses it to pick the visible rows.
        /// </summary>
        public int _offsetPosY;

        /// <summary>
        /// Cell size including the gutter; UpdataWidth recomputes both from the viewport width.
        /// </summary>
        private int _itemWidth = 240;
        private int _itemHeight = 194;
        /// <summary>
        /// Number of columns, kept at 1 or more because it is used as a divisor.
        /// </summary>
        public int _lineShowCount = 1;

        public int _rowAmout = 1;

        /// <summary>
        /// Index of the hovered item, or -1 when none is hovered.
        /// </summary>
        public int _selectIndex = -1;

        private MathDrawSelItem _selitem;
        private MathDrawSelItem _leaveItem;
        public Typeface _typeface = new Typeface("微软雅黑");
        /// <summary>
        /// One-shot 50 ms timer; together with the action in the constructor it merges a burst of
        /// image-load callbacks into one repaint.
        /// </summary>
        private System.Timers.Timer _refreshTimer = new System.Timers.Timer(50);
        // 不需要主动释放（从资源库加载的）
        private BitmapImage _defaultLogoImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchContainer;Component/Resources/default_video_logo.png"));

        private BitmapImage _playImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchContainer;Component/Resources/playamin.png"));
        private BitmapImage _liveingImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchContainer;Component/Resources/icon_gaming.png"));
        private BitmapImage _popularityiconImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchContainer;Component/Resources/popularityicon.png"));

        private BitmapImage _defaultHeadImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchContainer;Component/Resources/header.png"));

        public MathListOwnDraw()
        {
            // With AutoReset off, the timer fires once per restart, so a repaint happens 50 ms
            // after the last image finishes loading.
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += this.OnRefreshUi;
            // Restarting the timer on every load pushes the deadline back; ten images landing 10
            // ms apart cause one repaint, not ten.
            Action<int> actInvalidateVisual = o =>
            {
                _refreshTimer.Stop();
                _refreshTimer.Start();
            };

            _imgCache.SetLoadedFinish(actInvalidateVisual);
            _imgHeadCache.SetLoadedFinish(actInvalidateVisual);
            // Avatars are drawn 24 px wide in DrawItem, so the width limit matches that size.
            _imgHeadCache.SetLocalTempPath(true, @"zenterix_pc\Cache\anchorImage");
            _imgHeadCache.SetLimitWidth(24);
            _imgHeadCache.SetThreadLimitCount(3);

            _imgCache.SetLocalTempPath(false, @"zenterix_pc\Cache\LivsList");
            // The thumbnail cache limits stay fixed here; the avatar cache limits are recomputed
            // in ResetCacheSize whenever rows are rebuilt.
            _imgCache.SetLimitCache(60, 30);
            _imgCache.SetLimitWidth(330);
            _imgCache.SetThreadLimitCount(8);
        }

        public override void OnApplyTemplate()
        {
            // The selected-item overlay and the one for the previous selection are positioned in
            // SetSelected by their Margin, so they get the same size as a cell here and again in
            // UpdataWidth.
            this._selitem = this.GetTemplateChild("OwnSelItem") as MathDrawSelItem;
            this._selitem.Visibility = Visibility.Hidden;
	        this._selitem.SetParent(this, false);

            this._leaveItem = this.GetTemplateChild("OwnLeaveItem") as MathDrawSelItem;
            this._leaveItem.Visibility = Visibility.Hidden;
            this._leaveItem.SetParent(this, true);
            if (this._selitem != null)
            {
                this._selitem.Width = this._itemWidth;
                this._selitem.Height = this._itemHeight;
            }

            if (this._leaveItem != null)
            {
                this._leaveItem.Width = this._itemWidth;
                this._leaveItem.Height = this._itemHeight;
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Treats a missing view model or a missing list as empty, so callers can use the count
        /// without null checks.
        /// </summary>
        public int GetDataCount()
        {
            if (this.vm == null || this.vm.vLiveGameList == null || this.vm.vLiveGameList.Count == 0)
            {
                return 0;
            }
            return this.vm.vLiveGameList.Count;
        }

        /// <summary>
        /// Returns null for an index past the end; OnRender relies on this for the empty cells of
        /// the last row, which DrawItem then skips.
        /// </summary>
        private LiveGameInfo GetDataIndex(int index)
        {
            if (this.vm == null)
            {
                return null;
            }
            if (this.vm.vLiveGameList != null && index < this.GetDataCount())
            {
                return this.vm.vLiveGameList[index];
            }
            return null;
        }

        /// <summary>
        /// Sets the control height to the number of rows times the cell height, so the ScrollViewer
        /// scrolls over the whole virtual grid.
        /// </summary>
        public void UpdataRow()
        {
            if (this.vm == null)
            {
                return;
            }

            if (this.GetDataCount() == 0)
            {
                this._rowAmout = 1;
                this.Height = 1;
                return;
            }
            // Rounds the division up; for example 7 items with 3 columns give 7/3 = 2 plus 1 for
            // the remainder, so 3 rows and a height of 3 × 210 = 630.
            this._rowAmout = (this.GetDataCount() / this._lineShowCount);
            this._rowAmout += (this.GetDataCount() % this._lineShowCount == 0 ? 0 : 1);
            this.Height = this._rowAmout * this._itemHeight;

            this._offsetPosX = 0;

            // The avatar cache limit depends on the column count and row height, so it is reset
            // after they change.
            ResetCacheSize();
            this.InvalidateVisual();
        }
        private int _lastCtrlWidth = 0;

        /// <summary>
        /// Derives the layout from the viewport width minus 25, the same margin SetScrollView and
        /// OnScrollSizeChanged subtract when they set Width. For example, 800 gives 775, then
        /// 775/255 = 3 columns, each 258 wide (capped at 320), with height (258 − 15)/1.8 = 135 +
        /// 75 = 210.
        /// </summary>
        public void UpdataWidth()
        {
            try
            {
                int dTempWidth = (int)this._scrollCtrl.ActualWidth - 25;
                // The layout is recomputed only when the width really changes, but UpdataRow below
                // still runs on every call because the item count may have changed.
                if (_lastCtrlWidth != dTempWidth)
                {
                    this._lineShowCount = Math.Max(1, dTempWidth / 255);
                    this._itemWidth = dTempWidth / _lineShowCount;
                    this._itemWidth = Math.Min(320, _itemWidth);
                    // A 15 px gutter is removed, the picture area keeps a 1.8:1 width-to-height
                    // ratio, and 15 + 60 px are added back for the gutter and the text rows.
                    _itemHeight = (int)((_itemWidth - 15) / 1.8) + 15 + 60;

                    if (this._selitem != null)
                    {
                        this._selitem.Width = this._itemWidth;
                        this._selitem.Height = this._itemHeight;
                    }

                    if (this._leaveItem != null)
                    {
                        this._leaveItem.Width = this._itemWidth;
                        this._leaveItem.Height = this._itemHeight;
                    }
                    _lastCtrlWidth= dTempWidth;
                }
                this.UpdataRow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Cell rectangle in control coordinates; for example, index 4 with 3 columns and a 258 ×
        /// 210 cell is row 1, column 1, so left 258, top 210.
        /// </summary>
        public Rect GetIndexRect(int index)
        {
            Rect rt = new Rect(0, 0, 0, 0);
            int row = index / _lineShowCount;
            int top = row * _itemHeight;
            int left = this._offsetPosX + (index % _lineShowCount) * _itemWidth;
            rt = new Rect(left, top, _itemWidth, _itemHeight);
            return rt;
        }

        /// <summary>
        /// Clears only the avatar cache; the thumbnail cache is left alone.
        /// </summary>
        public void CleanCache()
        {
            _imgHeadCache.CleanUp();
        }

        /// <summary>
        /// Passing null detaches the control: it clears the selection, unhooks every handler it
        /// added and collapses the height. A non-null viewer attaches it and hooks the same
        /// handlers again, so each attach should be matched by a detach to avoid duplicate
        /// subscriptions.
        /// </summary>
        public void SetScrollView(ScrollViewer ctrl)
        {
            try
            {
                if (ctrl == null)
                {
                    this._selectIndex = -1;
                    if (this._selitem != null)
                    {
                        this._selitem.Visibility = Visibility.Hidden;
                        this._selitem.SetShowInfo(null, this._selectIndex);
                    }

                    if (this._leaveItem != null)
                    {
                        this._leaveItem.Visibility = Visibility.Hidden;
                        this._leaveItem.SetShowInfo(null, this._selectIndex);
                    }
                    
                    if (null != this._scrollCtrl)
                    {
                        this._scrollCtrl.ScrollChanged -= this.OnScrollChanged;
                        this._scrollCtrl.SizeChanged -= this.OnScrollSizeChanged;
                        this._scrollCtrl = null;
                    }
                    
                    this.SizeChanged -= this.OnSizeChanged;
                    this.MouseMove -= this.OnMouseMove;
                    this.MouseLeave -= this.OnMouseLeave;
                    this.MouseLeftButtonDown -= this.OnMouseLeftButtonDown;
                    this.Height = 1;
                    this.InvalidateVisual();
                    return;
                }

                IntPtr hDc = GetDC(IntPtr.Zero);
                if (hDc != IntPtr.Zero)
                {
                    // 用作计划系统DPI值的设备特定项的值。
                    //  其中三个常数反映了一个坐标系统中逻辑 DPI ：x 方向上的 LOGPIXELSX ，和 y 方向上的 LOGPIXELSY 。
                    int dpiX = GetDeviceCaps(hDc, 88);
                    ReleaseDC(IntPtr.Zero, hDc);
                    // For example, a 144 DPI screen gives a scale of 1.5.
                    this.dDpiScale = dpiX / 96.0;
                }
                
                // Binds to the shared view model and gives the view model a reference back to this
                // control.
                this.DataContext = this.vm = CompetitionViewModel.Instance();
                this.vm._mathListCtrl = this;

                if (this._selitem != null)
                {
                    this._selitem.Visibility = Visibility.Hidden;
                }
                
                this._scrollCtrl = ctrl;

                this._scrollCtrl.ScrollChanged += this.OnScrollChanged;
                this._scrollCtrl.SizeChanged += this.OnScrollSizeChanged;
                this.SizeChanged += this.OnSizeChanged;
                this.MouseMove += this.OnMouseMove;
                this.MouseLeave += this.OnMouseLeave;
                this.MouseLeftButtonDown += this.OnMouseLeftButtonDown;

                // Before the first layout pass ActualWidth is 0, so sizing is left to the later
                // SizeChanged events.
                if (this._scrollCtrl.ActualWidth > 0)
                {
                    this.Width = this._scrollCtrl.ActualWidth - 25;
                    this.UpdataWidth();
                    this.InvalidateVisual();
                }
            }
            catch (Exception)
            {
            }
        }
        
        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Timer callback that runs off the UI thread, so the repaint of the grid and the selection
        /// overlay is posted to the dispatcher.
        /// </summary>
        public void OnRefreshUi(object source, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.InvalidateVisual();
                if (this._selitem != null)
                {
                    this._selitem.InvalidateVisual();
                }
            });
        }

        /// <summary>
        /// A viewport resize drops the hover state, since cell positions are about to move, and
        /// keeps the control 25 px narrower than the viewport; the Width change then raises
        /// OnSizeChanged, which relays out.
        /// </summary>
        private void OnScrollSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                this.SetSelected(-1);
                if (null != this._scrollCtrl)
                {
                    if (this._scrollCtrl.ActualWidth > 0)
                    {
                        this.Width = this._scrollCtrl.ActualWidth - 25;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PointToScreen returns device pixels, so both points are divided by the DPI scale before
        /// they are subtracted. For example, at scale 1.5 a control 750 device pixels above the
        /// viewport top gives −500.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            Point pt1 = this.PointToScreen(new Point(0, 0));

            if (null != this._scrollCtrl)
            {
                Point pt = this._scrollCtrl.PointToScreen(new Point(0, 0));
                this._offsetPosY = (int)(pt1.Y / this.dDpiScale - pt.Y / this.dDpiScale);
            }
            else
            {
                // Without a scroll viewer, the offset is measured against the topmost
                // FrameworkElement ancestor instead.
                FrameworkElement parentElement = this.Parent as FrameworkElement;
                while (true)
                {
                    if (null == parentElement.Parent)
                    {
                        Point pt = parentElement.PointToScreen(new Point(0, 0));
                        this._offsetPosY = (int)(pt1.Y / this.dDpiScale - pt.Y/ this.dDpiScale);
                        break;
                    }

                    parentElement = parentElement.Parent as FrameworkElement;
                }
            }
            // A scroll changes which rows are visible, so the visible area is repainted.
            this.InvalidateVisual();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdataWidth();
        }

        /// <summary>
        /// Sizes the avatar cache to about twice the number of visible cells. For example, 3
        /// columns, a 600-high viewport and 210-high rows give 3 × ((600/210 + 1) × 2) = 23.1, so
        /// 23 with 7 as the second limit; 96/32 is the fallback when there is no viewport or on
        /// error.
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                if (null == this._scrollCtrl)
                {
                    _imgHeadCache.SetLimitCache(96, 32);
                    return;
                }

                int countcache = (int)(this._lineShowCount * ((this._scrollCtrl.ActualHeight / this._itemHeight + 1) * 2));
                _imgHeadCache.SetLimitCache(countcache, countcache / 3);
            }
            catch (Exception)
            {
                _imgHeadCache.SetLimitCache(96, 32); 
            }
        }

        /// <summary>
        /// Maps a point in control coordinates to a row-major index without clamping. For example,
        /// (300, 250) with 258 × 210 cells and 3 columns gives row 1, column 1, so index 4.
        /// </summary>
        public int GetSelectIndex(ref Point pt)
        {
            int index = ((int)pt.Y) / _itemHeight;
            int offset = (int)((pt.X - _offsetPosX) / _itemWidth);
            return (index) * _lineShowCount + offset;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.GetPosition(this);
            int select = GetSelectIndex(ref pt);
            
            // Points below the last item give an index past the end and clear the hover.
            if (select >= this.GetDataCount())
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            Rect selRect = GetIndexRect(select);

            // The right 15 px and bottom 20 px of each cell are gutter, so hovering there clears
            // the selection instead of selecting the neighbouring card.
            if (pt.X < selRect.Left ||
                pt.X > selRect.Right - 15 ||
                pt.Y < selRect.Top ||
                pt.Y > selRect.Bottom - 20)
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            SetSelected(select);

            Mouse.SetCursor(Cursors.Hand);
            e.Handled = true;
        }
        /// <summary>
        /// Moves the overlays to a new hover target. The previous cell, if any, gets the "leave"
        /// overlay at its old spot, and the current one gets the select overlay; the same index,
        /// repeated, changes nothing, and any index past the end becomes −1.
        /// </summary>
        public void SetSelected(int selectIndex)
        {
            if (this._selitem == null)
            {
                return;
            }
            if (selectIndex >= GetDataCount())
            {
                selectIndex = -1;
            }
            if (selectIndex != this._selectIndex)
            {
                if (this._selectIndex != -1)
                {
                    Rect rt = GetIndexRect(this._selectIndex);
                    this._leaveItem.Margin = new Thickness(rt.Left, rt.Top, 0, 0);
                    this._leaveItem.SetShowInfo(GetDataIndex(this._selectIndex), this._selectIndex);
                    this._leaveItem.Visibility = Visibility.Visible;
                }

                if (selectIndex == -1)
                {
                    this._selectIndex = -1;
                    this._selitem.Visibility = Visibility.Hidden;
                    this._selitem.SetShowInfo(null, this._selectIndex);
                    return;
                }

                this._selectIndex = selectIndex;

                Rect r = GetIndexRect(selectIndex);
                this._selitem.Margin = new Thickness(r.Left, r.Top, 0, 0);
                this._selitem.SetShowInfo(GetDataIndex(this._selectIndex), this._selectIndex);

                this._selitem.Visibility = Visibility.Visible;
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.SetCursor(Cursors.Arrow);
            if (-1 != this._selectIndex)
            {
                this.SetSelected(-1);
            }
        }

        /// <summary>
        /// Draws one line of text clipped to the rectangle's width, where iAlignment 0 is left, 1
        /// is right and 2 is centred, with optional vertical centring. It returns the drawn width,
        /// including trailing spaces, so callers can place things next to right-aligned text, and
        /// returns 0 for empty text or on error.
        /// </summary>
        private int DrawText(ref DrawingContext dc, string sText, Rect rtDraw, SolidColorBrush txColor, int fontSize = 12, bool bold = false, int iAlignment = 0, bool isVerticalCenter = false)
        {
            try
            {
                if (sText == "" || string.IsNullOrEmpty(sText))
                {
                    return 0;
                }
                Rect rtCenter = rtDraw;

                FormattedText ftText = new FormattedText(sText, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, fontSize, txColor);
                if (bold)
                {
                    ftText.SetFontWeight(FontWeights.Black);
                }
                ftText.MaxTextWidth = rtDraw.Width;
                // MaxTextWidth together with MaxLineCount 1 keeps long text on one line within the
                // cell instead of wrapping it into the next row.
                ftText.MaxLineCount = 1;

                if (isVerticalCenter && ftText.Height < rtDraw.Height)
                {
                    rtCenter.Y += (rtDraw.Height - ftText.Height) / 2;
                }

                // Alignment shifts are applied only when the text is narrower than the box; wider
                // text stays left-aligned at the box edge.
                if (iAlignment == 1 && ftText.Width < rtDraw.Width)
                {
                    rtCenter.X += rtDraw.Width - ftText.Width;
                }

                if (iAlignment == 2 && ftText.Width < rtDraw.Width)
                {
                    rtCenter.X += (rtDraw.Width - ftText.Width) / 2;
                }

                dc.DrawText(ftText, rtCenter.TopLeft);
                return (int)ftText.WidthIncludingTrailingWhitespace;
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Paints one card inside rtDraw. The card body (rt) leaves 18 px on the right and 23 px at
        /// the bottom as gutter, and the picture area is the body minus its bottom 65 px. selFrame
        /// runs 0 to 10: it fades the selection effects from full opacity to none and grows the
        /// play icon by 10 px per step.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref LiveGameInfo data, Rect rtDraw, bool isSelect, int selFrame = 0)
        {
            try
            {
                if (data == null)
                {
                    return;
                }
              
                const int radius = 8;
                int border = 0;

                Rect rt = new Rect(rtDraw.Left + border, rtDraw.Top + border, rtDraw.Width - 18 - 2 * border, rtDraw.Height - 23 - 2 * border);

                if (isSelect)
                {
                    // The PushOpacity here is ended by the Pop after the outer border, so the fade
                    // applies only to the glow.
                    dc.PushOpacity(Convert.ToDouble(10 - selFrame) / 10);
                    // Seven nested rounded rectangles form a soft glow, drawn from the widest (i =
                    // 6, alpha 255 − 216 = 39) inward to the tightest (i = 0, alpha 255).
                    for (int i = 6; i >= 0; i--)
                    {
                        SolidColorBrush scb = new SolidColorBrush(Color.FromArgb((byte)(255 - 36 * i), (byte)233, (byte)233, (byte)233));
                        RectangleGeometry rtg = new RectangleGeometry(new Rect(rt.Left - i+1, rt.Top - i+1, rt.Width + i * 2-1, rt.Height + i * 2-1), radius + i * 2, radius + i * 2);
                        dc.DrawGeometry(scb, null, rtg);
                    }

                    SolidColorBrush scb1 = new SolidColorBrush(Color.FromArgb((byte)(255), (byte)217, (byte)217, (byte)217));
                    RectangleGeometry rtg1 = new RectangleGeometry(new Rect(rt.Left - 1, rt.Top - 1, rt.Width + 2, rt.Height + 2), radius, radius);
                    dc.DrawGeometry(scb1, null, rtg1);
                    dc.Pop();
                }

                if (!isSelect)
                {
                    SolidColorBrush scb1 = new SolidColorBrush(Color.FromArgb((byte)(255), (byte)237, (byte)237, (byte)237));
                    RectangleGeometry rtg1 = new RectangleGeometry(new Rect(rt.Left - 1, rt.Top - 1, rt.Width + 2, rt.Height + 2), radius, radius);
                    dc.DrawGeometry(scb1, null, rtg1);
                }

                RectangleGeometry rtg2 = new RectangleGeometry(new Rect(rt.Left, rt.Top, rt.Width, rt.Height), radius, radius);
                // Clips the rest of the card to its rounded corners; this clip is popped by the
                // last Pop in the audience-count block at the end.
                dc.PushClip(rtg2);
                SolidColorBrush scb2 = new SolidColorBrush(Color.FromArgb((byte)255, (byte)255, (byte)255, (byte)255));
                dc.DrawGeometry(scb2, null, rtg2);

                // Draws the cached thumbnail when it is available; otherwise a grey box with the
                // default logo is drawn.
                BitmapImage image = this._imgCache.url2BitmapImage(data.sVideoCaptureUrl, null);

                Rect rttemp = new Rect(rt.Left, rt.Top, rt.Width, rt.Height - 65);
                if (image != null)
                {
                    dc.DrawImage(image, rttemp);
                }
                else
                {
                    SolidColorBrush scb4 = new SolidColorBrush(Color.FromArgb((byte)255, (byte)235, (byte)235, (byte)235));
                    dc.DrawRectangle(scb4, null, rttemp);

                    // Scales the 78 × 70 logo with the cell width relative to 255; for example,
                    // width 258 gives a factor of about 1.012, so 78 × 70 after truncation,
                    // centred in the card's picture region.
                    double dImgScale = (this._itemWidth) / 255.0;
                    int dImageReW = (int) (78 * dImgScale);
                    int dImageReH = (int) (70 * dImgScale);
                    Rect rtv = new Rect(rtDraw.Left + (int)(((this._itemWidth - 18 - dImageReW) / 2.0)), rtDraw.Top + (int)(((this._itemHeight - 78 - dImageReH) / 2.0)), dImageReW, dImageReH);
                    if (rtv.Width <= 0 || rtv.Height <= 0)
                    {
                    }
                    else
                    {
                        dc.DrawImage(this._defaultLogoImage, rtv);
                    }
                }

                if (data.bShowBlueRay)
                {
                    // Tag box 54 × 19 placed 5 px in from the top-right corner, with its text
                    // centred and moved down 1 px.
                    Rect rtTag = new Rect(rt.Right - 59, rt.Top + 5, 54, 19);
                    SolidColorBrush scbTag = new SolidColorBrush(Color.FromArgb((byte)(230), (byte)72, (byte)131, (byte)250));
                    RectangleGeometry rtgTag = new RectangleGeometry(rtTag, 2, 2);
                    dc.DrawGeometry(scbTag, null, rtgTag);
                    rtTag.Y += 1;
                    this.DrawText(ref dc, data.sBlueRayText, rtTag, new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)), 12, false, 2
                    );
                }


                if (data.bShowGamingIcon)
                {
                    dc.DrawImage(this._liveingImage, new Rect(rt.Left + 5, rt.Top + 5, 65, 19));
                }

                if (isSelect)
                {
                    dc.PushOpacity(Convert.ToDouble(10 - selFrame) / 10);
                    // A translucent dark layer over the picture, with the play icon centred on it;
                    // at selFrame 2 the icon is 70 px and moves 10 px up and left so it stays
                    // centred.
                    SolidColorBrush scbPlayBG = new SolidColorBrush(Color.FromArgb((byte)(100), (byte)0, (byte)0, (byte)0));
                    dc.DrawRectangle(scbPlayBG, null, rttemp);

                    int addWPlay = selFrame * 10;
                    int playWidth = 50 +  addWPlay;
                    Rect rtPlay = new Rect(rtDraw.Left + (_itemWidth - 18 - 50) / 2 - addWPlay/2, rtDraw.Top + (_itemHeight - 78 - 50) / 2 - addWPlay/2, playWidth, playWidth);
                    if (rtPlay.Width <= 0 || rtPlay.Height <= 0)
                    {
                    }
                    else
                    {
                        dc.DrawImage(this._playImage, rtPlay);
                    }

                    dc.Pop();
                }

                // The text rows are placed from the bottom of the full cell: the description sits
                // 70 px above it, and the avatar and nickname 22 px lower.
                Rect rtoffsetDesc = new Rect(rt.Left + 10, rtDraw.Bottom - 65-10+5, rt.Width - 20, 15 );
               this.DrawText(ref dc, data.sLiveDesc, rtoffsetDesc, new SolidColorBrush(Color.FromArgb((byte)255, 85, 85, 85)), 14);

                Rect rtHeadB = new Rect(rt.Left + 10, rtDraw.Bottom - 65-10 + 5+22, 24, 24);

                SolidColorBrush scbHeadBK = new SolidColorBrush(Color.FromArgb((byte)(255), (byte)232, (byte)232, (byte)232));
                // A 13 px-radius grey disc behind the 24 px avatar, centred 1 px inside its
                // top-left point, gives a thin ring around it.
                EllipseGeometry ptg3 = new EllipseGeometry(new Point(rtHeadB.TopLeft.X + 13-1, rtHeadB.TopLeft.Y + 13-1), 13, 13);
                dc.DrawGeometry(scbHeadBK, null, ptg3);
                
                BitmapImage imageAnchor = this._imgHeadCache.url2BitmapImage(data.sAvatarUrl, null);
                if (imageAnchor == null)
                {
                    dc.DrawImage(this._defaultHeadImage, rtHeadB);
                }
                else
                {
                    // Cached avatars are clipped to a circle; the default head image is drawn
                    // unclipped.
                    EllipseGeometry ptg2 = new EllipseGeometry(new Point(rtHeadB.TopLeft.X + 12, rtHeadB.TopLeft.Y + 12), 12, 12);
                    dc.PushClip(ptg2);
                    dc.DrawImage(imageAnchor, rtHeadB);
                    dc.Pop();
                }

                // The nickname box is 120 px narrower than the card, which leaves room for the
                // audience count on the right.
                Rect rtoffsetAuthor = new Rect(rt.Left + 10+30, rtDraw.Bottom - 65 -10+ 5 + 22+4, rt.Width - 120, 15 );
                this.DrawText(ref dc, data.sNick, rtoffsetAuthor, new SolidColorBrush(Color.FromArgb((byte)255, 159, 159, 159)), 12, false, 0, false);

                
                {
                    SolidColorBrush txColor = new SolidColorBrush(Color.FromRgb(159, 159, 159));
                    Rect rrt = new Rect(rt.Right - 5 - 50, rt.Bottom - 23, 50, 15);
                    // The count is right-aligned in a 50 px box ending 5 px from the card edge,
                    // and the returned width places the icon just left of the text. For example,
                    // width 30 puts the icon at rt.Right − 55, so it ends 4 px before the text
                    // starts at rt.Right − 35.
                    int wordWidth = this.DrawText(ref dc, data.sAudienceCount, rrt, txColor, 12, false, 1, false);
                    dc.DrawImage(this._popularityiconImage, new Rect(rt.Right - wordWidth - 25, rt.Bottom - 20, 16, 12));
                    dc.Pop();
                }
                
            }
            catch (Exception)
            {
            }
        }

	    /// <summary>
	    /// Paints only the rows that meet the viewport. realY is how far the viewport top lies
	    /// inside the control. For example, offset −500, viewport height 600 and row height 210
	    /// give rows 500/210 = 2 up to 1100/210 + 2 = 7 (exclusive), limited by _rowAmout.
	    /// </summary>
	    protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (this.vm == null || this.vm.vLiveGameList == null || this.GetDataCount() == 0 || null == this._scrollCtrl)
                {
                    return;
                }

                // A positive offset means the control's top is still below the viewport top, so
                // drawing starts at row 0 and the visible height shrinks by that amount.
                int realY = Math.Abs(_offsetPosY > 0 ? 0 : _offsetPosY);

                int realHeight = (int)this._scrollCtrl.ActualHeight;
                if (_offsetPosY > 0)
                {
                    realHeight -= _offsetPosY;
                }

                RectangleGeometry rtClip = new RectangleGeometry(new Rect(new Point(0, realY), new Size(this.ActualWidth, this._scrollCtrl.ActualHeight)));
                dc.PushClip(rtClip);

                int begRow = realY / _itemHeight;
                // Two extra rows cover a row cut off at the bottom edge.
                int endRow = (realY + realHeight) / _itemHeight + 2;
                endRow = Math.Min(endRow, this._rowAmout);
                for (int i = begRow; i < endRow; i++)
                {
                    for (int j = 0; j < this._lineShowCount; j++)
                    {
                        Rect rtItem = new Rect(new Point(_offsetPosX + j * _itemWidth, i * _itemHeight), new Size(_itemWidth, _itemHeight));
                        // Cells past the last item give a null item and are skipped inside
                        // DrawItem, so the last row may be partly empty.
                        int index = i * _lineShowCount + j;

                        LiveGameInfo itemT = this.GetDataIndex(index);
                        this.DrawItem(ref dc, ref itemT, rtItem, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the item to the view model's LiveGameCommand; nothing happens if the item, the
        /// view model or the command is null.
        /// </summary>
        public void OnClickEvent(ref LiveGameInfo data)
        {
            if (data == null)
            {
                return;
            }
            vm?.LiveGameCommand?.Execute(data);
        }
    }
}
