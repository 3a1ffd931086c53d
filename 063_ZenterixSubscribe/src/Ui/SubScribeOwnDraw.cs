/*
 * Draws a scrolling grid of subscription cards directly in OnRender, and places one templated
 * SubScribeOwnDrawSelItem overlay on the card under the mouse. SetScrollView binds the control to
 * its ScrollViewer and to the shared SubscribeViewModel. After that, size changes set the column
 * count and cell width, UpdataRow sets the row count and total Height, and scroll changes record
 * the vertical offset that OnRender uses to paint only visible rows. Item icons come from
 * _imgCache, whose loaded callback restarts a one-shot timer, so a burst of loads ends in a single
 * repaint. Painting, hit testing and the overlay all share GetIndexRect's 7-unit inset.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Zenterix.Subscribe.Ui;
using Zenterix.Subscribe.ViewModel;
using Zenterix.Utility;

namespace Zenterix.Subscribe.Ui
{
    public class SubScribeOwnDraw : UserControl
    {
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        #region fields
        /// <summary>
        /// Scale factor set in SetScrollView; OnScrollChanged divides screen coordinates by it to
        /// get layout units. It stays 1.0 if the desktop device context can't be obtained.
        /// </summary>
        private double dDpiScale = 1.0;

        public SubscribeImageCacheHelp _imgCache = new SubscribeImageCacheHelp();

        /// <summary>
        /// Columns per row, never below 1, set by OnSizeChanged; it is the divisor whenever a flat
        /// index is split into row and column.
        /// </summary>
        public int _lineShowCount = 1;

        /// <summary>
        /// Width of one cell, recomputed on every resize and capped at 600; the constant _itemWidth
        /// only decides how many columns fit.
        /// </summary>
        public int _curWidth = 340;   

        private const int _itemWidth = 340;

        /// <summary>
        /// Fixed cell height: row r starts at r * 105, before the 7-unit inset.
        /// </summary>
        private const int _itemHeight = 105;   

        /// <summary>
        /// Row count: the ceiling of item count over columns, or 1 for an empty list; OnRender caps
        /// its last row with it.
        /// </summary>
        public int _rowAmout = 1;

        /// <summary>
        /// Index of the item the overlay shows, or -1 while the overlay is hidden.
        /// </summary>
        public int _selectIndex = -1;

        public int _offsetPosX = 0;

        /// <summary>
        /// Offset in layout units from the viewer's top to this control's top; it becomes negative
        /// once content is scrolled off the top.
        /// </summary>
        public int _offsetPosY = 0;

        public Typeface _typeface = new Typeface("微软雅黑"); 

        private System.Timers.Timer _refreshTimer = new System.Timers.Timer(100);

        private SubscribeViewModel vm;

        private SubScribeOwnDrawSelItem _selitem;

        private BitmapImage _defaultClassImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.Subscribe;Component/Resources/default_photo.png"));
        private BitmapImage _popularityiconImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.Subscribe;Component/Resources/popularityicon.png"));
        private BitmapImage _liveingImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.Subscribe;Component/Resources/living_icon.png"));

        /// <summary>
        /// Hosting viewer; OnRender draws nothing while it is null.
        /// </summary>
        public ScrollViewer _scrollCtrl = null;
        #endregion

        public SubScribeOwnDraw()
        {
            // With AutoReset off, Elapsed fires once per Start. The loaded callback's Stop/Start
            // pair pushes it back 100 ms on every image load.
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += OnRefreshUi;
        }

        static SubScribeOwnDraw()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubScribeOwnDraw), new FrameworkPropertyMetadata(typeof(SubScribeOwnDraw))); 
           
        }

        public override void OnApplyTemplate()
        {
            // Requires a template part named OwnSelItem of type SubScribeOwnDrawSelItem;
            // SetSelected does nothing until this has run.
            this._selitem = this.GetTemplateChild("OwnSelItem") as SubScribeOwnDrawSelItem;
            this._selitem.Visibility = Visibility.Hidden;
            this._selitem.SetParent(this);

            base.OnApplyTemplate();
        }

        public void UpdataRow()
        {
            if(vm == null)
            {
                return;
            }

            // When the list holds fewer items than the cache, the whole cache is emptied rather
            // than trimmed.
            if (vm.vSubscribe.Count < _imgCache.GetCacheCount())
            {
                this._imgCache.CleanUp();
            }

            // An empty list keeps one row and a height of 1, and skips the cache resize, repaint
            // and overlay reset below.
            if (vm.vSubscribe.Count == 0)
            {
                _rowAmout = 1;
                this.Height = 1.0f;
                return;
            }

            // Ceiling division: 7 items in 3 columns gives 2 full rows plus 1 partial row, so 3
            // rows and a Height of 3 * 105 = 315.
            _rowAmout = vm.vSubscribe.Count / _lineShowCount;
            _rowAmout += vm.vSubscribe.Count % _lineShowCount == 0 ? 0 : 1;

            this.Height = _rowAmout * _itemHeight;
            ResetCacheSize();
            this.InvalidateVisual();
            // Item positions may have shifted, so the overlay is hidden until the next mouse move
            // selects again.
            SetSelected(-1);
        }

        public void UpdataWidth()
        {
            // Any exception from layout is swallowed, leaving the previous size in place.
            try
            {
                if (this._scrollCtrl != null)
                {
                    this.Width = this._scrollCtrl.ActualWidth / _itemWidth * _itemWidth;
                }
                UpdataRow();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Maps a flat index to its card rectangle, inset 7 units from the cell origin. Example:
        /// index 4 with 3 columns, _offsetPosX 10 and _curWidth 340 is row 1, column 1, so X = 10 +
        /// 340 + 7 = 357 and Y = 105 + 7 = 112. The rectangle keeps the full cell size, so it
        /// reaches 7 units past the cell.
        /// </summary>
        public Rect GetIndexRect(int index)
        {
            Rect rt = new Rect(0, 0, 0, 0);
        
            int index1 = index / _lineShowCount;
            int index2 = index % _lineShowCount;

            int iOffsetX = this._offsetPosX + index2 * _curWidth;
            int iOffsetY = index1 * _itemHeight;

            rt.Width = _curWidth;
            rt.Height = SubScribeOwnDraw._itemHeight;

            rt.X = iOffsetX + 7;
            rt.Y = iOffsetY + 7;

            return rt;
        }

        public void CleanCache()
        {
            this._imgCache.CleanUp();
        }

        /// <summary>
        /// Null detaches every handler hooked below and forgets the viewer. Any other viewer binds
        /// the control to the view model singleton, hooks scroll, size and mouse events, sizes the
        /// grid and registers the image-loaded callback.
        /// </summary>
        public void SetScrollView(ScrollViewer ctrl)
        {
            try
            {
                if (ctrl == null)
                {
                    if (_scrollCtrl != null)
                    {
                        _scrollCtrl.ScrollChanged -= OnScrollChanged;
                        _scrollCtrl.SizeChanged -= OnScrollSizeChanged;

                        _scrollCtrl = null;
                    }
                    this.SizeChanged -= OnSizeChanged;
                    this.MouseMove -= OnMouseMove;
                    this.MouseLeave -= OnMouseLeave;
                    this.MouseLeftButtonDown -= OnMouseLeftButtonDown;

                    return;
                }

                // 获取缩放比例  
                IntPtr desk = GetDC(IntPtr.Zero);
                if (desk != IntPtr.Zero)
                {
                    // The capability is divided by 96 to give a scale factor; 144 would give 1.5.
                    int dpi = GetDeviceCaps(desk, 88);
                    ReleaseDC(IntPtr.Zero, desk);
                    dDpiScale = dpi / 96.0f;
                }

                this.DataContext = vm = SubscribeViewModel.Instance();
                vm._subScribeOwnDraw = this;

                if(this._selitem != null)
                {
                    this._selitem.Visibility = Visibility.Hidden;
                }

                _scrollCtrl = ctrl;
                _scrollCtrl.ScrollChanged += OnScrollChanged;
                _scrollCtrl.SizeChanged += OnScrollSizeChanged;                

                this.SizeChanged  += OnSizeChanged;
                this.MouseMove += OnMouseMove;
                this.MouseLeave += OnMouseLeave;
                this.MouseLeftButtonDown += OnMouseLeftButtonDown;

                // Sizes the grid at once instead of waiting for the first SizeChanged event.
                UpdataWidth();
                //注册更新图片
                Action<int> LoadedFinish = (o) =>
                {
                    this._refreshTimer.Stop();
                    this._refreshTimer.Start();
                };
                // The callback ignores its int argument and only reschedules the repaint.
                this._imgCache.SetLoadedFinish(LoadedFinish);
                this.InvalidateVisual();
            }
            catch(Exception)
            {

            }
        }

        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Elapsed runs off the UI thread, so the invalidation is posted through MvvmLight's
        /// DispatcherHelper. The overlay is repainted too, so its icon updates.
        /// </summary>
        public void OnRefreshUi(object source, System.Timers.ElapsedEventArgs e)
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.InvalidateVisual();
                if (this._selitem != null)
                {
                    _selitem.InvalidateVisual();
                }
            });
        }

        /// <summary>
        /// Cell positions change with the new width, so the overlay is hidden before the layout is
        /// recomputed.
        /// </summary>
        private void OnScrollSizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetSelected(-1);
            UpdataWidth();
        }

        /// <summary>
        /// Records how far the control's top sits from the viewer's top, in layout units, so
        /// OnRender knows which rows are on screen. Example: at scale 1.5, screen tops 300 and 600
        /// give 200 - 400 = -200, so 200 units are scrolled off.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // 获取绝对位置  
            Point pt1 = this.PointToScreen(new Point(0, 0));

            if (_scrollCtrl != null)
            {
                Point pt2 = this._scrollCtrl.PointToScreen(new Point(0, 0));
                this._offsetPosY = (int)((pt1.Y / dDpiScale) - (pt2.Y / dDpiScale));
            }
            else
            {
                // Without a viewer, the offset is measured against the topmost FrameworkElement
                // ancestor instead.
                FrameworkElement parent = this.Parent as FrameworkElement;
                while (true)
                {
                    if (parent.Parent == null)
                    {
                        Point pt2 = parent.PointToScreen(new Point(0, 0));
                        this._offsetPosY = (int)((pt1.Y / dDpiScale) - (pt2.Y / dDpiScale));
                        break;
                    }

                    parent = parent.Parent as FrameworkElement;
                }
            }

            this.InvalidateVisual();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this._offsetPosX = 10;            

            // Columns are the number of whole 340-unit items that fit. A width of 1000 gives 2
            // columns of (1000 - 20) / 2 = 490, and 1300 gives 3 columns of 426. The cell width is
            // taken from Width, not ActualWidth.
            int lineShowCount = (int)this.ActualWidth / _itemWidth;
            lineShowCount = lineShowCount == 0 ? 1 : lineShowCount;
            // Rows and the overlay are recomputed only when the column count changes; otherwise
            // only the cell width is refreshed.
            if (lineShowCount != _lineShowCount)
            {
                this._lineShowCount = lineShowCount;
                _curWidth = Math.Min(((int)this.Width - 20) / _lineShowCount, 600);

                this.UpdataRow();                
            }
            else
            {
                _curWidth = Math.Min(((int)this.Width - 20) / _lineShowCount, 600);
            }

            this.InvalidateVisual();
        }
        /// <summary>
        /// Sizes the image cache to about two screens of cells, with a second limit of a third of
        /// that. Example: a 500-unit viewer with 2 columns gives 2 * ((500 / 105 + 1) * 2) = 23.05,
        /// so 23 and 7. Without a viewer, or on an error, the limits are 96 and 32.
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                if(_scrollCtrl == null)
                {
                    _imgCache.SetLimitCache(96, 32);
                    return;
                }

                int count = (int)(_lineShowCount * ((this._scrollCtrl.ActualHeight / _itemHeight + 1) * 2));
                _imgCache.SetLimitCache(count, count / 3);
            }
            catch(Exception)
            {
                _imgCache.SetLimitCache(96, 32);
            }
        }

        /// <summary>
        /// Inverse of the cell layout without the inset: pt (400, 230) with offset 10, width 340
        /// and 2 columns is row 2, column 1, index 5. The division alone also accepts points in the
        /// gaps between cards, so callers confirm the hit with GetIndexRect.
        /// </summary>
        public int GetSelectIndex(ref Point pt)
        {
            int index1 = (int)(pt.Y / SubScribeOwnDraw._itemHeight);
            int index2 = (int)((pt.X - this._offsetPosX) / this._curWidth);

            return (index1 * this._lineShowCount + index2);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.GetPosition(this);

            int selectIndex = GetSelectIndex(ref pt);
            // Indexes past the last item, such as empty cells in a partial last row, clear the
            // hover.
            if (selectIndex >= vm.vSubscribe.Count)
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            Rect rt = GetIndexRect(selectIndex);
            // The inset rectangle rejects points in the 7-unit strip at a cell's top and left, so
            // hovering between cards shows the arrow.
            if(pt.X < rt.Left || pt.X > rt.Right || pt.Y < rt.Top || pt.Y > rt.Bottom)
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            SetSelected(selectIndex);
            Mouse.SetCursor(Cursors.Hand);// 设置光标状态  
            e.Handled=true;
        }

        /// <summary>
        /// Moves the single overlay onto a card; -1 or an index past the end hides it. Selecting
        /// the current index again changes nothing, so mouse moves within one card don't lay out
        /// the overlay again.
        /// </summary>
        public void SetSelected(int selectIndex)
        {
            if (this._selitem == null)
            {
                return;
            }

            if (selectIndex >= vm.vSubscribe.Count)
            {
                selectIndex = -1;
            }

            if (selectIndex == -1)
            {
                this._selectIndex = -1;
                this._selitem.Visibility = Visibility.Hidden;

                return;
            }

            if (selectIndex != _selectIndex)
            {
                this._selectIndex = selectIndex;
                Rect rt = GetIndexRect(selectIndex);

                _selitem.Width = rt.Width;
                _selitem.Height = rt.Height;
                // The margin removes the 7-unit inset, which puts the overlay's origin at the cell
                // origin.
                _selitem.Margin = new Thickness(rt.Left - 7, rt.Top - 7, 0, 0);
                _selitem.SetShowInfo(GetDataIndex(_selectIndex), _selectIndex);
                _selitem.Visibility = Visibility.Visible;
            }            
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {  
            Mouse.SetCursor(Cursors.Arrow);
            if(-1  != _selectIndex)
            {
                SetSelected(-1);
            }
        }

        /// <summary>
        /// Returns null for indexes past the end; OnRender relies on this for the empty cells of
        /// the last row, because DrawItem skips null data.
        /// </summary>
        private SubscribeItem GetDataIndex(int index)
        {
            if(vm == null)
            {
                return null;
            }
            if (vm.vSubscribe != null && index < vm.vSubscribe.Count)
            {
                return vm.vSubscribe[index];
            }

            return null;
        }

        /// <summary>
        /// Draws one line of text no wider than rtDraw and returns its width including trailing
        /// spaces, or 0 for empty text or on an error. iAlignment 0 keeps the text left, 1
        /// right-aligns it and 2 centres it, each only when the text is narrower than the box.
        /// Vertical centring likewise needs the text to be shorter than the box.
        /// </summary>
        private int DrawText(ref DrawingContext dc, String sText, Rect rtDraw, SolidColorBrush txColor, int fontSize = 12, bool bold = false, int iAlignment = 0, bool isVerticalCenter = false)
        {
            try
            {
                if (sText == "" || string.IsNullOrEmpty(sText))
                {
                    return 0;
                }

                Rect rtText = rtDraw;
                CultureInfo iCultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
                FormattedText strDraw = new FormattedText(sText, iCultureInfo, System.Windows.FlowDirection.LeftToRight, this._typeface, fontSize, txColor);
                if (bold)
                {
                    strDraw.SetFontWeight(FontWeights.Black);
                }

                strDraw.MaxTextWidth = rtDraw.Width;
                strDraw.MaxLineCount = 1;

                if(isVerticalCenter)
                {
                    if(strDraw.Height < rtDraw.Height)
                    {
                        rtText.Y += (rtDraw.Height - strDraw.Height) / 2;
                    }
                }

                if(iAlignment == 1)
                {
                    if(strDraw.Width < rtDraw.Width)
                    {
                        rtText.X += rtDraw.Width - strDraw.Width;
                    }
                }
                
                if(iAlignment == 2 && strDraw.Width < rtDraw.Width)
                {
                    rtText.X += (rtDraw.Width - strDraw.Width) / 2;                      
                }

                dc.DrawText(strDraw, rtText.TopLeft);
                return (int)strDraw.WidthIncludingTrailingWhitespace;
            }
            catch(Exception)
            {

            }

            return 0;            
        }

        /// <summary>
        /// Paints one card at rtDraw in this order: a border (a four-step rounded halo when
        /// selected, a flat grey frame otherwise), a white body, a square icon as tall as the card,
        /// then the text. Nickname and description start 107 units in, live details appear only
        /// when bLive is set, and the unsubscribe label appears only when selected. The body is
        /// _curWidth - 14 wide and 105 - 15 = 90 tall.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref SubscribeItem data, Rect rtDraw, bool isSelect)
        {
            if (data == null)
            {
                return;
            }

            int itemWidth = _curWidth - 14;
            int itemHeight = SubScribeOwnDraw._itemHeight - 15;

            if (isSelect)
            {
                Color[] colors =
                {
                    Color.FromArgb(255, 232, 232, 232),
                    Color.FromArgb(255, 236, 236, 236),
                    Color.FromArgb(255, 239, 239, 239),
                    Color.FromArgb(255, 243, 243, 243)
                };

                // Drawn outermost first: i = 3 spreads 3 units around the card in the lightest
                // colour, so each smaller, darker rectangle paints over the one before and leaves
                // a gradient edge.
                for (int i = 3; i >= 0; i--)
                {                        
                    SolidColorBrush brush = new SolidColorBrush(colors[i]);
                    RectangleGeometry rectgeo = new RectangleGeometry(new Rect(rtDraw.Left - i, rtDraw.Top - i, itemWidth + (i * 2) - 1, itemHeight + (i * 2) + 1), 4, 4);                        
                    dc.DrawGeometry(brush, null, rectgeo);                        
                }
            }
            else
            {
                Color color = Color.FromArgb(255, 239, 239, 239);
                SolidColorBrush brush = new SolidColorBrush(color);
                dc.DrawRectangle(brush, null, new Rect(rtDraw.Left - 1, rtDraw.Top - 1, itemWidth, itemHeight + 2));                    
            }

            // 绘制背景   

            Color color1 = Color.FromArgb(255, 255, 255, 255);
            SolidColorBrush brush1 = new SolidColorBrush(color1);
            dc.DrawRectangle(brush1, null, new Rect(rtDraw.Left, rtDraw.Top, itemWidth - 2, itemHeight));                

            // 绘制图标
            BitmapImage img = this._imgCache.url2BitmapImage(data.sIconUri, this._defaultClassImage);
            dc.DrawImage(img, new Rect(rtDraw.Left, rtDraw.Top, itemHeight, itemHeight));

            SolidColorBrush txColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x55, 0x55, 0x55));

            // 绘制昵称
            Rect rt = new Rect(rtDraw.X + 107, rtDraw.Y + 15, itemWidth - 195, 15);
            DrawText(ref dc, data.sNick, rt, txColor, 12, true, 0, false);

            // 绘制直播描述
            SolidColorBrush txColor1 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x55, 0x55, 0x55));
            Rect rt1 = new Rect(rtDraw.X + 107, rtDraw.Y + 40, 205, 15);
            DrawText(ref dc, data.sLiveDesc, rt1, txColor1, 12, false, 0, false);                                               
                          
            if (data.bLive)
            {
                // 绘制正在直播图片
                dc.DrawImage(this._liveingImage, new Rect(rtDraw.Left + 48, rtDraw.Top, 40, 17));

                // 绘制Live:
                SolidColorBrush txColor2 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x55, 0x55, 0x55));
                Rect rt2 = new Rect(rtDraw.X + 107, rtDraw.Y + 65, 28, 15);
                DrawText(ref dc, "Live:", rt2, txColor2, 12, false, 0, false);

                // 绘制游戏名称
                SolidColorBrush txColor3 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xff, 0x88, 0x00));
                Rect rt3 = new Rect(rtDraw.X + 135, rtDraw.Y + 65, 85, 15);
                DrawText(ref dc, data.sGameName, rt3, txColor3, 12, false, 0, false);

                // 绘制人气数和人气图标
                SolidColorBrush txColor4 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x55, 0x55, 0x55));
                // The count is right-aligned in a 50-unit box that ends 40 units from the right,
                // and its returned width places the 16-unit icon just left of it. Example: width
                // 30 puts the text at Right - 70 and the icon at Right - 88, ending 2 units before
                // the text.
                Rect rt4 = new Rect(rtDraw.Right - 90, rtDraw.Y + 65, 50, 15);
                int iDrawWidth = DrawText(ref dc, data.sCount, rt4, txColor4, 12, false, 1, false);
                dc.DrawImage(this._popularityiconImage, new Rect(rtDraw.Right - iDrawWidth - 58, rtDraw.Top + 68, 16, 12));
            }
            
            if (isSelect)
            {
                // 绘制取消订阅 
                SolidColorBrush txColor5 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x00, 0x9d, 0xfb));
                Rect rt6 = new Rect(rtDraw.Left + itemWidth - 75, rtDraw.Y + 12, 65, 15);
                DrawText(ref dc, "取消订阅", rt6, txColor5);
            }
        }

        /// <summary>
        /// Paints only the rows that intersect the visible part of the viewer, always with isSelect
        /// false, so the selected state is never painted here. Example: an offset of -250 and a
        /// 500-unit viewer draw rows 250 / 105 = 2 up to (250 + 500) / 105 + 2 = 9, exclusive,
        /// capped at _rowAmout.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (vm == null || vm.vSubscribe == null || vm.vSubscribe.Count == 0 || this._scrollCtrl == null)
                {
                    return;
                }

                // A positive offset means the control's top is still below the viewer's top, so
                // nothing is scrolled off and the visible height shrinks by that amount instead.
                int offset = Math.Abs(this._offsetPosY > 0 ? 0 : this._offsetPosY);
                int iShowHeight = (int)this._scrollCtrl.ActualHeight;
                if(this._offsetPosY > 0)
                {
                    iShowHeight -= this._offsetPosY;
                }
                RectangleGeometry rectgeo = new RectangleGeometry(new Rect(new Point(0, offset), new Size(this.ActualWidth, this.ActualHeight)));
                // Clipping from the first visible unit downward keeps anything above the viewport
                // from being painted.
                dc.PushClip(rectgeo);

                int iBeginLine = offset / _itemHeight;
                int iEndLine = (offset + iShowHeight) / _itemHeight + 2;
                iEndLine = Math.Min(iEndLine, this._rowAmout);

                for (int row = iBeginLine; row < iEndLine; row++)
                {
                    for (int col = 0; col < _lineShowCount; col++)
                    {
                        Rect rt = new Rect(
                            new Point(this._offsetPosX + col * this._curWidth, row * _itemHeight),
                            new Size(this._curWidth, SubScribeOwnDraw._itemHeight));

                        int dataIndex = row * _lineShowCount + col;
                        SubscribeItem data = GetDataIndex(dataIndex);

                        rt.X += 7;
                        rt.Y += 7;

                        this.DrawItem(ref dc, ref data, rt, false);
                    }
                }                                    
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Forwards a click to the view model: delete runs deleteItemCmd, otherwise VideoPlayCmd
        /// runs. Null data or a missing view model does nothing.
        /// </summary>
        public void OnClickEvent(ref SubscribeItem data, bool isDelete = false)
        {
            if (data == null)
            {
                return;
            }

            if (isDelete)
            {
                this.vm?.deleteItemCmd.Execute(data);
            }
            else
            {
                this.vm?.VideoPlayCmd.Execute(data);
            }
        }
    }
}
