/*
 * Shows gift banners in up to three stacked rows. Each banner plays an enter, stay and leave
 * animation from image frames, topped by a pre-rendered line with the sender, gift picture, count
 * and combo multiplier. InsertAnim either folds a repeat gift into an existing banner as a combo
 * or queues a new item, and InsertWaitRow moves queued items into free rows and starts a 50 ms
 * timer. While the control is visible, each tick advances every row's frame counter, drops rows
 * past the last stage, refills freed rows from the queue and invalidates the visual. OnRender then
 * picks each row's drawing routine from its frame stage.
 */
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using ZENTERIX;
using BelvaTra.Dispatcher;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.BannerFlyout
{
    /// <summary>
    /// Interaction logic for BannerFlyoutCtrl.xaml
    /// </summary>
    public partial class BannerFlyoutCtrl : UserControl
    {
        #region 道具飘过

        /// <summary>
        /// Vertical gap added before each row: getRowShowRect and the combo position put row r at
        /// r*46 + 18*(r+1). doLeaveCartoon also reuses it in its fade math.
        /// </summary>
        public const int _rowSpace = 18;

        //时间片和图片帧数正比系数，总时长=系数*100
        public const int _enterTime = 150;

        //停留动画帧数
        public const int _stayTime = 1000;
        public const int _leaveTime = 200;
        /// <summary>
        /// Timer interval in milliseconds. One tick advances every active row by one frame, so a
        /// banner lives for frames 0 through 27, about 28 ticks or 1.4 seconds.
        /// </summary>
        public const int _timeTick = 50;

        /// <summary>
        /// Rows are keyed 0 to _maxRow-1 in _doFlyoutList. FindFreeRow, updateCombo,
        /// RefreshFlyoutList and OnRender all loop over this range.
        /// </summary>
        public const int _maxRow = 3;                                   //显示行数

        /// <summary>
        /// GetFrameStage maps frames 0-3 to enter, up to _stageSecond to stay, up to _stageThird to
        /// leave and anything above to end, where RefreshFlyoutList removes the row.
        /// </summary>
        public const int _stageFirst = 3;                               //对应图片时间  第一次飘过3*0.05s=0.15s
        public const int _stageSecond = 23;                             //对应图片时间  进入动画
        public const int _stageThird = 27;                              //第二次持续期间为23-27，此期间可以进行combo连击

        /// <summary>
        /// Written by UserControl_IsVisibleChanged and read by OnTimer on the timer's thread. While
        /// false, ticks do nothing, so active banners freeze instead of advancing.
        /// </summary>
        public bool _isVisible = false;
        public System.Windows.Size _numBitmapSize = new System.Windows.Size(15, 22);  //combo number大小
        /// <summary>
        /// Indexed by iEffectType, so only effect types 0-3 can be drawn. Any other value throws
        /// inside the do*Cartoon methods, and their catch leaves that row blank for the frame.
        /// </summary>
        public int[] _enterPicCount = new int[] { 4, 4, 4, 4 };                //enter进入动作帧数
        public int[] _stayPicCount = new int[] { 1, 22, 1, 22 };               //stay停留动作帧数
        public int[] _leavePicCount = new int[] { 4, 4, 4, 4 };                //leave离开动作帧数
        public int _comboPicCount = 10;                                        //图片总数
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why OnTimer passes
        /// its work to DispatcherHelper instead of touching the lists itself.
        /// </summary>
        private System.Timers.Timer _timer;
        private Typeface _typeface = new Typeface("微软雅黑");
        /// <summary>
        /// First-in, first-out queue of banners waiting for a free row. InsertAnim drops the oldest
        /// entry once the count exceeds _stayTime, so the queue holds at most _stayTime + 1 items.
        /// </summary>
        public List<BannerFlyoutBase> _waitFlyoutList = new List<BannerFlyoutBase>();//存放等待飘过信息，最长为stayTime

        /// <summary>
        /// Only rows with a running banner have a key, and a missing key is what FindFreeRow treats
        /// as free.
        /// </summary>
        private Dictionary<int, BannerFlyoutCartoonItem> _doFlyoutList = new Dictionary<int, BannerFlyoutCartoonItem>();//正在飘过信息,key为行

        //图片bitmap缓存
        private Dictionary<String, BitmapImage> _bitmapCache = new Dictionary<string, BitmapImage>();
        private Dictionary<int, BitmapImage> _comboBitmapCache = new Dictionary<int, BitmapImage>();
        private Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();
        private BitmapImage _multiplyBimapImage = new BitmapImage();                  //连击数乘号
        private WriteableBitmap _giveSendBitmap;                                       // 送
        /// <summary>
        /// One outlined count bitmap per distinct gift count, built on first use by
        /// getBitmapCacheByProdCount and never evicted.
        /// </summary>
        private Dictionary<int, WriteableBitmap> _prodCountBitmapCache = new Dictionary<int, WriteableBitmap>();   //道具数量

        /// <summary>
        /// Subtracted from every row's and combo's y position. The constructor sets it to 40 for a
        /// fixed list of primary-screen sizes; otherwise it stays 0.
        /// </summary>
        private int _iOffset = 0;
        /// <summary>
        /// DPI scale passed to every FormattedText, so the text bitmaps are laid out for the DPI
        /// read in the constructor.
        /// </summary>
        private double _pixelPerDip = 1;
        private BannerFlyoutViewModel vm;
        #endregion

        /// <summary>
        /// Reads the DPI, binds to the shared view model and passes it this control, creates the
        /// timer stopped, loads the multiplier sign and pre-renders the fixed "送" label.
        /// </summary>
        public BannerFlyoutCtrl()
        {
            InitializeComponent();
            var dpi = VisualTreeHelper.GetDpi(this);
            _pixelPerDip = dpi.PixelsPerDip;
            this.UseLayoutRounding = true;
            vm = BannerFlyoutViewModel.Instance();
            this.DataContext = vm;
            vm.SetFlyoutCtrl(this);
            _timer = new System.Timers.Timer(BannerFlyoutCtrl._timeTick);
            _timer.Elapsed += OnTimer;
            _timer.AutoReset = true;
            // The timer starts disabled. InsertWaitRow starts it once a row is occupied, and only
            // Clear stops it, so it keeps ticking after all rows have emptied.
            _timer.Enabled = false;


            var semiTransparentBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            var formattedText = new FormattedText(" 送",
                                                 CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 12, semiTransparentBrush, _pixelPerDip);
            formattedText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));//设置字体为粗体
            // Style 0 draws the text once with the brush it was formatted with (white here);
            // CreateTextBitmap does not apply the colour arguments in that style.
            _giveSendBitmap = CreateTextBitmap(formattedText, 0, 0x670101, 0);

            //combo乘号x
            _multiplyBimapImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/combo/X.png"));

            double dXResolution = SystemParameters.PrimaryScreenWidth;
            double dYResolution = SystemParameters.PrimaryScreenHeight;
            // The values are in device-independent units, so a 1920x1080 screen at 125% scaling
            // reports 1536x864 and matches. Any size not listed keeps the offset at 0.
            if ((dXResolution == 1600.0f && dYResolution == 900.0f) ||
                (dXResolution == 1366.0f && dYResolution == 768.0f) ||
                (dXResolution == 1536.0f && dYResolution == 864.0f) ||
                (dXResolution == 1440.0f && dYResolution == 900.0f) ||
                (dXResolution == 1024.0f && dYResolution == 768.0f) ||
                (dXResolution == 1280.0f && dYResolution == 720.0f))
            {//这几种分辨率下坐标做一下偏移
                _iOffset = 40;
            }
        }

        /// <summary>
        /// Stops the timer and drops both queued and running banners, then repaints empty. The next
        /// InsertAnim restarts the timer through InsertWaitRow, and the bitmap caches are kept.
        /// </summary>
        public void Clear()
        {
            _timer.Stop();
            _waitFlyoutList.Clear();
            _doFlyoutList.Clear();
            InvalidateVisual();
        }

        /// <summary>
        /// Returns the cached outlined bitmap for a gift count, rendering and storing a new one the
        /// first time that count is requested.
        /// </summary>
        private WriteableBitmap getBitmapCacheByProdCount(int prodCount)
        {
            if (_prodCountBitmapCache.ContainsKey(prodCount))
            {
                return _prodCountBitmapCache[prodCount];
            }
            else
            {//create new
                var semiTransparentBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                var formattedText = new FormattedText(prodCount.ToString(),
                                                  CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 16, semiTransparentBrush, _pixelPerDip);
                formattedText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));//设置字体为粗体

                // Style 2 draws a four-way outline in the shadow colour, then the number in the
                // fill colour on top.
                WriteableBitmap bitmap = CreateTextBitmap(formattedText, 2, 0xFA1C9E, 0xFFFFFF);
                _prodCountBitmapCache.Add(prodCount, bitmap);

                return bitmap;
            }
        }

        /// <summary>
        /// Entry point for a gift. If updateCombo finds the same sender, prop id and count in a
        /// running or waiting banner, only that banner's combo count changes. Otherwise a new item
        /// is queued and rows are filled at once. Exceptions are swallowed, so a failed insert
        /// simply drops the gift.
        /// </summary>
        public void InsertAnim(int iEffectType, int iSubLevelType, int iPropId, int iPropCount, string sNick, NobleLevelInfo tNobleLevel, uint iUserid = 0, int iComboCount = 0)
        {
            try
            {
                if (updateCombo(iPropId, iPropCount, iUserid, iComboCount, iEffectType))
                {
                    return;
                }

                BannerFlyoutBase item = new BannerFlyoutBase();
                item.iEffectType = iEffectType;
                item.iPropId = iPropId;
                item.iPropCount = iPropCount;
                item.sNick = sNick;
                item.iUserId = iUserid;
                item.iComboCount = iComboCount;
                item.tNobleLevel = tNobleLevel;
                item.iSubLevelType = iSubLevelType;

                // Example: with 1001 items queued, the oldest is removed before the add, so the
                // count stays at 1001.
                if (_waitFlyoutList.Count > _stayTime)
                {
                    //丢弃
                    _waitFlyoutList.RemoveAt(0);
                }
                _waitFlyoutList.Add(item);
                // Places the item at once if a row is free, so a gift that arrives while a row is
                // idle starts on this call rather than on the next tick.
                InsertWaitRow();
            }
            catch (Exception ex)
            { }
        }
        //检查是否符合combo条件并更新
        private bool updateCombo(int iPropId, int iPropCount, uint iUserid, int iComboCount, int iEffectType)
        {
            try
            {
                // Running rows are checked first, in row order, and the first row with the same
                // user id, prop count and prop id wins.
                for (int i = 0; i < BannerFlyoutCtrl._maxRow; ++i)
                {
                    if (_doFlyoutList.ContainsKey(i) && _doFlyoutList[i].baseItem.iUserId == iUserid
                        && _doFlyoutList[i].baseItem.iPropCount == iPropCount && _doFlyoutList[i].baseItem.iPropId == iPropId)
                    {
                        // Frames 27 and later are not matched. A banner about to end falls through
                        // to the queue search, and if nothing there matches, a new banner is
                        // queued.
                        if (_doFlyoutList[i].iFrameIndex < (BannerFlyoutCtrl._stageThird))
                        {
                            // The count is stored for frames 0-26, but the composite is rebuilt
                            // only when cleared below. During frames 23-26 the stay frame keeps
                            // its already built number, and leave draws no combo.
                            _doFlyoutList[i].baseItem.iComboCount = iComboCount;
                            // Only frames 4-22, the stay stage except its last frame, restart the
                            // banner.
                            if (_doFlyoutList[i].iFrameIndex > BannerFlyoutCtrl._stageFirst
                                && _doFlyoutList[i].iFrameIndex < (BannerFlyoutCtrl._stageSecond))
                            {//进入期间
                                //更新等级
                                _doFlyoutList[i].baseItem.iEffectType = iEffectType;
                                // Math.Max(-2, 3) is 3, so the banner jumps back to the last enter
                                // frame and re-enters stay on the next tick. Example: a hit at
                                // frame 15 resets it to 3, so removal at frame 28 comes 25 ticks
                                // later instead of 13.
                                _doFlyoutList[i].iFrameIndex = Math.Max(-2, BannerFlyoutCtrl._stageFirst);
                                // iComboIndex becomes 2, so on the first stay frame (4)
                                // doComboCartoon sees offset 2 instead of the 1 a new banner gets.
                                // The replayed multiplier therefore starts fully opaque and one
                                // shrink step along.
                                _doFlyoutList[i].iComboIndex = _doFlyoutList[i].iFrameIndex - 1;
                                // Clearing the composite makes doComboCartoon rebuild it with the
                                // new count on the next stay frame.
                                _doFlyoutList[i].numComboBitmap = null;
                                _doFlyoutList[i].iNumImgCount = 0;
                            }
                            return true;

                        }
                    }
                }
                 //检查后面的
                for (int i = 0; i < _waitFlyoutList.Count; ++i)
                {
                    if (_waitFlyoutList[i].iUserId == iUserid
                        && _waitFlyoutList[i].iPropCount == iPropCount && _waitFlyoutList[i].iPropId == iPropId)
                    {
                        _waitFlyoutList[i].iComboCount = iComboCount;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            { }
            // Returns false only when nothing matched or an exception was caught; InsertAnim then
            // queues a new banner.
            return false;
        }
        /// <summary>
        /// Frames 0-3 are enter, 4-23 stay, 24-27 leave, and 28 and up end. A negative frame fails
        /// the first test and lands in stay; OnRender clamps negatives to 0 before calling this.
        /// </summary>
        private FlyoutStage GetFrameStage(int iFrameIndex)
        {
            if (iFrameIndex >= 0 && iFrameIndex <= (BannerFlyoutCtrl._stageFirst))
            {
                return FlyoutStage.Stage_Enter;
            }
            else if (iFrameIndex <= (BannerFlyoutCtrl._stageSecond))
            {
                return FlyoutStage.Stage_Stay;
            }
            else if (iFrameIndex <= (BannerFlyoutCtrl._stageThird))
            {
                return FlyoutStage.Stage_Leave;
            }
            else
            {
                return FlyoutStage.Stage_End;
            }
        }

        //寻找空行
        private bool FindFreeRow(ref int freeIndex)
        {


            //特殊情况, 首位开始判断
            freeIndex = -1;
            // Returns the lowest row index without a running banner, or false with freeIndex -1
            // when all _maxRow rows are taken. The empty and full checks skip the loop.
            if (_doFlyoutList.Count == 0)
            {
                //首飘
                freeIndex = 0;
                return true;
            }
            if (_doFlyoutList.Count == BannerFlyoutCtrl._maxRow)
            {
                //全部占用
                return false;
            }

            for (int i = 0; i < BannerFlyoutCtrl._maxRow; ++i)
            {
                if (!_doFlyoutList.ContainsKey(i))
                {
                    freeIndex = i;
                    return true;
                }
            }

            return false;
        }

        private void InsertWaitRow()
        {
            try
            {
                int iFreeIndex = -1;
                // Moves queued items into free rows, oldest first, until the queue is empty or
                // every row is occupied.
                while (true)
                {
                    if (_waitFlyoutList.Count == 0)
                    {
                        break;
                    }
                    if (FindFreeRow(ref iFreeIndex))
                    {
                        BannerFlyoutCartoonItem cartoonItem = new BannerFlyoutCartoonItem();

                        cartoonItem.iRowIndex = iFreeIndex;
                        // New banners start at frame 0 with iComboIndex 3, so the combo offset is
                        // 1 on the first stay frame (4).
                        cartoonItem.iFrameIndex = 0;
                        cartoonItem.iComboIndex = BannerFlyoutCtrl._stageFirst;
                        cartoonItem.baseItem = _waitFlyoutList.ElementAt(0);
                        _doFlyoutList.Add(cartoonItem.iRowIndex, cartoonItem);
                        _waitFlyoutList.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                if (_doFlyoutList.Count > 0)
                {
                    // Runs for the first insert and for any insert after Clear; Start on a running
                    // System.Timers.Timer just keeps it enabled.
                    _timer.Start();
                }

            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Called once per tick. It advances each running row by one frame and removes the row on
        /// reaching frame 28, then refills freed rows from the queue, so a waiting banner starts in
        /// the same tick.
        /// </summary>
        private void RefreshFlyoutList()
        {
            try
            {
                for (int row = 0; row < BannerFlyoutCtrl._maxRow; ++row)
                {
                    if (_doFlyoutList.ContainsKey(row))
                    {
                        ++_doFlyoutList[row].iFrameIndex;
                        if (FlyoutStage.Stage_End == GetFrameStage(_doFlyoutList[row].iFrameIndex))
                        {
                            //清空该行
                            _doFlyoutList.Remove(row);
                        }
                    }
                }
                InsertWaitRow();
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Runs on a thread-pool thread every 50 ms. While the control is visible, it queues
        /// RefreshFlyoutList followed by InvalidateVisual as one DispatcherHelper callback, so the
        /// state change and the repaint request stay together.
        /// </summary>
        private void OnTimer(Object source, ElapsedEventArgs e)
        {
            try
            {
                if (!_isVisible)
                {
                    return;
                }
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    RefreshFlyoutList();
                    InvalidateVisual();
                });
            }
            catch (Exception ex)
            {

            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, and parsing its string form gives back the same true
                // or false.
                if (Boolean.Parse(e.NewValue.ToString()))
                {

                    _isVisible = true;
                }
                else
                {
                    _isVisible = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// True only for a non-null level from 1 to 6 inclusive. Other levels draw no badge and
        /// give the nickname 20 more units of width.
        /// </summary>
        private bool IsVisibleByNobleLevel(NobleLevelInfo nobleLevelInfo)
        {
            Visibility visible = Visibility.Hidden;
            if (nobleLevelInfo is not null && nobleLevelInfo.iNobleLevel > 0 && nobleLevelInfo.iNobleLevel <= 6)
            {
                visible = Visibility.Visible;
            }
            return visible == Visibility.Visible;
        }

        /// <summary>
        /// Gets the badge through a new NobelToImageConvert on each call. A null result stays null,
        /// and a result of another type fails the cast and is caught; either way DrawGiftContent
        /// skips the badge.
        /// </summary>
        private BitmapImage getBitmapCacheByNobleLevel(NobleLevelInfo nobleLevelInfo)
        {
            try
            {
                //处理贵族图片 
                NobelToImageConvert c = new NobelToImageConvert();
                object img = c.Convert(nobleLevelInfo, typeof(NobleLevelInfo), null, null);
                return (BitmapImage)img;
            }
            catch (Exception ex)
            { }
            return null;
        }

        /// <summary>
        /// Clamps the digit to 0-9 and loads each digit's PNG once into _numBitmapCache.
        /// </summary>
        private BitmapImage getBitmapCacheByNum(int num)
        {
            if (num > 9)
            {
                num = 9;
            }
            if (num < 0)
            {
                num = 0;
            }
            BitmapImage image;
            if (_numBitmapCache.ContainsKey(num))
            {
                image = _numBitmapCache[num];
            }
            else
            {
                //new
                image = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/combo/" + num + ".png"));
                _numBitmapCache.Add(num, image);
            }
            return image;
        }

        /// <summary>
        /// Fade by frames since iComboIndex: 0 gives 0, 1 gives 0.5, 2 gives 1.0, 3 and 4 give 1.5
        /// and 2.0, and anything above 4 gives 1.0.
        /// </summary>
        private double getOpacityByCombo(int iFrame)
        {
            //此处开始淡显 0.5
            if (iFrame > 4)
            {
                return 1.0;
            }
            else
            {
                return 5.0 * iFrame / 10.0;
            }
        }//iFrame从0开始

        /// <summary>
        /// Shrinks each multiplier glyph slot from 45 to 22 units wide over frames 0-4, 5.75 less
        /// per frame, keeping a 29:38 aspect. x1 keeps the first slot's right edge fixed and y1
        /// keeps it vertically centred. Example: frame 2 gives width 33.5, height about 43.9, x
        /// offset 11.5, y offset about 7.5, and total width 33.5*count.
        /// </summary>
        private Rect getDrawRectByCombo(int x, int y, int count, int iFrame)
        {
            //大小从45->21
            double delta = 5.75;
            double count_ = iFrame;
            count_ = count_ > 4 ? 4 : count_;
            count_ = count_ < 0 ? 0 : count_;

            double iSrcWidth = 45;
            double iSrcHeight = iSrcWidth * 38 / 29;

            double width = iSrcWidth;
            double height = iSrcHeight;
            double x1 = 0;
            double y1 = 0;

            width = iSrcWidth - delta * count_;
            height = width * 38 / 29;
            x1 = iSrcWidth - width;
            y1 = (iSrcHeight - height) / 2;
            // The caller passes the row's y without _iOffset, so the offset is subtracted here
            // together with a fixed lift of 8.
            return new System.Windows.Rect(x + x1, y + y1 - 8 - _iOffset, width * count, width * 38 / 29);
        }

        /// <summary>
        /// No caching is done here. Whatever PropertyImpl returns is drawn, and a null result makes
        /// DrawGiftContent reserve a fixed 40 units instead.
        /// </summary>
        private BitmapImage getBitmapCacheByPropId(int iPropId)
        {
            BitmapImage bitmap = PropertyImpl.GetPropertyImageById(iPropId);
            return bitmap;

        }

        /// <summary>
        /// Caches by the exact URI string, so each frame image is built once per control.
        /// </summary>
        private BitmapImage getBitmapCacheByPath(string filePath)
        {
            BitmapImage bitmap;
            if (_bitmapCache.ContainsKey(filePath))
            {
                bitmap = _bitmapCache[filePath];
            }
            else
            {
                //new one
                bitmap = new BitmapImage(new Uri(filePath));

                _bitmapCache.Add(filePath, bitmap);
            }
            return bitmap;
        }
        /// <summary>
        /// Row r is drawn at x 3, 338 wide and 46 tall, with its top at r*46 + 18*(r+1) - _iOffset.
        /// With no offset, the rows start at 18, 82 and 146.
        /// </summary>
        private Rect getRowShowRect(int row)
        {
            return new Rect(3, row * 46 - _iOffset + _rowSpace * (row + 1), 338, 46);
        }
        /// <summary>
        /// Draws digits left to right from x 268, sized by frameIndex clamped to 0-5. delta is 16
        /// at frame 0 and falls by 4 per frame. Each Size takes 15/22 of 22+delta as width and
        /// 22+delta as height, lifted by delta/2. Frame 0 gives about 25.9 by 38, frame 4 gives 15
        /// by 22. Rows here step by 45 and ignore _iOffset.
        /// </summary>
        private void drawNum(DrawingContext dc, int rowIndex, List<BitmapImage> numBitmpList, int frameIndex)
        {
            System.Windows.Point point = new Point(268, rowIndex * 45 + _rowSpace * (rowIndex + 1) + 10);
            frameIndex = frameIndex > 5 ? 5 : frameIndex;
            frameIndex = frameIndex < 0 ? 0 : frameIndex;

            //大小从22->37
            for (int i = 0; i < numBitmpList.Count; i++)
            {
                int delta = (5 - (frameIndex + 1)) * 4;
                double width = (22 + delta);
                double height = 15.0 * width / 22.0;
                System.Windows.Size size = new System.Windows.Size(height, width);
                System.Windows.Point left_top = new Point(point.X, point.Y - delta / 2);
                Rect r = new Rect(left_top, size);
                dc.DrawImage(numBitmpList[i], r);
                point.X += size.Width;
            }
        }

        /// <summary>
        /// Draws the multiplier only for combo counts above 1. The sign-plus-digits composite is
        /// built once per banner and kept on the item until updateCombo clears it.
        /// </summary>
        private void doComboCartoon(DrawingContext dc, BannerFlyoutCartoonItem cartoon)
        {
            if (cartoon.baseItem.iComboCount <= 1)
            {
                return;
            }
            //经过stage2之后绘制combo
            int iComboCount = cartoon.baseItem.iComboCount;

            if (cartoon.numComboBitmap == null)
            {
                //建立图片蒙皮
                List<BitmapImage> numBitmpList = new List<BitmapImage>();
                //乘号
                numBitmpList.Add(_multiplyBimapImage);

                // Counts above 999 are shown as 999. Example: 125 becomes sign, 1, 2, 5 with
                // iNumImgCount 4, so the drawn rect is four glyph slots wide.
                if (iComboCount >= 100)
                {
                    if (iComboCount > 999)
                    {
                        iComboCount = 999;
                    }
                    numBitmpList.Add(getBitmapCacheByNum(iComboCount / 100));
                    numBitmpList.Add(getBitmapCacheByNum(iComboCount % 100 / 10));
                    numBitmpList.Add(getBitmapCacheByNum(iComboCount % 10));
                }
                else if (iComboCount >= 10)
                {
                    numBitmpList.Add(getBitmapCacheByNum(iComboCount / 10));
                    numBitmpList.Add(getBitmapCacheByNum(iComboCount % 10));
                }
                else
                {
                    numBitmpList.Add(getBitmapCacheByNum(iComboCount % 10));
                }
                cartoon.numComboBitmap = CreateComboBitmap(numBitmpList);
                cartoon.iNumImgCount = numBitmpList.Count;
            }
            // Frames since iComboIndex drive both fade and shrink. For a new banner this is 1 on
            // frame 4, reaching the final size at 4 on frame 7.
            int iFrameIndex = (cartoon.iFrameIndex - cartoon.iComboIndex);
            double dFrameOpacity = getOpacityByCombo(iFrameIndex);
            dc.PushOpacity(dFrameOpacity);

            System.Windows.Rect dstRect = getDrawRectByCombo(210, cartoon.iRowIndex * 46 + _rowSpace * (cartoon.iRowIndex + 1), cartoon.iNumImgCount, iFrameIndex);
            dc.DrawImage(cartoon.numComboBitmap,
                dstRect);

            dc.Pop();
        }

        private void doEnterCartoon(DrawingContext dc, BannerFlyoutCartoonItem cartoon)
        {
            try
            {
                int iStageTime = _stageFirst;

                // Maps the frame onto the enter images and steps back one when positive. With 4
                // images, frames 0, 1, 2 and 3 pick images 0, 0, 1 and 3.
                int iBkIndex = cartoon.iFrameIndex * _enterPicCount[cartoon.baseItem.iEffectType] / iStageTime;

                //保证第一帧生效
                if (iBkIndex > 0)
                {
                    iBkIndex = iBkIndex - 1;
                }

                string sBackResUrl = "";
                // Effect types 0 and 1 use a folder that also includes iSubLevelType; higher types
                // use only the effect number plus one.
                if (cartoon.baseItem.iEffectType >= 0 && cartoon.baseItem.iEffectType < 2) //0或者1
                {
                    sBackResUrl = @"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/bannerlevel/" + (cartoon.baseItem.iEffectType + 1) + "_" + cartoon.baseItem.iSubLevelType + "/enter/" + iBkIndex + ".png";
                }
                else
                {
                    sBackResUrl = @"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/bannerlevel/" + (cartoon.baseItem.iEffectType + 1) + "/enter/" + iBkIndex + ".png";
                }
                BitmapImage backBmg = getBitmapCacheByPath(sBackResUrl);

                Rect rect = getRowShowRect(cartoon.iRowIndex);

                //直接绘制
                dc.DrawImage(backBmg, rect);
                // Content opacity is 0 on frames 0-2 and 1 on frame 3, so the gift line appears
                // only on the last enter frame.
                int iCurStageFrameIndex = cartoon.iFrameIndex;
                if (iCurStageFrameIndex < _stageFirst)
                {
                    iCurStageFrameIndex = 0;
                }
                int iStageMaxFrameIndex = _stageFirst;
                
                dc.PushOpacity((float)iCurStageFrameIndex / (float)iStageMaxFrameIndex);
                DrawGiftContent(dc, cartoon);
                dc.Pop();
            }
            catch (Exception ex)
            { }
        }

        private void doStayCartoon(DrawingContext dc, BannerFlyoutCartoonItem cartoon)
        {
            try
            {
                // The stay background advances once per OnRender call, not once per tick, and
                // wraps at _stayPicCount. Effect types with a single stay image always draw image
                // 0.
                int iBkIndex = cartoon.iStatBkIndex++ % _stayPicCount[cartoon.baseItem.iEffectType];

                string sBackResUrl = "";
                if (cartoon.baseItem.iEffectType >= 0 && cartoon.baseItem.iEffectType < 2) //0或者1
                {
                    sBackResUrl = @"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/bannerlevel/" + (cartoon.baseItem.iEffectType + 1) + "_" + cartoon.baseItem.iSubLevelType + "/stay/" + iBkIndex + ".png";
                }
                else
                {
                    sBackResUrl = @"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/bannerlevel/" + (cartoon.baseItem.iEffectType + 1) + "/stay/" + iBkIndex + ".png";
                }
                BitmapImage backBmg = getBitmapCacheByPath(sBackResUrl);

                Rect rect = getRowShowRect(cartoon.iRowIndex);

                //直接绘制
                dc.DrawImage(backBmg, rect);

                DrawGiftContent(dc, cartoon);
                // The multiplier is drawn only during stay, after the gift line, so it sits on
                // top.
                doComboCartoon(dc, cartoon);
            }
            catch (Exception ex)
            { }
        }

        private void doLeaveCartoon(DrawingContext dc, BannerFlyoutCartoonItem cartoon)
        {
            try
            {
                // Leave covers frames 24-27, so iFrame runs 1-4. With 4 images, iBkIndex comes out
                // as iFrame - 1, that is 0-3.
                int iStageTime = _stageThird - _stageSecond;
                int iFrame = (cartoon.iFrameIndex - (_stageSecond));


                int iBkIndex = iFrame * _leavePicCount[cartoon.baseItem.iEffectType] / iStageTime;

                //保证第一帧生效
                if (iBkIndex > 0)
                {
                    iBkIndex = iBkIndex - 1;
                }

                string sBackResUrl = "";
                if (cartoon.baseItem.iEffectType >= 0 && cartoon.baseItem.iEffectType < 2) //0或者1
                {
                    sBackResUrl = @"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/bannerlevel/" + (cartoon.baseItem.iEffectType + 1) + "_" + cartoon.baseItem.iSubLevelType + "/leave/" + iBkIndex + ".png";
                }
                else
                {
                    sBackResUrl = @"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/bannerlevel/" + (cartoon.baseItem.iEffectType + 1) + "/leave/" + iBkIndex + ".png";
                }

                BitmapImage backBmg = getBitmapCacheByPath(sBackResUrl);

                Rect rect = getRowShowRect(cartoon.iRowIndex);

                //直接绘制
                dc.DrawImage(backBmg, rect);

                // With these constants this is 4 - 18 = -14. Every iFrame is larger, so iCurStage
                // becomes -14, the ratio is 1 and the content opacity is 0 for the whole leave
                // stage.
                int iMaxDeltaStage = iStageTime - _rowSpace;
                int iCurStage = iFrame;

                if (iCurStage > iMaxDeltaStage)
                {
                    iCurStage = iMaxDeltaStage;
                }
                double iOpacity = 1.0 - (float)iCurStage / (float)iMaxDeltaStage;
                dc.PushOpacity(iOpacity);

                DrawGiftContent(dc, cartoon);
                dc.Pop();

            }
            catch (Exception ex)
            { }

        }

        /// <summary>
        /// Lays out the gift line from (15,12) inside the row rect, moving point.X past each piece
        /// in turn: optional badge (22 units), nickname, "送" label, prop image, then count. A null
        /// nick throws at Length, and the catch drops the rest of the line.
        /// </summary>
        private void DrawGiftContent(DrawingContext dc, BannerFlyoutCartoonItem cartoon)
        {
            try
            {
                Rect bitmapRect = getRowShowRect(cartoon.iRowIndex);
                Point point = bitmapRect.TopLeft;
                point.X += 15;
                point.Y += 12;
                //等级
                bool isVisible = IsVisibleByNobleLevel(cartoon.baseItem.tNobleLevel);
                string sNick = cartoon.baseItem.sNick;
                // An empty nick becomes two spaces, so the text bitmap still has a usable width.
                if(sNick.Length == 0)
                {
                    sNick = "  ";
                }
                if (isVisible)
                {
                    BitmapImage levelImg = getBitmapCacheByNobleLevel(cartoon.baseItem.tNobleLevel);
                    if (levelImg is not null)
                    {
                        System.Windows.Size levelSize = new System.Windows.Size(levelImg.Width, levelImg.Height);
                        Rect lv = new Rect(point, levelSize);
                        dc.DrawImage(levelImg, lv);
                        point.X += 22;
                    }
                }
                //昵称
                if (cartoon.textBitmap == null)
                {
                    var semiTransparentBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    var formattedText = new FormattedText(sNick,
                        CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 12, semiTransparentBrush, _pixelPerDip);
                    formattedText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));

                    // The width limit is 80 units, or 100 without a badge. MaxTextHeight caps the
                    // text at about 4/3 of its baseline, the same height CreateTextBitmap allots.
                    formattedText.MaxTextWidth = 80;
                    if (!isVisible)
                    {
                        formattedText.MaxTextWidth = formattedText.MaxTextWidth + 20;
                    }
                    formattedText.MaxTextHeight = formattedText.Baseline + formattedText.Baseline / 3;//保证有上下边距
                    cartoon.textBitmap = CreateTextBitmap(formattedText, 0, 0xffffff, 0);
                }
                System.Windows.Size nickSize = new System.Windows.Size(cartoon.textBitmap.Width, cartoon.textBitmap.Height);
                Rect nickRect = new Rect(point, nickSize);
                dc.DrawImage(cartoon.textBitmap, nickRect);
                point.X += nickSize.Width + 5;


                //送
                if (_giveSendBitmap != null)
                {
                    nickSize = new System.Windows.Size(_giveSendBitmap.Width, _giveSendBitmap.Height);
                    nickRect = new Rect(point, nickSize);
                    dc.DrawImage(_giveSendBitmap, nickRect);
                    point.X += nickRect.Width + 5;
                }

                //道具图片
                var bitmapPropImg = getBitmapCacheByPropId(cartoon.baseItem.iPropId);
                if (bitmapPropImg != null)
                {
                    // The prop image is drawn at its own size, 7 units above the text line.
                    Rect rectProImg = new System.Windows.Rect(point.X, point.Y - 7, bitmapPropImg.Width, bitmapPropImg.Height);

                    dc.DrawImage(bitmapPropImg, rectProImg);
                    point.X += bitmapPropImg.Width + 5;
                }
                else
                {
                    point.X += 40;//无道具图片为固定值40
                }
                //道具数量
                var bitmapPropCount = getBitmapCacheByProdCount(cartoon.baseItem.iPropCount);
                if (bitmapPropCount != null)
                {
                    nickSize = new System.Windows.Size(bitmapPropCount.Width, bitmapPropCount.Height);
                    nickRect = new Rect(point, nickSize);
                    dc.DrawImage(bitmapPropCount, nickRect);
                    point.X += nickRect.Width + 5;
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Draws each occupied row in row order according to its stage. End-stage rows never reach
        /// here, because RefreshFlyoutList removes them on the tick they reach that stage.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                for (int i = 0; i < BannerFlyoutCtrl._maxRow; ++i)
                {
                    if (_doFlyoutList.ContainsKey(i))
                    {
                        // Negative frames are reset to 0 so they draw as the start of enter.
                        if (_doFlyoutList[i].iFrameIndex < 0)
                        {
                            //起飘阶段绘制
                            _doFlyoutList[i].iFrameIndex = 0;
                        }
                        FlyoutStage stage = GetFrameStage(_doFlyoutList[i].iFrameIndex);

                        if (stage == FlyoutStage.Stage_Enter)
                        {
                            doEnterCartoon(dc, _doFlyoutList[i]);
                        }
                        else if (stage == FlyoutStage.Stage_Stay)
                        {
                            doStayCartoon(dc, _doFlyoutList[i]);
                        }
                        else if (stage == FlyoutStage.Stage_Leave)
                        {
                            doLeaveCartoon(dc, _doFlyoutList[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        //创建combo组合图
        private WriteableBitmap CreateComboBitmap(List<BitmapImage> numBitmpList)
        {
            // Returns null for an empty list. Otherwise the composite is the first image's width
            // times the count wide and the first image's height tall, and each glyph is placed at
            // its own width.
            if (numBitmpList.Count == 0)
            {
                return null;
            }
            WriteableBitmap bitmap = null;
            try
            {
                Rect rect = new System.Windows.Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);
                bitmap = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96d, 96d, PixelFormats.Pbgra32, null);

                var bits = new byte[(int)rect.Width * 4 * (int)rect.Height];

                //draw   
                var visual = new DrawingVisual();
                using (var dc = visual.RenderOpen())
                {
                    double total = 0;
                    for (int i = 0; i < numBitmpList.Count; ++i)
                    {
                        Rect part = new Rect(total, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                        dc.DrawImage(numBitmpList.ElementAt(i), part);
                        total = total + numBitmpList.ElementAt(i).Width;//拼接
                    }
                }

                // Renders the DrawingVisual into a 96-dpi RenderTargetBitmap, copies its Pbgra32
                // pixels into bits, then writes them into the WriteableBitmap between Lock and
                // Unlock.
                RenderTargetBitmap offScreenBitmap = new RenderTargetBitmap(
                    (int)rect.Width, (int)rect.Height, 96d, 96d, PixelFormats.Pbgra32);
                offScreenBitmap.Render(visual);

                // 32 bits per pixel rounded up to bytes, so 4 bytes per pixel. A 60-pixel-wide
                // composite gives 240 bytes per row, matching the size of bits.
                var stride = (offScreenBitmap.PixelWidth * offScreenBitmap.Format.BitsPerPixel + 7) / 8;
                offScreenBitmap.CopyPixels(bits, stride, 0);
                offScreenBitmap.Freeze();
                // write to writeable bitmap
                bitmap.Lock();
                Int32Rect dstRect = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                bitmap.WritePixels(dstRect, bits, stride, 0);
                bitmap.AddDirtyRect(dstRect);
                bitmap.Unlock();
            }
            catch (Exception ex)
            { }


            return bitmap;
        }
        //创建带背景的文字图片
        private WriteableBitmap CreateTextBitmap(FormattedText textFormatted, int fontStype, uint fontColor, uint shadowFontColor)
        {
            WriteableBitmap bitmap = null;
            try
            {
                // Sized to the text width including trailing spaces plus 4, and about 4/3 of the
                // baseline plus 4, with the text at (2,2) to leave room for the outline or shadow.
                // Example: baseline 12 and width 30 give 34 by 20.
                Rect rect = new System.Windows.Rect(2, 2, (int)textFormatted.WidthIncludingTrailingWhitespace + 4, (int)(textFormatted.Baseline + textFormatted.Baseline / 3) + 4);
                bitmap = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96d, 96d, PixelFormats.Pbgra32, null);

                var bits = new byte[(int)rect.Width * 4 * (int)rect.Height];

                //draw
                var visual = new DrawingVisual();
                using (var dc = visual.RenderOpen())
                {
                    double nPicWidth = rect.Width;
                    double nPicHeight = rect.Height;

                    System.Windows.Point origin = rect.TopLeft;
                    // Colours are packed as 0xRRGGBB, and alpha is always 255.
                    var semiTransparentBrushShadow = new SolidColorBrush(Color.FromArgb(255, (byte)(shadowFontColor >> 16 & 0xFF), (byte)(shadowFontColor >> 8 & 0xFF), (byte)(shadowFontColor & 0xFF)));
                    var semiTransparentBrush = new SolidColorBrush(Color.FromArgb(255, (byte)(fontColor >> 16 & 0xFF), (byte)(fontColor >> 8 & 0xFF), (byte)(fontColor & 0xFF)));
                    // Style 1 adds a shadow offset to (4,4). Style 2 draws four copies at (3,2),
                    // (1,2), (2,3) and (2,1) as an outline. Both then switch the brush to
                    // fontColor; any other style keeps the text's original brush.
                    switch (fontStype)
                    {
                        case 1:
                            {
                                System.Windows.Point p = rect.TopLeft;
                                p.Offset(2, 2);
                                textFormatted.SetForegroundBrush(semiTransparentBrushShadow);
                                dc.DrawText(textFormatted, p);
                                textFormatted.SetForegroundBrush(semiTransparentBrush);
                                break;
                            }
                        case 2:
                            {
                                System.Windows.Point p = rect.TopLeft;
                                textFormatted.SetForegroundBrush(semiTransparentBrushShadow);
                                p.Offset(1, 0);
                                dc.DrawText(textFormatted, p);
                                p.Offset(-2, 0);
                                dc.DrawText(textFormatted, p);
                                p.Offset(1, 1);
                                dc.DrawText(textFormatted, p);
                                p.Offset(0, -2);
                                dc.DrawText(textFormatted, p);
                                textFormatted.SetForegroundBrush(semiTransparentBrush);
                                break;
                            }
                    }
                    // Main text pass at (2,2), drawn over any shadow or outline.
                    dc.DrawText(textFormatted, origin);
                }

                RenderTargetBitmap offScreenBitmap = new RenderTargetBitmap(
                    (int)rect.Width, (int)rect.Height, 96d, 96d, PixelFormats.Pbgra32);
                offScreenBitmap.Render(visual);

                // Same stride rule as CreateComboBitmap: 4 bytes per pixel of the rendered width.
                var stride = (offScreenBitmap.PixelWidth * offScreenBitmap.Format.BitsPerPixel + 7) / 8;
                offScreenBitmap.CopyPixels(bits, stride, 0);
                offScreenBitmap.Freeze();
                // write to writeable bitmap
                bitmap.Lock();
                Int32Rect dstRect = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                bitmap.WritePixels(dstRect, bits, stride, 0);
                bitmap.AddDirtyRect(dstRect);
                bitmap.Unlock();
            }
            catch (Exception ex)
            {
            }

            return bitmap;
        }

    }
}
