namespace Zenterix.ClassContainer.Ui
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Timers;

    using GalaSoft.MvvmLight.Threading;

    using ZENTERIX;
    using Zenterix.ClassContainer.NewHotCfg;
    using Zenterix.ClassContainer.ViewModel;

    /// <summary>
    /// Owner-drawn list of game items.
    /// </summary>
    public class PageOwnDraw : UserControl
    {
        #region Members
        /// <summary>
        /// GameFixInfo count per line.
        /// </summary>
        public int _lineShowCount = 1;

        /// <summary>
        /// Count of drawing rows.
        /// </summary>
        public int _rowAmout = 1;

        /// <summary>
        /// The view model.
        /// </summary>
        private ClassViewModel vm;

        /// <summary>
        /// Refresh offset position.
        /// </summary>
        public int _offsetPos;

        /// <summary>
        /// The scroll control.
        /// </summary>
        public ScrollViewer _scrollCtrl;

        /// <summary>
        /// Width of drawing item.
        /// </summary>
        private const int _itemWidth = 140;

        /// <summary>
        /// Height of drawing item.
        /// </summary>
        private const int _itemHeight = 242;

        /// <summary>
        /// The item shown over the selected item.
        /// </summary>
        private PageOwnDrawSelItem _selitem;

        /// <summary>
        /// Ratio of pixel and gdi.
        /// </summary>
        private double dDpiScale = 1.00;

        /// <summary>
        /// Which item is mouse move in.
        /// </summary>
        public int _selectIndex = -1;

        /// <summary>
        /// The image cache.
        /// </summary>
        public ImageCacheHelp _imgCache = new ImageCacheHelp();

        /// <summary>
        /// The typeface of drawing font.
        /// </summary>
        public Typeface _typeface = new Typeface("微软雅黑");

        /// <summary>
        /// Timer for refreshing.
        /// </summary>
        private Timer _refreshTimer = new Timer(1.00);

        /// <summary>
        /// Image of drawing fream.
        /// </summary>
        private BitmapImage _freamImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/fream.png"));

        /// <summary>
        /// Image of drawing mask.
        /// </summary>
        private BitmapImage _makeImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/make.png"));

        /// <summary>
        /// Image of drawing shadow.
        /// </summary>
        private BitmapImage _shadowImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/shadow.png"));

        /// <summary>
        /// Image of drawing default image.
        /// </summary>
        private BitmapImage _defaultClassImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/default_class_image.png"));
        #endregion

        #region WindowMethods
        /// <summary>
        /// Initializes static members of the <see cref="PageOwnDraw" /> class.
        /// </summary>
        static PageOwnDraw()
        {
            // Without this override the control would not pick up the implicit style keyed to
            // PageOwnDraw, and OnApplyTemplate would find no "OwnSelItem" part.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PageOwnDraw), new FrameworkPropertyMetadata(typeof(PageOwnDraw)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageOwnDraw" /> class.
        /// </summary>
        public PageOwnDraw()
        {
            // The timer is one-shot, so a burst of finished image loads restarts it rather than
            // queueing repeated redraws.
            this._refreshTimer.AutoReset = false;
            this._refreshTimer.Elapsed += this.OnRefreshUi;
        }

        /// <summary>
        /// OnApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // 124 matches the width of the cover area each tile draws, so cached images need not
            // be wider than that.
            this._imgCache.SetLimitWidth(124);
            this._selitem = this.GetTemplateChild("OwnSelItem") as PageOwnDrawSelItem;
            // This dereferences without a null check, so the template must contain a
            // PageOwnDrawSelItem named "OwnSelItem".
            this._selitem.Visibility = Visibility.Collapsed;
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Set rows.
        /// </summary>
        public void UpdataRow()
        {
            // With no data the height is kept at 1 rather than 0, so the control still gets a size
            // and keeps receiving layout.
            if (this.vm == null || this.vm.vCurGameFixInfo == null)
            {
                this._rowAmout = 1;
                this.Height = 1;
                return;
            }

            // A shorter list than the number of cached images means the data was replaced, so the
            // whole cache is dropped.
            if (this.vm.vCurGameFixInfo.Count < this._imgCache.GetCacheCount())
            {
                this._imgCache.CleanUp();
            }

            if (this.vm.vCurGameFixInfo.Count == 0)
            {
                this._rowAmout = 1;
                this.Height = 1;
                return;
            }

            // This is ceiling division. For example, 13 items with 5 per line give 13/5 = 2 plus 1
            // for the remainder, so 3 rows and a height of 3 * 242 = 726.
            this._rowAmout = this.vm.vCurGameFixInfo.Count / this._lineShowCount;
            this._rowAmout += (this.vm.vCurGameFixInfo.Count % this._lineShowCount) == 0 ? 0 : 1;
            this.Height = this._rowAmout * _itemHeight;
            this.ResetCacheSize();
            this.InvalidateVisual();
        }

        /// <summary>
        /// Set width from the parent.
        /// </summary>
        public void UpdataWidth()
        {
            try
            {
                if (this._scrollCtrl != null)
                {
                    // The 20 is kept back for the vertical scrollbar. The division and
                    // multiplication by 140 are done in double, so they do not round the width
                    // down to whole tiles; OnSizeChanged does that truncation when it computes the
                    // line count.
                    this.Width = (this._scrollCtrl.ActualWidth - 20) / 140 * 140;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Get the drawing rect for current item.
        /// </summary>
        /// <param name="index">The item index.</param>
        /// <returns>Rect for drawing.</returns>
        public Rect GetIndexRect(int index)
        {
            // Tiles are laid out row-major, so index / count gives the row and index % count gives
            // the column.
            int y = (index / this._lineShowCount) * PageOwnDraw._itemHeight;
            int x = (index % this._lineShowCount) * PageOwnDraw._itemWidth;

            // The 7-pixel inset leaves a margin inside the 140x242 cell. SetSelected subtracts the
            // 7 again to place the overlay at the cell origin.
            return new Rect(x + 7, y + 7, 124, 224);
        }

        /// <summary>
        /// Clean the cache.
        /// </summary>
        public void CleanCache()
        {
            this._imgCache.CleanUp();
        }

        /// <summary>
        /// Set scroll control.
        /// </summary>
        /// <param name="ctrl">The scroll control.</param>
        public void SetScrollView(ScrollViewer ctrl)
        {
            try
            {
                if (ctrl == null)
                {
                    if (this._scrollCtrl != null)
                    {
                        // Unhooking with a null argument detaches every handler, so calling this
                        // method again cannot leave handlers registered twice.
                        this._scrollCtrl.ScrollChanged -= this.OnScrollChanged;
                        this._scrollCtrl.SizeChanged -= this.OnScrollSizeChanged;
                        this._scrollCtrl = null;
                    }

                    this.SizeChanged -= this.OnSizeChanged;
                    this.MouseMove -= this.OnMouseMove;
                    this.MouseLeave -= this.OnMouseLeave;
                    this.MouseLeftButtonDown -= this.OnMouseLeftButtonDown;
                    return;
                }

                // GetDC(IntPtr.Zero) returns the screen DC. 88 is LOGPIXELSX, and the result over
                // 96 gives the scale between device pixels and WPF units; for example, 144 DPI
                // gives 1.5.
                IntPtr hScreen = PageOwnDraw.GetDC(IntPtr.Zero);
                if (hScreen != IntPtr.Zero)
                {
                    int currentDpi = PageOwnDraw.GetDeviceCaps(hScreen, 88);
                    // The screen DC must be released right after the query, or the handle leaks.
                    PageOwnDraw.ReleaseDC(IntPtr.Zero, hScreen); //釋放掉
                    this.dDpiScale = currentDpi / 96.000;
                }

                this.vm = this.DataContext as ClassViewModel;
                // This throws if the DataContext is not a ClassViewModel, and the empty catch then
                // leaves the control without handlers. The DataContext must therefore be set
                // before this call.
                this.vm._pageOwnDraw = this;

                if (this._selitem != null)
                {
                    this._selitem.SetDataContex(ref this.vm, ref this._imgCache);
                    this._selitem.Visibility = Visibility.Collapsed;
                }

                this._scrollCtrl = ctrl;
                this._scrollCtrl.ScrollChanged += this.OnScrollChanged;
                this._scrollCtrl.SizeChanged += this.OnScrollSizeChanged;
                this.SizeChanged += this.OnSizeChanged;
                this.MouseMove += this.OnMouseMove;
                this.MouseLeave += this.OnMouseLeave;
                this.MouseLeftButtonDown += this.OnMouseLeftButtonDown;

                this.UpdataWidth();

                // Each finished image load restarts the 1 ms one-shot timer, so loads that
                // complete close together share a single redraw.
                Action<int> finishAct = (int arg) =>
                {
                    this._refreshTimer.Stop();
                    this._refreshTimer.Start();
                };
                this._imgCache.SetLoadedFinish(finishAct);

                this.InvalidateVisual();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Event for leftClick.
        /// </summary>
        /// <param name="sender">The event source object.</param>
        /// <param name="e">The event arg.</param>
        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This guards against a stale index after the list shrinks. A -1 index means the
            // pointer is not over a tile.
            if (this._selectIndex == -1 || this._selectIndex >= this.vm.vCurGameFixInfo.Count)
            {
                return;
            }

            this.vm?.ClassCtrlCommand?.Execute(this.vm.vCurGameFixInfo.ElementAt(this._selectIndex));
        }

        /// <summary>
        /// For refresh ui.
        /// </summary>
        /// <param name="source">Sender object.</param>
        /// <param name="e">The Event arg.</param>
        public void OnRefreshUi(object source, ElapsedEventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so the invalidation has to be marshalled to
            // the UI dispatcher.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.InvalidateVisual();
                if (this._selitem != null)
                {
                    this._selitem.InvalidateVisual();
                }
            });
        }
        #endregion

        #region privateMethods
        /// <summary>
        /// Handle when scroll view size changed.
        /// </summary>
        /// <param name="sender">The event object.</param>
        /// <param name="e">The event arg.</param>
        private void OnScrollSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdataWidth();
        }

        /// <summary>
        /// Handle when scroll offset changed.
        /// </summary>
        /// <param name="sender">The event object.</param>
        /// <param name="e">The event arg.</param>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            Point pt = this.PointToScreen(new Point(0, 0));

            if (this._scrollCtrl != null)
            {
                Point scrollPt = this._scrollCtrl.PointToScreen(new Point(0, 0));
                // Both screen points are in device pixels. Dividing by the DPI scale turns the
                // difference into WPF units, which is how OnRender compares it with item heights.
                // A negative value means the top of the grid is scrolled above the viewport.
                this._offsetPos =
                    (int)((pt.Y / this.dDpiScale) -
                    (scrollPt.Y / this.dDpiScale));
            }
            else
            {
                FrameworkElement curParent = this.Parent as FrameworkElement;
                // Without a scroll control this climbs to the topmost FrameworkElement ancestor
                // and measures against it. It assumes every parent in the chain is a
                // FrameworkElement.
                while (true)
                {
                    if (curParent.Parent == null)
                    {
                        Point curParentPtScreen = curParent.PointToScreen(new Point(0, 0));
                        this._offsetPos =
                            (int)((pt.Y / this.dDpiScale) -
                            (curParentPtScreen.Y / this.dDpiScale));
                        break;
                    }
                    curParent = curParent.Parent as FrameworkElement;
                }
            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// Resize the line count and reset the heigth.
        /// </summary>
        /// <param name="sender">The event source object.</param>
        /// <param name="e">The Event arg.</param>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // This always uses at least one column, so the division and modulo in the layout math
            // never divide by zero.
            int lineCount = Math.Max((int)this.ActualWidth / _itemWidth, 1);
            if (lineCount != this._lineShowCount)
            {
                this._lineShowCount = lineCount;
                this.UpdataRow();
            }
        }

        /// <summary>
        /// Set image cache limit count.
        /// </summary>
        protected void ResetCacheSize()
        {
            try
            {
                if (this._scrollCtrl == null)
                {
                    this._imgCache.SetLimitCache(96, 32);
                    return;
                }

                // The limit is about two screens of rows times at least 5 columns. For example,
                // with 4 columns and a 600-unit viewport: 5 * ((600/242 + 1) * 2) ≈ 5 * 6.96,
                // which truncates to 34, with 34/3 = 11 as the second limit.
                int iValue =
                    (int)(Math.Max(this._lineShowCount, 5) *
                    (((this._scrollCtrl.ActualHeight / _itemHeight) + 1) * 2));
                this._imgCache.SetLimitCache(iValue, iValue / 3);
            }
            catch (System.Exception)
            {
                this._imgCache.SetLimitCache(96, 32);
            }
        }

        /// <summary>
        /// Convert mouse position to information index.
        /// </summary>
        /// <param name="pt">The mouse position.</param>
        /// <returns>index for model to select item.</returns>
        public int GetSelectIndex(ref Point pt)
        {
            // This maps the point to a cell only. The caller still has to check the inset rect,
            // because a point in a cell's margin is not treated as a hit.
            int y = ((int)pt.Y / _itemHeight);
            int x = ((int)pt.X / _itemWidth);
            return (y * this._lineShowCount) + x;
        }

        /// <summary>
        /// Calculate which item is mouse move in.
        /// </summary>
        /// <param name="sender">Event send object.</param>
        /// <param name="e">Event arg.</param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point ptMouse = e.GetPosition(this);

            int index = this.GetSelectIndex(ref ptMouse);

            // Counts past the end are clamped here, but the point can still lie in a column beyond
            // the last item of a partly filled row, and that case falls into this branch too.
            if (index >= this.vm.vCurGameFixInfo.Count)
            {
                Mouse.SetCursor(Cursors.Arrow);
                this.SetSelected(-1);
                return;
            }

            Rect rtIndex = this.GetIndexRect(index);
            if (rtIndex.Contains(ptMouse))
            {
                this.SetSelected(index);
                Mouse.SetCursor(Cursors.Hand);
                e.Handled = true;
            }
            else
            {
                Mouse.SetCursor(Cursors.Arrow);
                this.SetSelected(-1);
            }
        }

        /// <summary>
        /// Set selected.
        /// </summary>
        /// <param name="selectIndex">Index of information.</param>
        public void SetSelected(int selectIndex)
        {
            if (this._selitem == null)
            {
                return;
            }

            if (selectIndex >= this.vm.vCurGameFixInfo.Count)
            {
                selectIndex = -1;
            }

            if (selectIndex == -1)
            {
                this._selectIndex = -1;
                this._selitem.Visibility = Visibility.Collapsed;
                return;
            }

            // The overlay is only moved and refilled when the index actually changes, which avoids
            // reassigning it on every mouse move inside the same tile.
            if (selectIndex != this._selectIndex)
            {
                this._selectIndex = selectIndex;

                Rect rtTarget = this.GetIndexRect(selectIndex);
                this._selitem.Margin = new Thickness(rtTarget.Left - 7, rtTarget.Top - 7, 0, 0);
                this._selitem.SetShowInfo(this.vm.vCurGameFixInfo[this._selectIndex]);
                this._selitem.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Clear the selection when the mouse leaves.
        /// </summary>
        /// <param name="sender">Event send object.</param>
        /// <param name="e">Event arg.</param>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.SetCursor(Cursors.Arrow);
            if (-1 != this._selectIndex)
            {
                this.SetSelected(-1);
            }
        }

        /// <summary>
        /// Drawing one information.
        /// </summary>
        /// <param name="dc">Drwing context.</param>
        /// <param name="index">Index of information.</param>
        /// <param name="rtDraw">Target rect.</param>
        private void DrawItem(ref DrawingContext dc, int index, Rect rtDraw)
        {
            if (index >= this.vm.vCurGameFixInfo.Count)
            {
                return;
            }

            // An index is never -1 here, so the shadow, the dark overlay and the orange title
            // branches do not run. Hover rendering comes from the _selitem overlay instead.
            const int iSelectIndex = -1;
            if (index == iSelectIndex)
            {
                dc.DrawImage(this._shadowImage, new Rect(rtDraw.Left, rtDraw.Top, 140, 239));
            }
            else
            {
                dc.DrawImage(this._freamImage, new Rect(rtDraw.Left + 7, rtDraw.Top + 7, 124, 224));
            }

            BitmapImage imageData = this._imgCache.url2BitmapImage(this.vm.vCurGameFixInfo.ElementAt(index).sImageUrl, this._defaultClassImage);
            ImageBrush imageBrush = new ImageBrush(this._makeImage);

            // The mask image clips the cover art. The Pop below has to match this push, or later
            // drawing stays masked.
            dc.PushOpacityMask(imageBrush);
            dc.DrawImage(imageData, new Rect(rtDraw.Left + 7, rtDraw.Top + 7, 124, 185));

            if (index == iSelectIndex)
            {
                SolidColorBrush brushMask = new SolidColorBrush(Color.FromArgb(128, 0, 0, 0));
                dc.DrawRectangle(brushMask, null, new Rect(rtDraw.Left + 7, rtDraw.Top + 7, 124, 185));
            }

            dc.Pop();

            string wstrTitle = this.vm.vCurGameFixInfo.ElementAt(index).sGameFullName;
            SolidColorBrush brush = (index == iSelectIndex) ? new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 150, 0)) : Brushes.Black;
            FormattedText text = new FormattedText(
                    wstrTitle,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    System.Windows.FlowDirection.LeftToRight,
                    this._typeface,
                    12,
                    brush);
            // The title is limited to one line of 108 units with an ellipsis, then centred within
            // the 124-unit cover width.
            text.MaxTextWidth = 108;
            text.MaxLineCount = 1;
            text.Trimming = TextTrimming.CharacterEllipsis;

            int xOffset = 0;
            if (text.WidthIncludingTrailingWhitespace < 124)
            {
                xOffset = (int)(124 - text.WidthIncludingTrailingWhitespace) / 2;
            }

            Point pt = new Point(rtDraw.Left + 7 + xOffset, rtDraw.Top + 7 + 196);
            dc.DrawText(text, pt);
        }
        #endregion

        #region ProtectedMethods

        /// <summary>
        /// Main drawing function.
        /// </summary>
        /// <param name="dc">The draw context.</param>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (this.vm == null || this.vm.vCurGameFixInfo == null || this.vm.vCurGameFixInfo.Count == 0 || this._scrollCtrl == null)
                {
                    return;
                }

                // A negative _offsetPos is how far the grid is scrolled up, and that amount
                // becomes the first visible y. A positive offset means the grid starts lower in
                // the viewport, so less of it is visible.
                int iOffetPos = Math.Abs(_offsetPos > 0 ? 0 : _offsetPos);
                int hight = (int)this._scrollCtrl.ActualHeight;
                if (this._offsetPos > 0)
                {
                    hight -= this._offsetPos;
                }

                RectangleGeometry rectangle = new RectangleGeometry(new Rect(new Point(0, iOffetPos), new Size(this.ActualWidth, this.ActualHeight)));
                dc.PushClip(rectangle);

                int startPos = iOffetPos / _itemHeight;
                // The +2 draws a partly visible row at each edge. The end is clamped to _rowAmout
                // so it never goes past the data.
                int endPos = (iOffetPos + hight) / _itemHeight + 2;
                endPos = Math.Min(endPos, this._rowAmout);
                for (int y = startPos; y < endPos; y++)
                {
                    for (int x = 0; x < this._lineShowCount; x++)
                    {
                        Rect rtDraw = new Rect(new Point(x * _itemWidth, y * _itemHeight), new Size(PageOwnDraw._itemWidth, PageOwnDraw._itemHeight));
                        this.DrawItem(ref dc, (y * this._lineShowCount) + x, rtDraw);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region DLLImports
        /// <summary>
        /// Call driver for get dc.
        /// </summary>
        /// <param name="hWnd">The wnd handler.</param>
        /// <returns>Ptr for draw handle.</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// Call driver for release dc.
        /// </summary>
        /// <param name="hWnd">The wnd handler.</param>
        /// <param name="hDc">The draw target.</param>
        /// <returns>return true if it was successful. The release function always succeed.</returns>
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// Call driver for get dpi information.
        /// </summary>
        /// <param name="hDc">The draw target.</param>
        /// <param name="nIndex">The device cap id.</param>
        /// <returns>Dpi.</returns>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);
        #endregion
    }
}
