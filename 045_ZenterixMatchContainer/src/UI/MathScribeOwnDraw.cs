/*
 * Draws a schedule of matches as cards directly in OnRender instead of through child controls.
 * SetParent attaches the control to a parent element and to the CompetitionViewModel singleton.
 * After that, the parent's width drives the column count and card width through UpdataWidth and
 * UpdataRow, and these in turn size the image cache. OnRender draws one row of cards starting at
 * _showIndex and gets team or match avatars from MathScribeCacheHelp; when the cache reports a
 * loaded image, a one-shot timer repaints on the UI thread. Mouse handlers map the pointer to a
 * card index for the hand cursor and for clicks.
 */
using Zenterix.MatchContainer.ViewModel;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Globalization;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Timers;

namespace Zenterix.MatchContainer.UI
{
    public class MathScribeOwnDraw : UserControl
    {
        /// <summary>
        /// Avatar image cache. ResetCacheSize ties its limits to the column count, and its load
        /// callback restarts _refreshTimer.
        /// </summary>
        public MathScribeCacheHelp _imgCache = new MathScribeCacheHelp();
        /// <summary>
        /// Screen scale relative to 96 DPI, read again on each SetParent attach; static, so all
        /// instances share it.
        /// </summary>
        static double dDpiScale = 1.0;
        CompetitionViewModel vm = null;

        /// <summary>
        /// Card height in pixels; GetIndexRect uses it as the row pitch.
        /// </summary>
        private int _itemHeight = 150;
        /// <summary>
        /// Smallest column width UpdataRow allows when working out how many columns fit; _curWidth
        /// holds the width actually used.
        /// </summary>
        private int _minWidth = 330;
        private int _curWidth = 310;
        /// <summary>
        /// Columns per row (_lineShowCount) and row count (_rowAmout), both recomputed by
        /// UpdataRow.
        /// </summary>
        public int _lineShowCount = 1;
        public int _rowAmout = 1;
        public int _offsetPosX = 0;
        public int _offsetPosY = 0;
        /// <summary>
        /// Index of the card under the mouse, or -1 for none; the mouse handlers set it and the
        /// click handler reads it.
        /// </summary>
        public int _selectIndex = -1;
        /// <summary>
        /// First data index drawn by OnRender and the base index for GetSelectIndex.
        /// </summary>
        public int _showIndex = 0;
        public int _lastWidth = 0;
        public int _span = 20;
        public Typeface _typeface = new Typeface("微软雅黑");

        /// <summary>
        /// Two-millisecond one-shot timer (the constructor sets AutoReset to false). Each
        /// image-load callback restarts it, so loads that arrive close together cause one repaint.
        /// </summary>
        private Timer _refreshTimer = new Timer(2);
        private BitmapImage _defaultClassImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.MatchContainer;Component/Resources/header.png"));

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        public FrameworkElement _parentCtrl = null;



        public MathScribeOwnDraw()
        {
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += OnRefreshUi;
        }

        ~MathScribeOwnDraw()
        {

        }

        static MathScribeOwnDraw()
        {
            //使用依赖属性，必须重写defaultstylekey，否则设置不生效
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MathScribeOwnDraw),
                      new FrameworkPropertyMetadata(typeof(MathScribeOwnDraw)));
        }

        /// <summary>
        /// Attaches the control when parentCtrl is non-null and detaches it when null. Attaching
        /// reads the screen scale, binds to CompetitionViewModel.Instance(), registers this control
        /// on the view model, hooks parent resizing and mouse events, and sizes the layout.
        /// Detaching clears the image cache and then undoes each of these. Each attach adds the
        /// handlers again, so an attach should be paired with a detach before the next one.
        /// </summary>
        public void SetParent(FrameworkElement parentCtrl)
        {
            try
            {   

                if (parentCtrl == null)
                {
                    CleanCache();

                    vm._mathScribeCtrl = null;
                    DataContext = null;
                    if(_parentCtrl != null)
                    {
                       _parentCtrl.SizeChanged -= OnSizeChanged;
                       _parentCtrl = null;
                    }
                    MouseMove -= OnMouseMove;
                    MouseLeave -= OnMouseLeave;
                    MouseLeftButtonDown -= OnMouseLeftButtonDown;
                    return;
                }
                else
                {
                    _parentCtrl = parentCtrl;
                    // GetDC with a null window returns the screen's device context, which is
                    // released right after the query; a result of 144 makes dDpiScale 1.5.
                    IntPtr hdc = GetDC(IntPtr.Zero);
                    if (hdc != IntPtr.Zero)
                    {
                        int scale = GetDeviceCaps(hdc, 88);
                        ReleaseDC(IntPtr.Zero, hdc);
                        dDpiScale = (double)scale / 96.0;
                    }

                    DataContext = vm = CompetitionViewModel.Instance();
                    vm._mathScribeCtrl = this;

                    _parentCtrl.SizeChanged += OnSizeChanged;
                    MouseMove += OnMouseMove;
                    MouseLeave += OnMouseLeave;
                    MouseLeftButtonDown += OnMouseLeftButtonDown;

                    // The cache calls this when an image finishes loading; restarting the timer
                    // collapses a burst of loads into a single repaint through OnRefreshUi.
                    Action<int> loadedChange = (o) =>
                    {
                        _refreshTimer.Stop();
                        _refreshTimer.Start();
                    };
                    _imgCache.SetLoadedFinish(loadedChange);
                    _imgCache.SetLimitWidth(60);
                    this.UpdataWidth();
                    InvalidateVisual();
                }
            }
            catch (Exception ex)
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


        /// <summary>
        /// Counts vShowScheduleList and treats a missing view model or list as zero, so layout and
        /// hit testing work before data arrives.
        /// </summary>
        public int GetDataCount()
        {
            if (vm == null || vm.vShowScheduleList == null)
            {
                return 0;
            }
            return vm.vShowScheduleList.Count;
        }

        /// <summary>
        /// Copies the parent's width onto this control and recomputes the grid only when that width
        /// differs from _lastWidth. SetParent must run first: a null _parentCtrl throws, and the
        /// catch leaves the layout unchanged.
        /// </summary>
        public void UpdataWidth()
        {
            try
            {
                if (_lastWidth != _parentCtrl.ActualWidth )
                {
                    this.Width = _parentCtrl.ActualWidth;
                    _lastWidth = (int)_parentCtrl.ActualWidth;
                    UpdataRow();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Fits as many _minWidth columns as the width minus a 20-pixel margin allows (at least
        /// one, at most the item count), then spreads that width evenly, capped at 600 per column.
        /// For width 1000 and 5 items, 980/330 gives 2 columns, _curWidth = min(490, 600) = 490,
        /// and rows are 5/2 plus 1 for the remainder, so 3. With no data it resets to one row at
        /// _minWidth and skips the cache resize and repaint.
        /// </summary>
        public void UpdataRow()
        {
            if (vm == null)
            {
                return;
            }
            if (GetDataCount() == 0)
            {
                _rowAmout = 1;
                _curWidth = _minWidth;
                return;
            }
            int lineCount = Math.Max((_lastWidth - 20) / _minWidth, 1);
            _lineShowCount = lineCount;
            if (_lineShowCount > GetDataCount())
            {
                _lineShowCount = GetDataCount();
            }
            //每列的宽度，做下限制，小于最小，从最左侧开始堆叠，
            _curWidth = Math.Min((_lastWidth - 20) / _lineShowCount, 600) ;

            _rowAmout = GetDataCount() / _lineShowCount;
            _rowAmout += GetDataCount() % _lineShowCount == 0 ? 0 : 1;
            ResetCacheSize();
            InvalidateVisual();
        }

        /// <summary>
        /// Maps a data index to its cell in the row-major grid; with 2 columns and _curWidth 490,
        /// index 3 is row 1, column 1, so its rect starts at (490, 150).
        /// </summary>
        public Rect GetIndexRect(int index)
        {
            int iRowX = index / _lineShowCount;
            int iColY = index % _lineShowCount;

            Rect finalRect = new Rect(0, 0, 0, 0);
            finalRect.Y = iRowX * _itemHeight ;
            finalRect.X = iColY * _curWidth;

            finalRect.Width = _curWidth;
            finalRect.Height = _itemHeight;
            return finalRect;
        }

        public void Refresh()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Acts only when the pointer is over a card, as recorded in _selectIndex by OnMouseMove.
        /// It opens the live room of that item's presenter and posts a click-report message.
        /// </summary>
        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_selectIndex == -1)
            {
                return;
            }
            CompetitionViewModel.ScheduleInfo data = GetDataIndex(_selectIndex);
            if (vm != null && data != null)
            {
                vm.ShowLiveByPresentUid(data.lPresenterId);
                MessageBus.CmdReport.ClickEvent mq = new MessageBus.CmdReport.ClickEvent();
                mq.sEventKey = "Audience/Match/Schedule/List";
                MessageBus.CommImpl.Impl.PostMessage(mq);
            }
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread, so the repaint is marshalled to the UI
        /// dispatcher.
        /// </summary>
        public void OnRefreshUi(object source, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(
            () =>
            {
                InvalidateVisual();
            });
        }

        /// <summary>
        /// Sizes the image cache to the visible layout: six entries per column, plus a second limit
        /// of two per column, so 2 columns give (12, 4). The Max guard keeps both limits above
        /// zero, and if the cache throws, fixed limits of 40 and 12 are used instead.
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                _lineShowCount = Math.Max(_lineShowCount, 1);
                int cacheCount = _lineShowCount * 6;
                _imgCache.SetLimitCache(cacheCount, _lineShowCount * 2);
            }
            catch (Exception ex)
            {
                _imgCache.SetLimitCache(40, 12);
            }
        }

        
        /// <summary>
        /// Uses only the X position: the column under the pointer plus _showIndex. With _offsetPosX
        /// 0 and _curWidth 490, X 600 gives column 1; the caller checks the row with GetIndexRect.
        /// </summary>
        public int GetSelectIndex(ref Point pt)
        {
            //左侧偏移量，item宽度
            int colIndex = (int)(( pt.X - _offsetPosX) / _curWidth);
            return  _showIndex +  colIndex;
        }

        public int SetSelected(int index)
        {
            int oldIndex = _selectIndex;
            _selectIndex = index;
            return oldIndex;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePosition = e.GetPosition(this);

            int selectIndex = GetSelectIndex(ref mousePosition);

            // A column past the end of the data clears the selection and restores the arrow
            // cursor.
            if (selectIndex >= GetDataCount())
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
                return;
            }

            Rect pos = this.GetIndexRect(selectIndex);

            // The index came from X alone, so this bounds test also rejects a pointer above or
            // below that card's row.
            if (mousePosition.X >= pos.Left && mousePosition.X <= pos.Right
                && mousePosition.Y >= pos.Top && mousePosition.Y <= pos.Bottom)
            {
                SetSelected(selectIndex);
                Mouse.SetCursor(Cursors.Hand);
                e.Handled = true;
            }
            else
            {
                Mouse.SetCursor(Cursors.Arrow);
                SetSelected(-1);
            }
 
        }

        /// <summary>
        /// Leaving the control always resets the cursor and drops any hover selection, so a later
        /// click does nothing.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.SetCursor(Cursors.Arrow);
            if (-1 != _selectIndex)
                SetSelected(-1);
        }

        /// <summary>
        /// Returns null for an index at or past the end, or when there is no data; callers treat
        /// null as an empty cell.
        /// </summary>
        private CompetitionViewModel.ScheduleInfo GetDataIndex(int index)
        {
            if (vm == null)
            {
                return null;
            }
            if(vm.vShowScheduleList != null && index < GetDataCount())
            {
                return vm.vShowScheduleList[index];
            }
            return null;
        }

        /// <summary>
        /// Draws one line of text in rtDraw and returns its width including trailing spaces, or 0
        /// when the text is empty or drawing fails. iAlignment 0 is left, 1 right and 2 centred,
        /// and isVerticalCenter centres the text in the rect's height. Each shift applies only when
        /// the text is smaller than the rect, and MaxTextWidth with a single line trims longer
        /// text.
        /// </summary>
        private int DrawText(ref DrawingContext dc, string sText, Rect rtDraw, SolidColorBrush txColor,
            int fontSize = 12, bool bold = false, int iAlignment = 0, bool isVerticalCenter = false)
        {
            try
            {
                if (sText == "" || string.IsNullOrEmpty(sText)) return 0;

                Rect newRt = rtDraw;
                FormattedText TxFt = new FormattedText(sText, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                                                        _typeface, fontSize, txColor);

                if (bold)
                {
                    TxFt.SetFontWeight(FontWeights.Black);
                }

                TxFt.MaxTextWidth = rtDraw.Width;
                TxFt.MaxLineCount = 1;

                if (isVerticalCenter && TxFt.Height < rtDraw.Height)
                {
                    newRt.Y += ((rtDraw.Height - TxFt.Height) / 2);
                }

                if (iAlignment == 1 && TxFt.Width < rtDraw.Width)//right
                {
                    newRt.X += rtDraw.Width - TxFt.Width;
                }
                if (iAlignment == 2 && TxFt.Width < rtDraw.Width)//center
                {
                    newRt.X += (rtDraw.Width - TxFt.Width) / 2;
                }
                dc.DrawText(TxFt, newRt.TopLeft);

                return (int)TxFt.WidthIncludingTrailingWhitespace;
            }
            catch (Exception ex)
            {

            }
            return 0;
        }

        /// <summary>
        /// Paints one card inside rtDraw: a white rounded background 20 pixels narrower than the
        /// column to leave a gap, the match name, a divider and a fixed link label, followed by one
        /// of two layouts. kIsVs items show both team avatars and names, with the time and title
        /// centred between them; other items show one match avatar with left-aligned time and
        /// title. Avatars not yet in the cache are drawn from the default image without clipping,
        /// and loaded ones are clipped to a circle of radius 30.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref CompetitionViewModel.ScheduleInfo data, Rect rtDraw, bool isSelect)
        {
            if (data == null)
            {
                return;
            }

            //背景
            SolidColorBrush backgroundColor = new SolidColorBrush(Color.FromArgb(255,
                                                                                 255,
                                                                                 255,
                                                                                 255));

            RectangleGeometry rg = new RectangleGeometry(new Rect(rtDraw.Left,
                                                                     rtDraw.Top,
                                                                     _curWidth - 20,
                                                                     150), 6, 6);
            dc.DrawGeometry(backgroundColor, null, rg);

            //联赛文字
            SolidColorBrush leagueTxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
            Rect leagueTxtRect = new Rect(rtDraw.X + 15, rtDraw.Y + 15, 200, 15);
            DrawText(ref dc, data.sMatchName, leagueTxtRect, leagueTxt, 14, false, 0, false);

            SolidColorBrush lineRect = new SolidColorBrush(Color.FromArgb(255, 245,245,245));
            dc.DrawRectangle(lineRect, null, new Rect(rtDraw.Left + 12, rtDraw.Top + 40, _curWidth - 40, 1));

            //直播间
            SolidColorBrush hjTxt = new SolidColorBrush(Color.FromRgb(110, 186, 246));
            Rect hjTxtRect = new Rect(rtDraw.Left + _curWidth - 80, rtDraw.Y + 15, 70, 15);
            DrawText(ref dc, "直播间>", hjTxtRect, hjTxt, 12, false, 0, false);

            if (data.eItemType == CompetitionViewModel.ScheduleItemType.kIsVs)
            {
                //左侧队伍
                Rect imgRectA = new Rect(rtDraw.X + 30, rtDraw.Y + 60, 60, 60);
                BitmapImage leftImg = _imgCache.url2BitmapImage(data.sTeamAAvatar);
                if (leftImg == null)
                {
                    dc.DrawImage(_defaultClassImage, imgRectA);
                }
                else
                {
                    EllipseGeometry eg = new EllipseGeometry(new Point(imgRectA.TopLeft.X + 30, imgRectA.TopLeft.Y + 30), 30, 30);

                    dc.PushClip(eg);
                    dc.DrawImage(leftImg, imgRectA);
                    dc.Pop();
                }
                
                SolidColorBrush leftATxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                Rect leftATxtRect = new Rect(rtDraw.X + 30, rtDraw.Y + 127, 60, 15);
                DrawText(ref dc, data.sTeamAName, leftATxtRect, leftATxt, 12, false, 2, false);

                //右侧队伍
                Rect imgRectB = new Rect(rtDraw.X + _curWidth - 60 - 40, rtDraw.Y + 60, 60, 60);
                BitmapImage rightImg = _imgCache.url2BitmapImage(data.sTeamBAvatar);
                if (rightImg == null)
                {
                    dc.DrawImage(_defaultClassImage, imgRectB);
                }
                else
                {
                    EllipseGeometry eg = new EllipseGeometry(new Point(imgRectB.TopLeft.X + 30, imgRectB.TopLeft.Y + 30), 30, 30);
                    dc.PushClip(eg);
                    dc.DrawImage(rightImg, imgRectB);
                    dc.Pop();
                }

                SolidColorBrush rightBTxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                Rect rightBTxtRect = new Rect(rtDraw.X + _curWidth - 60 - 40, rtDraw.Y + 127, 60, 15);
                DrawText(ref dc, data.sTeamBName, rightBTxtRect, rightBTxt, 12, false, 2, false);

                //比赛区
                SolidColorBrush matchATxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                Rect matchATxtRect = new Rect(rtDraw.X + 100, rtDraw.Y + 65, _curWidth - 220, 15);
                DrawText(ref dc, data.sStartTimeForShow, matchATxtRect, matchATxt, 14, true, 2, false);

                SolidColorBrush matchBTxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                Rect matchBTxtRect = new Rect(rtDraw.X + 100, rtDraw.Y + 88, _curWidth - 220, 15);
                DrawText(ref dc, data.sTitle, matchBTxtRect, matchBTxt, 12, false, 2, false);

                // Only "ENDED" and "LIVING" get a 56-pixel badge, and other statuses draw none.
                // The badge is centred on the card: with _curWidth 490 the card is 470 wide, so
                // the badge starts at 235 - 28 = 207.
                if(data.sMatchStatus == "ENDED")
                {
                    SolidColorBrush matchTextBGTxt = new SolidColorBrush(Color.FromArgb(255, 207,207,207));
                    RectangleGeometry matchTextBGRect = new RectangleGeometry(new Rect(rtDraw.X + (_curWidth - 20) / 2-28,
                                                                     rtDraw.Top + 110,
                                                                     56,
                                                                     21), 11, 11);
                    dc.DrawGeometry(matchTextBGTxt, null, matchTextBGRect);

                    SolidColorBrush endMatchTxt = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    Rect endMatchTxtRect = new Rect(rtDraw.X + (_curWidth - 20) / 2 - 28 + 1, rtDraw.Y + 112, 56, 15);
                    DrawText(ref dc, "已结束", endMatchTxtRect, endMatchTxt, 12, false, 2, false);
                }

                if(data.sMatchStatus == "LIVING")
                {
                    SolidColorBrush matchTextBGTxt = new SolidColorBrush(Color.FromArgb(255, 255, 113, 51 ));
                    RectangleGeometry matchTextBGRect = new RectangleGeometry(new Rect(rtDraw.X + (_curWidth - 20) / 2 - 28,
                                                                     rtDraw.Top + 110,
                                                                     56,
                                                                     21), 11, 11);
                    dc.DrawGeometry(matchTextBGTxt, null, matchTextBGRect);

                    SolidColorBrush endMatchTxt = new SolidColorBrush(Color.FromRgb(255, 255, 255)); 
                    Rect endMatchTxtRect = new Rect(rtDraw.X + (_curWidth - 20) / 2 - 28 + 1, rtDraw.Y + 112, 56, 15);
                    DrawText(ref dc, "比赛中", endMatchTxtRect, endMatchTxt, 12, false, 2, false);
                }
            }
            else
            {
                //左侧图片
                Rect imgRect = new Rect(rtDraw.X + 30, rtDraw.Y + 60, 60, 60);
                BitmapImage classImg = _imgCache.url2BitmapImage(data.sMatchAvatar);
                if (classImg == null)
                {
                    dc.DrawImage(_defaultClassImage, imgRect);
                }
                else
                {
                    EllipseGeometry eg = new EllipseGeometry(new Point(imgRect.TopLeft.X + 30, imgRect.TopLeft.Y + 30), 30, 30);

                    dc.PushClip(eg);
                    dc.DrawImage(classImg, imgRect);
                    dc.Pop();
                }

                //比赛区
                SolidColorBrush matchATxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                Rect matchATxtRect = new Rect(rtDraw.X + 110, rtDraw.Y + 75, _curWidth - 200, 15);
                DrawText(ref dc, data.sStartTimeForShow, matchATxtRect, matchATxt, 14, true, 0, false);

                SolidColorBrush matchBTxt = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                Rect matchBTxtRect = new Rect(rtDraw.X + 110, rtDraw.Y + 95, _curWidth - 200, 15);
                DrawText(ref dc, data.sTitle, matchBTxtRect, matchBTxt, 12, false, 0, false);

                // The badge starts 94 pixels left of the column's right edge and ends 18 pixels
                // inside the card's right edge.
                if (data.sMatchStatus == "ENDED")
                {
                    SolidColorBrush matchTextBGTxt = new SolidColorBrush(Color.FromArgb(255, 207, 207, 207));
                    RectangleGeometry matchTextBGRect = new RectangleGeometry(new Rect(rtDraw.Left + _curWidth - 94,
                                                                     rtDraw.Top + 80,
                                                                     56,
                                                                     21), 11, 11);
                    dc.DrawGeometry(matchTextBGTxt, null, matchTextBGRect);

                    SolidColorBrush endMatchTxt = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    Rect endMatchTxtRect = new Rect(rtDraw.Left + _curWidth - 94, rtDraw.Y + 82, 56, 15);
                    DrawText(ref dc, "已结束", endMatchTxtRect, endMatchTxt, 12, false, 2, false);
                }

                if (data.sMatchStatus == "LIVING")
                {
                    SolidColorBrush matchTextBGTxt = new SolidColorBrush(Color.FromArgb(255, 255, 113, 51));
                    RectangleGeometry matchTextBGRect = new RectangleGeometry(new Rect(rtDraw.Left  + _curWidth - 94,
                                                                     rtDraw.Top + 80,
                                                                     56,
                                                                     21), 11, 11);
                    dc.DrawGeometry(matchTextBGTxt, null, matchTextBGRect);

                    SolidColorBrush endMatchTxt = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    Rect endMatchTxtRect = new Rect(rtDraw.Left + _curWidth - 94, rtDraw.Y + 82, 56, 15);
                    DrawText(ref dc, "比赛中", endMatchTxtRect, endMatchTxt, 12, false, 2, false);
                }
            }

        }

        /// <summary>
        /// Draws a single row of _lineShowCount cards from _showIndex, side by side at _offsetPosX
        /// plus i times _curWidth. Cells past the end of the data get null from GetDataIndex, and
        /// DrawItem skips them.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                //这里做了判空处理，应该不会出现
                if (vm == null || vm.vShowScheduleList == null || _parentCtrl == null || GetDataCount() == 0)
                {
                    return;
                }

                // A negative _offsetPosY moves the top of the clip down by that amount, so -30
                // hides the first 30 pixels; zero or a positive offset clips from the top.
                int startYOffPos = Math.Abs(_offsetPosY > 0 ? 0 : _offsetPosY);
                RectangleGeometry rg = new RectangleGeometry(new Rect(new Point(0, startYOffPos), new Size(this.ActualWidth, this.ActualHeight)));

                dc.PushClip(rg);
                for (int i = 0; i < _lineShowCount; i++)
                {
                    Rect itemPos = new Rect(new Point((_offsetPosX) + i * _curWidth, 0),
                                            new Size(_curWidth,
                                            _itemHeight));
                    int iIndex = _showIndex + i;

                    CompetitionViewModel.ScheduleInfo data = GetDataIndex(iIndex);
                    DrawItem(ref dc, ref data, itemPos, false);
                }
            }catch(Exception ex)
            {

            }
        }
    }
}
