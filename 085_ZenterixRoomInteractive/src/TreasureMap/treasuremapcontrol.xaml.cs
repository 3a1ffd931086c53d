/*
 * Shows the treasure-box widget and drives its animations from the view model returned by
 * TreasureMapViewModel.Instance(). The control stores itself on that view model, which can then
 * call DoTreasureMapInfo and DoAwardNotice. DoTreasureMapInfo queues work on the UI thread and
 * acts on treasureMapState: Start runs the area storyboard, and Open plays a frame-by-frame
 * opening animation. That animation comes from a package folder in the temp path when one exists,
 * otherwise from one of three built-in 24-frame sequences chosen by box level. Every frame
 * animation ends in AmimFrames_Completed, which turns CanReceive or Open into Received and
 * restores the idle visuals. Vertical offsets are recomputed from the window height minus a
 * reserve height delivered through the UIDispatcher registration.
 */
using Zenterix.Converter.Interface;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using BelvaTra.Dispatcher;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Zenterix.RoomInteractive.TreasureMap.ViewModel;

namespace Zenterix.RoomInteractive.TreasureMap
{
    /// <summary>
    /// TreasureMapControl.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureMapControl : UserControl
    {
        /// <summary>
        /// Polls every 200 ms once the mouse leaves the grid. MouseLeave starts it, and its own
        /// tick stops it when the pointer is outside the grid.
        /// </summary>
        private DispatcherTimer checkHideTimer = null;
        /// <summary>
        /// View model instance that receives the state, offsets and tip flag written by this
        /// control; it also holds a reference back to this control.
        /// </summary>
        private TreasureMapViewModel vm;
        //图片动画
        private Storyboard ImageStoryBord = new Storyboard();
        /// <summary>
        /// This class adds no children to it; startBeginAnimotion only begins it.
        /// </summary>
        private Storyboard areaStoryBord = new Storyboard();

        //动画关键帧
        ObjectAnimationUsingKeyFrames amimFrames = new ObjectAnimationUsingKeyFrames();

        /// <summary>
        /// Built-in sequences for level 1 and level 2 boxes (amimFrames is level 3). All three
        /// target treasureMapBox.Source and end in AmimFrames_Completed.
        /// </summary>
        ObjectAnimationUsingKeyFrames bankNoteGunFrames = new ObjectAnimationUsingKeyFrames();
        ObjectAnimationUsingKeyFrames spaceShuttleFrames = new ObjectAnimationUsingKeyFrames();
        /// <summary>
        /// Environment.TickCount of the last accepted claim click, used to drop clicks that come
        /// within 300 ms of it.
        /// </summary>
        private int curtickCount = 0; // 用作最终一个点击事件时间
        /// <summary>
        /// Created on the first Loaded with a 5 second interval, so it is null before that;
        /// DoAwardNotice starts it.
        /// </summary>
        public DispatcherTimer hideAwardTipTimer;
        /// <summary>
        /// Animation that the last open added to ImageStoryBord; it is removed when a later open
        /// picks a different one.
        /// </summary>
        private ObjectAnimationUsingKeyFrames lastAnim;
        /// <summary>
        /// Looked up by package id before any folder is read; a hit returns the stored animation as
        /// is.
        /// </summary>
        Dictionary<string, ObjectAnimationUsingKeyFrames> _dictPropAnim = new Dictionary<string, ObjectAnimationUsingKeyFrames>();

        /// <summary>
        /// Reserved bottom height, in layout units, that updateSize subtracts from the window
        /// height; it starts at 0 until an ActivityPanelBottomReserve message arrives.
        /// </summary>
        private int _iActivityPanelReserveHeight = 0;

        public TreasureMapControl()
        {
            InitializeComponent();

            // Storing this control on the view model lets the view model call back into
            // DoTreasureMapInfo and DoAwardNotice.
            vm = TreasureMapViewModel.Instance();
            DataContext = vm;
            vm._treasureMapControl = this;

            // Must follow InitializeComponent, because Storyboard.SetTarget needs the
            // treasureMapBox element to exist already.
            InitialzeAnimation();

            this.Loaded += TreasureMapControl_Loaded;
            this.Unloaded += TreasureMapControl_Unloaded;

            // Created here but not started; only treasureMapGrid_MouseLeave starts it.
            checkHideTimer = new DispatcherTimer();
            checkHideTimer.Interval = TimeSpan.FromMilliseconds(200);
            checkHideTimer.Tick += CheckHideTimer_Tick;

            // A message that is not an ActivityPanelBottomReserve keeps the old height but still
            // triggers a resize. updateSize reads the window, so it is queued through
            // DispatcherHelper.InvokeOnUIAsync rather than run inside the callback.
            UIDispatcher.Instance.Register(typeof(ActivityPanelBottomReserve).ToString(), (obj) => {
                try
                {
                    ActivityPanelBottomReserve info = obj as ActivityPanelBottomReserve;
                    if (info != null)
                    {
                        _iActivityPanelReserveHeight = info.iHeightReserve;
                    }

                    DispatcherHelper.InvokeOnUIAsync(() => {
                        updateSize();
                    });
                }
                catch (Exception)
                {

                }
            }, null);

        }

        /// <summary>
        /// Closes the hover popup only when the pointer lies outside treasureMapGrid's rectangle,
        /// measured relative to the grid. For example, with a 300x200 grid, (310, 50) closes it,
        /// while (150, 199) keeps it open and the timer keeps ticking.
        /// </summary>
        private void CheckHideTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                Point ptMouse = Mouse.GetPosition(treasureMapGrid);
                if (ptMouse.X < 0 || ptMouse.Y < 0 || ptMouse.X > treasureMapGrid.ActualWidth || ptMouse.Y > treasureMapGrid.ActualHeight)
                {
                    checkHideTimer.Stop();
                    treasureMapHoverWnd.IsOpen = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void TreasureMapControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on each load. The award-tip timer is created only when it is still null, so
        /// repeated loads reuse one timer.
        /// </summary>
        private void TreasureMapControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitAction();

                if (hideAwardTipTimer == null)
                {
                    hideAwardTipTimer = new DispatcherTimer();
                    hideAwardTipTimer.Interval = new TimeSpan(0, 0, 5);
                    hideAwardTipTimer.Tick += HideAwardTipTimer_Tick;
                }

                // Resizes of the hosting window feed updateSize. If GetWindow finds no window, the
                // catch leaves the control without a resize handler.
                Window wnd = Window.GetWindow(this);
                wnd.SizeChanged += Parent_SizeChanged;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns true only when the window has an HwndSource as its presentation source; a
        /// missing source or any exception gives false.
        /// </summary>
        private bool isSafeWnd(Window wnd)
        {
            try
            {
                HwndSource hwnd = PresentationSource.FromVisual(wnd) as HwndSource;
                if (hwnd != null)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Offsets are derived from the window's ActualHeight, truncated to int, minus 460 and
        /// minus the reserve height, and the tip sits 20 below that. For example, a height of 900.6
        /// with a reserve of 40 gives TopOffset 400 and TipOffSet 420. Nothing changes when the
        /// control has no window.
        /// </summary>
        private void updateSize()
        {
            try
            {
                Window wnd = Window.GetWindow(this);
                if (wnd != null)
                {
                    int iTopDis = (int)wnd.ActualHeight - 460 - _iActivityPanelReserveHeight;
                    vm.TopOffset = iTopDis;
                    vm.TipOffSet = iTopDis + 20;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The event arguments are ignored because updateSize reads the window height itself.
        /// </summary>
        private void Parent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                updateSize();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Acts only once per start: the first tick, 5 seconds after DoAwardNotice, queues the tip
        /// to hide and stops the timer.
        /// </summary>
        private void HideAwardTipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    vm.showAwardTip = false;
                });
                hideAwardTipTimer.Stop();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Call this after treasureMapState changes. The state is copied before the switch, so a
        /// Start that startBeginAnimotion turns into Wait is still treated as Start below. Button
        /// icons and offsets are refreshed for every state, including ones the switch ignores.
        /// </summary>
        public void DoTreasureMapInfo()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var treasureMapState = vm.treasureMapState;
                    switch (treasureMapState)
                    {
                        case TreasureMapViewModel.TreasureMapState.Start:
                            {
                                startBeginAnimotion();
                                break;
                            }
                        case TreasureMapViewModel.TreasureMapState.Open:
                            {
                                startOpenTreasureMap();
                                break;
                            }
                        default:
                            break;
                    }
                    // Shows the static box for Start and Wait; in other states the box keeps
                    // whatever visibility the animation code left it in.
                    if (treasureMapState == TreasureMapViewModel.TreasureMapState.Start || treasureMapState == TreasureMapViewModel.TreasureMapState.Wait)
                    {
                        treasureMapBoxBkImage.Visibility = Visibility.Visible;
                    }
                    updateBtn(false);

                    updateSize();
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            });
        }

        /// <summary>
        /// Schedules the tip to hide unless the result is both an award and a big reward; in that
        /// case this method leaves the tip and timer untouched. Loaded must have run first, because
        /// before that the null timer throws into the catch and the tip is never scheduled to hide.
        /// </summary>
        public void DoAwardNotice()
        {
            try
            {
                if (!vm.isBigReward || !vm.isAward)
                {
                    hideAwardTipTimer.Start();
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        private void InitAction()
        {
        }

        /// <summary>
        /// In Received state, and when loading is false, all three button states use the
        /// has-received image. Every other case uses the normal receive image, with the hover image
        /// for both hover and push. Each call creates new BitmapImage objects.
        /// </summary>
        private void updateBtn(bool loading = false)
        {
            try
            {
                string sBitmapUriStr1 = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/has_Receive.png";
                string sBitmapUriStr2 = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/Receive_hover.png";
                string sBitmapUriStr3 = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/Receive.png";
                if (vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Received && !loading)
                {
                    ReceiveBtn.Icon = new BitmapImage(new Uri(sBitmapUriStr1));
                    ReceiveBtn.HoverIcon = new BitmapImage(new Uri(sBitmapUriStr1));
                    ReceiveBtn.PushIcon = new BitmapImage(new Uri(sBitmapUriStr1));
                }
                else
                {
                    ReceiveBtn.Icon = new BitmapImage(new Uri(sBitmapUriStr3));
                    ReceiveBtn.HoverIcon = new BitmapImage(new Uri(sBitmapUriStr2));
                    ReceiveBtn.PushIcon = new BitmapImage(new Uri(sBitmapUriStr2));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds three frame animations that all target treasureMapBox.Source, but only amimFrames
        /// is put into ImageStoryBord here; startOpenTreasureMap adds the others when they are
        /// chosen. Key frames are 100 ms apart, and the active time is the frame count times 100
        /// ms. For 24 frames, the keys run from 0 to 2300 ms and Completed fires at 2400 ms.
        /// </summary>
        private void InitialzeAnimation()
        {
            try
            {
                List<BitmapImage> bitmapList = GetTreasureMapGif();
                int duration = bitmapList.Count * 100;
                //设置重复时长
                amimFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(duration));
                //设置Source属性
                Storyboard.SetTargetProperty(amimFrames, new PropertyPath("Source", new object[] { }));
                //设置动画作用的目标对象
                Storyboard.SetTarget(amimFrames, treasureMapBox);
                //设置动画帧的值和关键时间
                amimFrames.Completed += AmimFrames_Completed;
                ImageStoryBord.Children.Add(amimFrames);
                int index = 0;
                foreach (var item in bitmapList)
                {
                    DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                    // The frame index sets the display time: frame 0 at 0 ms, frame 5 at 500 ms.
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    keyFrame.Value = item;
                    amimFrames.KeyFrames.Add(keyFrame);
                    index++;
                }
                #region 钱枪宝箱
                // Level 1 sequence, built the same way but kept out of ImageStoryBord until it is
                // selected.
                List<BitmapImage> bankNoteGunList = GetBankNoteGunGif();
                int bankNoteGunDuration = bankNoteGunList.Count * 100;
                bankNoteGunFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(bankNoteGunDuration));
                Storyboard.SetTargetProperty(bankNoteGunFrames, new PropertyPath("Source", new object[] { }));
                Storyboard.SetTarget(bankNoteGunFrames, treasureMapBox);
                bankNoteGunFrames.Completed += AmimFrames_Completed;
                int index2 = 0;
                foreach (var item in bankNoteGunList)
                {
                    DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index2 * 100));
                    keyFrame.Value = item;
                    bankNoteGunFrames.KeyFrames.Add(keyFrame);
                    index2++;
                }
                #endregion
                #region 飞行神舟宝箱
                // Level 2 sequence, built the same way as level 1.
                List<BitmapImage> spaceShuttleList = GetSpaceShuttleGif();
                int spaceShuttleDuration = spaceShuttleList.Count * 100;
                spaceShuttleFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(spaceShuttleDuration));
                Storyboard.SetTargetProperty(spaceShuttleFrames, new PropertyPath("Source", new object[] { }));
                Storyboard.SetTarget(spaceShuttleFrames, treasureMapBox);
                spaceShuttleFrames.Completed += AmimFrames_Completed;
                int index3 = 0;
                foreach (var item in spaceShuttleList)
                {
                    DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index3 * 100));
                    keyFrame.Value = item;
                    spaceShuttleFrames.KeyFrames.Add(keyFrame);
                    index3++;
                }
                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shared completion handler for every frame animation. A box in CanReceive or Open becomes
        /// Received, gets the fixed received label and switches to the received icon. In every
        /// state, the animated box is then hidden and the static box, button and time text are
        /// shown again.
        /// </summary>
        private void AmimFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (vm.treasureMapState == TreasureMapViewModel.TreasureMapState.CanReceive || vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Open)
                {
                    vm.treasureMapState = TreasureMapViewModel.TreasureMapState.Received;
                    vm.timeToReceive = "已领取";
                    updateBtn(false);
                }
                treasureMapBox.Visibility = Visibility.Hidden;
                treasureMapBoxBkImage.Visibility = Visibility.Visible;
                ReceiveBtn.Visibility = Visibility.Visible;
                treasureMapTime.Visibility = Visibility.Visible;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads 0.png to 23.png in index order from this assembly's resources. OnLoad caching
        /// decodes each image during EndInit, so the frames are in memory before playback; any
        /// failure returns null.
        /// </summary>
        private List<BitmapImage> GetTreasureMapGif()
        {
            try
            {
                List<BitmapImage> bitmapList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    var locationUri = string.Format("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/openGif/{0}.png", i);

                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(locationUri);
                    bitmapImage.EndInit();
                    bitmapList.Add(bitmapImage);
                }
                return bitmapList;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Same 24-frame load from the banknotegunGif folder; GetPropAnimByPropLevel uses it for
        /// level 1.
        /// </summary>
        private List<BitmapImage> GetBankNoteGunGif()
        {
            try
            {
                List<BitmapImage> bitmapList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    var locationUri = string.Format("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/banknotegunGif/{0}.png", i);

                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(locationUri);
                    bitmapImage.EndInit();
                    bitmapList.Add(bitmapImage);
                }
                return bitmapList;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Same 24-frame load from the spaceshuttleGif folder, used for level 2.
        /// </summary>
        private List<BitmapImage> GetSpaceShuttleGif()
        {
            try
            {
                List<BitmapImage> bitmapList = new List<BitmapImage>();
                for (int i = 0; i < 24; i++)
                {
                    var locationUri = string.Format("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/spaceshuttleGif/{0}.png", i);

                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(locationUri);
                    bitmapImage.EndInit();
                    bitmapList.Add(bitmapImage);
                }
                return bitmapList;
            }
            catch (Exception)
            {
            }
            return null;
        }



        /// <summary>
        /// Picks the opening animation for a property id in this order: a cached entry for its
        /// package id, frames read from the package folder under the temp path, and finally the
        /// built-in sequence for the box's level. An empty package id, or a folder that yields no
        /// images, falls back to the level, and a level outside 1 to 3 gives null.
        /// </summary>
        private ObjectAnimationUsingKeyFrames GetTreasureBoxAnimById(int iPropId)
        {
            ObjectAnimationUsingKeyFrames objectAnimation = null;
            try
            {
                string sPackageMd5 = PropertyImpl.GetPropertyPackageMd5ById(5, iPropId);
                if (_dictPropAnim.ContainsKey(sPackageMd5))
                {
                    return _dictPropAnim[sPackageMd5];
                }

                int iLevel = PropertyImpl.GetTreasureBoxPropertyLevel(iPropId);
                if (sPackageMd5.Length <= 0)
                {
                    return GetPropAnimByPropLevel(iLevel);
                }

                // The package id becomes the last folder name under the fixed cache path inside
                // the user's temp folder.
                String strTmpDic = System.IO.Path.GetTempPath();
                string sResPath = "zenterix_pc\\Cache\\ZenterixPropertyTreasureBox\\Res\\" + sPackageMd5;
                string sPackagePath = System.IO.Path.Combine(strTmpDic, sResPath);

                List<BitmapImage> bitmapList = GetBitmapListFromPath(sPackagePath);
                if (bitmapList == null || bitmapList.Count <= 0)
                {
                    return GetPropAnimByPropLevel(iLevel);
                }

                //使用新资源
                objectAnimation = new System.Windows.Media.Animation.ObjectAnimationUsingKeyFrames();
                // Uses the same timing as the built-in sequences, so 30 files give keys from 0 to
                // 2900 ms and a 3000 ms active time.
                int iDuration = bitmapList.Count * 100;
                objectAnimation.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(iDuration));
                Storyboard.SetTargetProperty(objectAnimation, new PropertyPath("Source", new object[] { }));
                Storyboard.SetTarget(objectAnimation, treasureMapBox);
                // A package animation ends in the same Received transition as the built-in boxes.
                objectAnimation.Completed += AmimFrames_Completed;

                int index = 0;
                foreach (var item in bitmapList)
                {
                    DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    keyFrame.Value = item;
                    objectAnimation.KeyFrames.Add(keyFrame);
                    index++;
                }

            }
            catch (Exception)
            {
            }
            return objectAnimation;
        }

        /// <summary>
        /// Returns the folder's images in numeric file-name order, or null when the folder is
        /// missing. A folder with no files is deleted before returning null.
        /// </summary>
        private List<BitmapImage> GetBitmapListFromPath(string sPath)
        {
            try
            {
                if (!Directory.Exists(sPath))
                {
                    return null;
                }

                DirectoryInfo director = new DirectoryInfo(sPath);
                if (director == null)
                {
                    return null;
                }

                //判断文件状态
                FileInfo[] zipFileInfos = director.GetFiles();
                if (zipFileInfos == null || zipFileInfos.Length == 0)
                {
                    Directory.Delete(sPath, true);

                    return null;
                }

                Dictionary<int, string> dictFilePath = new Dictionary<int, string>();
                foreach (FileInfo info in zipFileInfos)
                {
                    // The extension is lower-cased before the check, so 1.PNG counts; files of any
                    // other type are skipped.
                    string sExt = info.Extension.ToLower();
                    if (sExt != ".png" && sExt != ".bmp" && sExt != ".jpg" && sExt != ".jpeg" && sExt != ".jpe")
                    {
                        continue;
                    }
                    string fileNameWithoutExtn = System.IO.Path.GetFileNameWithoutExtension(info.Name);
                    int iTmp = -1;
                    int.TryParse(fileNameWithoutExtn, out iTmp);
                    // Only the first file found for each number is kept, so 3.bmp is ignored when
                    // 3.png was already taken.
                    if (iTmp >= 0 && !dictFilePath.ContainsKey(iTmp))
                    {
                        dictFilePath.Add(iTmp, info.FullName);
                    }


                }

                // Orders frames numerically, so 1.png, 2.png and 10.png play as 1, 2, 10, not in
                // text order.
                Dictionary<int, string> dictPathTmp = dictFilePath.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);

                List<BitmapImage> bitmapList = new List<BitmapImage>();
                foreach (var item in dictPathTmp)
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    // The absolute file path is used as the image URI, and OnLoad caching reads
                    // the file during EndInit.
                    bitmapImage.UriSource = new Uri(item.Value);
                    bitmapImage.EndInit();
                    bitmapList.Add(bitmapImage);
                }

                return bitmapList;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Maps levels 1, 2 and 3 to the level 1, level 2 and default sequences. The same instances
        /// are returned every time, so they are shared across opens. Any other level returns null,
        /// which startOpenTreasureMap treats as having no animation.
        /// </summary>
        private ObjectAnimationUsingKeyFrames GetPropAnimByPropLevel(int iLevel)
        {
            try
            {
                //根据级别来使用默认的3色宝箱
                if (iLevel == 1)
                {
                    return bankNoteGunFrames;
                }
                else if (iLevel == 2)
                {
                    return spaceShuttleFrames;
                }
                else if (iLevel == 3)
                {
                    return amimFrames;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Swaps the static box for the animated one and plays the chosen animation. When none is
        /// found, it shows the button and time text at once and returns before updateBtn, because
        /// no Completed event will come to restore them.
        /// </summary>
        private void startOpenTreasureMap()
        {
            try
            {
                treasureMapBox.Visibility = Visibility.Visible;
                treasureMapBoxBkImage.Visibility = Visibility.Hidden;
                if (ImageStoryBord != null)
                {
                    ObjectAnimationUsingKeyFrames animation = GetTreasureBoxAnimById(vm.iPropertyId);
                    // A different animation from the last open is taken out before the new one is
                    // added, so it no longer drives treasureMapBox.Source.
                    if (lastAnim != null && lastAnim != animation)
                    {
                        ImageStoryBord.Children.Remove(lastAnim);
                    }
                    lastAnim = animation;
                    if (lastAnim == null)
                    {
                        ReceiveBtn.Visibility = Visibility.Visible;
                        treasureMapTime.Visibility = Visibility.Visible;
                        return;
                    }
                    ImageStoryBord.Children.Add(lastAnim);
                    ImageStoryBord.Begin();
                }
                updateBtn(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves Start to Wait and hides the time text before starting the area storyboard.
        /// </summary>
        private void startBeginAnimotion()
        {
            try
            {
                treasureMapTime.Visibility = Visibility.Hidden;
                vm.treasureMapState = TreasureMapViewModel.TreasureMapState.Wait;
                if (areaStoryBord != null)
                {
                    areaStoryBord.Begin();
                }
                updateBtn(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A click is handled only for a logged-in user in CanReceive; with no user id or no login
        /// flag, the login service is called instead. For example, after a request accepted at tick
        /// 10000, a click at 10250 is dropped and one at 10350 is sent. When TickCount is zero or
        /// negative, the throttle is skipped.
        /// </summary>
        private void treasureMapBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                long uid = Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid;
                bool isLogin = Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined;
                if (uid == 0 || !isLogin)
                {
                    LoginService.Instance.Login(null);
                    return;
                }

                if (vm.treasureMapState == TreasureMapViewModel.TreasureMapState.CanReceive)
                {
                    int iCurTickCount = System.Environment.TickCount;
                    if (iCurTickCount - curtickCount < 300 && iCurTickCount > 0)
                    {
                        return;
                    }
                    vm.reqGetTreasureAwardInfo();
                    // Recorded only after the request call returns, so a click after a throwing
                    // request is not throttled.
                    curtickCount = iCurTickCount;

                }
            }
            catch (Exception)
            {
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The hover popup opens only in Wait or Start, and updateSize runs first so the bound
        /// offsets are current when it opens.
        /// </summary>
        private void treasureMapGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Wait || vm.treasureMapState == TreasureMapViewModel.TreasureMapState.Start)
                {
                    treasureMapHoverWnd.IsOpen = true;
                    updateSize();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closing is left to checkHideTimer, which closes the popup on the first tick that finds
        /// the pointer outside the grid.
        /// </summary>
        private void treasureMapGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                checkHideTimer.Start();
            }
            catch (Exception)
            {
            }
        }
    }
}
