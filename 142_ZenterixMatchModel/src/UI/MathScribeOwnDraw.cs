/*
 * A WPF control that paints the schedule list of the shared CompetitionViewModel as cards in
 * OnRender, with no child elements. SetParent attaches the control to a parent: it links itself
 * into the view model, follows the parent's width and hooks the mouse handlers; passing null
 * detaches it. Width changes go through UpdataWidth to UpdataRow, which works out cards per line,
 * slot width and row count, resizes the image cache and redraws. Style brush changes and finished
 * image loads restart a short one-shot timer, whose Elapsed handler sends a single
 * InvalidateVisual to the UI thread. Mouse movement maps the cursor to a card index for hover, and
 * a left click opens the live view of that card's presenter.
 */
using BelvaTra.Dispatcher;
using Zenterix.MatchModel.ViewModel;
using Zenterix.MsgBus;
using System;
using System.Security.Policy;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using DependencyProperty = System.Windows.DependencyProperty;
using UserControl = System.Windows.Controls.UserControl;

namespace Zenterix.MatchModel.UI
{
    public class MathScribeOwnDraw : UserControl
    {
        #region  Fields

        private CompetitionViewModel vm;

        /// <summary>
        /// Horizontal shift added when placing cards in OnRender and taken away when hit-testing in
        /// GetSelectIndex.
        /// </summary>
        public int _offsetPosX = 0;

        /// <summary>
        /// Used only in OnRender, to set the top of the clip. Positive values clip from 0.
        /// </summary>
        public int _offsetPosY = 0;

        /// <summary>
        /// Data index of the first card drawn; slot i shows the item at _showIndex + i.
        /// </summary>
        public int _showIndex = 0;

        private int _itemHeight = Define_Height;

        private int _minWidth = Define_Width;

        /// <summary>
        /// Width of one card slot, recomputed in UpdataRow. The visible card box is 20 narrower,
        /// which leaves the gap between cards.
        /// </summary>
        private int _curWidth = Define_Width - 20;

        /// <summary>
        /// Cards per line. UpdataRow keeps it between 1 and the item count.
        /// </summary>
        public int _lineShowCount = 1;

        /// <summary>
        /// Rows needed for all items, i.e. the item count divided by the cards per line, rounded
        /// up.
        /// </summary>
        public int _rowAmout = 1;

        /// <summary>
        /// -1 means no card is under the cursor.
        /// </summary>
        public int _selectIndex = -1;

        public FrameworkElement _parentCtrl = null;

        /// <summary>
        /// Stored as a truncated int and compared with the double ActualWidth. A fractional width
        /// such as 800.5 therefore never matches 800 and is applied again on each size change.
        /// </summary>
        public int _lastWidth = 0;

        private const int Define_Width = 330;

        private const int Define_Height = 150;

        /// <summary>
        /// Subtracted from the available width before it is divided into slots.
        /// </summary>
        private const int ColSpace = 20;

        public int _span = 20;

        public MathScribeCacheHelp _imgCache = new MathScribeCacheHelp();

        public Typeface _typeface = new Typeface("微软雅黑");

        /// <summary>
        /// A 2 ms interval; the constructor turns AutoReset off, so each Start fires once. Calling
        /// Stop then Start restarts the countdown, so a burst of requests ends in one redraw.
        /// </summary>
        private System.Timers.Timer _refreshTimer = new System.Timers.Timer(2.0);

        /// <summary>
        /// Fallback avatars drawn while a card's image is not available from the cache. DrawItem
        /// picks the dark or light one from the current skin.
        /// </summary>
        private BitmapImage _defaultClassImageLight =
            new BitmapImage(
                new Uri("pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/header_light.png"));

        private BitmapImage _defaultClassImageDark =
            new BitmapImage(
                new Uri("pack://application:,,,/BelvaTra.UILibrary;component/Resources/Lives/header_dark.png"));

        /// <summary>
        /// Each brush property below is registered with StyleChangePropertyCallBack, so a theme or
        /// style change schedules a redraw through the timer.
        /// </summary>
        public static readonly DependencyProperty FrameRectBkColorProperty =
            DependencyProperty.Register("FrameRectBkColor", typeof(SolidColorBrush), typeof(MathScribeOwnDraw),
                new PropertyMetadata(new PropertyChangedCallback(StyleChangePropertyCallBack)));

        public SolidColorBrush FrameRectBkColor
        {
            get { return (SolidColorBrush) GetValue(FrameRectBkColorProperty); }
            set { SetValue(FrameRectBkColorProperty, value); }
        }

        public static readonly DependencyProperty EndedRectBkColorProperty =
            DependencyProperty.Register("EndedRectBkColor", typeof(SolidColorBrush), typeof(MathScribeOwnDraw),
                new PropertyMetadata(new PropertyChangedCallback(StyleChangePropertyCallBack)));

        public SolidColorBrush EndedRectBkColor
        {
            get { return (SolidColorBrush) GetValue(EndedRectBkColorProperty); }
            set { SetValue(EndedRectBkColorProperty, value); }
        }

        /// <summary>
        /// DPI scale for FormattedText. It is read once in the constructor, so a later DPI change
        /// is not picked up.
        /// </summary>
        private double _pixelPerDip;

        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor", typeof(SolidColorBrush), typeof(MathScribeOwnDraw),
                new PropertyMetadata(new PropertyChangedCallback(StyleChangePropertyCallBack)));

        public SolidColorBrush TextColor
        {
            get { return (SolidColorBrush) GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public static readonly DependencyProperty TitleColorProperty =
            DependencyProperty.Register("TitleColor", typeof(SolidColorBrush), typeof(MathScribeOwnDraw),
                new PropertyMetadata(new PropertyChangedCallback(StyleChangePropertyCallBack)));

        public SolidColorBrush TitleColor
        {
            get { return (SolidColorBrush) GetValue(TitleColorProperty); }
            set { SetValue(TitleColorProperty, value); }
        }

        public static readonly DependencyProperty SpanColorProperty =
            DependencyProperty.Register("SpanColor", typeof(SolidColorBrush), typeof(MathScribeOwnDraw),
                new PropertyMetadata(new PropertyChangedCallback(StyleChangePropertyCallBack)));

        public SolidColorBrush SpanColor
        {
            get { return (SolidColorBrush) GetValue(SpanColorProperty); }
            set { SetValue(SpanColorProperty, value); }
        }

        /// <summary>
        /// Runs on every change of a brush property. It only restarts the refresh timer, so several
        /// brushes changed together cause a single repaint.
        /// </summary>
        private static void StyleChangePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                MathScribeOwnDraw o = (MathScribeOwnDraw) d;
                if (o!=null)
                {
                    o.DelayRefresh();
                }
            }
            catch (Exception e1)
            {
            }
        }

        #endregion Fields

        #region Constructors

        static MathScribeOwnDraw()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MathScribeOwnDraw),
                new FrameworkPropertyMetadata(typeof(MathScribeOwnDraw)));
        }

        /// <summary>
        /// Makes the timer one-shot and routes its Elapsed event to OnRefreshUi. Nothing is drawn
        /// until SetParent supplies a parent and view model.
        /// </summary>
        public MathScribeOwnDraw()
        {
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += new ElapsedEventHandler(OnRefreshUi);
            _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
        }

        ~MathScribeOwnDraw()
        {
        }

        #endregion Constructors

        #region Private methods

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Passing null detaches the control: it clears the cache, unhooks the parent and mouse
        /// handlers, and unlinks the view model only when it still points at this control, so
        /// another control that took over keeps its link. A non-null parent attaches the control to
        /// the shared view model and parent. Any exception is swallowed, and the remaining steps
        /// are skipped.
        /// </summary>
        public void SetParent(FrameworkElement parentCtrl)
        {
            try
            {
                if (parentCtrl == null)
                {
                    CleanCache();
                    if (vm._mathScribeCtrl == this)
                    {
                        vm._mathScribeCtrl = null;
                        DataContext = null;
                    }

                    if (_parentCtrl != null)
                    {
                        _parentCtrl.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                        _parentCtrl = null;
                    }

                    MouseMove -= new MouseEventHandler(OnMouseMove);
                    MouseLeave -= new MouseEventHandler(OnMouseLeave);
                    MouseLeftButtonDown -= new MouseButtonEventHandler(OnMouseLeftButtonDown);
                    return;
                }

                _parentCtrl = parentCtrl;
                // Keeps vm as a field so that rendering, counting and click handling all read the
                // same view model instance.
                DataContext = vm = CompetitionViewModel.Instance();
                vm._mathScribeCtrl = this;
                _parentCtrl.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                
                MouseMove += new MouseEventHandler(OnMouseMove);
                MouseLeave += new MouseEventHandler(OnMouseLeave);
                MouseLeftButtonDown += new MouseButtonEventHandler(OnMouseLeftButtonDown);

                // Given to the image cache as its load-finished callback. Each finished load
                // restarts the timer, so many images arriving together lead to one repaint.
                Action<Int32> cb = new Action<int>((o) =>
                {
                    _refreshTimer.Stop();
                    _refreshTimer.Start();
                });
                _imgCache.SetLimitWidth(Define_Width - 20);
                _imgCache.SetLoadedFinish(cb);
                // Sizes the control from the parent before the first paint. The explicit
                // invalidate covers the case where the width has not changed.
                UpdataWidth();
                InvalidateVisual();
            }
            catch (Exception e)
            {
                
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdataWidth();
        }

        public void CleanCache()
        {
            _imgCache.CleanUp();
        }

        public int GetDataCount()
        {
            if (vm == null || vm.vShowScheduleList == null)
            {
                return 0;
            }

            return vm.vShowScheduleList.Count;
        }

        /// <summary>
        /// Recomputes the layout only when the parent's width differs from the last one applied. A
        /// null parent throws here, and the catch ignores it.
        /// </summary>
        public void UpdataWidth()
        {
            try
            {
                if (_lastWidth != _parentCtrl.ActualWidth)
                {
                    Width = _parentCtrl.ActualWidth;
                    _lastWidth = (int) _parentCtrl.ActualWidth;
                    UpdataRow();
                }
            }
            catch (Exception ec)
            {
            }
        }

        /// <summary>
        /// For example, a width of 1000 with 5 items gives perLine = (1000-20)/330 = 2, _curWidth =
        /// min(980/2, 600) = 490 and rows = 5/2 + 1 = 3. A width of 2000 with 2 items gives perLine
        /// = 6, capped to 2, and a slot width of min(990, 600) = 600. With no items, the row count
        /// and width are reset, and the cache and redraw steps are skipped.
        /// </summary>
        public void UpdataRow()
        {
            if (vm ==null)
            {
                return;
            }
            if (GetDataCount() == 0)
            {
                _rowAmout = 1;
                _curWidth = _minWidth;
                return;
            }

            int perLine = Math.Max((_lastWidth - ColSpace) / _minWidth, 1);
            _lineShowCount = perLine;

            if (_lineShowCount > GetDataCount())
            {
                _lineShowCount = GetDataCount();
            }

            _curWidth = Math.Min((_lastWidth - ColSpace) / _lineShowCount, 600);
            _rowAmout = GetDataCount() / _lineShowCount;
            _rowAmout += ((GetDataCount() % _lineShowCount) == 0 ? 0 : 1);
            ResetCacheSize();
            InvalidateVisual();
        }

        /// <summary>
        /// Gives the slot rectangle from the grid position alone, without _showIndex or
        /// _offsetPosX. For example, index 5 with 2 per line and width 490 gives row 2, column 1,
        /// so left 490, top 300, size 490x150.
        /// </summary>
        public Rect GetIndexRect(int index)
        {
            int rowIndex = index / _lineShowCount;
            int lineIndex = index % _lineShowCount;
            int top = rowIndex * _itemHeight;
            int left = lineIndex * _curWidth;
            return new Rect(left, top, _curWidth, _itemHeight);
        }

        public void Refresh()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Acts on the index chosen by the last mouse move. It does nothing while the cursor is off
        /// every card.
        /// </summary>
        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_selectIndex == -1)
            {
                return;
            }

            CompetitionViewModel.ScheduleInfo data = GetDataIndex(_selectIndex);
            if (vm != null && data !=null)
            {
                vm.ShowLiveByPresentUid(data.lPresenterId);
            }
        }

        /// <summary>
        /// The timer is restarted rather than left running, so the repaint happens 2 ms after the
        /// last request.
        /// </summary>
        public void DelayRefresh()
        {
            try
            {
                _refreshTimer.Stop();
                _refreshTimer.Start();               
            }
            catch (Exception e1)
            {
                
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread. InvalidateVisual must run on the UI thread, so the
        /// call is dispatched there.
        /// </summary>
        public void OnRefreshUi(Object source, ElapsedEventArgs e)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                InvalidateVisual();
            });
        }

        /// <summary>
        /// Makes the cache limits grow with the number of cards per line. For example, 3 per line
        /// gives SetLimitCache(18, 6). If that fails, fixed limits of 40 and 12 are used.
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                _lineShowCount = Math.Max(_lineShowCount, 1);
                int selectCount = _lineShowCount * 6;
                _imgCache.SetLimitCache(selectCount, _lineShowCount * 2);
            }
            catch (Exception e1)
            {
                _imgCache.SetLimitCache(20 * 2, 12);
            }
        }

        /// <summary>
        /// Uses only the X coordinate. For example, X = 700 with no offset and width 490 gives
        /// column 1, so the result is _showIndex + 1. Points a little left of the offset truncate
        /// toward zero and also map to column 0.
        /// </summary>
        public int GetSelectIndex(ref Point pt)
        {
            int _rlt = 0;
            int x = (int) ((pt.X - (float) _offsetPosX) / _curWidth);
            _rlt = _showIndex + x;
            return _rlt;
        }

        public int SetSelected(int index)
        {
            int oldIndex = _selectIndex;
            _selectIndex = index;
            return oldIndex;
        }        

        #endregion Public methods

        #region Event handlers

        /// <summary>
        /// Clears the selection when the computed index is past the data, or when the point falls
        /// outside that index's slot rectangle. Otherwise it stores the index and shows the hand
        /// cursor. Hover only changes state; it does not trigger a redraw.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point ptCursor = e.GetPosition(this);
            int selectIndex = GetSelectIndex(ref ptCursor);
            if (selectIndex >= GetDataCount())
            {
                Mouse.SetCursor(Cursors.Arrow);
                this.SetSelected(-1);
                return;
            }

            Rect rlt = GetIndexRect(selectIndex);
            if (ptCursor.X < rlt.Left || ptCursor.X > rlt.Right  || ptCursor.Y < rlt.Top || ptCursor.Y > rlt.Bottom)
            {
                Mouse.SetCursor(Cursors.Arrow);
                this.SetSelected(-1);
                return;
            }

            this.SetSelected(selectIndex);
            Mouse.SetCursor(Cursors.Hand);
            e.Handled = true;
        }

        /// <summary>
        /// Clears the hover state so that a later click outside the control opens nothing.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.SetCursor(Cursors.Arrow);
            if (-1 != _selectIndex)
            {
                this.SetSelected(-1);
            }
        }

        #endregion Event handlers
        /// <summary>
        /// Returns null when there is no view model or list, or when the index is at or past the
        /// end. DrawItem treats null as "draw nothing".
        /// </summary>
        private CompetitionViewModel.ScheduleInfo GetDataIndex(int index)
        {
            if (vm == null)
            {
                return null;
            }

            if (vm.vShowScheduleList !=null && index < GetDataCount())
            {
                return vm.vShowScheduleList[index];
            }

            return null;
        }

        /// <summary>
        /// Draws one line of text cut to the rectangle's width and returns the width drawn, or 0
        /// for empty text or on failure. iAlignment 0 keeps the text left-aligned, 1 aligns it
        /// right and 2 centres it. The shift is applied only when the text is narrower than the
        /// rectangle. For example, 40 px of text in a 60 px rectangle with alignment 2 moves right
        /// by 10.
        /// </summary>
        private int DrawText(ref DrawingContext dc, string sText, Rect rtDraw, SolidColorBrush txColor, int fontSize = 12, bool bold = false, int iAlignment = 0, bool isVerticalCenter = false)
        {
            try
            {
                if (sText == "" || String.IsNullOrEmpty(sText))
                {
                    return 0;
                }
                Rect rtOut = rtDraw;
                FormattedText formattedText = new FormattedText(sText, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, (double)fontSize, txColor, _pixelPerDip);
                if (bold)
                {
                    formattedText.SetFontWeight(FontWeights.Black);
                }
                formattedText.MaxTextWidth = rtDraw.Width;
                formattedText.MaxLineCount = 1;
                if (isVerticalCenter)
                {
                    if (formattedText.Height < rtDraw.Height)
                    {
                        rtOut.Y += (rtDraw.Height - formattedText.Height) / 2;
                    }
                }

                if (iAlignment == 1)
                {
                    if (formattedText.Width < rtDraw.Width)
                    {
                        rtOut.X += rtDraw.Width - formattedText.Width;
                    }
                }

                if (iAlignment == 2)
                {
                    if (formattedText.Width < rtDraw.Width)
                    {
                        rtOut.X += (rtDraw.Width - formattedText.Width) / 2;
                    }
                }

                dc.DrawText(formattedText, rtOut.TopLeft);
                return (int)formattedText.WidthIncludingTrailingWhitespace;

            }
            catch (Exception ec)
            {
            }
            return 0;
        }


        /// <summary>
        /// Draws one card with rounded corners: box width _curWidth - 20, height 150, plus a title,
        /// a divider and a link label. Versus items show two circular avatars with their names, and
        /// the time and title centred between them, plus a status badge under the title. Other
        /// items show one avatar, left-aligned time and title, and the badge on the right. Only the
        /// ENDED and LIVING statuses draw a badge.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref CompetitionViewModel.ScheduleInfo data, Rect rtDraw, bool isSelect)
        {
            if (data == null)
            {
                return;
            }

            #region 绘制一个框
            SolidColorBrush kongbaiBrush = FrameRectBkColor;
            RectangleGeometry rectGeokongbai = new RectangleGeometry(new Rect(rtDraw.Left, rtDraw.Top, _curWidth - 20, Define_Height), 6, 6);

            dc.DrawGeometry(kongbaiBrush, null, rectGeokongbai);

            SolidColorBrush titleBrush = TitleColor;
            Rect rect_Title = new Rect(rtDraw.X + 15, rtDraw.Y + 10, 200, 15);
            DrawText(ref dc, data.sMatchName, rect_Title, titleBrush, 14, true);

            SolidColorBrush span = SpanColor;
            dc.DrawRectangle(span, null, new Rect(rtDraw.Left + 12, rtDraw.Top + 40, _curWidth - 40, 1));

            SolidColorBrush textBrushLink = new SolidColorBrush(Color.FromRgb(110, 186, 246));
            Rect rect_ZBJ = new Rect(rtDraw.Left + _curWidth - 80, rtDraw.Y + 12, 70, 15);
            DrawText(ref dc, "直播间>", rect_ZBJ, textBrushLink, 12);

            if (data.eItemType == CompetitionViewModel.ScheduleItemType.kIsVs)
            {
                // 对抗型
                Rect rect_Att_1 = new Rect(rtDraw.X + 30, rtDraw.Y + 60, 60, 60);
                BitmapImage bitmap_1 = _imgCache.url2BitmapImage(data.sTeamAAvatar, null);
                // A null result from the cache means there is no image yet, so the default avatar
                // for the current skin is drawn. The finished load later triggers a repaint
                // through the timer.
                if (bitmap_1 == null)
                {
                    if (AppSettingImpl.iSkinStyle == SkinStyle.Dark)
                    {
                        dc.DrawImage((ImageSource) _defaultClassImageDark, rect_Att_1);
                    }
                    else
                    {
                        dc.DrawImage((ImageSource) _defaultClassImageLight, rect_Att_1);
                    }
                }
                else
                {
                    // Clips to a circle of radius 30 centred in the 60x60 rectangle, so the avatar
                    // appears round. Pop removes the clip before the next drawing call.
                    EllipseGeometry roundClip1 = new EllipseGeometry(
                        new Point(rect_Att_1.TopLeft.X + 30, rect_Att_1.TopLeft.Y + 30), 30, 30);
                    dc.PushClip(roundClip1);
                    dc.DrawImage(bitmap_1, rect_Att_1);
                    dc.Pop();
                }

                SolidColorBrush textATT_1 = TextColor;
                Rect rect_ATT_1 = new Rect(rtDraw.X + 30, rtDraw.Y + 125, 60, 15);
                DrawText(ref dc, data.sTeamAName, rect_ATT_1, textATT_1, 12, false, 2);


                // Sits 100 from the slot's left edge. With a width of 490 the avatar spans 390 to
                // 450, which leaves 20 before the box ends at 470.
                Rect rect_Att_2 = new Rect(rtDraw.X + _curWidth - 100, rtDraw.Y + 60, 60, 60);
                BitmapImage bitmap_2 = _imgCache.url2BitmapImage(data.sTeamBAvatar, null);
                if (bitmap_2 == null)
                {
                    if (AppSettingImpl.iSkinStyle == SkinStyle.Dark)
                    {
                        dc.DrawImage((ImageSource) _defaultClassImageDark, rect_Att_2);
                    }
                    else
                    {
                        dc.DrawImage((ImageSource) _defaultClassImageLight, rect_Att_2);
                    }
                }
                else
                {
                    EllipseGeometry roundClip2 = new EllipseGeometry(
                        new Point(rect_Att_2.TopLeft.X + 30, rect_Att_2.TopLeft.Y + 30), 30, 30);
                    dc.PushClip(roundClip2);
                    dc.DrawImage(bitmap_2, rect_Att_2);
                    dc.Pop();
                }

                SolidColorBrush textATT_2 = TextColor;
                Rect rect_ATT_2 = new Rect(rtDraw.X + _curWidth - 100, rtDraw.Y + 125, 60, 15);
                DrawText(ref dc, data.sTeamBName, rect_ATT_2, textATT_2, 12, false, 2);


                SolidColorBrush textTime = TextColor;
                Rect rect_Time = new Rect(rtDraw.X + 100, rtDraw.Y + 65, _curWidth - 220, 15);
                DrawText(ref dc, data.sStartTimeForShow, rect_Time, textTime, 14, true, 2);

                SolidColorBrush textZBJ = TextColor;
                Rect rect_ZBJName = new Rect(rtDraw.X + 100, rtDraw.Y + 88, _curWidth - 220, 15);
                DrawText(ref dc, data.sTitle, rect_ZBJName, textZBJ, 12, false, 2);

                if (data.sMatchStatus == "ENDED")
                {
                    SolidColorBrush colorZBJ = EndedRectBkColor;
                    // Centres the 56-wide badge in the box. With a width of 490: (490-20)/2 - 28 =
                    // 207, so the badge spans 207 to 263 around the box centre at 235.
                    RectangleGeometry rectZBJ = new RectangleGeometry(
                        new Rect(rtDraw.X + ((_curWidth - 20) / 2 - 28), rtDraw.Top + 110, 56, 21),
                        11, 11);
                    dc.DrawGeometry(colorZBJ, null, rectZBJ);
                    SolidColorBrush textBrushZBJ = new SolidColorBrush(Color.FromRgb(255, 255, 255));

                    Rect rectHZBJ = new Rect(rtDraw.X + ((_curWidth - 20) / 2 - 28) + 1, rtDraw.Y + 112, 56, 15);
                    DrawText(ref dc, "已结束", rectHZBJ, textBrushZBJ, 12, false, 2);
                }

                if (data.sMatchStatus == "LIVING")
                {
                    SolidColorBrush colorZBJ = new SolidColorBrush(Color.FromArgb(255, 255, 113, 51));
                    RectangleGeometry rectZBJ = new RectangleGeometry(
                        new Rect(rtDraw.X + ((_curWidth - 20) / 2 - 28), rtDraw.Top + 110, 56, 21),
                        11, 11);
                    dc.DrawGeometry(colorZBJ, null, rectZBJ);

                    SolidColorBrush textBrushZBJ = new SolidColorBrush(Color.FromRgb(255, 255, 255));

                    Rect rectHZBJ = new Rect(rtDraw.X + ((_curWidth - 20) / 2 - 28) + 1, rtDraw.Y + 112, 56, 15);
                    DrawText(ref dc, "比赛中", rectHZBJ, textBrushZBJ, 12, false, 2);
                }
            }
            else
            {
                // 活动型
                Rect rect_HuoDong = new Rect(rtDraw.X + 30, rtDraw.Y + 60, 60, 60);
                BitmapImage bitmap_Org = _imgCache.url2BitmapImage(data.sMatchAvatar, null);
                if (bitmap_Org == null)
                {
                    if (AppSettingImpl.iSkinStyle == SkinStyle.Dark)
                    {
                        dc.DrawImage((ImageSource) _defaultClassImageDark, rect_HuoDong);
                    }
                    else
                    {
                        dc.DrawImage((ImageSource) _defaultClassImageLight, rect_HuoDong);
                    }
                }
                else
                {
                    EllipseGeometry roundClip = new EllipseGeometry(
                        new Point(rect_HuoDong.TopLeft.X + 30, rect_HuoDong.TopLeft.Y + 30), 30, 30);
                    dc.PushClip(roundClip);
                    dc.DrawImage(bitmap_Org, rect_HuoDong);
                    dc.Pop();
                }

                SolidColorBrush textTimeHDF = TextColor;
                Rect rect_TimeHD = new Rect(rtDraw.X + 110, rtDraw.Y + 75, _curWidth - 200, 15);
                DrawText(ref dc, data.sStartTimeForShow, rect_TimeHD, textTimeHDF, 14, true, 0);

                SolidColorBrush textHDName = TextColor;
                Rect rect_HDName = new Rect(rtDraw.X + 110, rtDraw.Y + 95, _curWidth - 200, 15);
                DrawText(ref dc, data.sTitle, rect_HDName, textHDName, 12, false);

                if (data.sMatchStatus == "ENDED")
                {
                    SolidColorBrush colorYJS = EndedRectBkColor;
                    // Places the badge 94 in from the slot's right edge, so it ends 38 from the
                    // slot edge and 18 before the box edge.
                    RectangleGeometry rectYJS = new RectangleGeometry(
                        new Rect(rtDraw.Left + _curWidth - 94, rtDraw.Top + 80, 56, 21),
                        11, 11);
                    dc.DrawGeometry(colorYJS, null, rectYJS);
                    SolidColorBrush textBrushYJS = new SolidColorBrush(Color.FromRgb(255, 255, 255));

                    Rect rectHYJS = new Rect(rtDraw.Left + _curWidth - 94, rtDraw.Y + 82, 56, 15);
                    DrawText(ref dc, "已结束", rectHYJS, textBrushYJS, 12, false, 2);
                }

                if (data.sMatchStatus == "LIVING")
                {
                    SolidColorBrush colorZBZ = new SolidColorBrush(Color.FromArgb(255, 255, 113, 51));
                    RectangleGeometry rectZBZ = new RectangleGeometry(
                        new Rect(rtDraw.Left + _curWidth - 94, rtDraw.Top + 80, 56, 21),
                        11, 11);
                    dc.DrawGeometry(colorZBZ, null, rectZBZ);
                    SolidColorBrush textBrushZBZ = new SolidColorBrush(Color.FromRgb(255, 255, 255));

                    Rect rectHZBZ = new Rect(rtDraw.Left + _curWidth - 94, rtDraw.Y + 82, 56, 15);
                    DrawText(ref dc, "比赛中", rectHZBZ, textBrushZBZ, 12, false, 2);
                }
            }

            #endregion
        }

        /// <summary>
        /// Draws nothing until the control is attached and the list has items. The clip top is the
        /// absolute value of a negative _offsetPosY; for example, -40 clips from y 40. Only one
        /// line of _lineShowCount slots starting at _showIndex is painted. Slots past the end of
        /// the list get null data and stay blank.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (vm == null || vm.vShowScheduleList == null || _parentCtrl == null || GetDataCount() == 0)
                {
                    return;
                }

                int posY = Math.Abs(_offsetPosY > 0 ? 0 : _offsetPosY);

                RectangleGeometry clipGemo = new RectangleGeometry(new Rect(new Point(0, posY),
                    new Size(ActualWidth, ActualHeight)));
                dc.PushClip(clipGemo);

                for (int i = 0; i < _lineShowCount; i++)
                {
                    Rect rc = new Rect(new Point(_offsetPosX + i * _curWidth, 0),
                        new Size(_curWidth, _itemHeight));
                    int _showDataIndex = _showIndex + i;
                    var liveData = GetDataIndex(_showDataIndex);
                    DrawItem(ref dc, ref liveData, rc, false);
                }
            }
            catch (Exception e)
            {
                
            }
        }

        /// <summary>
        /// Does the same restart as the callback in SetParent; it takes an int so it matches the
        /// Action&lt;int&gt; shape.
        /// </summary>
        private void RestartRefreshTimer(int o)
        {
            _refreshTimer.Stop();
            _refreshTimer.Start();
        }
    }
}
