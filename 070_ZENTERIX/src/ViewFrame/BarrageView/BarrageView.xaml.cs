/*
 * Draws scrolling bullet comments over the canvas cv by keeping a list of BarrageOwnDrawInfo
 * entries and a per-row record of the rightmost occupied x. AddBarrage and AddTVBarrage format the
 * incoming notice, pick a row with FindFreeRow and place the entry just right of that row's last
 * entry. Every timer tick, on the UI thread, RefreshBullet shifts all entries left, drops those
 * that have fully left and rebuilds the row edges. InvalidateVisual then leads to OnRender, which
 * draws each entry from a cached bitmap. CheckRowLine must run before anything can be added,
 * because it derives the row count and spacing from the canvas height, the view mode and the scale
 * from SetFontSize. Right-clicks are hit-tested against the same rectangles and posted as
 * BarrageClickedNotice messages.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.Converter;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using Zenterix.ViewFrame.BarrageView.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Zenterix.ViewFrame.BarrageView
{
    /// <summary>
    /// 拥有自定义绘制的弹幕容器
    /// </summary>
    public partial class BarrageView : UserControl
    {
        /// <summary>
        /// Shared view model from BarrageViewModel.Instance(); it also becomes the DataContext and
        /// receives a back-reference to this control.
        /// </summary>
        private BarrageViewModel vm;


        private const bool _debugShow = false;

        /// <summary>
        /// Counter for dropped entries; reset by Clear and ClearTvBarrage and shown only by
        /// ShowDebugInfo.
        /// </summary>
        private int _skipAddCount;
        /// <summary>
        /// Incremented each time an entry is refused because its chosen row already reaches far
        /// beyond the right edge of the canvas.
        /// </summary>
        private int _skipAddCount2;

        /// <summary>
        /// Selects the strategy in GetSlowDownFrame; the value 4 falls to its default branch, so
        /// the slow-down is 0 and the timer interval stays at _refreshTime.
        /// </summary>
        private int _skipFpsLevelMode = 4;
        /// <summary>
        /// Upper bound on the slow-down steps that mode 3 of GetSlowDownFrame may return.
        /// </summary>
        private int _maxSlowDown = 3;

        /// <summary>
        /// Live entries in insertion order; RefreshBullet and ClearTvBarrage replace this field
        /// with a new list, so a reference taken earlier goes stale.
        /// </summary>
        public List<BarrageOwnDrawInfo> _bulletOwnDrawInfoList = new List<BarrageOwnDrawInfo>();
        /// <summary>
        /// Index = row number, value = x of the right edge of the last entry placed in that row, in
        /// unscaled pixels; 0 marks an empty row. CheckRowLine grows it to _maxRow + 1 slots.
        /// </summary>
        public List<double> _rowByMarRightList = new List<double>();
        /// <summary>
        /// Font size for ordinary entries before scaling; the _ratio scale is applied only when the
        /// cached bitmap is drawn.
        /// </summary>
        public double _emSize = 25;

        /// <summary>
        /// Top margin before scaling; GetMargin multiplies it by _ratio.
        /// </summary>
        private int _cMargin = 20;
        /// <summary>
        /// Horizontal gap in pixels kept between consecutive entries in a row; also the distance
        /// from the right edge that makes a row count as free in FindFreeRow. CheckRowLine resets
        /// it per view mode.
        /// </summary>
        public int _cBarrageSpace = 100;
        /// <summary>
        /// One-in-five odds (Next(0, 5) == 0) that an ordinary entry gets RandSpeed 1 and moves one
        /// extra pixel per tick.
        /// </summary>
        public const int _cRandomSuperSpeed = 5;
        /// <summary>
        /// Number of usable rows; entries whose CurRowIndex is at or above it are not drawn.
        /// </summary>
        public int _maxRow = 1;
        /// <summary>
        /// Highest row index holding a visible entry, recomputed on every refresh with a floor of
        /// 1.
        /// </summary>
        public int _maxShowRow = 1;
        /// <summary>
        /// Row pitch in pixels before _ratio.
        /// </summary>
        public double _bulletRowHeight = 60;

        public int _lastInsertTick;
        /// <summary>
        /// Minimum milliseconds between two accepted calls in CompositionTarget_Rendering.
        /// </summary>
        public int _refTimeTick = 100;
        public int _insertTick = 100;
        public Typeface _typeface = new Typeface("微软雅黑");
        /// <summary>
        /// 1 draws one dark shadow offset by (2,2); 2 draws a four-way dark outline; any other
        /// value draws plain text.
        /// </summary>
        public int _fontStype = 2;
        public Random _rnd = new Random();
        /// <summary>
        /// Gate toggled by DoBarrageVisible; while false both add methods return at once.
        /// </summary>
        public bool _canAddBarrage = true;
        private long _lastTime;
        /// <summary>
        /// Scale from SetFontSize applied to the margin, the row pitch, the drawn size and the hit
        /// rectangles.
        /// </summary>
        public double _ratio = 1.0;

        /// <summary>
        /// Elapsed is raised off the UI thread, so OnTimer marshals its work to the dispatcher.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer(30);

        /// <summary>
        /// Per-tick horizontal move; RefreshBullet subtracts RandSpeed, so entries move 3 or 4
        /// pixels left per tick.
        /// </summary>
        public double _moveX = -3;

        public TranslateTransform trans;
        /// <summary>
        /// Canvas size truncated to whole pixels, captured in UserControl_SizeChanged;
        /// CreateScreenMem sizes its bitmap from these two fields.
        /// </summary>
        public int _crtlWidth;
        public int _crtlHeight;
        /// <summary>
        /// Bytes per pixel row of the last rendered bitmap, computed as (width * 32 + 7) / 8, i.e.
        /// width * 4 for Pbgra32.
        /// </summary>
        private int _stride;
        /// <summary>
        /// Milliseconds spent in the last OnRender; mode 3 of GetSlowDownFrame turns it into extra
        /// timer delay.
        /// </summary>
        public uint _userTimer;
        public uint _drawCount;
        /// <summary>
        /// One-shot countdown started on Unload; if Loaded does not stop it within one second, the
        /// view model is unregistered.
        /// </summary>
        private System.Timers.Timer _autoTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// Ticks on the UI thread, so its handler calls RefreshBullet directly without marshalling.
        /// </summary>
        private DispatcherTimer _dispatcherTimer = new DispatcherTimer();

        /// <summary>
        /// Used to mark the viewer's own entries and to require a logged-in user before showing the
        /// report tip.
        /// </summary>
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        /// <summary>
        /// Supplies colours, font sizes, frame sizes and frame drawing for TV entries; stays null
        /// if its construction threw.
        /// </summary>
        public TvBarrageResource _tvResource;

        public WriteableBitmap _globalBitamp;

        /// <summary>
        /// Base timer interval in milliseconds; SetRefreshTimeAndMoveStep adds 10 ms per slow-down
        /// step.
        /// </summary>
        public const int _refreshTime = 30;
        public const double _cMoveStep = 3.0;

        public BarrageView()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            // Singleton view model; it is also given this control through BarrageCtrl below.
            vm = BarrageViewModel.Instance();
            DataContext = vm;
            trans = new TranslateTransform() { X = 0, Y = 0 };

            // Timer starts disabled; only DoBarrageVisible(true) starts it, so nothing moves until
            // then.
            _timer.Elapsed += OnTimer;       //实时刷新子弹的位置
            _timer.AutoReset = true;
            _timer.Enabled = false;

            _dispatcherTimer.Interval = TimeSpan.FromMilliseconds(30);
            _dispatcherTimer.Tick += dispatcherTimer_Tick;
            vm.BarrageCtrl = this;
            Loaded += BarrageView_Loaded;
            Unloaded += BarrageView_Unloaded;
            // AutoReset false makes the countdown fire once per Start; the handler runs on a pool
            // thread and swallows any failure.
            _autoTimer.AutoReset = false;
            _autoTimer.Elapsed += (s, e) =>
            {
                try
                {
                    vm?.UnregisterBarrage();
                }
                catch { }
            };
            // Runs last, so a failure in the resource constructor leaves _tvResource null after
            // the event wiring is already in place.
            InitTvBarrageInfo();
        }

        /// <summary>
        /// Maps the three supported sizes to a scale factor, leaving _ratio unchanged for any other
        /// value, then recomputes the rows, since the pitch is _bulletRowHeight * _ratio. Example:
        /// size 20 gives 0.8, a pitch of 48 and a margin of 16; a 600-pixel canvas in Mode_Full
        /// then fits (600 - 32) / 48 = 11 rows.
        /// </summary>
        public void SetFontSize(int fontSize)
        {
            switch (fontSize)
            {
                case 20:
                    _ratio = 0.8;
                    break;
                case 24:
                    _ratio = 1.0;
                    break;
                case 28:
                    _ratio = 1.16;
                    break;
            }
            CheckRowLine();
        }

        /// <summary>
        /// Any constructor failure is swallowed; AddTVBarrage then throws on the null resource
        /// inside its own try and the TV notice is dropped.
        /// </summary>
        private void InitTvBarrageInfo()
        {
            try
            {
                _tvResource = new TvBarrageResource();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Non-negative value below int.MaxValue.
        /// </summary>
        public int rand()
        {
            return _rnd.Next(0, int.MaxValue);
        }

        /// <summary>
        /// Showing registers with the view model, starts the timer, reopens the add gate and
        /// clears; hiding closes the gate before stopping the timer. Clear runs on the UI thread,
        /// so it may complete after this method returns.
        /// </summary>
        public void DoBarrageVisible(bool bVisible)
        {
            try
            {
                if (bVisible)
                {
                    vm?.RegisterBarrage();
                    _timer.Start();
                    _canAddBarrage = true;
                    Clear();
                }
                else
                {
                    vm?.UnregisterBarrage();
                    _canAddBarrage = false;
                    _timer.Stop();
                    Clear();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Starts the one-second countdown instead of unregistering at once, so an unload followed
        /// quickly by a reload keeps the registration.
        /// </summary>
        private void BarrageView_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!_autoTimer.Enabled)
                {
                    _autoTimer.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// A reload within the countdown cancels the pending unregister.
        /// </summary>
        private void BarrageView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_autoTimer.Enabled)
                {
                    _autoTimer.Stop();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Clears all entries and sets the top margin to zero, whichever flag is passed.
        /// </summary>
        public void SetMinMode(bool isMinMode = false)
        {
            Clear();
            if (!isMinMode)
            {
                _cMargin = 0;
                return;
            }

            _cMargin = 0;
        }
        /// <summary>
        /// Replaces each "/{" tag with the text from EmojiStrConverter, rescanning from the start
        /// after every replacement. A tag is taken as 5 characters when its fifth character is o,
        /// i, n or l, otherwise as 4, or as whatever remains at the end. Content of 3 characters or
        /// fewer, or without "/{", is returned unchanged. Null content throws, which both callers
        /// catch.
        /// </summary>
        public string formatSkTextUseEmojiTag(string content)
        {
            int index = -1;
            //先初等判断下 有再后续处理 
            if (content.Length > 3)
            {
                // Stores the first tag position in index for the loop below.
                if ((index = content.IndexOf("/{")) == -1)
                {
                    return content;
                }
            }
            else
            {
                return content;
            }
            do
            { 
                string subStr = "";
                // Example: in "ab/{xyo", index 2 and 2 + 5 <= 7, and the character at 6 is 'o', so
                // the tag is "/{xyo".
                if (index + 5 <= content.Length)
                {
                    char c = content.ElementAt(index + 4);
                    if (c == 'o' || c == 'i' || c == 'n' || c == 'l')
                    {
                        subStr = content.Substring(index, 5);
                    }
                    else
                    {
                        subStr = content.Substring(index, 4);
                    }
                }
                else if (index + 4 <= content.Length)
                {
                    subStr = content.Substring(index, 4);
                }
                else
                {
                    // Fewer than 4 characters remain after the tag start, so the tail from index
                    // is taken.
                    subStr = content.Substring(index, content.Length - index);
                }
                if (subStr.Length > 0)
                {
                    string formatSubStr = EmojiStrConverter.ConvertEmojiTagList(subStr);
                    // The tag is always removed; an empty converter result therefore deletes it
                    // from the text.
                    content = content.Remove(index, subStr.Length);
                    if (formatSubStr.Length > 0)
                    {
                        content = content.Insert(index, formatSubStr);
                    }

                }
                else
                {
                    return content;
                }
                index = content.IndexOf("/{");
            }while(index != -1);
           
            return content;
        }
        /// <summary>
        /// Turns a chat notice into an entry queued on a row, or drops it when adding is closed, no
        /// rows exist, the control is hidden, no row is found, or a white entry would queue too far
        /// to the right. Any exception drops the notice silently.
        /// </summary>
        public void AddBarrage(ref ZENTERIX.MessageNotice pack)
        {
            try
            {                
                // An empty row list means CheckRowLine has not sized the rows yet.
                if (!_canAddBarrage || _rowByMarRightList.Count == 0)
                {
                    return;
                }

                if (Visibility == Visibility.Collapsed || Visibility == Visibility.Hidden || cv.Visibility == Visibility.Collapsed || cv.Visibility == Visibility.Hidden)
                {
                    return;
                }

                // Placeholder brush for layout only; CreateBulletBitmap swaps in the real colour
                // when it first draws the entry.
                var brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));

                var info = new BarrageOwnDrawInfo();
                info.Uid = pack.tUserInfo.lUid;
                info.Nick = pack.tUserInfo.sNickName;

                info.Content = this.formatSkTextUseEmojiTag(pack.sContent);
                info.FontColor = (uint)pack.tBulletFormat.iFontColor;
                // Own entries are exempt from the white-entry drop below and get a white frame in
                // CreateBulletBitmap.
                info.IsOwner = loginProxy.LoginArgs.lUid == info.Uid;
                info.TextFormatted = new FormattedText(info.Content, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, _emSize, brush);
                info.TextFormatted.SetFontWeight(FontWeights.Black);
                // -1 only when there are no rows; otherwise a row is always returned, possibly one
                // still far from free.
                info.CurRowIndex = FindFreeRow();
                if (info.CurRowIndex == -1)
                {
                    return;//无空闲行
                }
                // Keeps the index inside the row list so the lookups below cannot go out of range.
                if (info.CurRowIndex >= _rowByMarRightList.Count)
                {
                    if ((_rowByMarRightList.Count - 1) < 0)
                    {
                        return;
                    }
                    info.CurRowIndex = _rowByMarRightList.Count - 1;
                }

                // In Mode_Full_EX half the entries move faster; in other modes one in
                // _cRandomSuperSpeed does.
                if (BarrageViewModel.ViewMode == BarrageViewModel.BarrageViewMode.Mode_Full_EX)
                {
                    info.RandSpeed = _rnd.Next(0, 2) == 0 ? 1 : 0;
                }
                else
                {
                    info.RandSpeed = _rnd.Next(0, _cRandomSuperSpeed) == 0 ? 1 : 0;
                }
                var markTargetR = (int)_rowByMarRightList[info.CurRowIndex];
                // True when the low 24 bits are 0xFFFFFF; the high byte is ignored.
                bool isWhite = (((info.FontColor >> 16) & 0xff) == 255) && (((info.FontColor >> 8) & 0xff) == 255) && ((info.FontColor & 0xff) == 255);
                // Example: canvas width 1000 and a row edge at 2100; 2100 >= 2000 and 2100 >=
                // 1200, so a white entry from another user is counted and dropped, while own or
                // coloured entries still queue.
                if (!info.IsOwner && markTargetR >= (this.cv.ActualWidth * 2) && markTargetR >= (this.cv.ActualWidth * 1.2) && isWhite)
                {
                    _skipAddCount2++;
                    return;
                }

                // Example with width 1000 and gap 60: an edge at 900 (< 940) starts the entry at x
                // 1000, just off the right side; an edge at 980 starts it at 1040, one gap behind
                // the previous entry.
                if (markTargetR < (cv.ActualWidth - _cBarrageSpace))
                {
                    markTargetR = (int)cv.ActualWidth;
                }
                else
                {
                    markTargetR += this._cBarrageSpace;
                }

                // Top is margin + row * pitch in unscaled units, and the height is the baseline
                // plus a third of it. Drawing and hit testing multiply Top and the size by _ratio.
                info.ShowRect = new Rect(markTargetR, GetMargin() + info.CurRowIndex * _bulletRowHeight, (int)info.TextFormatted.WidthIncludingTrailingWhitespace + 1, info.TextFormatted.Baseline + info.TextFormatted.Baseline / 3.0);
                // Moves the row edge to this entry's right side, so the next entry in the row
                // queues behind it.
                _rowByMarRightList[info.CurRowIndex] = info.ShowRect.Right;
                _bulletOwnDrawInfoList.Add(info);
                // Runs only after an entry is really added, so dropped notices never trigger the
                // tip.
                CheckReportTip();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same placement as AddBarrage with TV styling from _tvResource. TV entries never move
        /// faster, are never owner-framed and do not trigger the report tip. The far-queue drop
        /// here applies to every colour and is tested after the gap is added.
        /// </summary>
        public void AddTVBarrage(ref ZENTERIX.OnTVBarrageNotice pack)
        {
            try
            {
                if (!_canAddBarrage || _rowByMarRightList.Count == 0)
                {
                    return;
                }

                if (Visibility == Visibility.Collapsed || Visibility == Visibility.Hidden || cv.Visibility == Visibility.Collapsed || cv.Visibility == Visibility.Hidden)
                {
                    return;
                }

                var brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                var info = new BarrageOwnDrawInfo();

                info.IsTvBarrage = true;
                info.TvFrameIndex = pack.tBarrage.iTVColor;
                // Type 2 marks the large variant.
                info.IsTvLargeSize = (pack.tBarrage.iTVType == 2) ? true : false;

                info.Uid = pack.lUid;
                info.Nick = pack.sNickName;
                info.Content = this.formatSkTextUseEmojiTag(pack.tBarrage.sContent);
                int tvColorIndex = 0;
                // Only the font colour lookup clamps the index to 0..8; the font size, brush and
                // frame lookups below receive the raw iTVColor.
                if (pack.tBarrage.iTVColor >= 0 && pack.tBarrage.iTVColor < 9)
                {
                    tvColorIndex = pack.tBarrage.iTVColor;
                }

                info.FontColor = this._tvResource.GetTvFontColor(tvColorIndex);
                info.IsOwner = false;
                info.CurRowIndex = FindFreeRow();
                if (info.CurRowIndex == -1)
                {
                    return;//无空闲行
                }
                if (info.CurRowIndex >= _rowByMarRightList.Count)
                {
                    if ((_rowByMarRightList.Count - 1) < 0)
                    {
                        return;
                    }
                    info.CurRowIndex = _rowByMarRightList.Count - 1;
                }

                info.RandSpeed = 0;

                var markTargetR = (int)_rowByMarRightList[info.CurRowIndex];
                if (markTargetR < (cv.ActualWidth - _cBarrageSpace))
                {
                    markTargetR = (int)cv.ActualWidth;
                }
                else
                {
                    markTargetR += this._cBarrageSpace;
                }

                // Compared after adding _cBarrageSpace: with width 1000 and gap 100, any row edge
                // at 1900 or beyond rejects the entry.
                if (!info.IsOwner && markTargetR >= (this.cv.ActualWidth * 2) && markTargetR >= (this.cv.ActualWidth * 1.2))
                {
                    _skipAddCount2++;
                    return;
                }

                info.TextFormatted = new FormattedText(info.Content, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, this._typeface, _tvResource.GetTvFontSize(pack.tBarrage.iTVColor), _tvResource.GetTvFontBrush(pack.tBarrage.iTVColor));
                info.TextFormatted.SetFontWeight(FontWeights.Black);
                // The frame width is added to the text width, so the rectangle covers the whole
                // decorated frame; the height comes from the frame, not from the text.
                double frameWidth = _tvResource.GetTvFrameWidth(pack.tBarrage.iTVColor);
                info.ShowRect = new Rect(markTargetR, GetMargin() + info.CurRowIndex * _bulletRowHeight, info.TextFormatted.WidthIncludingTrailingWhitespace + frameWidth, _tvResource.GetTvFrameHeight(pack.tBarrage.iTVColor));
                _rowByMarRightList[info.CurRowIndex] = info.ShowRect.Right;
                _bulletOwnDrawInfoList.Add(info);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Marshalled to the UI thread. Empties the entry list and zeroes every row edge while
        /// keeping the row count, so rows stay usable and all of them read as free.
        /// </summary>
        public void Clear()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    _skipAddCount = 0;
                    _skipAddCount2 = 0;
                    _bulletOwnDrawInfoList.Clear();
                    for (int i = 0; i < _rowByMarRightList.Count; i++)
                    {
                        _rowByMarRightList[i] = 0;
                    }
                    this.InvalidateVisual();
                    ReportTip.Visibility = Visibility.Collapsed;
                }
                catch (Exception)
                { }
            });
        }


        /// <summary>
        /// Rebuilds the row edges from the current entries without moving them: each row gets the
        /// largest Right of its visible entries, or 0 when it has none. _maxShowRow is recomputed
        /// the same way as in RefreshBullet.
        /// </summary>
        private void UpdataRowRight()
        {
            List<BarrageOwnDrawInfo> newList = new List<BarrageOwnDrawInfo>();
            List<double> markRowLineList = new List<double>();
            _maxShowRow = 1;
            for (int i = 0; i < _rowByMarRightList.Count; i++)
            {
                // Creates as many zero slots as there are rows, so CurRowIndex must stay below
                // _rowByMarRightList.Count.
                markRowLineList.Insert(0, 0);
            }

            for (int i = 0; i < _bulletOwnDrawInfoList.Count; i++)
            {
                if (_bulletOwnDrawInfoList.ElementAt(i) != null)
                {
                    double bulletRight = _bulletOwnDrawInfoList.ElementAt(i).ShowRect.Right;
                    int bulletRowIndex = _bulletOwnDrawInfoList.ElementAt(i).CurRowIndex;

                    // Entries that have already scrolled fully off the left side do not hold a
                    // row.
                    if (bulletRight > 0)
                    {
                        if (markRowLineList[bulletRowIndex] < bulletRight)
                        {
                            markRowLineList[bulletRowIndex] = bulletRight;
                        }

                        if (bulletRowIndex > _maxShowRow)
                        {
                            _maxShowRow = bulletRowIndex;
                        }
                    }
                }
            }
            // Both lists have the same length here, so this copies the new edges back slot by
            // slot.
            for (int i = 0; i < ((_rowByMarRightList.Count > markRowLineList.Count) ? _rowByMarRightList.Count : markRowLineList.Count); i++)
            {
                if (i >= _rowByMarRightList.Count)
                {
                    _rowByMarRightList.Add(0);
                }

                if (i >= markRowLineList.Count)
                {
                    _rowByMarRightList[i] = 0;
                }
                else
                {
                    _rowByMarRightList[i] = markRowLineList[i];
                }
            }
        }

        /// <summary>
        /// Marshalled to the UI thread. Keeps every entry that has entered the visible area, TV or
        /// not, drops queued TV entries still right of the canvas, and re-queues queued ordinary
        /// entries from the row edges recomputed from the kept entries alone.
        /// </summary>
        public void ClearTvBarrage()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    _skipAddCount = 0;
                    _skipAddCount2 = 0;
                    List<BarrageOwnDrawInfo> newList = new List<BarrageOwnDrawInfo>();
                    List<BarrageOwnDrawInfo> resetList = new List<BarrageOwnDrawInfo>();
                    for (int i = 0; i < _bulletOwnDrawInfoList.Count; i++)
                    {
                        // Left < width means the entry has at least started to appear.
                        if (_bulletOwnDrawInfoList.ElementAt(i).ShowRect.Left < cv.ActualWidth)//显示区域内
                        {
                            newList.Add(_bulletOwnDrawInfoList.ElementAt(i));
                        }
                        else //不在显示区域内的非Tv弹幕重新分配位置
                        {
                            if (!_bulletOwnDrawInfoList.ElementAt(i).IsTvBarrage)
                            {
                                resetList.Add(_bulletOwnDrawInfoList.ElementAt(i));
                            }
                        }
                    }
                    _bulletOwnDrawInfoList.Clear();
                    _bulletOwnDrawInfoList = newList;

                    //重新计算每行右边界
                    UpdataRowRight();

                    for (int i = 0; i < resetList.Count; i++)
                    {
                        var info = resetList.ElementAt(i);
                        // Each re-queued entry keeps its TextFormatted and any cached bitmap; only
                        // its row, speed and position are recomputed.
                        info.CurRowIndex = FindFreeRow();
                        if (info.CurRowIndex == -1)
                        {
                            // Returning here leaves the remaining re-queued entries out of the
                            // list, and skips the repaint and the tip hiding below.
                            return;//无空闲行
                        }
                        if (info.CurRowIndex >= _rowByMarRightList.Count)
                        {
                            if ((_rowByMarRightList.Count - 1) < 0)
                            {
                                return;
                            }
                            info.CurRowIndex = _rowByMarRightList.Count - 1;
                        }

                        if (BarrageViewModel.ViewMode == BarrageViewModel.BarrageViewMode.Mode_Full_EX)
                        {
                            info.RandSpeed = _rnd.Next(0, 2) == 0 ? 1 : 0;
                        }
                        else
                        {
                            info.RandSpeed = _rnd.Next(0, _cRandomSuperSpeed) == 0 ? 1 : 0;
                        }
                        var markTargetR = (int)_rowByMarRightList[info.CurRowIndex];
                        bool isWhite = (((info.FontColor >> 16) & 0xff) == 255) && (((info.FontColor >> 8) & 0xff) == 255) && ((info.FontColor & 0xff) == 255);
                        if (!info.IsOwner && markTargetR >= (this.cv.ActualWidth * 2) && markTargetR >= (this.cv.ActualWidth * 1.2) && isWhite)
                        {
                            _skipAddCount2++;
                            // This return also abandons all later re-queued entries for this call.
                            return;
                        }

                        if (markTargetR < (cv.ActualWidth - _cBarrageSpace))
                        {
                            markTargetR = (int)cv.ActualWidth;
                        }
                        else
                        {
                            markTargetR += this._cBarrageSpace;
                        }

                        // Same geometry as AddBarrage, so a re-queued ordinary entry lands exactly
                        // as a freshly added one would.
                        info.ShowRect = new Rect(markTargetR, GetMargin() + info.CurRowIndex * _bulletRowHeight, (int)info.TextFormatted.WidthIncludingTrailingWhitespace + 1, info.TextFormatted.Baseline + info.TextFormatted.Baseline / 3.0);
                        _rowByMarRightList[info.CurRowIndex] = info.ShowRect.Right;
                        _bulletOwnDrawInfoList.Add(info);
                    }
                    resetList.Clear();

                    this.InvalidateVisual();
                    ReportTip.Visibility = Visibility.Collapsed;
                }
                catch (Exception)
                { }
            });
        }

        /// <summary>
        /// Caches the canvas size in whole pixels and recomputes rows, since the row count depends
        /// on the height.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                _crtlWidth = (int)this.cv.ActualWidth;
                _crtlHeight = (int)this.cv.ActualHeight;
                this.CheckRowLine();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Already on the UI thread, so it moves the entries and requests a repaint directly.
        /// </summary>
        public void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            RefreshBullet();
            this.InvalidateVisual();
        }
        /// <summary>
        /// Runs on a pool thread; the work is posted to the UI thread because the entry list and
        /// the row edges are otherwise handled there.
        /// </summary>
        public void OnTimer(Object source, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    RefreshBullet();
                    this.InvalidateVisual();
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns null when there are no entries or on any failure. Otherwise it renders every
        /// drawable entry at its current position into a frozen bitmap of the cached canvas size,
        /// which other threads can read. A zero width or height makes the bitmap constructor throw,
        /// which also yields null.
        /// </summary>
        public WriteableBitmap CreateScreenMem()
        {
            try
            {
                if (_bulletOwnDrawInfoList.Count == 0)
                {
                    return null;
                }

                var rectBgR = new Rect(0.0, 0.0, (double)_crtlWidth, (double)_crtlHeight);
                var result = new WriteableBitmap((int)rectBgR.Width, (int)rectBgR.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);
                // Four bytes per pixel, matching Pbgra32 and the stride bpl computed below.
                byte[] pixels = new byte[(int)(rectBgR.Width * rectBgR.Height * 4)];

                DrawingVisual bulletDv = new DrawingVisual();
                DrawingContext dc = bulletDv.RenderOpen();


                // Uses the same routine as OnRender, so _ratio scaling and row filtering match
                // what is on screen.
                DrawBulletBitmapCache(dc);
                dc.Close();
                dc = null;

                RenderTargetBitmap bulletBitmap = new RenderTargetBitmap((int)rectBgR.Width, (int)rectBgR.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                bulletBitmap.Render(bulletDv);
                var bpl = (bulletBitmap.PixelWidth * bulletBitmap.Format.BitsPerPixel + 7) / 8;
                bulletBitmap.CopyPixels(pixels, bpl, 0);

                result.Lock();
                var rect = new Int32Rect(0, 0, (int)rectBgR.Width, (int)rectBgR.Height);
                result.WritePixels(rect, pixels, bpl, 0);
                result.AddDirtyRect(rect);
                result.Unlock();
                result.Freeze();
                return result;
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Throttle: the tick is accepted only when more than _refTimeTick milliseconds have passed
        /// since the last accepted one.
        /// </summary>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            try
            {
                long nDelTime = Win32.GetTickCount();
                if (nDelTime - _lastTime <= _refTimeTick)
                {
                    return;
                }
                _lastTime = nDelTime;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Row 0 is taken whenever its edge is at or left of width - gap. Otherwise rows 1 to
        /// min(count, _maxRow) - 1 are scanned for the first free one; failing that, the row with
        /// the smallest edge (the first to clear) is returned, ties going to the lower index.
        /// Example with width 1000, gap 60, edges [1200, 980, 950] and _maxRow 3: no row is at or
        /// below 940, so row 2 is returned. Any exception returns 0.
        /// </summary>
        public int FindFreeRow()
        {
            int result = 0;
            try
            {
                if (_rowByMarRightList.Count == 0)
                {
                    return -1;
                }

                int index = 0;
                int markLine = (int)_rowByMarRightList[0];
                if (markLine <= (int)(cv.ActualWidth - _cBarrageSpace))
                {
                    return 0;
                }

                // 判断需要检查的弹幕行数
                int maxRowMin = _rowByMarRightList.Count < _maxRow ? _rowByMarRightList.Count : _maxRow;
                for (int i = 1; i < maxRowMin; i++)
                {
                    int showBoundsTemp = (int)_rowByMarRightList[i];
                    if ((int)_rowByMarRightList[i] <= (int)(cv.ActualWidth - _cBarrageSpace))
                    {
                        return i;//行数索引是从0开始
                    }
                    if (showBoundsTemp < markLine)
                    {
                        index = i;
                        markLine = showBoundsTemp;
                    }

                }
                result = index;
            }
            catch (Exception)
            { }
            return result;
        }

        /// <summary>
        /// Per tick: offsets each entry left by 3 + RandSpeed pixels, keeps only entries whose
        /// right edge is still above 0, and rebuilds the row edges from the survivors. Rows with no
        /// survivor become 0, which FindFreeRow treats as free.
        /// </summary>
        public void RefreshBullet()
        {
            try
            {
                List<BarrageOwnDrawInfo> newList = new List<BarrageOwnDrawInfo>();
                List<double> markRowLineList = new List<double>();

                // Reset each tick so it reflects only the surviving entries.
                _maxShowRow = 1;

                // Inserting zeros at the front builds a list of zeros as long as the row list.
                for (int i = 0; i < this._rowByMarRightList.Count; i++)
                {
                    markRowLineList.Insert(0, 0);
                }

                for (int i = 0; i < this._bulletOwnDrawInfoList.Count; i++)
                {
                    if (_bulletOwnDrawInfoList.ElementAt(i) != null)
                    {
                        // Example: with RandSpeed 1 the offset is -3 - 1 = -4 pixels per tick; at
                        // 30 ms per tick that is about 133 pixels per second.
                        this._bulletOwnDrawInfoList.ElementAt(i).ShowRect.Offset(_moveX - _bulletOwnDrawInfoList.ElementAt(i).RandSpeed, 0);
                        double bulletRight = _bulletOwnDrawInfoList.ElementAt(i).ShowRect.Right;
                        int bulletRowIndex = _bulletOwnDrawInfoList.ElementAt(i).CurRowIndex;

                        // Entries whose right edge is 0 or less have left the view and are not
                        // carried into the new list, so their cached bitmaps go with them.
                        if (bulletRight > 0)
                        {
                            newList.Add(_bulletOwnDrawInfoList.ElementAt(i));
                            // Keeps the largest right edge per row, which is where the next entry
                            // in that row must queue.
                            if (markRowLineList[bulletRowIndex] < bulletRight)
                            {
                                markRowLineList[bulletRowIndex] = bulletRight;
                            }
                            if (bulletRowIndex > _maxShowRow)
                            {
                                _maxShowRow = bulletRowIndex;
                            }
                        }
                    }
                }

                _bulletOwnDrawInfoList.Clear();
                // Swaps in the survivors; the old list object is emptied first.
                _bulletOwnDrawInfoList = newList;
                // Both lists have the same length, so this copies the new edges back; rows only
                // grow here and never shrink.
                for (int i = 0; i < ((_rowByMarRightList.Count > markRowLineList.Count) ? _rowByMarRightList.Count : markRowLineList.Count); i++)
                {
                    if (i >= _rowByMarRightList.Count)
                    {
                        _rowByMarRightList.Add(0);
                    }

                    if (i >= markRowLineList.Count)
                    {
                        _rowByMarRightList[i] = 0;
                    }
                    else
                    {
                        _rowByMarRightList[i] = markRowLineList[i];
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a one-line red status at the top left: render time, entry count, occupied rows
        /// capped at _maxRow, clip height, timer interval and both skip counters.
        /// </summary>
        private void ShowDebugInfo(DrawingContext dc)
        {
            string txtDebug = "用时:" + _userTimer.ToString() + "__数量:" + _bulletOwnDrawInfoList.Count.ToString();
            int iMaxRow = GetMaxRow();
            iMaxRow = iMaxRow > _maxRow ? _maxRow : iMaxRow;

            txtDebug += "__行数" + iMaxRow.ToString();
            double posY = GetMargin() + iMaxRow * _bulletRowHeight;
            posY = posY > this.cv.ActualHeight - GetMargin() ? this.cv.ActualHeight - GetMargin() : posY;
            txtDebug += "__区域高度" + posY.ToString();
            txtDebug += "__刷新频率" + _timer.Interval.ToString();
            txtDebug += "__忽略弹幕数" + _skipAddCount.ToString();
            txtDebug += "__忽略弹幕数" + _skipAddCount2.ToString();
            FormattedText text = new FormattedText(txtDebug, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 12.0, Brushes.Red);
            text.SetFontWeight(FontWeights.Black);
            Rect tipRect = new Rect(0, 0, (int)text.WidthIncludingTrailingWhitespace + 1, (int)(text.Baseline + text.Baseline / 3.0));
            dc.DrawText(text, tipRect.TopLeft);
        }

        /// <summary>
        /// One plus the highest row index with a non-zero edge. Example: edges [0, 500, 0, 0] give
        /// 2. When every edge is 0 it returns _maxRow, so an empty view counts as fully occupied.
        /// </summary>
        protected int GetMaxRow()
        {
            for (int iRowIndex = _rowByMarRightList.Count - 1; iRowIndex >= 0; iRowIndex--)
            {
                if (_rowByMarRightList.ElementAt(iRowIndex) != 0)
                {
                    return iRowIndex + 1;
                }
            }
            return _maxRow;
        }

        /// <summary>
        /// Example: 20 * 1.16 = 23.2 at font size 28; 0 after SetMinMode.
        /// </summary>
        public double GetMargin()
        {
            return _cMargin * _ratio;
        }

        /// <summary>
        /// Clips drawing to the occupied rows plus margin, capped at the canvas height minus the
        /// margin and never below 100, pushes the opacity for the transparency mode, then draws the
        /// cached entry bitmaps. Example: margin 20, three occupied rows, pitch 60 gives 200; a
        /// 150-pixel canvas caps it at 130, and the floor raises it to 100.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                _drawCount++;
                _userTimer = 0;
                // Millisecond field of the clock, used with the later reading to time this render
                // into _userTimer.
                uint abTimer = (uint)DateTime.Now.Millisecond;
                base.OnRender(dc);

                double posY = GetMargin() + GetMaxRow() * _bulletRowHeight * _ratio;
                posY = posY > this.cv.ActualHeight - GetMargin() ? this.cv.ActualHeight - GetMargin() : posY;
                posY = Math.Max(posY, 100);
                RectangleGeometry clipRect = new RectangleGeometry(new Rect(0, 0, this.cv.ActualWidth, posY));
                dc.PushClip(clipRect);
                // Modes not listed here draw at full opacity.
                switch (BarrageViewModel.TransparentMode)
                {
                    case BarrageViewModel.BarrageTransparentMode.Alpha_Low:
                        dc.PushOpacity(0.95);
                        break;
                    case BarrageViewModel.BarrageTransparentMode.Alpha_Mid:
                        dc.PushOpacity(0.75);
                        break;
                    case BarrageViewModel.BarrageTransparentMode.Alpha_Hig:
                        dc.PushOpacity(0.55);
                        break;
                }
                DrawBulletBitmapCache(dc);
                _userTimer += (uint)DateTime.Now.Millisecond - abTimer;
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Skips entries fully outside the canvas horizontally or in rows at or above _maxRow,
        /// builds each entry's bitmap on first draw into slot 0 of TextBitmap, and draws it at Left
        /// unscaled with Top, width and height scaled by _ratio. Example: ratio 0.8, a 104 x 40
        /// bitmap with Top 80 draws at y 64 with size 83.2 x 32.
        /// </summary>
        private void DrawBulletBitmapCache(DrawingContext dc)
        {
            try
            {
                for (int i = 0; i < _bulletOwnDrawInfoList.Count; i++)
                {
                    if (_bulletOwnDrawInfoList.ElementAt(i) != null)
                    {
                        var bulletRect = _bulletOwnDrawInfoList.ElementAt(i).ShowRect;
                        if (bulletRect.Left >= this.cv.ActualWidth || bulletRect.Right <= 0 || _bulletOwnDrawInfoList.ElementAt(i).CurRowIndex >= _maxRow)
                        {
                            continue;
                        }

                        int lowLevelIndex = 0;
                        int alphaVal = 255;
                        // Lazy creation: only entries that actually reach a drawable position pay
                        // the rendering cost, and once.
                        if (_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[lowLevelIndex] == null)
                        {
                            if (!_bulletOwnDrawInfoList.ElementAt(i).IsTvBarrage)
                            {
                                _bulletOwnDrawInfoList.ElementAt(i).TextBitmap[lowLevelIndex] = CreateBulletBitmap(_bulletOwnDrawInfoList.ElementAt(i).TextFormatted, _bulletOwnDrawInfoList.ElementAt(i).FontColor, alphaVal, _bulletOwnDrawInfoList.ElementAt(i).IsOwner);
                            }
                            else
                            {
                                _bulletOwnDrawInfoList.ElementAt(i).TextBitmap[lowLevelIndex] = CreateBulletTvBitmap(_bulletOwnDrawInfoList.ElementAt(i));
                            }
                        }

                        var showRect = new Rect(bulletRect.Left, bulletRect.Top * _ratio, (int)_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[lowLevelIndex].Width * _ratio, ((int)_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[lowLevelIndex].Height) * _ratio);
                        dc.DrawImage(_bulletOwnDrawInfoList.ElementAt(i).TextBitmap[lowLevelIndex], showRect);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Renders a TV entry's frame and text through _tvResource into a bitmap sized to its
        /// ShowRect. The picture is drawn into a DrawingVisual, rasterised by RenderTargetBitmap
        /// and copied into a WriteableBitmap. Returns null when creation fails, for example with a
        /// zero size.
        /// </summary>
        public WriteableBitmap CreateBulletTvBitmap(BarrageOwnDrawInfo barrageInfo)
        {
            WriteableBitmap bulletBitmap = null;
            try
            {
                var rectBgR = new Rect(0, 0, barrageInfo.ShowRect.Width, barrageInfo.ShowRect.Height);
                bulletBitmap = new WriteableBitmap((int)rectBgR.Width, (int)rectBgR.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);
                byte[] pixels = new byte[(int)((rectBgR.Width * rectBgR.Height) * 4)];

                var bgDv = new DrawingVisual();
                var dc = bgDv.RenderOpen();

                // The resource draws both the frame chosen by TvFrameIndex and the text inside it.
                this._tvResource.DrawTvBkByIndex(dc, rectBgR, barrageInfo.TvFrameIndex, barrageInfo.TextFormatted, 1.0);

                dc.Close();
                dc = null;

                RenderTargetBitmap rtb = new RenderTargetBitmap((int)rectBgR.Width, (int)rectBgR.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                rtb.Render(bgDv);
                _stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
                rtb.CopyPixels(pixels, _stride, 0);
                rtb.Freeze();

                bulletBitmap.Lock();
                var rect = new Int32Rect(0, 0, (int)rectBgR.Width, (int)rectBgR.Height);
                bulletBitmap.WritePixels(rect, pixels, _stride, 0);
                bulletBitmap.AddDirtyRect(rect);
                bulletBitmap.Unlock();

            }
            catch (Exception )
            {

            }
            return bulletBitmap;
        }
        /// <summary>
        /// Rasterises one ordinary entry. The bitmap is the text width + 4 by baseline * 4/3 + 4,
        /// with the text drawn at (2,2). Example: width 100.4 and baseline 27 give a 104 x 40
        /// bitmap. The result is frozen, and null on failure.
        /// </summary>
        public WriteableBitmap CreateBulletBitmap(FormattedText textFormatted, uint fontColor, int alphaVal, bool drawFrame)
        {
            WriteableBitmap bulletBitmap = null;
            try
            {
                var rectBgR = new Rect(2, 2, (int)textFormatted.WidthIncludingTrailingWhitespace + 4, (int)(textFormatted.Baseline + textFormatted.Baseline / 3.0) + 4);
                bulletBitmap = new WriteableBitmap((int)rectBgR.Width, (int)rectBgR.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);
                byte[] pixels = new byte[(int)((rectBgR.Width * rectBgR.Height) * 4)];

                var bgDv = new DrawingVisual();
                var dc = bgDv.RenderOpen();

                var textPoint = rectBgR.TopLeft;

                // Own entries get a 2-pixel white rectangle along the bitmap edges, outside the
                // text's 2-pixel inset.
                if (drawFrame)
                {
                    var frameRect = new Rect(0, 0, (int)textFormatted.WidthIncludingTrailingWhitespace + 4, (int)(textFormatted.Baseline + textFormatted.Baseline / 3.0) + 4);
                    var frmaePen = new Pen(new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)alphaVal, (byte)255, (byte)255, (byte)255)), 2);
                    dc.DrawLine(frmaePen, frameRect.TopLeft, frameRect.TopRight);
                    dc.DrawLine(frmaePen, frameRect.TopLeft, frameRect.BottomLeft);
                    dc.DrawLine(frmaePen, frameRect.TopRight, frameRect.BottomRight);
                    dc.DrawLine(frmaePen, frameRect.BottomLeft, frameRect.BottomRight);
                }
                var blackBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)alphaVal, (byte)32, (byte)32, (byte)32));
                // Colour comes from the low 24 bits as RGB; alpha comes from alphaVal.
                var fontBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)alphaVal, (byte)((fontColor >> 16) & 0xff), (byte)((fontColor >> 8) & 0xff), (byte)(fontColor & 0xff)));

                switch (_fontStype)
                {
                    case 1:
                        var colorPoint = textPoint;
                        colorPoint.Offset(2, 2);
                        // The shared FormattedText is recoloured in place and ends up with
                        // fontBrush for the final draw below.
                        textFormatted.SetForegroundBrush(blackBrush);
                        dc.DrawText(textFormatted, colorPoint);
                        textFormatted.SetForegroundBrush(fontBrush);

                        break;
                    case 2:

                        // Outline copies are drawn at 65% opacity unless _ratio is negative; the
                        // Pop below ends that opacity before the main text is drawn.
                        if (_ratio < 0)
                        {
                            dc.PushOpacity(1);
                        }
                        else
                        {
                            dc.PushOpacity(0.65);
                        }
                        var dropShadowPoint = textPoint;
                        textFormatted.SetForegroundBrush(blackBrush);
                        // The four copies land at (+1,0), (-1,0), (0,+1) and (0,-1) around
                        // textPoint, giving a one-pixel dark outline.
                        dropShadowPoint.Offset(1, 0);
                        dc.DrawText(textFormatted, dropShadowPoint);
                        dropShadowPoint.Offset(-2, 0);
                        dc.DrawText(textFormatted, dropShadowPoint);
                        dropShadowPoint.Offset(1, 1);
                        dc.DrawText(textFormatted, dropShadowPoint);
                        dropShadowPoint.Offset(0, -2);
                        dc.DrawText(textFormatted, dropShadowPoint);
                        textFormatted.SetForegroundBrush(fontBrush);
                        dc.Pop();
                        break;
                    default:
                        break;
                }
                // The main text is drawn last so it sits on top of any shadow or outline.
                dc.DrawText(textFormatted, textPoint);
                dc.Close();
                dc = null;

                RenderTargetBitmap rtb = new RenderTargetBitmap((int)rectBgR.Width, (int)rectBgR.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                rtb.Render(bgDv);
                _stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
                rtb.CopyPixels(pixels, _stride, 0);
                rtb.Freeze();

                bulletBitmap.Lock();
                var rect = new Int32Rect(0, 0, (int)rectBgR.Width, (int)rectBgR.Height);
                bulletBitmap.WritePixels(rect, pixels, _stride, 0);
                bulletBitmap.AddDirtyRect(rect);
                bulletBitmap.Unlock();
                bulletBitmap.Freeze();
            }
            catch (Exception )
            {

            }
            return bulletBitmap;
        }

        /// <summary>
        /// Updates the timer interval, then derives the usable row count and the gap from the view
        /// mode: Full and Full_EX use the whole height, Half uses half of it + 1, and other modes a
        /// quarter of it + 1. The gap is 60, 30, 120 or 60 pixels times _ratio. The row count is at
        /// least 1, and the edge list is padded with zeros to _maxRow + 1 entries.
        /// </summary>
        public void CheckRowLine()
        {
            try
            {
                SetRefreshTimeAndMoveStep();

                int iMaxRow = _maxRow;
                double itemH = _bulletRowHeight * _ratio;
                if (BarrageViewModel.ViewMode == BarrageViewModel.BarrageViewMode.Mode_Full)
                {
                    // Example: height 600, ratio 1, margin 20: (600 - 40) / 60 = 9 rows.
                    iMaxRow = (int)((this.cv.ActualHeight - GetMargin() * 2) / itemH);
                    _cBarrageSpace = (int)(60 * _ratio);
                }
                else if (BarrageViewModel.ViewMode == BarrageViewModel.BarrageViewMode.Mode_Full_EX)
                {
                    iMaxRow = (int)((this.cv.ActualHeight - GetMargin() * 2) / itemH);
                    _cBarrageSpace = (int)(30 * _ratio);
                }
                else if (BarrageViewModel.ViewMode == BarrageViewModel.BarrageViewMode.Mode_Half)
                {
                    // Example: height 600, ratio 1: (560 / 2) / 60 = 4.67, truncated to 4, plus 1
                    // gives 5 rows.
                    iMaxRow = (int)(((this.cv.ActualHeight - GetMargin() * 2) / 2) / itemH) + 1;
                    _cBarrageSpace = (int)(120 * _ratio);
                }
                else
                {
                    iMaxRow = (int)(((this.cv.ActualHeight - GetMargin() * 2) / 4) / itemH) + 1;
                    _cBarrageSpace = (int)(60 * _ratio);
                }

                if (iMaxRow < 1)
                {
                    iMaxRow = 1;
                }

                // When the row count has not changed and the list already holds the rows, nothing
                // else happens; when it shrinks, the list is never trimmed, so rows above _maxRow
                // stay in it.
                if (iMaxRow == _maxRow && _rowByMarRightList.Count >= _maxRow + 1)
                {
                    return;
                }

                _maxRow = iMaxRow;
                // New rows start at 0 and so count as free immediately.
                while (_rowByMarRightList.Count < _maxRow + 1)
                {
                    _rowByMarRightList.Add(0);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sets the timer interval to _refreshTime + 10 ms per slow-down step, writing it only when
        /// the value differs. Example: 2 steps give 50 ms. The two coefficients computed afterwards
        /// are local and are not used.
        /// </summary>
        public void SetRefreshTimeAndMoveStep()
        {
            int iSlowDown = GetSlowDownFrame();
            if (_timer.Interval != _refreshTime + iSlowDown * 10)
            {
                _timer.Interval = _refreshTime + iSlowDown * 10;
            }

            if (_crtlWidth < 640)
            {
                double coff = _crtlWidth / 640.0;
            }
            if (_crtlHeight < 480)
            {
                double coff = _crtlHeight / 480.0;
            }
        }

        /// <summary>
        /// Turns load into extra 10 ms timer steps. Modes 1 and 2 use occupied rows / 6, capped at
        /// width / 900 + 1, and mode 2 adds one step per 100 entries. Mode 3 uses 1.5 times the
        /// last render time when it exceeds 2 ms, capped at _maxSlowDown. Any other mode returns 0.
        /// </summary>
        private int GetSlowDownFrame()
        {
            int slowDownFrame = 0;
            switch (_skipFpsLevelMode)
            {
                case 1:
                    // Example: width 1920 gives a cap of 2 + 1 = 3; with 12 usable rows, 12 / 6 =
                    // 2 steps.
                    int countPerMaxRow = (int)cv.ActualWidth / 900 + 1;
                    int iMaxRow = GetMaxRow() + 1;
                    iMaxRow = iMaxRow > _maxRow ? _maxRow : iMaxRow;
                    slowDownFrame = iMaxRow / 6;
                    slowDownFrame = slowDownFrame > countPerMaxRow ? countPerMaxRow : slowDownFrame;
                    return slowDownFrame;
                case 2:
                    int countMaxRow = (int)cv.ActualWidth / 900 + 1;
                    int rowMax = GetMaxRow() + 1;
                    rowMax = rowMax > _maxRow ? _maxRow : rowMax;
                    slowDownFrame = rowMax / 6;
                    slowDownFrame = slowDownFrame > countMaxRow ? countMaxRow : slowDownFrame;
                    slowDownFrame += _bulletOwnDrawInfoList.Count / 100;
                    return slowDownFrame;
                case 3:
                    if (_userTimer > 2)
                    {
                        slowDownFrame = (int)(_userTimer * 1.5);
                    }
                    slowDownFrame = slowDownFrame > _maxSlowDown ? _maxSlowDown : slowDownFrame;
                    return slowDownFrame;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Debug aid: fills and outlines the rectangle in red at 35% opacity.
        /// </summary>
        private void DrawTestClicpRect(DrawingContext dc, Rect clip)
        {
            dc.PushOpacity(0.35);
            var brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            var clipPen = new Pen(brush, 1);
            dc.DrawRectangle(brush, clipPen, clip);
            dc.Pop();
        }


        /// <summary>
        /// Walks the entries from newest to oldest and posts a BarrageClickedNotice for every entry
        /// whose rectangle contains the click. Overlapping entries each produce a notice, since the
        /// loop does not stop at the first hit.
        /// </summary>
        private void BarrageCtrl_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var curPoint = e.GetPosition(cv);

            for (int i = _bulletOwnDrawInfoList.Count - 1; i >= 0; i--)
            {
                if (_bulletOwnDrawInfoList.ElementAt(i) != null)
                {
                    var rect = _bulletOwnDrawInfoList.ElementAt(i).ShowRect;
                    // The hit rectangle is scaled the same way as the drawn rectangle whenever
                    // _ratio differs from 1.
                    if (_ratio != 1.0)
                    {
                        rect = new Rect(rect.Left, rect.Top * _ratio, ((int)rect.Width) * _ratio, ((int)rect.Height) * _ratio);
                    }

                    if (rect.Contains(curPoint))
                    {
                        var queryInfoNotice = new BarrageClickedNotice();
                        queryInfoNotice.Uid = _bulletOwnDrawInfoList.ElementAt(i).Uid;
                        queryInfoNotice.Nick = _bulletOwnDrawInfoList.ElementAt(i).Nick;
                        queryInfoNotice.ClickedX = (int)curPoint.X;
                        queryInfoNotice.ClickedY = (int)curPoint.Y;
                        queryInfoNotice.Content = _bulletOwnDrawInfoList.ElementAt(i).Content;
                        // The type lets receivers tell TV entries from plain text ones.
                        queryInfoNotice.BarrageType = _bulletOwnDrawInfoList.ElementAt(i).IsTvBarrage ? BarrageType.TV_BARRAGE : BarrageType.TEXT_BARRAGE;
                        CommImpl.Impl.PostMessage(queryInfoNotice);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the quick-action tip after an entry is added, only for a logged-in user (uid &gt;
        /// 0). Room managers see it when ForbidSwitch is on, other users when ReportSwitch is on.
        /// SaveShowTip is called before showing, and the argument order depends on the role.
        /// </summary>
        private void CheckReportTip()
        {
            try
            {
                // Cheap exit before asking the view model for the role: with both switches off,
                // neither role can see the tip.
                if (vm == null || (!vm.ForbidSwitch && !vm.ReportSwitch) 
                    || loginProxy == null ||loginProxy.LoginArgs == null || loginProxy.LoginArgs.lUid <= 0)
                {
                    return;
                }

                var isMgr = vm.IsRoomMgr();
                if ((isMgr && !vm.ForbidSwitch) || (!isMgr && !vm.ReportSwitch))
                {
                    return;
                }

                if (isMgr)
                {
                    vm.SaveShowTip(vm.ReportSwitch, false);
                }
                else
                {
                    vm.SaveShowTip(false, vm.ReportSwitch);
                }
                ShowReportTip(Visibility.Visible, isMgr);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Closes the tip; it stays hidden until CheckReportTip shows it again.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowReportTip(Visibility.Collapsed, false);
            }
            catch (Exception e1)
            {

            }
        }


        /// <summary>
        /// Marshalled to the UI thread; picks one of two fixed texts by role, then sets the tip's
        /// visibility.
        /// </summary>
        private void ShowReportTip(Visibility v, bool IsMgr = false)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    TipTB.Text = IsMgr ? "能快速进行禁言哦~":"能快速进行举报哦~";
                    ReportTip.Visibility = v;
                }
                catch (Exception e)
                {

                }
            });
        }
    }
}
