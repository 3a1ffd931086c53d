/*
 * Drives a treasure-map widget: a shared singleton view model supplies the state, and message-bus
 * notices trigger the UI changes. The constructor builds four frame-by-frame image animations and
 * a rise animation, and starts listening for reserved-height notices. Loaded then registers
 * handlers for map-state, full-screen and award notices, which marshal onto the UI thread. A
 * map-state notice either plays the rise animation or plays the opening animation that matches the
 * map type, and the end of that animation moves the map to the received state. Layout offsets are
 * recalculated from the window height whenever the window resizes or a notice arrives, and a
 * polling timer closes the hover popup once the pointer has left the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Zenterix.WatchFrame.TreasureMap.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Utility.DebugInfo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.WatchFrame.TreasureMap.LocalProtocol;

namespace Zenterix.WatchFrame.TreasureMap
{
    /// <summary>
    /// TreasureMapControl.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureMapControl : UserControl
    {
        /// <summary>
        /// Holds the last bFullScreen value from a WinFullScreenNotice; it is false until the first
        /// notice arrives.
        /// </summary>
        bool fullScreen = false;
        /// <summary>
        /// Runs every 200 ms after the pointer leaves the grid, and stops itself once it has closed
        /// the hover popup.
        /// </summary>
        System.Windows.Threading.DispatcherTimer checkHideTimer;
        /// <summary>
        /// This is the process-wide singleton from TreasureMapViewModel.Instance(), so the state it
        /// holds is shared with anything else that uses that instance.
        /// </summary>
        private TreasureMapViewModel vm;
        /// <summary>
        /// Holds the Environment.TickCount of the last accepted receive click and is used for the
        /// 300 ms debounce; it starts at 0, so the first click always passes.
        /// </summary>
        private int curtickCount = 0;

        /// <summary>
        /// A one-shot 5-second timer that clears vm.showAwardTip; it is created lazily in the
        /// Loaded handler.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer hideAwardTipTimer;

        /// <summary>
        /// The height, in pixels, that the activity panel reserves at the bottom; it is subtracted
        /// in updateSize and stays 0 until the first notice arrives.
        /// </summary>
        private int _iActivityPanelReserveHeight;
        public TreasureMapControl()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // DataContext must be set before any bindings are evaluated, and the animations must
            // be built before any map-state notice can ask for them to play.
            vm = TreasureMapViewModel.Instance();
            this.DataContext = vm;
            InitialzeAnimation();

            this.Loaded += new RoutedEventHandler(TreasureMapControl_Loaded);
            this.Unloaded += new RoutedEventHandler(TreasureMapControl_Unloaded);

            checkHideTimer = new System.Windows.Threading.DispatcherTimer();
            checkHideTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            checkHideTimer.Tick   += new EventHandler(CheckHideTimer_Tick);

            // Registered once per construction; the notice can arrive on a non-UI thread, so the
            // height is stored first and the layout update is marshalled onto the UI thread.
            CommImpl.Impl.Register(typeof(ActivityPanelBottomAreaReserve), (obj) =>
            {
                try
                {
                    ActivityPanelBottomAreaReserve nf = obj as ActivityPanelBottomAreaReserve;
                    if (nf != null)
                    {
                        _iActivityPanelReserveHeight = nf.iHeightReserve;

                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            updateSize();
                        });
                    }
                }
                catch (Exception)
                {
                }
            });

        }

        private void CheckHideTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The position is measured relative to treasureMapGrid, so the pointer is inside
                // only while 0 ≤ X ≤ ActualWidth and 0 ≤ Y ≤ ActualHeight; otherwise the popup
                // closes and polling stops.
                Point pt = Mouse.GetPosition(treasureMapGrid);
                if (pt.X < 0 || pt.Y < 0 || pt.X > treasureMapGrid.ActualWidth || pt.Y > treasureMapGrid.ActualHeight)
                {
                    checkHideTimer.Stop();
                    treasureMapHoverWnd.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Clears the view model's map state when the control leaves the visual tree; the null
        /// check guards against a view model that was never obtained.
        /// </summary>
        void TreasureMapControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.ResetTreasureMap();
                }
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
        }

        void TreasureMapControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The bus handlers are registered here rather than in the constructor, so each
                // Loaded event runs the registration again.
                InitAction();

                // The null guard makes the award-tip timer and its Tick subscription a single
                // instance, even when Loaded fires more than once.
                if (this.hideAwardTipTimer == null)
                {
                    this.hideAwardTipTimer = new System.Windows.Threading.DispatcherTimer();
                    this.hideAwardTipTimer.Interval = new TimeSpan(0, 0, 5);
                    this.hideAwardTipTimer.Tick += new EventHandler(HideAwardTipTimer_Tick);
                }

                // GetWindow returns null if the control is not hosted in a window; the SizeChanged
                // subscription then throws into the catch, while the handlers and timer above stay
                // set up.
                Window myWindow = System.Windows.Window.GetWindow(this);
                myWindow.SizeChanged += new SizeChangedEventHandler(Parent_SizeChanged);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the window is backed by an HwndSource, meaning it has a real
        /// Win32 handle; any exception makes it return false.
        /// </summary>
        bool isSafeWnd(Window wnd)
        {
            try
            {
                return PresentationSource.FromVisual(wnd) is System.Windows.Interop.HwndSource;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Derives the vertical offsets from the window height. For example, ActualHeight 900 with
        /// a 40 px reserve gives 900 − 460 − 40 = 400, or 375 when bAnchor is set, so TopOffset =
        /// 375 and TipOffSet = 395.
        /// </summary>
        private void updateSize()
        {
            try
            {
                Window myWindow = System.Windows.Window.GetWindow(this);
                if (myWindow != null)
                {
                    // The window height is truncated to int before subtracting, and a small window
                    // can make the result negative; no clamping is applied.
                    int height = (int)myWindow.ActualHeight - 460 - _iActivityPanelReserveHeight;
                    if (Zenterix.MessageBus.NetImpl.Impl.tafRegister.bAnchor)
                    {
                        height -= 25;
                    }
                    vm.TopOffset = height;
                    // The tip always sits 20 px further down than TopOffset.
                    vm.TipOffSet = height + 20;
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Hooked to the host window, so every resize recalculates the offsets.
        /// </summary>
        void Parent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                updateSize();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 提示
        /// </summary>
        void HideAwardTipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                //隐藏提示 
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    vm.showAwardTip = false;
                });
                // Stopping the timer makes it fire only once per Start, so the tip hides 5 s after
                // the last Start.
                hideAwardTipTimer.Stop();
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }

        }

        void InitAction()
        {
            try
            {                
                //状态数据通知    
                CommImpl.Impl.Register(typeof(TreasureMapInfo), (obj) =>
                {
                    if (obj is TreasureMapInfo)
                    {
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                // The state is captured before the switch because
                                // startBeginAnimotion changes vm.treasureMapState to Wait. The
                                // background check below still sees Start and shows the static
                                // image.
                                TreasureMapViewModel.TreasureMapState mapState = vm.treasureMapState;
                                switch (mapState)
                                {
                                    case TreasureMapViewModel.TreasureMapState.Start:
                                        {
                                            startBeginAnimotion();  //播放开始
                                        }
                                        break;
                                    case TreasureMapViewModel.TreasureMapState.Open:
                                        {
                                            startOpenTreasureMap();  //宝盒开启
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                // 背景藏宝图更新
                                if (mapState == TreasureMapViewModel.TreasureMapState.Start || mapState == TreasureMapViewModel.TreasureMapState.Wait)
                                {
                                    treasureMapBoxBkImage.Visibility = Visibility.Visible;
                                }
                                // The button icons and offsets are refreshed after every map-state
                                // notice, whatever the state.
                                updateBtn();
                                updateSize();
                            }
                            catch (Exception ex)
                            {
                                DebugView.WriteLine(ex.Message);
                            }
                        });
                    }
                });
                CommImpl.Impl.Register(typeof(WinFullScreenNotice), (obj) =>
                {
                    try
                    {
                        WinFullScreenNotice nf = obj as WinFullScreenNotice;                        
                        if (nf != null)
                        {
                            // Only the flag is stored; the lambda dispatched to the UI thread does
                            // nothing.
                            fullScreen = nf.bFullScreen;
                            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                            });
                        }
                    }
                    catch (Exception ex)
                    {

                        DebugView.WriteLine(ex.Message);
                    }
                });
                //获奖通知
                CommImpl.Impl.Register(typeof(AwardNotice), (obj) =>
                {
                    if (obj is AwardNotice)
                    {
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                // The tip timer starts unless the reward is both big and awarded.
                                // For example, isAward true with isBigReward false starts it, and
                                // the tip is cleared 5 s later.
                                if (!vm.isBigReward || !vm.isAward)  //小金额弹文字
                                {
                                    hideAwardTipTimer.Start();
                                }
                            }
                            catch (Exception ex)
                            {

                                DebugView.WriteLine(ex.Message);
                            }
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Chooses the receive-button images. In the Received state the disabled image is used for
        /// normal, hover and pressed alike; otherwise the default and hover images are used.
        /// Passing loading = true forces the active images even in the Received state.
        /// </summary>
        private void updateBtn(bool loading = false)
        {
            try
            {
                string iconUri_disable = "pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/has_Receive.png";
                string iconUri_hover = "pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/Receive_hover.png";
                string iconUri_default = "pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/Receive.png";
                if (vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Received && loading == false)
                {
                    ReceiveBtn.Icon = new BitmapImage(new Uri(iconUri_disable));
                    ReceiveBtn.HoverIcon = new BitmapImage(new Uri(iconUri_disable));
                    ReceiveBtn.PushIcon = new BitmapImage(new Uri(iconUri_disable));
                }
                else
                {
                    ReceiveBtn.Icon = new BitmapImage(new Uri(iconUri_default));
                    ReceiveBtn.HoverIcon = new BitmapImage(new Uri(iconUri_hover));
                    ReceiveBtn.PushIcon = new BitmapImage(new Uri(iconUri_hover));
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Moves treasureMapGrid's Canvas.Top from 0 to 400 over 2 s, and is held in areaStoryBord.
        /// </summary>
        private DoubleAnimation imageAnim = new DoubleAnimation();                                              //区域动画
        /// <summary>
        /// Holds the one frame animation that matches iLastTreasureInfoType; startOpenTreasureMap
        /// swaps its children when the type changes.
        /// </summary>
        private Storyboard ImageStoryBord = new Storyboard();                                                   //图片故事版
        private Storyboard areaStoryBord = new Storyboard();                                                    //区域故事版
        /// <summary>
        /// All four frame animations target treasureMapBox.Source and share AmimFrames_Completed,
        /// so whichever one plays ends the same way.
        /// </summary>
        private ObjectAnimationUsingKeyFrames amimFrames = new ObjectAnimationUsingKeyFrames();            //帧动画
        private ObjectAnimationUsingKeyFrames waterArmyFrames = new ObjectAnimationUsingKeyFrames();       //水军帧动画
        private ObjectAnimationUsingKeyFrames bankNoteGunFrames = new ObjectAnimationUsingKeyFrames();     //礼炮吐纞帧动画
        private ObjectAnimationUsingKeyFrames spaceShuttleFrames = new ObjectAnimationUsingKeyFrames();    //飞梭送财帧动画
        /// <summary>
        /// Starts at Normal because InitialzeAnimation adds only amimFrames to ImageStoryBord; this
        /// keeps the storyboard's contents and this field consistent.
        /// </summary>
        private int iLastTreasureInfoType = (int)TreasureMapInfo.EType.ETreasureInfoType_Normal;

        //动画初始化
        private void InitialzeAnimation()
        {
            try
            {
                //第一种	普通藏宝图
                List<BitmapImage> gifUriList = GetTreasureMapGif();

                // With 24 frames this is 2400 ms. RepeatBehavior limits the active time to that
                // span, and Completed fires when it ends.
                int gifDuration = gifUriList.Count * 100;
                amimFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(gifDuration));
                Storyboard.SetTargetProperty(amimFrames, new PropertyPath("Source"));
                // SetTarget binds the animation to the element directly, so no name scope is
                // needed when the storyboard begins.
                Storyboard.SetTarget(amimFrames, treasureMapBox);
                amimFrames.Completed += new EventHandler(AmimFrames_Completed);
                // Only the normal animation is added to the storyboard here; the other three are
                // attached later by startOpenTreasureMap.
                ImageStoryBord.Children.Add(amimFrames);
                // The key times step by 100 ms, giving 0, 100, …, 2300 ms for 24 frames, and each
                // discrete frame holds until the next key time.
                int iAmimFramesStartMSTime = 0;
                foreach (BitmapImage btImage in gifUriList)
                {
                    DiscreteObjectKeyFrame frame = new DiscreteObjectKeyFrame();
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(iAmimFramesStartMSTime));
                    frame.Value = btImage;
                    amimFrames.KeyFrames.Add(frame);
                    iAmimFramesStartMSTime += 100;
                }

                //第二种	水军
                List<BitmapImage> waterArmyGifUriList = GetWaterArmyGif();

                int waterArmyGifDuration = waterArmyGifUriList.Count * 100;
                waterArmyFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(waterArmyGifDuration));
                Storyboard.SetTargetProperty(waterArmyFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(waterArmyFrames, treasureMapBox);
                waterArmyFrames.Completed += new EventHandler(AmimFrames_Completed);
                int iWaterArmyStartMSTime = 0;
                foreach (BitmapImage btImage in waterArmyGifUriList)
                {
                    DiscreteObjectKeyFrame frame = new DiscreteObjectKeyFrame();
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(iWaterArmyStartMSTime));
                    frame.Value = btImage;
                    waterArmyFrames.KeyFrames.Add(frame);
                    iWaterArmyStartMSTime += 100;
                }

                //第三种	礼炮吐纞
                List<BitmapImage> bankNoteGunGifUriList = GetBankNoteGunGif();

                int bankNoteGunDuration = bankNoteGunGifUriList.Count * 100;
                bankNoteGunFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(bankNoteGunDuration));
                Storyboard.SetTargetProperty(bankNoteGunFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(bankNoteGunFrames, treasureMapBox);
                bankNoteGunFrames.Completed += new EventHandler(AmimFrames_Completed);
                int bankNoteGunStartMSTime = 0;
                foreach (BitmapImage btImage in bankNoteGunGifUriList)
                {
                    DiscreteObjectKeyFrame frame = new DiscreteObjectKeyFrame();
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(bankNoteGunStartMSTime));
                    frame.Value = btImage;
                    bankNoteGunFrames.KeyFrames.Add(frame);
                    bankNoteGunStartMSTime += 100;
                }

                //第四种	飞梭送财
                List<BitmapImage> spaceShuttleGifUriList = GetSpaceShuttleGif();

                int spaceShuttleDuration = spaceShuttleGifUriList.Count * 100;
                spaceShuttleFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(spaceShuttleDuration));
                Storyboard.SetTargetProperty(spaceShuttleFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(spaceShuttleFrames, treasureMapBox);
                spaceShuttleFrames.Completed += new EventHandler(AmimFrames_Completed);
                int spaceShuttleStartMSTime = 0;
                foreach (BitmapImage btImage in spaceShuttleGifUriList)
                {
                    DiscreteObjectKeyFrame frame = new DiscreteObjectKeyFrame();
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(spaceShuttleStartMSTime));
                    frame.Value = btImage;
                    spaceShuttleFrames.KeyFrames.Add(frame);
                    spaceShuttleStartMSTime += 100;
                }

                //区域动画
                imageAnim.From = 0;
                imageAnim.To = 400;
                imageAnim.Duration = new Duration(TimeSpan.FromSeconds(2));
                imageAnim.Completed += new EventHandler(ImageAnim_Completed);
                Storyboard.SetTarget(imageAnim, treasureMapGrid);
                Storyboard.SetTargetProperty(imageAnim, new PropertyPath(Canvas.TopProperty));
                areaStoryBord.Children.Add(imageAnim);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        //开始
        void ImageAnim_Completed(object sender, EventArgs e)
        {
           
        }

        //播放完成
        void AmimFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                // The state must be set before updateBtn runs, because updateBtn picks the
                // disabled images only when the state is Received.
                vm.treasureMapState = TreasureMapViewModel.TreasureMapState.Received;
                vm.timeToReceive = "已领取";
                updateBtn();

                //动画播放完之后，图片显示,按钮和倒计时显示
                treasureMapBox.Visibility = Visibility.Hidden;
                treasureMapBoxBkImage.Visibility = Visibility.Visible;
                ReceiveBtn.Visibility = Visibility.Visible;
                treasureMapTime.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }

        }

        //获取藏宝图Gif图
        private List<BitmapImage> GetTreasureMapGif()
        {
            try
            {
                List<BitmapImage> gufUriList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    string name = string.Format("pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/openGif/{0}.png", i);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad decodes the whole image at EndInit, so the bitmap is ready before the
                    // animation first shows it.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new System.Uri(name);
                    image.EndInit();
                    gufUriList.Add(image);
                }
                return gufUriList;
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
            // Reached only if building or loading a frame throws; callers then get null instead of
            // a partial list.
            return null;
        }
        //获取藏宝图Gif图（水军）
        private List<BitmapImage> GetWaterArmyGif()
        {
            try
            {
                List<BitmapImage> gufUriList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    string name = string.Format("pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/waterarmyGift/{0}.png", i);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new System.Uri(name);
                    image.EndInit();
                    gufUriList.Add(image);
                }
                return gufUriList;
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
            return null;
        }
        //获取藏宝图Gif图（礼炮吐纞）
        private List<BitmapImage> GetBankNoteGunGif()
        {
            try
            {
                List<BitmapImage> gufUriList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    string name = string.Format("pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/banknotegunGif/{0}.png", i);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new System.Uri(name);
                    image.EndInit();
                    gufUriList.Add(image);
                }
                return gufUriList;
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
            return null;
        }
        //获取藏宝图Gif图（飞梭送财）
        private List<BitmapImage> GetSpaceShuttleGif()
        {
            try
            {
                List<BitmapImage> gufUriList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    string name = string.Format("pack://application:,,,/Zenterix.WatchFrame.TreasureMap;Component/Resources/spaceshuttleGif/{0}.png", i);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new System.Uri(name);
                    image.EndInit();
                    gufUriList.Add(image);
                }
                return gufUriList;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return null;
        }
        // 藏宝图开启动画
        void startOpenTreasureMap()
        {
            try
            {
                treasureMapBox.Visibility = Visibility.Visible;
                treasureMapBoxBkImage.Visibility = Visibility.Hidden;
                if (ImageStoryBord != null)
                {
                    // The range test compares the numeric enum values, so it accepts any type from
                    // Normal through SpaceShuttle. Other values show the button and countdown and
                    // return without playing or calling updateBtn.
                    if (vm.treasureInfoType >= (int)TreasureMapInfo.EType.ETreasureInfoType_Normal && vm.treasureInfoType <= (int)TreasureMapInfo.EType.ETreasureInfoType_SpaceShuttle)
                    {
                        // The children are rebuilt only when the type changes. For example, going
                        // from Normal to WaterArmy removes amimFrames and adds waterArmyFrames; a
                        // repeat of the same type leaves the storyboard as it is.
                        if (iLastTreasureInfoType != vm.treasureInfoType)
                        {
                            if (vm.treasureInfoType == (int)TreasureMapInfo.EType.ETreasureInfoType_Normal)
                            {
                                ImageStoryBord.Children.Add(amimFrames);
                            }
                            else
                            {
                                // Removing an animation that is not in the collection does
                                // nothing, so each branch can remove without checking first.
                                ImageStoryBord.Children.Remove(amimFrames);
                            }
                            if (vm.treasureInfoType == (int)TreasureMapInfo.EType.ETreasureInfoType_WaterArmy)
                            {
                                ImageStoryBord.Children.Add(waterArmyFrames);
                            }
                            else
                            {
                                ImageStoryBord.Children.Remove(waterArmyFrames);
                            }
                            if (vm.treasureInfoType == (int)TreasureMapInfo.EType.ETreasureInfoType_BankNoteGun)
                            {
                                ImageStoryBord.Children.Add(bankNoteGunFrames);
                            }
                            else
                            {
                                ImageStoryBord.Children.Remove(bankNoteGunFrames);
                            }
                            if (vm.treasureInfoType == (int)TreasureMapInfo.EType.ETreasureInfoType_SpaceShuttle)
                            {
                                ImageStoryBord.Children.Add(spaceShuttleFrames);
                            }
                            else
                            {
                                ImageStoryBord.Children.Remove(spaceShuttleFrames);
                            }
                            // Recording the type keeps the storyboard holding only the animation
                            // for the current type.
                            iLastTreasureInfoType = vm.treasureInfoType;
                        }
                        ReceiveBtn.Visibility = Visibility.Hidden;
                        treasureMapTime.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ReceiveBtn.Visibility = Visibility.Visible;
                        treasureMapTime.Visibility = Visibility.Visible;
                        return;
                    }
                    // Begin restarts whichever single frame animation the storyboard now holds.
                    ImageStoryBord.Begin();
                }
                updateBtn();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        //开始上浮动画
        void startBeginAnimotion()
        {
            try
            {
                treasureMapTime.Visibility = Visibility.Hidden;
                vm.treasureMapState = TreasureMapViewModel.TreasureMapState.Wait;
                if (areaStoryBord != null)
                {
                    areaStoryBord.Begin();
                }
                updateBtn();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }


        //领取按钮
        private void treasureMapBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {   
                // The login proxy is taken from the shared bus on first use and then cached on the
                // view model.
                if (vm.loginProxy == null)
                {
                    vm.loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
                }
                // A user who is not logged in gets a login window request, and no award request is
                // sent.
                if (!vm.loginProxy.LoginArgs.bLogin)
                {
                    CommImpl.Impl.PostMessage(new ReqLoginWnd());
                    return;
                }
                System.Diagnostics.Debugger.Log(3, null, string.Format("[huyainfo] app mapState={0}",vm.treasureMapState));
                if (vm.treasureMapState == TreasureMapViewModel.TreasureMapState.CanReceive)
                {
                    int tick = Environment.TickCount;
                    // Debounces repeat clicks. With curtickCount 10000, a click at 10150 is 150 ms
                    // later and is ignored, while one at 10400 goes through. When TickCount has
                    // wrapped to zero or below, the check is skipped.
                    if (tick - curtickCount < 300 && tick > 0)
                    {
                        System.Diagnostics.Debugger.Log(3, null, string.Format("[huyainfo] error tickCount={0},curtickCount={1}",tick,curtickCount));
                        return;
                    }
                    vm.reqGetTreasureAwardInfo();
                    // The timestamp is updated only for accepted clicks, so ignored clicks do not
                    // extend the 300 ms window.
                    curtickCount = tick;

                }
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Performs the same reset as TreasureMapControl_Unloaded.
                vm.ResetTreasureMap();
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
        }

        private void treasureMapGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The hover popup opens only while the map is waiting or starting; the offsets are
                // recalculated so the popup lines up with the current window height.
                if(vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Wait || vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Start)
                {
                    treasureMapHoverWnd.IsOpen = true;
                    updateSize();
                }
            }
            catch (Exception ex)
            {

                DebugView.WriteLine(ex.Message);
            }
        }

        private void treasureMapGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Leaving the grid does not close the popup directly; the 200 ms poll closes it
                // once the pointer is outside the grid's bounds.
                checkHideTimer.Start();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
    }
}
