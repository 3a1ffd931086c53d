/*
 * Draws a grid of live-game cards straight onto a WPF control, instead of creating one child
 * element per card. The items come from the shared CompetitionViewModel's vLiveGameList.
 * SetScrollView has to run first: it binds the view model and hooks the scroll, size and mouse
 * events. After that, width changes flow through UpdataWidth and UpdataRow to recompute columns,
 * card size and total height. OnRender then paints only the rows inside the scroll viewport, using
 * _offsetPosY from OnScrollChanged. Hovering moves two template overlay items (_selitem and
 * _leaveItem) onto card rectangles via SetSelected. Style changes and finished image loads are
 * batched through a 100 ms one-shot timer before the control is invalidated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.MatchPage.Model;
using Zenterix.MatchPage.ViewModel;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;

namespace Zenterix.MatchPage.LocalUI
{
    public class MathListOwnDraw : UserControl
    {
        #region 成员变量

        /// <summary>
        /// Set only in SetScrollView. While it is null, UpdataRow does nothing and OnRender draws
        /// nothing.
        /// </summary>
        private CompetitionViewModel vm;
        /// <summary>
        /// Card width in pixels, recomputed by UpdataWidth and capped at 320. Together with
        /// _itemHeight it defines the grid cell used by GetIndexRect, GetSelectIndex and OnRender.
        /// </summary>
        private int _itemWidth = 240;
        /// <summary>
        /// Number of cards per row, at least 1. UpdataRow and GetSelectIndex divide by it, so it
        /// must never be zero.
        /// </summary>
        public int _lineShowCount = 1;
        /// <summary>
        /// Cache for the large video-capture thumbnails drawn in DrawItem.
        /// </summary>
        public MathImageCacheHelp _imgCache;
        /// <summary>
        /// Cache for the 22-pixel round anchor avatars. ResetCacheSize resizes its limits whenever
        /// the control size changes.
        /// </summary>
        public MathImageCacheHelp _imgHeadCache;
        /// <summary>
        /// Number of grid rows, at least 1. OnRender uses it as the upper bound when choosing which
        /// rows to draw.
        /// </summary>
        public int _rowAmout = 1;
        public ScrollViewer _scrollCtrl;
        /// <summary>
        /// Index of the card currently under the mouse, or -1 for none. Only SetSelected and
        /// SetScrollView change it.
        /// </summary>
        public int _selectIndex = -1;
        private int _itemHeight = 194;
        /// <summary>
        /// Horizontal offset of the first column. Only UpdataRow writes it, and always writes 0.
        /// </summary>
        public int _offsetPosX;
        /// <summary>
        /// Distance in device-independent pixels from the scroll viewer's top to this control's
        /// top. It becomes negative once the control has scrolled up past the viewport.
        /// </summary>
        public int _offsetPosY;
        /// <summary>
        /// One-shot 100 ms timer. Every DelayRefresh restarts it, so a burst of requests ends in a
        /// single repaint.
        /// </summary>
        private Timer _refreshTimer;
        /// <summary>
        /// Template overlay that shows the card under the mouse. It is positioned over the card's
        /// grid cell through its Margin.
        /// </summary>
        private MathDrawSelItem _selitem;
        /// <summary>
        /// Second overlay. SetSelected places it over the card the mouse just left.
        /// </summary>
        private MathDrawSelItem _leaveItem;
        public Typeface _typeface = new Typeface("微软雅黑");

        private BitmapImage _defaultLogoImageLight =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/Lives/default_video_logo_light.png"));

        private BitmapImage _defaultLogoImageDark =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/Lives/default_video_logo_dark.png"));

        private BitmapImage _playImage =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/Lives/playamin.png"));

        private BitmapImage _liveingImage =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/icon_gaming.png"));

        private BitmapImage _popularityiconImage =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/Lives/popularityicon.png"));

        private BitmapImage _defaultHeadImageLight =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/Lives/header_light.png"));

        private BitmapImage _defaultHeadImageDark =
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchPage;" +
                                    "component/Resources/Lives/header_dark.png"));

        #endregion

        /// <summary>
        /// Points the default style key at this type so the control's template is looked up for it.
        /// OnApplyTemplate depends on that template providing the OwnSelItem and OwnLeaveItem
        /// parts.
        /// </summary>
        static MathListOwnDraw()
        {
            DefaultStyleKeyProperty.
                OverrideMetadata(typeof(MathListOwnDraw),
                    new FrameworkPropertyMetadata(typeof(MathListOwnDraw)));
        }

        public MathListOwnDraw()
        {
            // Both caches receive this control as their owner. The thumbnail cache is then set to
            // a 330-pixel width limit and 8 threads, the avatar cache to 24 pixels and 3 threads.
            // The arguments are passed exactly as written.
            _imgCache = new MathImageCacheHelp(this);
            _imgHeadCache = new MathImageCacheHelp(this);
            _refreshTimer = new Timer(100);
            // AutoReset is false so the timer fires once per Start. This is what makes the Stop
            // and Start pair in DelayRefresh act as a debounce.
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += DoRefreshUi;


            _imgHeadCache.SetLocalTempPath(true, "anchorImage");
            _imgHeadCache.SetLimitWidth(24);
            _imgHeadCache.SetThreadLimitCount(3);

            _imgCache.SetLocalTempPath(false, "LivsList");
            _imgCache.SetLimitCache(60, 30);
            _imgCache.SetLimitWidth(330);
            _imgCache.SetThreadLimitCount(8);
            Loaded += MathListOwnDraw_Loaded;
            Unloaded -= MathListOwnDraw_Unloaded;
        }

        #region public

        /// <summary>
        /// Restarts the debounce timer, so DoRefreshUi runs 100 ms after the last of several quick
        /// calls. It does the same as DelayRefresh, minus the exception logging.
        /// </summary>
        public void DelayRefreshUI()
        {
            if (_refreshTimer != null)
            {
                _refreshTimer?.Stop();
                _refreshTimer?.Start();
            }
        }

        #endregion


        #region 基本DependencyProperty 依赖属性

        /// <summary>
        /// Bindable item source. Its value is never read here; setting it only triggers UpdataRow,
        /// and the data is always read from the view model's vLiveGameList.
        /// </summary>
        public IEnumerable MathItemsSource
        {
            get => (IEnumerable) GetValue(MathItemsSourceProperty);
            set => SetValue(MathItemsSourceProperty, value);
        }

        public static readonly DependencyProperty MathItemsSourceProperty =
            DependencyProperty.Register("MathItemsSource", typeof(IEnumerable), typeof(MathListOwnDraw),
                new PropertyMetadata(OnMathItemsSourcePropertyChanged));

        /// <summary>
        /// Runs on each change of MathItemsSource and recomputes rows and height for the control it
        /// was raised on.
        /// </summary>
        private static void OnMathItemsSourcePropertyChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            if (sender is MathListOwnDraw orl)
            {
                orl.UpdataRow();
            }
        }

        #endregion


        #region 列表相关样式配置字段

        //自定义选择色框
        public static readonly DependencyProperty FrameSelectColorProperty =
            DependencyProperty.Register("FrameSelectColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                new PropertyMetadata(StyleChangePropertyCallBack));

        /// <summary>
        /// Brush exposed for the selection frame. Like the other style properties, changing it
        /// schedules a debounced repaint.
        /// </summary>
        public SolidColorBrush FrameSelectColor
        {
            get => (SolidColorBrush) GetValue(FrameSelectColorProperty);
            set => SetValue(FrameSelectColorProperty, value);
        }

        public static readonly DependencyProperty FrameRectBkColorProperty =
            DependencyProperty.Register("FrameRectBkColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                new PropertyMetadata(StyleChangePropertyCallBack));

        /// <summary>
        /// Fill brush for the rounded card background in DrawItem.
        /// </summary>
        public SolidColorBrush FrameRectBkColor
        {
            get => (SolidColorBrush) GetValue(FrameRectBkColorProperty);
            set => SetValue(FrameRectBkColorProperty, value);
        }

        public static readonly DependencyProperty TitleColorColorProperty =
            DependencyProperty.Register("TitleColorColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                new PropertyMetadata(StyleChangePropertyCallBack));

        /// <summary>
        /// Brush for the live-title text in DrawItem.
        /// </summary>
        public SolidColorBrush TitleColorColor
        {
            get => (SolidColorBrush) GetValue(TitleColorColorProperty);
            set => SetValue(TitleColorColorProperty, value);
        }

        public static readonly DependencyProperty FrameShadowColorProperty =
            DependencyProperty.Register("FrameShadowColor", typeof(SolidColorBrush), typeof(MathListOwnDraw),
                new PropertyMetadata(StyleChangePropertyCallBack));

        /// <summary>
        /// Base color for the layered selection glow and its outer frame in DrawItem. Only its RGB
        /// channels are used for the glow layers, whose alpha is computed per layer.
        /// </summary>
        public SolidColorBrush FrameShadowColor
        {
            get => (SolidColorBrush) GetValue(FrameShadowColorProperty);
            set => SetValue(FrameShadowColorProperty, value);
        }

        #endregion

        #region 主题相关函数

        //是否黑夜模式
        public bool IsDarkStyle() => true;

        //主题相关
        private static void StyleChangePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast is inside the try block. If it is raised on an object that is not a
            // MathListOwnDraw, the InvalidCastException is swallowed and nothing happens.
            try
            {
                var orl = (MathListOwnDraw) d;
                if (orl != null)
                {
                    orl.DelayRefresh();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region DataListDependencyProperty

        // ReSharper disable once InconsistentNaming
        private static void ScheduleDataListPropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var orl = (MathListOwnDraw) d;
                if (orl != null)
                {
                    orl.UpdataRow();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns 0 when the view model or its list is missing. The card count is the source of
        /// truth for hit-testing, rows and drawing.
        /// </summary>
        public int GetDataCount()
        {
            if (vm == null || vm.vLiveGameList == null || vm.vLiveGameList.Count == 0)
            {
                return 0;
            }

            return vm.vLiveGameList.Count;
        }


        // ReSharper disable once InconsistentNaming
        private LiveGameInfo GetDataIndex(int index)
        {
            if (vm == null)
            {
                return null;
            }

            if (vm.vLiveGameList != null && index < GetDataCount())
            {
                return vm.vLiveGameList[index];
            }

            return null;
        }

        #endregion

        #region 更新位置相关函数

        //控件改变时刷新位置
        public void UpdataRow()
        {
            // Without a view model the current row count and height are kept unchanged.
            if (vm == null)
            {
                return;
            }

            if (GetDataCount() == 0)
            {
                // An empty list keeps one row and a 1-pixel height, and returns without
                // invalidating.
                _rowAmout = 1;
                Height = 1;
                return;
            }

            // Ceiling division of the count by the cards per row. For example, 7 cards at 3 per
            // row give 7/3 = 2, plus 1 for the remainder, so 3 rows. The height is then 3 ×
            // _itemHeight, and this height is what lets the outer ScrollViewer scroll.
            _rowAmout = GetDataCount() / _lineShowCount;
            _rowAmout += GetDataCount() % _lineShowCount == 0 ? 0 : 1;
            Height = _rowAmout * _itemHeight;
            _offsetPosX = 0;
            InvalidateVisual();
        }

        private int _lastCtrlWidth;

        /// <summary>
        /// Works out the column count and card size from the scroll viewer's width, then calls
        /// UpdataRow. It throws, and logs, if SetScrollView has not yet set _scrollCtrl.
        /// </summary>
        public void UpdataWidth()
        {
            try
            {
                // 25 pixels are held back from the viewer width. This matches the Width =
                // ActualWidth - 25 assignments in SetScrollView and OnScrollSizeChanged.
                var wid = (int) _scrollCtrl.ActualWidth - 25;
                wid = Math.Max(wid, 1);
                if (_lastCtrlWidth != wid)
                {
                    // Example: a viewer width of 800 gives wid = 775, so 775/255 = 3 columns. Each
                    // card is then 775/3 = 258 pixels wide (under the 320 cap). The height is (258
                    // - 15)/1.8 = 135, plus 90, so 225 pixels.
                    _lineShowCount = wid / 255; //行显示个数
                    _lineShowCount = _lineShowCount > 0 ? _lineShowCount : 1;
                    _itemWidth = wid / _lineShowCount;
                    _itemWidth = Math.Max(Math.Min(320, _itemWidth), 0);
                    _itemHeight = (int) ((_itemWidth - 15) / 1.8) + 90;
                    // The overlays must match the new cell size or they would no longer cover the
                    // card they sit on.
                    if (_selitem != null)
                    {
                        _selitem.Width = _itemWidth;
                        _selitem.Height = _itemHeight;
                    }

                    if (_leaveItem != null)
                    {
                        _leaveItem.Width = _itemWidth;
                        _leaveItem.Height = _itemHeight;
                    }

                    _lastCtrlWidth = wid;
                }

                // Called even when the width is unchanged, so the height still follows a change in
                // the data count.
                UpdataRow();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the cell rectangle for a data index. The local named x actually holds the row's
        /// top and y holds the column's left. Example with 3 columns of 258 × 225: index 4 is row
        /// 1, column 1, giving Rect(258, 225, 258, 225).
        /// </summary>
        public Rect GetIndexRect(int index)
        {
            var rt = new Rect(0, 0, 0, 0);
            var x = index / _lineShowCount * _itemHeight;
            var y = _offsetPosX + index % _lineShowCount * _itemWidth;
            rt = new Rect(y, x, _itemWidth, _itemHeight);
            return rt;
        }

        public void CleanCache()
        {
            // Clears only the avatar cache. The thumbnail cache is left as it is.
            _imgHeadCache.CleanUp();
        }

        //注册事件
        public void SetScrollView(ScrollViewer ctrl)
        {
            // A null viewer detaches the control. It hides and clears both overlays, unhooks every
            // handler registered below and collapses the height to 1. Passing a viewer attaches it
            // again.
            try
            {
                if (ctrl == null)
                {
                    _selectIndex = -1;
                    if (_selitem != null)
                    {
                        _selitem.Visibility = Visibility.Hidden;
                        _selitem.SetShowInfo(null, _selectIndex);
                    }

                    if (_leaveItem != null)
                    {
                        _leaveItem.Visibility = Visibility.Hidden;
                        _leaveItem.SetShowInfo(null, _selectIndex);
                    }

                    if (_scrollCtrl != null)
                    {
                        _scrollCtrl.ScrollChanged -= OnScrollChanged;
                        _scrollCtrl.SizeChanged -= OnScrollSizeChanged;
                        _scrollCtrl = null;
                    }

                    SizeChanged -= OnSizeChanged;
                    MouseMove -= OnMouseMove;
                    MouseLeave -= OnMouseLeave;
                    MouseLeftButtonDown -= OnMouseLeftButtonDown;
                    Height = 1;
                    InvalidateVisual();
                    return;
                }

                // Binds the control to the shared view model and registers itself on it. This must
                // happen before UpdataWidth, because UpdataRow returns early while vm is null.
                DataContext = vm = CompetitionViewModel.Instance();
                vm._mathListCtrl = this;
                if (_selitem != null)
                {
                    _selitem.Visibility = Visibility.Hidden;
                }

                _scrollCtrl = ctrl;
                _scrollCtrl.ScrollChanged += OnScrollChanged;
                _scrollCtrl.SizeChanged += OnScrollSizeChanged;
                SizeChanged += OnSizeChanged;
                MouseMove += OnMouseMove;
                MouseLeave += OnMouseLeave;
                MouseLeftButtonDown += OnMouseLeftButtonDown;
                // If the viewer has not been laid out yet, sizing is left to the later SizeChanged
                // events.
                if (_scrollCtrl.ActualWidth > 0)
                {
                    Width = _scrollCtrl.ActualWidth - 25;
                    UpdataWidth();
                    InvalidateVisual();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void MathListOwnDraw_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Caches the DPI scale for FormattedText in DrawText. Any exception is ignored,
                // and the field then keeps its previous value.
                _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            }
            catch
            {
            }
        }

        private void MathListOwnDraw_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private double _pixelPerDip;

        /// <summary>
        /// Debounced repaint used by the style callbacks. Each call cancels the pending tick and
        /// schedules a new one 100 ms later.
        /// </summary>
        public void DelayRefresh()
        {
            try
            {
                _refreshTimer.Stop();
                _refreshTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The timer's Elapsed event is raised on a thread-pool thread, and InvalidateVisual must
        /// run on the UI thread. So the repaint of the grid and the hover overlay is handed to
        /// Helper.InvokeOnUIAsync.
        /// </summary>
        public void DoRefreshUi(object source, ElapsedEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                InvalidateVisual();
                if (_selitem != null)
                {
                    _selitem.InvalidateVisual();
                }
            });
        }

        public override void OnApplyTemplate()
        {
            // Looks up the two named overlay parts. The leave overlay is registered through
            // SetParent with the extra true argument, and both overlays start hidden.
            _selitem = GetTemplateChild("OwnSelItem") as MathDrawSelItem;
            _selitem.Visibility = Visibility.Hidden;
            _selitem.SetParent(this);
            _leaveItem = GetTemplateChild("OwnLeaveItem") as MathDrawSelItem;
            _leaveItem.Visibility = Visibility.Hidden;
            _leaveItem.SetParent(this, true);
            // Sizes the overlays to the current cell size so they fit a card even before the first
            // UpdataWidth.
            if (_selitem != null && _itemWidth > 0)
            {
                _selitem.Width = _itemWidth;
                _selitem.Height = _itemHeight;
            }

            if (_leaveItem != null && _itemWidth > 0)
            {
                _leaveItem.Width = _itemWidth;
                _leaveItem.Height = _itemHeight;
            }

            base.OnApplyTemplate();
        }

        // ReSharper disable once InconsistentNaming
        private void OnScrollSizeChanged(object Sender, SizeChangedEventArgs e)
        {
            // Clears the hover before resizing, since the grid geometry is about to change.
            // Setting Width here then raises this control's SizeChanged, which leads into
            // OnSizeChanged and UpdataWidth.
            try
            {
                SetSelected(-1);
                if (_scrollCtrl != null && _scrollCtrl.ActualWidth > 0)
                {
                    Width = _scrollCtrl.ActualWidth - 25;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        private void OnScrollChanged(object Sender, ScrollChangedEventArgs e)
        {
            // Both screen points are divided by the DPI scale, so the difference is in
            // device-independent pixels, like the layout values. Example: the control's screen top
            // 100 and the viewer's 400 at scale 1 give _offsetPosY = -300. That means 300 pixels
            // of the control are scrolled above the viewport.
            var dpiScale = DPIHelper.GetDpiScale();
            var pos1 = PointToScreen(new Point(0, 0));
            if (_scrollCtrl != null)
            {
                var p = _scrollCtrl.PointToScreen(new Point(0, 0));
                _offsetPosY = (int) (pos1.Y / dpiScale - p.Y / dpiScale);
            }
            else
            {
                // Without a viewer, the offset is measured against the top of the outermost
                // logical parent found by walking up Parent.
                var p = Parent as FrameworkElement;
                while (p.Parent != null)
                {
                    p = p.Parent as FrameworkElement;
                }

                var ps = p.PointToScreen(new Point(0, 0));
                _offsetPosY = (int) (pos1.Y / dpiScale - ps.Y / dpiScale);
            }


            // Every scroll triggers a full repaint, because OnRender only draws the rows that are
            // currently visible.
            InvalidateVisual();
        }

        // ReSharper disable once InconsistentNaming
        private void OnSizeChanged(object Sender, SizeChangedEventArgs e)
        {
            UpdataWidth();
            ResetCacheSize();
        }

        /// <summary>
        /// Sizes the avatar cache to roughly twice the number of cards that fit in the viewport.
        /// Example: a 600-pixel viewer, 225-pixel rows and 3 columns give 3 × ((600/225 + 1) × 2) =
        /// 22, so the limits become (22, 7). When no viewer is attached, or on an error, it falls
        /// back to (96, 32).
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                if (_scrollCtrl == null)
                {
                    _imgHeadCache.SetLimitCache(96, 32);
                    return;
                }

                var nitemcount = (int) (_lineShowCount * ((_scrollCtrl.ActualHeight / _itemHeight + 1) * 2));
                _imgHeadCache.SetLimitCache(nitemcount, nitemcount / 3);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                _imgHeadCache.SetLimitCache(96, 32);
            }
        }

        #endregion

        //根据窗口坐标获取对应的cell index
        public int GetSelectIndex(ref Point pt)
        {
            // ReSharper disable once PossibleLossOfFraction
            var row = (int) (pt.Y / _itemHeight);
            // ReSharper disable once PossibleLossOfFraction
            var column = (int) ((pt.X - _offsetPosX) / _itemWidth);
            return row * _lineShowCount + column;
        }

        // ReSharper disable once InconsistentNaming
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var pt = e.GetPosition(this);
            if (!(Math.Abs(_offsetPosY > 0 ? 0 : _offsetPosY) > -1))
            {
                return;
            }


            // A point past the last card, including the empty cells of the final row, clears the
            // hover and restores the arrow cursor.
            var hitIndex = GetSelectIndex(ref pt);
            if (hitIndex >= GetDataCount())
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            var rc = GetIndexRect(hitIndex);
            // The hot area drops the right 15 and bottom 20 pixels of each cell. These gaps
            // roughly match the space that DrawItem leaves between cards.
            if (pt.X < rc.Left || pt.X > rc.Right - 15 || pt.Y < rc.Top || pt.Y > rc.Bottom - 20)
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
            }
            else
            {
                SetSelected(hitIndex);
                Mouse.SetCursor(Cursors.Hand);
                // Marks the event handled only while over a card. Moves outside a card can still
                // reach other handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves the hover state to a new index, or to -1 for none. Indexes at or past the count
        /// are treated as -1, and repeating the current index does nothing. The previous card, if
        /// any, is copied into _leaveItem at its own cell and made visible. After that the new card
        /// is shown in _selitem, or _selitem is hidden and cleared.
        /// </summary>
        public void SetSelected(int selectIndex)
        {
            if (_selitem == null)
            {
                return;
            }

            if (selectIndex >= GetDataCount())
            {
                selectIndex = -1;
            }

            if (selectIndex != _selectIndex)
            {
                Rect rc;
                if (_selectIndex != -1)
                {
                    rc = GetIndexRect(_selectIndex);
                    _leaveItem.Margin = new Thickness(rc.Left, rc.Top, 0, 0);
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
                rc = GetIndexRect(selectIndex);
                _selitem.Margin = new Thickness(rc.Left, rc.Top, 0, 0);
                _selitem.SetShowInfo(GetDataIndex(_selectIndex), _selectIndex);
                _selitem.Visibility = Visibility.Visible;
            }
        }

        // ReSharper disable once InconsistentNaming
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the control always resets the cursor, and clears the hover only if a card is
            // currently selected.
            Mouse.SetCursor(Cursors.Arrow);
            if (-1 != _selectIndex)
            {
                SetSelected(-1);
            }
        }

        //绘图接口,返回绘制的宽度
        private int DrawText(ref DrawingContext dc, string sText, Rect rtDraw, SolidColorBrush txColor,
            int fontSize = 12, bool bold = false, int iAlignment = 0, bool isVerticalCenter = false)
        {
            try
            {
                if (sText == "" || string.IsNullOrEmpty(sText))
                {
                    return 0;
                }

                var rt = rtDraw;
                var ft = new FormattedText(sText, System.Globalization.CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight, _typeface,
                    fontSize, txColor, _pixelPerDip);
                if (bold)
                {
                    ft.SetFontWeight(FontWeights.Black);
                }

                // With MaxTextWidth and a single line allowed, text longer than the box is cut to
                // one line within its width.
                ft.MaxTextWidth = rtDraw.Width;
                ft.MaxLineCount = 1;
                if (isVerticalCenter && ft.Height < rtDraw.Height)
                {
                    rt.Y += (rtDraw.Height - ft.Height) / 2;
                }

                if (iAlignment == 1 && ft.Width < rtDraw.Width)
                {
                    rt.X += rtDraw.Width - ft.Width;
                }

                //居中方式
                if (iAlignment == 2 && ft.Width < rtDraw.Width)
                {
                    rt.X += (rtDraw.Width - ft.Width) / 2;
                }

                dc.DrawText(ft, rt.TopLeft);
                // DrawItem uses this returned width to place the audience icon just left of
                // right-aligned text.
                return (int) ft.WidthIncludingTrailingWhitespace;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return 0;
        }

        /// <summary>
        /// Paints one card into rtDraw. When isSelect is true, a glow, a dim overlay and a play
        /// icon are added, faded by selFrame. Each Push on the drawing context is matched by a Pop
        /// before the method ends.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref LiveGameInfo data, Rect rtDraw, bool isSelect,
            int selFrame = 0)
        {
            try
            {
                // Missing data or a cell of 10 pixels or less draws nothing. OnRender relies on
                // this for the empty cells at the end of the last row.
                if (data == null || rtDraw.Width <= 10 || rtDraw.Height <= 10)
                {
                    return;
                }

                var radius = 8;
                //绘制圆角矩形 左右边框调整为3像素

                var rt = new Rect(rtDraw.Left + 3, rtDraw.Top + 3,
                    Math.Max((int) rtDraw.Width - 18, 1), Math.Max((int) rtDraw.Height - 23, 1));

                if (isSelect)
                {
                    // Opacity is (10 - selFrame)/10. Frame 0 is fully opaque and frame 5 is half
                    // transparent, so a rising selFrame fades out the selection effects.
                    dc.PushOpacity((10 - selFrame) / 10.0);
                    // Seven nested rounded rectangles are drawn from the outside in. Layer i grows
                    // by i pixels on each side and gets a corner radius of 8 + 2i. Its alpha is
                    // 200 - 28i, so it runs from 32 at i = 6 up to 200 at i = 0, giving a soft
                    // glow.
                    for (var i = 6; i >= 0; i--)
                    {
                        var frameTempBrush =
                            new SolidColorBrush(
                                Color.FromArgb((byte) (200 - 28 * i), FrameShadowColor.Color.R, FrameShadowColor.Color.G,
                                    FrameShadowColor.Color.B));
                        var tempRect = new RectangleGeometry(
                            new Rect(rt.Left - i + 1, rt.Top - i + 1, rt.Width + i * 2 - 1, rt.Height + i * 2 - 1),
                            radius + i * 2, radius + i * 2);
                        dc.DrawGeometry(frameTempBrush, null, tempRect);
                    }

                    //外边框
                    var solidFrame = FrameShadowColor;
                    var roundFrame = new RectangleGeometry(new Rect(rt.Left - 1, rt.Top - 1, rt.Width + 2, rt.Height + 2),
                        radius, radius);
                    dc.DrawGeometry(solidFrame, null, roundFrame);

                    // Ends the opacity pushed for the glow. The clip pushed below is only ended by
                    // the last Pop of the method.
                    dc.Pop();
                }

                var rectGeo = new RectangleGeometry(
                    new Rect(rt.Left, rt.Top, rt.Width, rt.Height),
                    radius, radius);

                //剪切下矩形区域
                dc.PushClip(rectGeo);
                //背景
                var bkSolid = FrameRectBkColor;
                dc.DrawGeometry(bkSolid, null, rectGeo);

                Rect rtInfo;

                if (isSelect)
                {
                    rtInfo = new Rect(rt.Left, rt.Height - 63, rt.Width, rt.Height);
                    dc.PushOpacity((10 - selFrame) / 10.0);
                    var selectFrame = new SolidColorBrush(Color.FromArgb(10, 255, 255, 255));
                    dc.DrawRectangle(selectFrame, null, rtInfo);
                    dc.Pop();
                }

                // The thumbnail may not be cached yet; in that case a placeholder is drawn. The
                // area for it leaves a 63-pixel band at the bottom for the title, anchor and
                // audience count.
                var bitmapImage = _imgCache.url2BitmapImage(data.sVideoCaptureUrl);

                var imageShowRect = new Rect(rt.Left, rt.Top, rt.Width, rt.Height - 63);
                if (bitmapImage != null)
                {
                    dc.DrawImage(bitmapImage, imageShowRect);
                }
                else
                {
                    var frameSelect = (SolidColorBrush) System.Windows.Application.Current.Resources[
                        "MATCHLIST_FRAMERECT_SELECT"];
                    dc.DrawRectangle(frameSelect, null, imageShowRect);
                    // The placeholder logo is 78 × 70 at a card width of 255 and scales with the
                    // card. At width 258 it becomes 78.9 × 70.8, drawn as 78 × 70 and centered in
                    // the image area.
                    var scale = _itemWidth / 255.0;
                    var imageWidth = 78 * scale;
                    var imageHeight = 70 * scale;
                    var imageCenterRect = new Rect(rtDraw.Left + (int) ((_itemWidth - 18 - imageWidth) / 2),
                        rtDraw.Top + (int) ((_itemHeight - 88 - imageHeight) / 2),
                        (int) imageWidth, (int) imageHeight);
                    if (imageCenterRect.Width > 0 && imageCenterRect.Height > 0)
                    {
                        if (IsDarkStyle())
                        {
                            dc.DrawImage(_defaultLogoImageDark, imageCenterRect);
                        }
                        else
                        {
                            dc.DrawImage(_defaultLogoImageLight,
                                imageCenterRect);
                        }
                    }
                }

                //绘制右上角蓝光标签
                if (data.bShowBlueRay)
                {
                    // A 52 × 19 tag is placed 5 pixels in from the top right. It grows 6 pixels to
                    // the left when its text has more than 4 characters, and the text is centered
                    // with alignment 2.
                    var tagInfoRect = new Rect(rt.Right - 57, rt.Top + 5, 52, 19);
                    if (data.sBlueRayText.Length > 4)
                    {
                        tagInfoRect.X -= 6;
                        tagInfoRect.Width += 6;
                    }

                    var tagfram = new SolidColorBrush(Color.FromArgb(230, 51, 104, 209));
                    var tagRoundRect = new RectangleGeometry(
                        tagInfoRect, 2, 2);
                    dc.DrawGeometry(tagfram, null, tagRoundRect);
                    tagInfoRect.Y += 1;
                    DrawText(ref dc, data.sBlueRayText, tagInfoRect,
                        new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)), 12, false,
                        2);
                }

                //绘制左上角直播中图标
                if (data.bShowGamingIcon)
                {
                    dc.DrawImage(_liveingImage,
                        new Rect(rt.Left + 5, rt.Top + 5, 65, 19));
                }

                //绘制选择的播放控件
                if (isSelect)
                {
                    dc.PushOpacity((10 - selFrame) / 10.0);
                    var backColorBrush = new SolidColorBrush(
                        Color.FromArgb(100, 0, 0, 0));
                    dc.DrawRectangle(backColorBrush, null, imageShowRect);
                    //绘制选择的播放图标
                    var selFrameSpace = selFrame * 6;
                    // The play icon grows 6 pixels per selFrame step. It is moved left and up by
                    // half that growth so it stays centered; for example, frame 2 gives a 62-pixel
                    // icon shifted by 6.
                    var imgSize = 50 + selFrameSpace;
                    var playrect = new Rect(rtDraw.Left + (_itemWidth - 18 - 50) / 2 - selFrameSpace / 2,
                        rtDraw.Top + (_itemHeight - 78 - 50) / 2 - selFrameSpace / 2,
                        imgSize, imgSize);
                    if (playrect.Width > 0 && playrect.Height > 0)
                    {
                        dc.DrawImage(_playImage, playrect);
                    }

                    dc.Pop();
                }

                //直播标题
                var infoColor = TitleColorColor;
                // The title and anchor rows are placed from the cell's bottom edge, inside the
                // 63-pixel info band.
                var roomTitleInfoRect = new Rect(rt.Left + 10, rtDraw.Bottom - 80 + 4, rt.Width - 20, 15);
                DrawText(ref dc, data.sLiveDesc, roomTitleInfoRect, infoColor, 14, false, 0);

                //主播信息
                var headRect = new Rect(rt.Left + 10, rtDraw.Bottom - 77 + 27, 22, 22);
                var headImage = _imgHeadCache.url2BitmapImage(data.sAvatarUrl);

                //头像
                if (headImage == null)
                {
                    if (IsDarkStyle())
                    {
                        dc.DrawImage(_defaultHeadImageDark, headRect);
                    }
                    else
                    {
                        dc.DrawImage(_defaultHeadImageLight, headRect);
                    }
                }
                else
                {
                    // A circle of radius 11 centered in the 22-pixel rectangle crops the loaded
                    // avatar to a round shape. The default images are drawn without a clip.
                    var circleHead = new EllipseGeometry(
                        new Point(headRect.TopLeft.X + 11, headRect.TopLeft.Y + 11),
                        11,
                        11);
                    dc.PushClip(circleHead);
                    dc.DrawImage(headImage, headRect);
                    dc.Pop();
                }

                //主播姓名
                var headNickRect = new Rect(rt.Left + 40, rtDraw.Bottom - 80 + 32, rt.Width - 100, 15);
                DrawText(ref dc, data.sNick,
                    headNickRect, new SolidColorBrush(Color.FromArgb(255, 159, 159, 159)), 12, false,
                    0);

                //右下角-显示人气图标
                var txColorInfoPlay = new SolidColorBrush(Color.FromRgb(159, 159, 159));
                var txPopularRect = new Rect(rt.Right - 5 - 55, rt.Bottom - 28, 50, 15);
                // The count is right-aligned in a 50-pixel box that ends 10 pixels before the
                // card's right edge. The icon is then placed 26 pixels plus the text width from
                // that edge, which leaves a 4-pixel gap before the text.
                var iTxWidth = DrawText(ref dc, data.sAudienceCount,
                    txPopularRect, txColorInfoPlay, 12, false, 1);
                dc.DrawImage(_popularityiconImage,
                    new Rect(rt.Right - iTxWidth - 26, rt.Bottom - 28, 12, 16));

                // Ends the rounded clip pushed before the background.
                dc.Pop();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Draws only the visible rows. posy is how far the control is scrolled above the viewport.
        /// Example: posy 500, viewport 600 and row height 225 give imin = 2 and imax = 1100/225 + 2
        /// = 6, capped at _rowAmout. Cards are always drawn unselected here; the hover state comes
        /// from the _selitem overlay.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (vm == null || vm.vLiveGameList == null || GetDataCount() == 0 || _scrollCtrl == null)
                {
                    return;
                }

                var selpos = _offsetPosY > 0 ? 0 : _offsetPosY;
                var posy = Math.Abs(selpos);
                var ActualHeight = (int) _scrollCtrl.ActualHeight;
                // When the control starts below the viewer's top, the visible part is shorter by
                // that offset, so fewer rows are needed.
                if (_offsetPosY > 0)
                {
                    ActualHeight -= _offsetPosY;
                }


                var geo = new RectangleGeometry(new Rect(new Point(0, posy),
                    new Size(ActualWidth, _scrollCtrl.ActualHeight)));
                // This clip is never popped. It ends together with the drawing context of this
                // render pass.
                dc.PushClip(geo);
                var imin = posy / _itemHeight;
                var imax = (posy + ActualHeight) / _itemHeight + 2;
                imax = Math.Min(imax, _rowAmout);
                for (var i = imin; i < imax; i++)
                {
                    for (var j = 0; j < _lineShowCount; j++)
                    {
                        var rt = new Rect(
                            new Point(_offsetPosX + j * _itemWidth, i * _itemHeight),
                            new Size(_itemWidth, _itemHeight));
                        // Row-major data index. Cells past the last card get null from
                        // GetDataIndex and are skipped by DrawItem.
                        var iData = i * _lineShowCount + j;
                        var data = GetDataIndex(iData);
                        DrawItem(ref dc, ref data, rt, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void OnClickEvent(ref LiveGameInfo data)
        {
        }
    }
}
