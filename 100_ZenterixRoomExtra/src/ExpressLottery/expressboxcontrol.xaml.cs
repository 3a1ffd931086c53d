/*
 * Animates a lottery box on a WPF control. A 30 ms DispatcherTimer advances a state machine, and
 * OnRender draws the box frame for the current state with any running item animations on top.
 * Callers hand in single items or groups. While the box is idle a group is unpacked into the item
 * queue at once; otherwise it waits in a group queue, and its box count is added to the view
 * model's iLeftExpressBox until it is dequeued. The box shakes, then opens, then plays one item at
 * a time as a chain of rcAnimationBase segments, built from an icon that carries an "x" count
 * label when more than one unit is won. Item type 99999 drives a separate big-award state on the
 * high tab and is dropped on the normal tab. Loaded sets the view model and creates the timer, and
 * the add methods read the view model, so they need the control to be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Threading;

namespace Zenterix.RoomExtra.ExpressLottery
{
    /// <summary>
    /// ExpressBoxControl.xaml 的交互逻辑
    /// </summary>
    public partial class ExpressBoxControl : UserControl
    {
        /// <summary>
        /// Taken from DataContext in Loaded. Its iTabIndex picks the normal (0) or high (1) image
        /// set and state range, and its iLeftExpressBox counts boxes that are still queued.
        /// </summary>
        private ExpressLotteryViewModel vm = null;

        /// <summary>
        /// Static, so all instances share one load. There is one frame list per state index, filled
        /// by the first Loaded; the normal set covers states 0 to 3 and the high set covers 0 to 4.
        /// </summary>
        private static List<BitmapImage>[] _norImageList = new List<BitmapImage>[4];
        private static List<BitmapImage>[] _higImageList = new List<BitmapImage>[5];
        Typeface _typeface = new Typeface("Microsoft YaHei");

        /// <summary>
        /// Frames per state. Each is 1, so every state shows a single image.
        /// </summary>
        private int[] _norIndexCount = { 1, 1, 1, 1 };
        private int[] _higIndexCount = { 1, 1, 1, 1, 1 };

        int[] _norTimeTick = { 30, 30, 30, 30 };
        int[] _higTimeTick = { 30, 30, 30, 30, 30 };

        /// <summary>
        /// Timer ticks per state cycle. At 1, every tick ends a cycle in dispatcherTimer_Tick, and
        /// getCurImage always picks frame 0.
        /// </summary>
        int[] _norTickAmont = { 1, 1, 1, 1 };
        int[] _higTickAmont = { 1, 1, 1, 1, 1 };
      
        /// <summary>
        /// Resource folder per state index. The fifth entry is only loaded for the high set.
        /// </summary>
        string[] _indexFolderName = { "normal", "open", "opening", "showGift","bigAward" };
        private DispatcherTimer _dispatcherTimer = null;

        /// <summary>
        /// Counts ticks within the current state cycle. It is zeroed whenever a cycle ends or the
        /// state changes.
        /// </summary>
        public int _indexFrame = 0;
        /// <summary>
        /// State machine value: 0 idle, 1 shaking, 2 shown for one cycle before 3, 3 playing queued
        /// item animations, 4 big award (high tab only).
        /// </summary>
        public int _curState = 0;
        public int _curShakeCount = 0;
        /// <summary>
        /// Shake cycles counted in state 1, which moves on once _curShakeCount exceeds this value.
        /// A value of 3 keeps the box shaking for 4 ticks.
        /// </summary>
        public int _curShakeAmout = 3;
        /// <summary>
        /// Timer interval in milliseconds. It is also passed as the second argument of every
        /// setTimeInfo call.
        /// </summary>
        public const int _refreshTick = 30;
        public int _curShowGiftIndex = 0;
        /// <summary>
        /// Items waiting to be played in state 3, front first. An entry of type 99999 switches to
        /// state 4 when it reaches the front.
        /// </summary>
        List<GiftInfoItem> _waitGiftItem = new List<GiftInfoItem>();
        /// <summary>
        /// Groups that arrived while the box was busy, each with its own shake count and box count.
        /// They are unpacked into _waitGiftItem one group at a time.
        /// </summary>
        List<ExpressBoxWaitItem> _waitGiftGroupItem = new List<ExpressBoxWaitItem>();
        /// <summary>
        /// Segments of the current item's animation. State 3 drops finished ones each tick and
        /// moves to the next item when the list is empty.
        /// </summary>
        public List<rcAnimationBase> _animationList = new List<rcAnimationBase>();

        private double _pixelPerDip;
        public int _curComboFrame = 0;
        /// <summary>
        /// Next id handed out in addShowAnimation. It is reset to 0 whenever the segment list
        /// empties or the control resets.
        /// </summary>
        public long _animationId = 0;

        public ExpressBoxControl()
        {
            this.InitializeComponent();
            // Read once at construction and passed to FormattedText when count labels are drawn.
            _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            this.Loaded += ExpressBoxControl_Loaded;
            this.Unloaded += ExpressBoxControl_UnLoaded;
        }
        ~ExpressBoxControl()
        {

        }

        /// <summary>
        /// Stops and detaches the timer and clears all queues, so a later Loaded starts a fresh
        /// timer from idle. The view model's back-reference is cleared either way.
        /// </summary>
        private void ExpressBoxControl_UnLoaded(object sender, RoutedEventArgs e)
        {
            if (_dispatcherTimer!= null)
            {
                _dispatcherTimer.Stop();
                _dispatcherTimer.Tick -= dispatcherTimer_Tick;
                _dispatcherTimer = null;

                ReSetting();
            }

            vm._expressBoxCtrl = null;
        }

        /// <summary>
        /// Resolves the view model, loads the shared frame images once per process, registers this
        /// control with the view model and starts the timer. Any exception is swallowed, which may
        /// leave the control without a timer or view model.
        /// </summary>
        private void ExpressBoxControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                vm = this.DataContext as ExpressLotteryViewModel;
                RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);

                // Checking slot 0 is enough because all four lists are filled in one pass.
                if (_norImageList[0] == null)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        _norImageList[i] = new List<BitmapImage>();

                        for (int j = 0; j < _norIndexCount[i]; j++)
                        {
                            // The {0} in this interpolated string is the literal 0, giving the "0"
                            // folder for the normal set; the high set below uses "1". Each path
                            // ends in the set folder, then the state folder, then the frame number
                            // with .png.
                            string path = $"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/animation/{0}/{_indexFolderName[i]}/{j}.png";
                            _norImageList[i].Add(new BitmapImage(new Uri(path)));
                        }
                    }
                }

                if (_higImageList[0] == null)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        _higImageList[i] = new List<BitmapImage>();

                        for (int j = 0; j < _higIndexCount[i]; j++)
                        {
                            string path = $"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/animation/{1}/{_indexFolderName[i]}/{j}.png";
                            _higImageList[i].Add(new BitmapImage(new Uri(path)));
                        }
                    }
                }

                vm._expressBoxCtrl = this;

                // Guarded so that a repeated Loaded does not add a second timer.
                if (_dispatcherTimer == null)
                {
                    _dispatcherTimer = new DispatcherTimer();
                    _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, _refreshTick);
                    _dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    _dispatcherTimer.Start();
                }
            }
            catch (Exception err)
            {

            }
        }
        /// <summary>
        /// Wraps one item in a one-element group, so it takes the same idle-or-queue path as
        /// AddGroupGiftAnimation.
        /// </summary>
        public void AddSignGiftAnimation(int itemType, int itemCount, int iShakeAmout = 0, int curBoxCount = 0)
        {
            List<GiftInfoItem> giftList = new List<GiftInfoItem>();

            GiftInfoItem tempItem = new GiftInfoItem();
            tempItem.iItemType = itemType;
            tempItem.iItemCount = itemCount;
            giftList.Add(tempItem);

            AddGroupGiftAnimation(giftList, iShakeAmout, curBoxCount);
        }
        /// <summary>
        /// Null or empty groups are ignored. When idle, the shake count is set and each item goes
        /// through AddGiftAnimation, which starts state 1 or 4. When busy, the whole group is
        /// queued and curBoxCount is added to iLeftExpressBox; the tick handler subtracts it again
        /// when it dequeues the group.
        /// </summary>
        public void AddGroupGiftAnimation(List<GiftInfoItem> giftGroup,int iShakeAmout = 0,int curBoxCount = 0)
        {
            if (giftGroup == null|| giftGroup.Count == 0)
            {
                return;
            }

            if (_curState == 0)
            {
                _curShakeCount = 0;
                _curShakeAmout = iShakeAmout;

                for (int i = 0; i < giftGroup.Count; i++)
                {
                    AddGiftAnimation(giftGroup.ElementAt(i).iItemType, giftGroup.ElementAt(i).iItemCount);
                }
            }
            else
            {
                ExpressBoxWaitItem eBoxItem = new ExpressBoxWaitItem();
                eBoxItem.giftList = giftGroup;
                eBoxItem.iShakeAmout = iShakeAmout;
                eBoxItem.iLeftBoxOpen = curBoxCount;
                vm.iLeftExpressBox += curBoxCount;

                _waitGiftGroupItem.Add(eBoxItem);
            }
        }

        /// <summary>
        /// Routes one item. Type 99999 is dropped on tab 0; on tab 1 it starts state 4 when idle
        /// and is queued otherwise. Any other type is queued and, if the box is idle, starts
        /// shaking (state 1) so the item is shown after the box opens.
        /// </summary>
        private void AddGiftAnimation(int itemType,int itemCount)
        {
            if (itemType == 99999 && vm.iTabIndex == 0)//原始面板屏蔽能量值
            {
                return ;
            }

            if (itemType == 99999 && vm.iTabIndex == 1)//高端面板要开启动画
            {
                if (_curState == 0)
                {
                    _curState = 4;
                    _indexFrame = 0;
                }
                else
                {
                    GiftInfoItem giftItem = new GiftInfoItem();
                    giftItem.iItemType = itemType;
                    giftItem.iItemCount = itemCount;
                    _waitGiftItem.Add(giftItem);
                }

                return;
            }
            GiftInfoItem item = new GiftInfoItem();
            item.iItemType = itemType;
            item.iItemCount = itemCount;
            _waitGiftItem.Add(item);


            // Only an idle box is restarted. While busy, the item simply waits and state 3 reaches
            // it later.
            if (_curState == 0)
            {
                _curState = 1;
                _indexFrame = 0;
            }
        }

        /// <summary>
        /// Returns to idle and drops every queued item, group and running segment. It also zeroes
        /// iLeftExpressBox, since no queued group will now be dequeued to subtract its boxes.
        /// </summary>
        public void ReSetting()
        {
            _curState = 0;
            _indexFrame = 0;

            _animationList.Clear();
            _waitGiftItem.Clear();
            _waitGiftGroupItem.Clear();

            vm.iLeftExpressBox = 0;

            _animationId = 0;
            InvalidateVisual();
        }

        /// <summary>
        /// Runs every 30 ms on the UI thread. It clamps the state into the tab's range, advances
        /// the cycle counter, applies the end-of-cycle transition, steps item animations in state
        /// 3, then requests a redraw.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Tab 0 allows states 0 to 3 and tab 1 allows 0 to 4. A state 4 left over after
            // switching to tab 0 therefore falls back to idle instead of indexing past the
            // four-entry normal arrays.
            if (_curState < 0 || _curState > (vm.iTabIndex == 1?4:3))
            {
                _curState = 0;
            }
              
            _indexFrame ++;

            // With tick amounts of 1 this is true on every tick, so each tick ends a cycle.
            // Example: with _curShakeAmout 3, the shake count goes 1, 2, 3, 4 in state 1, then
            // state 2 lasts one tick, then state 3 begins.
            if (_indexFrame == (vm.iTabIndex == 1?_higTickAmont[_curState]:_norTickAmont[_curState]))
            {
                if (_curState == 1)
                {
                    _curShakeCount ++;

                    if (_curShakeCount > _curShakeAmout)
                    {
                        _curShakeCount = 0;
                        _curState ++;
                    }
                }
                else if (_curState == 2)//开启状态
                {
                    _curState ++;
                }
                else if (_curState == 4)//高级的展示状态
                {
                    // At the end of the big-award state, queued items are shown first, then the
                    // next queued group is looked at. If it leads with another 99999 item, that
                    // item is replayed and the rest of the group waits behind it. Otherwise the
                    // whole group is loaded for shaking.
                    _curState = 0;

                    // Items already unpacked take priority over queued groups.
                    if (_waitGiftItem.Count > 0)
                    {
                        _curState = 3;
                    }
                    else if (_waitGiftGroupItem.Count > 0 && _waitGiftGroupItem.ElementAt(0).giftList.Count > 0)
                    {
                        if (_waitGiftGroupItem.ElementAt(0).giftList.ElementAt(0).iItemType == 99999)
                        {
                            _curState = 0;

                            List<GiftInfoItem> temGiftList = _waitGiftGroupItem.ElementAt(0).giftList;
                            for (int i = 0; i < temGiftList.Count; i++)
                            {
                                AddGiftAnimation(temGiftList.ElementAt(i).iItemType, temGiftList.ElementAt(i).iItemCount);
                            }

                            vm.iLeftExpressBox -= _waitGiftGroupItem.ElementAt(0).iLeftBoxOpen;
                            _waitGiftGroupItem.RemoveAt(0);
                        }
                        else
                        {
                            // The state is set to 1 before unpacking, so AddGiftAnimation, which
                            // only restarts an idle box, just queues the items.
                            _curState = 1;
                            _indexFrame = 0;
                            _curShakeCount = 0;
                            _curShakeAmout = _waitGiftGroupItem.ElementAt(0).iShakeAmout;

                            List<GiftInfoItem> temGiftList = _waitGiftGroupItem.ElementAt(0).giftList;

                            for (int i = 0; i < temGiftList.Count; i++)
                            {
                                AddGiftAnimation(temGiftList.ElementAt(i).iItemType, temGiftList.ElementAt(i).iItemCount);
                            }

                            vm.iLeftExpressBox -= _waitGiftGroupItem.ElementAt(0).iLeftBoxOpen;
                            _waitGiftGroupItem.RemoveAt(0);
                        }
                    }
                }

                // Starts the next cycle whether or not the state changed.
                _indexFrame = 0;
            }

            // State 3 is checked after the transition above, so the tick that enters it from state
            // 2 already steps animations.
            if (_curState == 3)
            {
                List<rcAnimationBase> curFinish = new List<rcAnimationBase>();

                // Steps every segment once. Despite its name, curFinish collects the segments that
                // are still unfinished, and it becomes the new list.
                for (int i = 0; i < _animationList.Count; i++)
                {
                    _animationList.ElementAt(i).nextTick();

                    if (!_animationList.ElementAt(i).isFinish())
                    {
                        curFinish.Add(_animationList.ElementAt(i));
                    }
                }

                _animationList = curFinish;

                // The next item starts only when every segment of the previous one has finished.
                if (_animationList.Count == 0)
                {
                    _animationId = 0;

                    if (_waitGiftItem.Count > 0)
                    {
                        // A big-award item at the front switches to state 4 and is removed below
                        // like any other item. State 4 later returns to 3 while items remain.
                        if (_waitGiftItem.ElementAt(0).iItemType == 99999)
                        {
                            _curState = 4;
                            _indexFrame = 0;
                        }
                        else
                        {
                            // tempTick is the third setTimeInfo argument for each segment. It
                            // grows by each segment's tickAmout minus one, so the offsets of one
                            // item's segments follow each other, although all of them are added in
                            // this single batch.
                            int tempTick = 0;

                            int prodId = _waitGiftItem.ElementAt(0).iItemType;
                            int prodCount = _waitGiftItem.ElementAt(0).iItemCount;

                            // Built once and shared by all segments of this item.
                            BitmapSource prodOneShowImg = CreateBitmapCacheByProdCount(prodId, prodCount);

                            //出现
                            rcAnimationBase beg1 = new rcAnimationBase();
                            beg1.setImageNormal(prodOneShowImg);
                            beg1.setTimeInfo(500, _refreshTick, tempTick);
                            // Only the plain single-unit icon is forced to 40 by 40. The wider
                            // count bitmap is given no size here.
                            if (prodCount <= 1)
                            {
                                beg1.setSizeChange(new Size(40, 40), new Size(40, 40));
                            }
                            // Fades in while rising at x 215 from y 330 to 285, over 500 ms.
                            beg1.setPointChange(new Point(215, 330), new Point(215, 285));
                            beg1.setAlphaChange(0, 255);
                            addShowAnimation(beg1);
                            tempTick += beg1.tickAmout - 1;

                            //下落
                            rcAnimationBase beg2 = new rcAnimationBase();
                            beg2.setImageNormal(prodOneShowImg);

                            beg2.setTimeInfo(170, _refreshTick, tempTick);
                            if (prodCount <= 1)
                            {
                                beg2.setSizeChange(new Size(40, 40), new Size(40, 40));
                            }
                            // Three 170 ms bounces follow: down to 300, up to 285, then down to
                            // 295.
                            beg2.setPointChange(new Point(215, 285), new Point(215, 300));
                            beg2.setTimeType(1);

                            addShowAnimation(beg2);
                            tempTick += beg2.tickAmout - 1;

                            //上浮
                            rcAnimationBase beg3 = new rcAnimationBase();
                            beg3.setImageNormal(prodOneShowImg);

                            beg3.setTimeInfo(170, _refreshTick, tempTick);
                            if (prodCount <= 1)
                            {
                                beg3.setSizeChange(new Size(40, 40), new Size(40, 40));
                            }
                            beg3.setPointChange(new Point(215, 300), new Point(215, 285));
                            beg3.setTimeType(1);
                            addShowAnimation(beg3);
                            tempTick += beg3.tickAmout - 1;

                            //下沉
                            rcAnimationBase beg4 = new rcAnimationBase();
                            beg4.setImageNormal(prodOneShowImg);

                            beg4.setTimeInfo(170, _refreshTick, tempTick);
                            if (prodCount <= 1)
                            {
                                beg4.setSizeChange(new Size(40, 40), new Size(40, 40));
                            }
                            beg4.setPointChange(new Point(215, 285), new Point(215, 295));
                            beg4.setTimeType(1);
                            addShowAnimation(beg4);
                            tempTick += beg4.tickAmout - 1;

                            // Type 88888 ends with three more up-and-down pairs, each step
                            // lowering alpha by 42. Opacity goes 255, 213, 171, 129, 87, 45, 3, so
                            // the item fades out in place instead of flying off.
                            if (_waitGiftItem.ElementAt(0).iItemType == 88888)//如果是沙漏，增加渐变动画
                            {
                                int curOpacity = 255;
                                for (int i = 0; i < 3; i++)
                                {
                                    rcAnimationBase beg41 = new rcAnimationBase();
                                    beg41.setImageNormal(prodOneShowImg);

                                    beg41.setTimeInfo(170, _refreshTick, tempTick);
                                    if (prodCount <= 1)
                                    {
                                        beg41.setSizeChange(new Size(40, 40), new Size(40, 40));
                                    }
                                    beg41.setPointChange(new Point(215, 300), new Point(215, 285));
                                    beg41.setTimeType(1);
                                    beg41.setAlphaChange(curOpacity, curOpacity - 42);
                                    addShowAnimation(beg41);
                                    tempTick += beg41.tickAmout - 1;

                                    curOpacity -= 42;

                                    rcAnimationBase beg42 = new rcAnimationBase();
                                    beg42.setImageNormal(prodOneShowImg);

                                    beg42.setTimeInfo(170, _refreshTick, tempTick);
                                    if (prodCount <= 1)
                                    {
                                        beg42.setSizeChange(new Size(40, 40), new Size(40, 40));
                                    }
                                    beg42.setPointChange(new Point(215, 285), new Point(215, 295));
                                    beg42.setTimeType(1);
                                    beg42.setAlphaChange(curOpacity, curOpacity - 42);
                                    addShowAnimation(beg42);
                                    tempTick += beg42.tickAmout - 1;

                                    curOpacity -= 42;
                                }
                            }
                            else
                            {
                                //收缩飞入
                                rcAnimationBase beg5 = new rcAnimationBase();
                                beg5.setImageNormal(prodOneShowImg);

                                beg5.setTimeInfo(1000, _refreshTick, tempTick);
                                if (prodCount <= 1)
                                {
                                    beg5.setSizeChange(new Size(40, 40), new Size(40, 40));
                                }
                                // Other items fly over 1000 ms from (215, 305) to (365, 158),
                                // along a curve through the two control points set next, starting
                                // fully opaque.
                                beg5.setPointChange(new Point(215, 305), new Point(365, 158));
                                beg5.setBezierPoint(new Point(224, 159), new Point(372, 211));
                                beg5.setTimeType(7);
                                beg5.setAlphaChange(255, _refreshTick);
                                addShowAnimation(beg5);
                                tempTick += beg5.tickAmout - 1;
                            }
                        }

                        // Removed only after its segments are built, because
                        // CreateBitmapCacheByProdCount reads the front entry.
                        _waitGiftItem.RemoveAt(0);
                    }
                    else if (_waitGiftGroupItem.Count > 0)
                    {
                        // When the item queue is empty, the next waiting group is unpacked and the
                        // box shakes again with that group's count. Setting state 1 first keeps
                        // AddGiftAnimation from restarting anything.
                        _curState = 1;
                        _indexFrame = 0;
                        _curShakeCount = 0;
                        _curShakeAmout = _waitGiftGroupItem.ElementAt(0).iShakeAmout;

                        List<GiftInfoItem> temGiftList = _waitGiftGroupItem.ElementAt(0).giftList;
                        for (int i = 0; i < temGiftList.Count; i++)
                        {
                            AddGiftAnimation(temGiftList.ElementAt(i).iItemType, temGiftList.ElementAt(i).iItemCount);
                        }

                        // The group's boxes leave the pending count as soon as the group is
                        // unpacked.
                        vm.iLeftExpressBox -= _waitGiftGroupItem.ElementAt(0).iLeftBoxOpen;
                        _waitGiftGroupItem.RemoveAt(0);
                    }
                    else
                    {
                        _curState = 0;
                        _indexFrame = 0;
                    }
                }
            }

            // Redraws on every tick, even when idle.
            InvalidateVisual();
        }

        /// <summary>
        /// Picks the frame for the current state from the tab's set. Example: a tick amount of 10
        /// with 5 frames and _indexFrame 7 gives 7 * 5 / 10 = 3; with the current values of 1 the
        /// result is always 0. Returns null before Loaded or when the list is empty, which OnRender
        /// treats as nothing to draw.
        /// </summary>
        BitmapImage getCurImage()
        {
            if(vm == null)
            {
                return null;
            }

            if (vm.iTabIndex == 0)
            {
                if (_norImageList[_curState] != null)
                {
                    if (_norImageList[_curState].Count > 0)
                    {
                        int curIndex = (_indexFrame % _norTickAmont[_curState]) * _norIndexCount[_curState] / _norTickAmont[_curState];

                        return _norImageList[_curState].ElementAt(curIndex);
                    }
                }
            }
            else
            {
                if (_higImageList[_curState] != null)
                {
                    if (_higImageList[_curState].Count > 0)
                    {
                        int curIndex = (_indexFrame % _higTickAmont[_curState]) * _higIndexCount[_curState] / _higTickAmont[_curState];

                        return _higImageList[_curState].ElementAt(curIndex);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Draws the box frame at (119, 275), or at (120, 268) in state 4, then every running
        /// segment on top. Segments are drawn only when a box frame exists, and any exception skips
        /// the rest of the frame.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);

                BitmapImage curImage = getCurImage();

                if (curImage != null)
                {
                    Rect curRect = new Rect(119, 275, curImage.Width, curImage.Height);

                    if (_curState == 4)
                    {
                        Rect tempRect = new Rect(120, 268, curImage.Width, curImage.Height);
                        dc.DrawImage((ImageSource)curImage, tempRect);
                    }
                    else
                    {
                        dc.DrawImage((ImageSource)curImage, curRect);
                    }

                    for (int i = 0; i < _animationList.Count; i++)
                    {
                        if (_animationList.ElementAt(i).isRunning())
                        {
                            DrawAnimationBase(dc, _animationList.ElementAt(i));
                        }
                    }
                }
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// Applies the segment's optional clip and its current opacity, then draws its
        /// _imageRotate, ImageFuzzy or _imgNormal image, checked in that order, at the segment's
        /// current rectangle.
        /// </summary>
        protected void DrawAnimationBase( DrawingContext dc, rcAnimationBase animationBase)
        {
            try
            {
                if (animationBase.IsUseClip())
                {
                    var clip = new RectangleGeometry(animationBase.getClipRect());
                    dc.PushClip(clip);
                }
                dc.PushOpacity(animationBase.getCurOpacity());
                if (animationBase._isRotate)
                {
                    dc.DrawImage((ImageSource)animationBase._imageRotate, animationBase.getCurRect());
                }
                else
                {
                    if (animationBase.isFuzzy)
                    {
                        dc.DrawImage((ImageSource)animationBase.ImageFuzzy, animationBase.getCurRect());
                    }
                    else
                    {
                        dc.DrawImage((ImageSource)animationBase._imgNormal, animationBase.getCurRect());
                    }
                }
                dc.Pop();
            }
            catch (Exception e)
            {

            }
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Subtracts the control's screen origin from a screen point. Origin (100, 50) and point
        /// (300, 200) give (200, 150).
        /// </summary>
        private Point globalToClientPoint(Point offPoint,Point globalPoint)
        {
            Point temp = new Point();
            temp.X = globalPoint.X - offPoint.X;
            temp.Y = globalPoint.Y - offPoint.Y;
            return temp;
        }

        /// <summary>
        /// Adds a segment for the tick handler to step and OnRender to draw. Nothing is added while
        /// the control is not Visible, so in state 3 that item's segments are skipped and the next
        /// item follows on the next tick.
        /// </summary>
        private void addShowAnimation(rcAnimationBase baseData, bool isScreenPoint = false, uint delayTickCount = 0)
        {
            //当前面板是隐藏状态或者非活动状态
            if (this.Visibility != Visibility.Visible)
            {
                return;
            }

            rcAnimationBase animation = new rcAnimationBase(ref baseData);
            animation._curTick = 0;

            if (isScreenPoint)
            {
                // With isScreenPoint, the start, end and both curve points are converted from
                // screen to control coordinates. PointToScreen needs the control to be connected
                // to a presentation source.
                Point basePoint = this.PointToScreen(new Point(0, 0));
                animation.begPoint = globalToClientPoint(basePoint, animation.begPoint);
                animation.endPoint = globalToClientPoint(basePoint, animation.endPoint);
                animation._bezierPoint1 = globalToClientPoint(basePoint, animation._bezierPoint1);
                animation._bezierPoint2 = globalToClientPoint(basePoint, animation._bezierPoint2);
            }

            // Post-increment, so the first segment after a reset gets id 0.
            long animationId = _animationId ++;
            animation.Id = animationId;
            _animationList.Add(animation);

            // Restarts the timer if it has been stopped, so the new segment will be stepped.
            if (!_dispatcherTimer.IsEnabled)
            {
                _dispatcherTimer.Start();
            }
        }

        /// <summary>
        /// For one unit or fewer, returns the plain prop image of the front queued item, which the
        /// caller has just read as prodId. For more, composes the icon with an "x" count label in
        /// bold (weight 800) at size 14.
        /// </summary>
        private BitmapSource CreateBitmapCacheByProdCount(int prodId, int prodCount)
        {
            BitmapImage prodOneShowImg = vm.GetPropImage(prodId);

            if (prodCount <= 1)
            {
                return vm.GetPropImage(_waitGiftItem.ElementAt(0).iItemType);
            }
            // This black brush is replaced by SetForegroundBrush in CreateCacheBitmap's outline
            // pass.
            SolidColorBrush shadowFontBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            FormattedText countText = new FormattedText("x" + prodCount, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 14, shadowFontBrush, _pixelPerDip);
            countText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));

            // Style 2 selects the outlined label. The two uint colours are unpacked as ARGB in
            // CreateCacheBitmap.
            return CreateCacheBitmap(countText, 2, (uint)0xF0F01C9E, (uint)0xF0FFFFFF, prodOneShowImg);
        }

        /// <summary>
        /// Renders the gift image at 40 by 40, with the text to its right, into a
        /// RenderTargetBitmap, then copies the pixels into the WriteableBitmap it returns.
        /// Exceptions are swallowed, so the result can be null or left unwritten.
        /// </summary>
        private WriteableBitmap CreateCacheBitmap(FormattedText textFormatted, int fontStype, uint fontColor, uint shadowFontColor, BitmapImage giftImage)
        {
            WriteableBitmap destBitmap = null;

            try
            {
                // Estimates the text height from its baseline. A baseline of 15 gives 15 + 5 + 4 =
                // 24, so the text starts at y (40 - 24) / 2 = 8, centred against the 40-pixel
                // icon.
                int bitmapHeight = (int)(textFormatted.Baseline + (textFormatted.Baseline / 3) + 4.0f);

                // Width is the 40-pixel icon plus the text width plus 10 spare pixels. Text 20
                // wide gives a 70 by 45 bitmap.
                Rect rcBounds = new Rect(0, 0, 40 + ((int)textFormatted.WidthIncludingTrailingWhitespace) + 10, 45);

                destBitmap = new WriteableBitmap((int)rcBounds.Width, (int)rcBounds.Height, 96, 96, PixelFormats.Pbgra32, null);
                byte[] targetbuffer = new byte[(int)rcBounds.Width * (int)rcBounds.Height * 4];

                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext drawingContext = drawingVisual.RenderOpen();
                Rect rcDraw = new Rect(0, 0, 40, 40);
                drawingContext.DrawImage(giftImage, rcDraw);
                Point originPoint = new Point(40, (40 - bitmapHeight) / 2);
                // Each uint is unpacked as alpha, red, green and blue, from the highest byte down.
                SolidColorBrush shadowFontBrush = new SolidColorBrush(Color.FromArgb((byte)((shadowFontColor >> 24) & 0xFF), (byte)((shadowFontColor >> 16) & 0xFF), (byte)((shadowFontColor >> 8) & 0xFF), (byte)((shadowFontColor) & 0xFF)));
                SolidColorBrush fontBrush = new SolidColorBrush(Color.FromArgb((byte)((fontColor >> 24) & 0xFF), (byte)((fontColor >> 16) & 0xFF), (byte)((fontColor >> 8) & 0xFF), (byte)((fontColor) & 0xFF)));

                switch (fontStype)
                {
                    // Style 1 draws one shadow copy offset by (2, 2) before the main text.
                    case 1:
                        {
                            Point shadowPoint = originPoint;
                            shadowPoint.Offset(2, 2);
                            textFormatted.SetForegroundBrush(shadowFontBrush);
                            drawingContext.DrawText(textFormatted, shadowPoint);

                            textFormatted.SetForegroundBrush(fontBrush);
                        }
                        break;
                    // Style 2 draws the shadow at (+1, 0), (-1, 0), (0, +1) and (0, -1) around the
                    // origin, because each Offset is relative to the previous one. This gives a
                    // one-pixel outline.
                    case 2:
                        {
                            Point shadowPoint = originPoint;
                            textFormatted.SetForegroundBrush(shadowFontBrush);
                            shadowPoint.Offset(1, 0);
                            drawingContext.DrawText(textFormatted, shadowPoint);
                            shadowPoint.Offset(-2, 0);
                            drawingContext.DrawText(textFormatted, shadowPoint );
                            shadowPoint.Offset(1, 1);
                            drawingContext.DrawText(textFormatted, shadowPoint );
                            shadowPoint.Offset(0, -2);
                            drawingContext.DrawText(textFormatted, shadowPoint );
                            textFormatted.SetForegroundBrush(fontBrush);
                        }
                        break;
                    // Any other style draws only the main text, in whatever brush the
                    // FormattedText already has.
                    default:
                        break;
                }

                drawingContext.DrawText(textFormatted, originPoint);
                drawingContext.Close();
                drawingContext = null;

                RenderTargetBitmap bitmapRender = new RenderTargetBitmap((int)rcBounds.Width, (int)rcBounds.Height, 96, 96, PixelFormats.Pbgra32);
                bitmapRender.Render(drawingVisual);
                // Pbgra32 has 32 bits per pixel, so the stride is 4 bytes per pixel. 70 pixels
                // give 280 bytes, which matches the buffer size of width times height times 4.
                int stride = (bitmapRender.PixelWidth * bitmapRender.Format.BitsPerPixel + 7) / 8;
                bitmapRender.CopyPixels(targetbuffer, stride, 0);

                bitmapRender.Freeze();

                destBitmap.Lock();
                Int32Rect rcDirty = new Int32Rect(0, 0, (int)rcBounds.Width, (int)rcBounds.Height);
                destBitmap.WritePixels(rcDirty, targetbuffer, stride, 0);
                destBitmap.AddDirtyRect(rcDirty);
                destBitmap.Unlock();

            }
            catch (Exception e)
            {

            }

            return destBitmap;
        }
    }        
}
