/*
 * Draws a grid of live-stream cards directly onto one user control, and renders only the rows that
 * fall inside a host ScrollViewer. SetScrollView links the control to that viewer and to the
 * singleton CompetitionViewModel; the items come from its vLiveGameList. Size changes run through
 * UpdataWidth, which sets the column count and card size, then UpdataRow, which sets the row count
 * and control height, and then OnRender, which calls DrawItem once per visible cell. Mouse moves
 * turn a point into a cell index and move two overlay MathDrawSelItem children for the hovered and
 * the just-left card. Image loads finish asynchronously and restart a 50 ms one-shot timer, so a
 * burst of loads causes a single repaint on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.NetServer;
using Zenterix.MatchModel.Model;
using Zenterix.MatchModel.ViewModel;
using System.Collections;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Util;
using System.Timers;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using Zenterix.MsgBus;

namespace Zenterix.MatchModel.UI
{
    /// <summary>
    /// Does its own drawing in OnRender instead of using an ItemsControl, so the number of items
    /// does not change the number of visual elements; only the two overlay children from the
    /// template are real elements.
    /// </summary>
    public class MathListOwnDraw : UserControl 
    {
        /// <summary>
        /// Sets up the debounce timer and both image caches before any drawing happens; the caches
        /// call back into the shared action each time an image finishes loading.
        /// </summary>
        public MathListOwnDraw()
        {         
            // With AutoReset off, Elapsed fires once per Start, so the Stop then Start pair below
            // pushes the deadline back instead of queuing more repaints.
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += OnRefreshUi;
            // The loaded index is ignored; any finished image just restarts the 50 ms countdown.
            // Exceptions are swallowed so the cache's loader is not disturbed by a timer failure.
            Action<int> action = delegate(int index)
            {
                try
                {
                    if (_refreshTimer != null)
                    {
                        _refreshTimer?.Stop();
                        _refreshTimer?.Start();
                    }
                }
                catch
                {

                }

            };
            _imgCache.SetLoadedFinish(action);
            _imgHeadCache.SetLoadedFinish(action);
            // The avatar cache is tuned for 22-pixel heads, so it gets a small width limit and few
            // loader threads. The screenshot cache below gets a wider limit and more threads.
            _imgHeadCache.SetLocalTempPath(true, "zenterix_pc\\Cache\\anchorImage");
            _imgHeadCache.SetLimitWidth(24);
            _imgHeadCache.SetThreadLimitCount(3);
            _imgCache.SetLocalTempPath(false, "zenterix_pc\\Cache\\LivsList");         
            _imgCache.SetLimitCache(60, 30);
            _imgCache.SetLimitWidth(330);
            _imgCache.SetThreadLimitCount(8);
            // Cached once and passed to every FormattedText in DrawText so text is measured at
            // this DPI.
            _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
        }

        /// <summary>
        /// Set only by SetScrollView; while it is null, GetDataCount returns 0 and OnRender draws
        /// nothing.
        /// </summary>
        private CompetitionViewModel vm;

        /// <summary>
        /// Host viewer. Its ActualWidth minus 25 gives the drawing width, and its ActualHeight
        /// limits which rows OnRender draws.
        /// </summary>
        public ScrollViewer _scrollCtrl;

        /// <summary>
        /// The drawing code here reads items from vm.vLiveGameList, not from this value; a change
        /// to it only makes UpdataRow recount rows and height.
        /// </summary>
        public static readonly DependencyProperty MathItemsSourceProperty =
                    DependencyProperty.Register("MathItemsSource", typeof(IEnumerable), typeof(MathListOwnDraw),
                                                new PropertyMetadata(OnMathItemsSourcePropertyChanged));


        /// <summary>
        /// All four brush properties share StyleChangePropertyCallBack, so a theme switch that
        /// changes several brushes at once leads to a single debounced repaint.
        /// </summary>
        public static readonly DependencyProperty FrameSelectColorProperty =
           DependencyProperty.Register("FrameSelectColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                                       new PropertyMetadata(StyleChangePropertyCallBack));


        public static readonly DependencyProperty FrameRectBkColorProperty =
        DependencyProperty.Register("FrameRectBkColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                                    new PropertyMetadata(StyleChangePropertyCallBack));


        public static readonly DependencyProperty TitleColorColorProperty =
        DependencyProperty.Register("TitleColorColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                                    new PropertyMetadata(StyleChangePropertyCallBack));

        public static readonly DependencyProperty FrameShadowColorProperty =
        DependencyProperty.Register("FrameShadowColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                                    new PropertyMetadata(StyleChangePropertyCallBack));



        /// <summary>
        /// Makes the default style lookup use this type, so the template that supplies the
        /// OwnSelItem and OwnLeaveItem parts gets applied.
        /// </summary>
        static MathListOwnDraw()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MathListOwnDraw),
                                                        new FrameworkPropertyMetadata(typeof(MathListOwnDraw)));
        }

        public IEnumerable MathItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(MathItemsSourceProperty);
            }
            set
            {
                SetValue(MathItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Any new source recounts rows right away, because the control's Height depends on the
        /// item count.
        /// </summary>
        private static void OnMathItemsSourcePropertyChanged(DependencyObject sender,
                                                          DependencyPropertyChangedEventArgs e)
        {
            var ctrl = sender as MathListOwnDraw;
            if (null != ctrl)
            {
                ctrl.UpdataRow();
            }

        }

        public SolidColorBrush FrameSelectColor
        {
            get
            {
                return (SolidColorBrush)GetValue(FrameSelectColorProperty);
            }
            set
            {
                SetValue(FrameSelectColorProperty, value);
            }
        }

        public SolidColorBrush FrameRectBkColor
        {
            get
            {
                return (SolidColorBrush)GetValue(FrameRectBkColorProperty);
            }
            set
            {
                SetValue(FrameRectBkColorProperty, value);
            }
        }

        public SolidColorBrush TitleColorColor
        {
            get
            {
                return (SolidColorBrush)GetValue(TitleColorColorProperty);
            }
            set
            {
                SetValue(TitleColorColorProperty, value);
            }
        }
       
        public SolidColorBrush FrameShadowColor
        {
            get
            {
                return (SolidColorBrush)GetValue(FrameShadowColorProperty);
            }
            set
            {
                SetValue(FrameShadowColorProperty, value);
            }
        }

        
        /// <summary>
        /// _imgCache holds screenshot images (sVideoCaptureUrl) and _imgHeadCache holds avatars
        /// (sAvatarUrl). When url2BitmapImage returns null, DrawItem draws the skin's default
        /// picture instead.
        /// </summary>
        public MathImageCacheHelp _imgCache = new MathImageCacheHelp();
        public MathImageCacheHelp _imgHeadCache = new MathImageCacheHelp();
        /// <summary>
        /// Starting cell size in pixels; UpdataWidth replaces both values from the viewer width.
        /// </summary>
        private int _itemWidth = 240;
        private int _itemHeight = 194;
        /// <summary>
        /// Number of columns. UpdataWidth keeps it at 1 or more, and it is the divisor in
        /// UpdataRow, GetIndexRect and GetSelectIndex.
        /// </summary>
        public int _lineShowCount = 1;
        /// <summary>
        /// Horizontal shift added to every cell's x; UpdataRow resets it to 0.
        /// </summary>
        public int _offsetPosX = 0;
        /// <summary>
        /// Vertical distance in DIPs from the viewer's top to this control's top. It is negative
        /// once the list is scrolled down, and OnRender uses its absolute value as the first
        /// visible y.
        /// </summary>
        public int _offsetPosY = 0;
        /// <summary>
        /// Row count, which is the item count divided by columns and rounded up; OnRender never
        /// draws past it.
        /// </summary>
        public int _rowAmout = 1;
        /// <summary>
        /// Overlay for the hovered card; the other overlay is placed on the card the mouse just
        /// left.
        /// </summary>
        private MathDrawSelItem _selitem = null;
        private MathDrawSelItem _leaveItem = null;
        /// <summary>
        /// Index of the hovered item, or -1 when none is hovered.
        /// </summary>
        public int _selectIndex = -1;
        public Typeface _typeface = new Typeface("微软雅黑");

        private System.Timers.Timer _refreshTimer = new System.Timers.Timer(50);
        private BitmapImage _defaultLogoImageLight = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/default_video_logo_light.png"));
        private BitmapImage _defaultLogoImageDark = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/default_video_logo_dark.png"));
        private BitmapImage _playImage = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/playamin.png"));
        private BitmapImage _liveingImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.MatchModel;Component/Resources/icon_gaming.png"));
        private BitmapImage _popularityiconImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.MatchModel;component/Resources/popularityicon.png"));
        private BitmapImage _defaultHeadImageLight = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/header_light.png"));
        private BitmapImage _defaultHeadImageDark = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/header_dark.png"));
        /// <summary>
        /// Last computed drawing width, so UpdataWidth skips recomputing card sizes when the width
        /// has not changed.
        /// </summary>
        private int _lastCtrlWidth = 0;      
        private double _pixelPerDip;

        /// <summary>
        /// Gets both overlays from the template, hides them and sizes them to one cell. SetParent
        /// gets false for the hover overlay and true for the leave overlay.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _selitem = GetTemplateChild("OwnSelItem") as MathDrawSelItem;
            _selitem.Visibility = Visibility.Hidden;
            _selitem.SetParent(this, false);
            _leaveItem = GetTemplateChild("OwnLeaveItem") as MathDrawSelItem;
            _leaveItem.Visibility = Visibility.Hidden;
            _leaveItem.SetParent(this, true);
            if (null != _selitem)
            {
                _selitem.Width = _itemWidth;
                _selitem.Height = _itemHeight;
            }
            if (null != _leaveItem)
            {
                _leaveItem.Width = _itemWidth;
                _leaveItem.Height = _itemHeight;
            }
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Debounces instead of invalidating at once, so changing several brushes together repaints
        /// only once.
        /// </summary>
        private static void StyleChangePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                MathListOwnDraw ctrl = (MathListOwnDraw)d;
                if (null != ctrl)
                {
                    ctrl.DelayRefresh();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Recounts rows whenever the owner's list property changes; exceptions from the cast are
        /// swallowed.
        /// </summary>
        private static void ScheduleDataListPropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                MathListOwnDraw ctrl = (MathListOwnDraw)d;
                if (null != ctrl)
                {
                    ctrl.UpdataRow();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns 0 both when there is no view model and when the list is empty, so callers need
        /// only one check.
        /// </summary>
        public int GetDataCount()
        {
            if (null == vm || vm.vLiveGameList.Count == 0)
            {
                return 0;
            }

            return vm.vLiveGameList.Count;
        }

        /// <summary>
        /// Returns null for an index at or past the count, so the empty cells at the end of a
        /// partial last row reach DrawItem as null and draw nothing.
        /// </summary>
        private LiveGameInfo GetDataIndex(int index)
        {
            if (null == vm)
            {
                return null;
            }

            if (null != vm.vLiveGameList)
            {
                if (index < GetDataCount())
                {
                    return vm.vLiveGameList[index];
                }
            }
            return null;
        }

        //刷新列表行数,item数量发生变化时调用
        public void UpdataRow()
        {
            // Without a view model the current height and row count stay as they are.
            if (null == vm)
            {
                return;
            }

            if (GetDataCount() == 0)
            {
                // An empty list collapses the control to 1 pixel tall instead of 0.
                _rowAmout = 1;
                Height = 1;
                return;
            }

            // This and the next line divide rounding up: 10 items in 4 columns give 2 rows, plus 1
            // for the remainder 2, so 3 rows and a Height of 3 × 194 = 582.
            _rowAmout = GetDataCount() / _lineShowCount;
            _rowAmout += GetDataCount() % _lineShowCount == 0 ? 0 : 1;
            Height = (_rowAmout) * _itemHeight;
            _offsetPosX = 0;
            this.InvalidateVisual();

        }

        /// <summary>
        /// Turns the viewer width into a column count and a card size, resizes the overlays to
        /// match, and then always recounts rows, because Height depends on _itemHeight.
        /// </summary>
        public void UpdataWidth()
        {
            try
            {
                // 25 pixels are kept back, the same margin SetScrollView and OnScrollSizeChanged
                // take off when they set Width.
                int actualWidth = (int)_scrollCtrl.ActualWidth - 25;
                if (_lastCtrlWidth != actualWidth)
                {
                    // Each column needs at least 255 pixels. Math.Max keeps 1 column when the
                    // window is narrower, so later divisions by _lineShowCount never divide by
                    // zero.
                    _lineShowCount = Math.Max(1, actualWidth / 255);
                    // Example: a viewer 1045 wide gives 1020, then 4 columns, then width 255, and
                    // height (240 / 1.8 = 133) + 90 = 223. A viewer 700 wide gives 2 columns of
                    // 337, capped to 320, with height 169 + 90 = 259.
                    _itemWidth = actualWidth / _lineShowCount;
                    _itemWidth = Math.Min(320, _itemWidth);
                    // The screenshot part keeps a 1.8:1 ratio over the width less the 15-pixel
                    // gap; the fixed 90 pixels hold the title, avatar and nickname strip.
                    _itemHeight = (int)((_itemWidth - 15) / 1.8) + 90;
                    if (null != _selitem)
                    {
                        _selitem.Width = _itemWidth;
                        _selitem.Height = _itemHeight;
                    }
                    if (null != _leaveItem)
                    {
                        _leaveItem.Width = _itemWidth;
                        _leaveItem.Height = _itemHeight;
                    }
                    _lastCtrlWidth = actualWidth;
                }
                UpdataRow();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Maps a list index to its cell: row = index / columns, column = index % columns. Example:
        /// index 5 with 4 columns of 255 × 223 gives the rect (255, 223, 255, 223).
        /// </summary>
        public Rect GetIndexRect(int index)
        {
            Rect rtRect = new Rect(0, 0, 0, 0);

            int y = (index / _lineShowCount) * _itemHeight;
            int x = _offsetPosX + (index % _lineShowCount) * _itemWidth;

            return new Rect(x, y, _itemWidth, _itemHeight);
        }


        //图片缓存释放, 例如游戏类别切换时
        public void CleanCache()
        {
            _imgHeadCache.CleanUp();
        }



        /// <summary>
        /// A null viewer detaches the control: both overlays are hidden and cleared, every handler
        /// is unsubscribed and the height is collapsed. A real viewer binds the singleton view
        /// model as DataContext, registers this control with it, and subscribes the scroll, size
        /// and mouse handlers.
        /// </summary>
        public void SetScrollView(ScrollViewer ctrl)
        {
            try
            {
                if (null == ctrl)
                {
                    _selectIndex = -1;
                    if (null != _selitem)
                    {
                        _selitem.Visibility = Visibility.Hidden;
                        _selitem.SetShowInfo(null, _selectIndex);
                    }
                    if (null != _leaveItem)
                    {
                        _leaveItem.Visibility = Visibility.Hidden;
                        _leaveItem.SetShowInfo(null, _selectIndex);
                    }
                    if (null != _scrollCtrl)
                    {
                        _scrollCtrl.ScrollChanged -= OnScrollChanged;
                        _scrollCtrl.SizeChanged -= OnScrollSizeChanged;

                        _scrollCtrl = null;
                    }
                    this.SizeChanged -= OnSizeChanged;
                    this.MouseMove -= OnMouseMove;
                    this.MouseLeave -= OnMouseLeave;
                    this.MouseLeftButtonDown -= OnMouseLeftButtonDown;
                    Height = 1;
                    this.InvalidateVisual();
                    return;
                }

                DataContext = vm = CompetitionViewModel.Instance();
                // Gives the view model a reference back to this control.
                vm._mathListCtrl = this;
                if (null != _selitem)
                {
                    _selitem.Visibility = Visibility.Hidden;
                }
                _scrollCtrl = ctrl;
                _scrollCtrl.ScrollChanged += OnScrollChanged;
                _scrollCtrl.SizeChanged += OnScrollSizeChanged;
                this.SizeChanged += OnSizeChanged;
                this.MouseMove += OnMouseMove;
                this.MouseLeave += OnMouseLeave;
                this.MouseLeftButtonDown += OnMouseLeftButtonDown;

                // Sizes only when the viewer already has a layout width. Otherwise
                // OnScrollSizeChanged sets Width later, and that sets off OnSizeChanged and
                // UpdataWidth.
                if (_scrollCtrl.ActualWidth > 0)
                {
                    Width = _scrollCtrl.ActualWidth - 25;
                    UpdataWidth();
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
        /// Public debounce entry: each call resets the 50 ms countdown, so the repaint happens 50
        /// ms after the last call.
        /// </summary>
        public void DelayRefresh()
        {
            try
            {
                _refreshTimer.Stop();
                _refreshTimer.Start();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the invalidation is
        /// posted to the UI thread before any visual is touched.
        /// </summary>
        public void OnRefreshUi(Object source, ElapsedEventArgs e)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                this.InvalidateVisual();
                if (null != _selitem)
                {
                    _selitem.InvalidateVisual();
                }
            });
        }

        /// <summary>
        /// Clears the hover first, because the cell geometry is about to change; setting Width then
        /// raises this control's SizeChanged, which runs UpdataWidth and ResetCacheSize.
        /// </summary>
        private void OnScrollSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                SetSelected(-1);
                if (null != _scrollCtrl && _scrollCtrl.ActualWidth > 0)
                {
                    Width = _scrollCtrl.ActualWidth - 25;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Finds how far this control's top sits above or below the viewer's top, by dividing
        /// screen-pixel positions by the DPI scale to get DIPs. Example: control top at screen y
        /// 300, viewer top at 500, scale 1.5 gives 200 − 333.3, truncated to -133.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            Double dpiScale = BelvaTra.UILibrary.Util.DpiScale.GetDpiScale();
            Point ptScroll = this.PointToScreen(new Point(0, 0));
            if (null != _scrollCtrl)
            {
                Point ptParent = _scrollCtrl.PointToScreen(new Point(0, 0));
                _offsetPosY = (int)(ptScroll.Y / dpiScale - ptParent.Y / dpiScale);
            }
            else
            {
                // With no viewer, the offset is measured against the top-most FrameworkElement
                // found by walking up Parent.
                FrameworkElement ele = Parent as FrameworkElement;
                while (true)
                {
                    if (null == ele.Parent)
                    {
                        Point ptParent = ele.PointToScreen(new Point(0, 0));
                        _offsetPosY = (int)(ptScroll.Y / dpiScale - ptParent.Y / dpiScale);
                        break;
                    }
                    ele = ele.Parent as FrameworkElement;
                }
            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// A width change can change the card size and column count, which change both the layout
        /// and how many avatars are on screen.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdataWidth();
            ResetCacheSize();
        }

        /// <summary>
        /// Sizes the avatar cache to about two screens of cards. Example: 4 columns, viewer 600
        /// high, cards 223 high gives (600 / 223 + 1) × 2 × 4 = 29.5, truncated to 29, with 29 / 3
        /// = 9 as the second limit. Without a viewer or on any error it falls back to 96 and 32.
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                if (null == _scrollCtrl)
                {
                    _imgHeadCache.SetLimitCache(96, 32);
                    return;
                }
                int sBlueRayText = (int)(_lineShowCount * ((_scrollCtrl.ActualHeight / _itemHeight + 1) * 2));
                _imgHeadCache.SetLimitCache(sBlueRayText, sBlueRayText / 3);
            }
            catch (Exception)
            {
                _imgHeadCache.SetLimitCache(96, 32);
            }

        }


        /// <summary>
        /// Inverse of GetIndexRect: (300, 250) with 255 × 223 cells and 4 columns gives row 1,
        /// column 1, index 5. A point in the space past the last column gives column 4, which lands
        /// on the next row; OnMouseMove's rect check then rejects it.
        /// </summary>
        public int GetSelectIndex(ref Point pt)
        {
            int irow = (int)pt.Y / _itemHeight;
            int icloumn = (int)(pt.X - _offsetPosX) / _itemWidth;
            return irow * _lineShowCount + icloumn;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.GetPosition(this);

            int indexon = 0;
            indexon = GetSelectIndex(ref pt);

            // Points below the last item, or in the empty cells after it, clear the hover.
            if (indexon >= GetDataCount())
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            Rect rt = GetIndexRect(indexon);

            // The hot area leaves out the right 15 and bottom 20 pixels of each cell. These are
            // the gaps DrawItem leaves around the card, so the mouse counts as over a card only on
            // the card itself.
            if (pt.X < rt.Left || pt.X > rt.Right - 15 || pt.Y < rt.Top || pt.Y > rt.Bottom - 20)
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            SetSelected(indexon);

            Mouse.SetCursor(Cursors.Hand);


            // Marked handled only when a card is hit; misses let the event bubble.
            e.Handled = true;
        }

        /// <summary>
        /// Acts only when the index changes. The old card, if any, gets the leave overlay placed at
        /// its cell and given its data. Then the hover overlay is either hidden and cleared for -1,
        /// or moved to the new cell. Indexes at or past the count become -1.
        /// </summary>
        public void SetSelected(int selectIndex)
        {
            if (null == _selitem)
            {
                return;
            }

            if (selectIndex >= GetDataCount()) selectIndex = -1;

            if (selectIndex != _selectIndex)
            {
                Rect rtRect;
                if (_selectIndex != -1)
                {
                    rtRect = GetIndexRect(_selectIndex);
                    _leaveItem.Margin = new Thickness(rtRect.Left, rtRect.Top, 0, 0);
                    _leaveItem.SetShowInfo(GetDataIndex(_selectIndex), _selectIndex);
                    _leaveItem.Visibility = Visibility.Visible;
                }

                if (selectIndex == -1)
                {
                    _selectIndex = -1;
                    _selitem.Visibility = Visibility.Hidden;
                    _selitem.SetShowInfo(null, _selectIndex);
                    return;
                }

                _selectIndex = selectIndex;
                rtRect = GetIndexRect(selectIndex);
                _selitem.Margin = new Thickness(rtRect.Left, rtRect.Top, 0, 0);
                _selitem.SetShowInfo(GetDataIndex(_selectIndex), _selectIndex);
                _selitem.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Leaving the control clears the hover, so the overlay does not stay on a card after the
        /// mouse is gone.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.SetCursor(Cursors.Arrow);
            if (-1 != _selectIndex)
            {
                SetSelected(-1);
            }

        }

        /// <summary>
        /// Draws one line of text limited to the rect's width. iAlignment 0 keeps it left, 1
        /// right-aligns and 2 centres when the text is narrower than the rect; isVerticalCenter
        /// centres it in the rect's height. Example: a 30-wide text in a 50-wide rect with
        /// iAlignment 1 moves right by 20. Returns the drawn width, or 0 for empty text or an
        /// error, so callers can place things beside it.
        /// </summary>
        private int DrawText(ref DrawingContext dc, string sText, Rect rtDraw,
                                SolidColorBrush txColor, int fontSize = 12, bool bold = false, int iAlignment = 0, bool isVerticalCenter=false)
        {
            try
            {
                if (sText == "" || String.IsNullOrEmpty(sText))
                {
                    return 0;
                }

                Rect rtRefDraw = rtDraw;
                FormattedText m_txLiveName = new FormattedText(sText, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                                                                _typeface, fontSize, txColor, _pixelPerDip);
                if (bold)
                {
                    m_txLiveName.SetFontWeight(FontWeights.Black);
                }

                m_txLiveName.MaxTextWidth = rtDraw.Width;
                m_txLiveName.MaxLineCount = 1;
                if (isVerticalCenter && m_txLiveName.Height < rtDraw.Height)
                {
                    rtRefDraw.Y += (rtDraw.Height - m_txLiveName.Height) / 2;
                }
                if (iAlignment == 1 && m_txLiveName.Width < rtDraw.Width)
                {
                    rtRefDraw.X += (rtDraw.Width - m_txLiveName.Width);
                }
                if (iAlignment == 2 && m_txLiveName.Width < rtDraw.Width)
                {
                    rtRefDraw.X += (rtDraw.Width - m_txLiveName.Width) / 2;
                }
                dc.DrawText(m_txLiveName, rtRefDraw.TopLeft);
                return (int)m_txLiveName.WidthIncludingTrailingWhitespace;
            }
            catch (Exception)
            {

            }
            return 0;
        }





        /// <summary>
        /// Paints one card into rtDraw. The card is inset 3 pixels from the top-left and leaves 15
        /// pixels at the right and 20 at the bottom, so a 255 × 223 cell gets a 237 × 200 card with
        /// a 137-high screenshot above a 63-high text strip. isSelect adds the shadow, darkening
        /// and play icon. Their opacity is (10 − selFrame) / 10, so selFrame 0 is fully opaque and
        /// 10 is invisible.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref LiveGameInfo data, Rect rtDraw, bool isSelect,
                                    int selFrame = 0)
        {
            try
            {
                if (null == data)
                {
                    return;
                }
                
                int iRadius = 8;
                Rect rtContain = new Rect(rtDraw.Left + 3, rtDraw.Top + 3, rtDraw.Width - 18, rtDraw.Height - 23);
                //边框蒙版
                if (isSelect)
                {
                    dc.PushOpacity((10 - selFrame) / 10.0);
                    // Seven rings from the outside in: ring i grows the rect by i pixels each way
                    // and the corner radius to 8 + 2i. Alpha is 200 − 28i, which runs from 32 for
                    // the outer ring (i = 6) to 200 for the inner ring (i = 0), giving a soft
                    // glow.
                    for (int i = 6; i >= 0; i--)
                    {
                        SolidColorBrush txTemp = FrameShadowColor;
                        SolidColorBrush txShadow = new SolidColorBrush(Color.FromArgb((byte)(200 - 28 * i), txTemp.Color.R,
                                                                                      txTemp.Color.G, txTemp.Color.B));

                        RectangleGeometry rtContainClip =
                                new RectangleGeometry(new Rect(rtContain.Left - i + 1, rtContain.Top - i + 1,
                                                               rtContain.Width + i * 2 - 1,
                                                               rtContain.Height + i * 2 - 1), (iRadius + i * 2),
                                                      (iRadius + i * 2));

                        dc.DrawGeometry(txShadow, null, rtContainClip);
                    }

                    SolidColorBrush txRoundShadow = FrameShadowColor;

                    RectangleGeometry rtRoundClip =
                            new RectangleGeometry(new Rect(rtContain.Left - 1, rtContain.Top - 1, rtContain.Width + 2,
                                                           rtContain.Height + 2), (iRadius), (iRadius));

                    dc.DrawGeometry(txRoundShadow, null, rtRoundClip);
                    dc.Pop();
                }
                
                RectangleGeometry rtClip = new RectangleGeometry(new Rect(rtContain.Left, rtContain.Top, rtContain.Width, rtContain.Height), iRadius, iRadius);
                // This rounded clip stays pushed until the matching Pop at the end of the method,
                // so the screenshot, badges and text are all clipped to the card's corners.
                dc.PushClip(rtClip);

                SolidColorBrush txBkColor = FrameRectBkColor;
  

                dc.DrawGeometry(txBkColor, null, rtClip);

                if (isSelect)
                {
                    Rect rtframeTxt = new Rect(rtContain.Left, rtContain.Height - 63, rtContain.Width, rtContain.Height);
                    dc.PushOpacity((10 - selFrame) / 10.0);
                    SolidColorBrush txframeTxt = new SolidColorBrush(Color.FromArgb((byte)10, (byte)255, (byte)255, (byte)255));
                   
                    dc.DrawRectangle(txframeTxt, null, rtframeTxt);
                    dc.Pop();


                }
                BitmapImage imgShot = _imgCache.url2BitmapImage(data.sVideoCaptureUrl);
                Rect rtShot = new Rect(rtContain.Left, rtContain.Top, rtContain.Width, rtContain.Height - 63);
                if (null != imgShot)
                {
                    dc.DrawImage(imgShot, rtShot);
                }
                else
                {
                    SolidColorBrush txDefaultBrush = (SolidColorBrush)Application.Current.Resources["MATCHLIST_FRAMERECT_SELECT"];
                    dc.DrawRectangle(txDefaultBrush, null, rtShot);
                    // Scales the placeholder logo against the 255-pixel base width; at 255 it is
                    // 78 × 70 and is centred over the screenshot area. The size check skips
                    // drawing when the cell is too small to give a positive size.
                    double fZoom = _itemWidth / 255.0;

                    double fImgWidth = 78 * fZoom;
                    double fImgHeight = 70 * fZoom;
                    Rect rtDefaultImage = new Rect(rtDraw.Left + (int)((_itemWidth - 18 - fImgWidth) / 2), rtDraw.Top + (int)((_itemHeight - 88 - fImgHeight) / 2), (int)fImgWidth, (int)fImgHeight);
                    if (rtDefaultImage.Width > 0 && rtDefaultImage.Height > 0)
                    {
                        if (AppSettingImpl.iSkinStyle == SkinStyle.ZenterixDarkSkin)
                        {
                            dc.DrawImage(_defaultLogoImageDark, rtDefaultImage);
                        }
                        else
                        {
                            dc.DrawImage(_defaultLogoImageLight, rtDefaultImage);
                        }
                       
                    }
                }
                if (data.bShowBlueRay)
                {
                    // Badge in the top-right of the screenshot, made 6 pixels wider to the left
                    // for text longer than 4 characters; the text is centred and nudged down 1
                    // pixel.
                    Rect rtRate = new Rect(rtContain.Right - 57, rtContain.Top + 5, 52, 19);
                    if (data.sBlueRayText.Length > 4)
                    {
                        rtRate.X -= 6;
                        rtRate.Width += 6;
                    }

                    SolidColorBrush txbackcolor = new SolidColorBrush(Color.FromArgb((byte)230, (byte)51, (byte)104, (byte)209));
                    RectangleGeometry rtRoundClip = new RectangleGeometry(rtRate, 2, 2);

                    dc.DrawGeometry(txbackcolor, null, rtRoundClip);
                    rtRate.Y += 1;
                    DrawText(ref  dc, data.sBlueRayText, rtRate, new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)), 12, false, 2, false);

                }

                if (data.bShowGamingIcon)
                {
                    dc.DrawImage(_liveingImage, new Rect(rtContain.Left + 5, rtContain.Top + 5, 65, 19));

                }

                if (isSelect)
                {
                    dc.PushOpacity((10 - selFrame) / 10.0);
                    SolidColorBrush txBlack = new SolidColorBrush(Color.FromArgb((byte)100, (byte)0, (byte)0, (byte)0));
                    dc.DrawRectangle(txBlack, null, rtShot);

                    // The play icon grows 6 pixels per selFrame step and shifts by half of that,
                    // so it stays centred. Example: selFrame 5 gives an 80-pixel icon at opacity
                    // 0.5.
                    int framesize = selFrame * 6;
                    int width = 50 + framesize;
                    Rect rtPlay = new Rect(rtDraw.Left + (_itemWidth - 18 - 50) / 2 - (framesize) / 2, rtDraw.Top + (_itemHeight - 78 - 50) / 2 - (framesize) / 2, width, width);
                    if (rtPlay.Width > 0 && rtPlay.Height > 0)
                    {
                        dc.DrawImage(_playImage, rtPlay);
                    }
                    dc.Pop();
                }


                SolidColorBrush txSignText = TitleColorColor;
                Rect rtLiveName = new Rect(rtContain.Left + 10, rtDraw.Bottom - 80 + 5 - 1  , rtContain.Width-20, 15);
                DrawText(ref  dc, data.sLiveDesc, rtLiveName, txSignText, 14);

                Rect rtHead = new Rect(rtContain.Left + 10, rtDraw.Bottom - 75 + 32 - 5 , 22, 22);
                BitmapImage imgFlag = _imgHeadCache.url2BitmapImage(data.sAvatarUrl);
                if (null == imgFlag)
                {
                    if (AppSettingImpl.iSkinStyle == SkinStyle.ZenterixDarkSkin)
                    {
                        dc.DrawImage(_defaultHeadImageDark, rtHead);
                    }
                    else
                    {
                        dc.DrawImage(_defaultHeadImageLight, rtHead);
                    }
                    
                }
                else
                {
                    // A circle of radius iRadius + 3 = 11 centred 11 pixels in, which fits exactly
                    // in the 22 × 22 avatar rect. Only loaded avatars are cropped round; the
                    // default head image is drawn as it is.
                    EllipseGeometry clip = new EllipseGeometry(new Point(rtHead.TopLeft.X + (iRadius + 3), rtHead.TopLeft.Y + (iRadius + 3)), (iRadius + 3), (iRadius + 3));
                    dc.PushClip(clip);
                    dc.DrawImage(imgFlag, rtHead);
                    dc.Pop();

                }

                // Nickname starts 30 pixels right of the title's x, past the 22-pixel avatar, and
                // is narrowed by the same 40 pixels.
                Rect rtAnchor = new Rect(rtContain.Left + 10 + 30, rtDraw.Bottom - 80 + 5 + 27 - 1, rtContain.Width-20-40, 15);
                DrawText(ref  dc, data.sNick, rtAnchor, new SolidColorBrush(Color.FromArgb((byte)255, (byte)159, (byte)159, (byte)159)), 12);

                SolidColorBrush txHotText = new SolidColorBrush(Color.FromRgb(159, 159, 159));
                Rect rtHotText = new Rect(rtContain.Right - 5 - 55, rtContain.Bottom - 28, 50, 15);
                // The audience count is right-aligned in a 50-wide box. Its returned width puts
                // the popularity icon to the left of the text: for a 30-pixel text the icon sits
                // at Right − 56, 4 pixels before the text starts.
                int rightSpace = DrawText(ref  dc, data.sAudienceCount, rtHotText, txHotText, 12, false, 1);

                dc.DrawImage(_popularityiconImage, new Rect(rtContain.Right - rightSpace - 5 - 16 - 5, rtContain.Bottom - 28, 12, 16));
                dc.Pop();

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Draws only the visible rows. Example: _offsetPosY −500, viewer 600 high, cards 223 high:
        /// top 500, first row 500 / 223 = 2, end row (500 + 600) / 223 + 2 = 6, capped at
        /// _rowAmout. Two extra rows cover partly visible cells. Every cell is drawn unselected
        /// with selFrame 0.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (null == vm || null == vm.vLiveGameList || GetDataCount() == 0)
                {
                    return;
                }

                if (null == _scrollCtrl)
                {
                    return;
                }

                SolidColorBrush txBorder = new SolidColorBrush(Color.FromArgb(40, 0, 0, 255));
                Pen timeBorder = new Pen(txBorder, 1);
                // When the control starts below the viewer's top (positive offset), drawing starts
                // at 0 and the visible height shrinks by that offset.
                int top = Math.Abs(_offsetPosY > 0 ? 0 : _offsetPosY);
                int height = (int)_scrollCtrl.ActualHeight;
                if (_offsetPosY > 0) height -= _offsetPosY;


                // Clips to one viewer height starting at the first visible y, so cells from the
                // extra rows cannot paint outside the visible band.
                RectangleGeometry rtBkGeometr = new RectangleGeometry(new Rect(new Point(0, top), new Size(ActualWidth, _scrollCtrl.ActualHeight)));
                dc.PushClip(rtBkGeometr);

                int iShowOffset = top / _itemHeight;
                int MaxRow = (top + height) / _itemHeight + 2;
                MaxRow = Math.Min(MaxRow, _rowAmout);

                for (int irow = iShowOffset; irow < MaxRow; irow++)
                {
                    for (int icloumn = 0; icloumn < _lineShowCount; icloumn++)
                    {
                        Rect rtdraw = new Rect(new Point(_offsetPosX + icloumn * _itemWidth, irow * _itemHeight), new Size(_itemWidth, _itemHeight));
                        int index = irow * _lineShowCount + icloumn;
                        LiveGameInfo lgInfo = GetDataIndex(index);
                        DrawItem(ref dc, ref lgInfo, rtdraw, false, 0);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends a card's data to the view model's LiveGameCommand; a null card or a missing view
        /// model does nothing.
        /// </summary>
        public void OnClickEvent(ref LiveGameInfo data)
        {
            if (null == data)
            {
                return;
            }
            vm?.LiveGameCommand(data);
        }
    }
}
