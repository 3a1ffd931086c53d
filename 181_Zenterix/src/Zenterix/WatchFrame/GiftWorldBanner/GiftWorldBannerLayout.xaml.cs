/*
 * Shows gift banners in two channels that can run side by side. A GiftWorldBannerNotice on the
 * message bus calls StartAnimation. StartAnimation picks a free channel, takes one banner item
 * from the GiftWorldBannerViewModel singleton, loads that prop's cached images as keyframes and
 * fills the channel's text. It then starts a storyboard that slides the channel in and cycles the
 * images for 8 seconds. When a channel's frame animation completes, its handler hides the channel,
 * marks it free and calls StartAnimation again, so waiting items are shown one after another. The
 * FirstChanFinished/SecChanFinished flags are the shared state that decides which channel is free,
 * and a filter notice stops and frees both channels.
 */
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.GiftWorldBanner.Convert;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace Zenterix.WatchFrame.GiftWorldBanner
{
    /// <summary>
    /// 全区Banner通知
    /// </summary>
    public partial class GiftWorldBannerLayout : UserControl
    {
        /// <summary>
        /// 第一个通道动画
        /// </summary>
        private Storyboard FirstChanStoryBd = null;

        /// <summary>
        /// 第二个通道动画
        /// </summary>
        private Storyboard SecChanStoryBd = null;

        /// <summary>
        /// 第一个通道动画
        /// </summary>
        private ObjectAnimationUsingKeyFrames FirstChanFrames = null;

        /// <summary>
        /// 第二个通道动画
        /// </summary>
        private ObjectAnimationUsingKeyFrames SecChanFrames = null;

        /// <summary>
        /// 第一个通道动画结束标志
        /// </summary>
        private bool FirstChanFinished = true;

        /// <summary>
        /// 第二个通道动画结束标志
        /// </summary>
        private bool SecChanFinished = true;

        /// <summary>
        /// Registers the two message-bus handlers before the storyboards exist; until
        /// CreateAnimation runs, ResetBannerStoryBdKeyFrames finds FirstChanFrames/SecChanFrames
        /// null and returns false, so an early notice starts nothing.
        /// </summary>
        public GiftWorldBannerLayout()
        {
            InitializeComponent();

            this.DataContext = GiftWorldBannerViewModel.Instance();

            //订阅消息
            CommImpl.Impl.Register(typeof(GiftWorldBannerNotice), (param) => 
            {
                try
                {
                    // The notice's own fields are not read; it only acts as a trigger, and the
                    // banner data comes from the view model queue.
                    if (!(param is GiftWorldBannerNotice)) 
                    {
                        return;
                    }

                    // If both channels are busy this returns without taking an item, and the item
                    // waits until a channel's Completed handler calls StartAnimation again.
                    StartAnimation();
                }
                catch (Exception ex)
                {
                    DebugView.WriteLine(ex.Message);
                }
            });

            //过滤特效
            CommImpl.Impl.Register(typeof(FilterOptionNotice), (p) => 
            {
                try
                {
                    FilterOptionNotice req = p as FilterOptionNotice;
                    if (req == null) 
                    {
                        return;
                    }

                    // Only a true flag stops banners; a false flag neither stops nor restarts
                    // anything.
                    if (req.FilterVideoEffect)
                    {
                        //直播间开启过滤特效，停止动画
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
                            // Marshalled to the UI thread because CleanEffect touches UI elements
                            // and the flags; CheckBeginInvokeOnUI runs the action at once when
                            // already on the UI thread.
                            CleanEffect();
                        });
                    }
                }
                catch (System.Exception)
                {
                }
            });

            // Must follow InitializeComponent, because the animations are bound to FirstGrid,
            // SecGrid and the two background images it creates.
            CreateAnimation();
        }

        /// <summary>
        /// 初始化通道动画
        /// </summary>
        private void CreateAnimation() 
        {
           
            // Each channel builder catches its own exceptions, so a failure while building the
            // first channel does not stop the second from being built.
            try
            {
                CreateFirstChanAnimation();

                CreateSecChanAnimation();
                
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 创建第一个通道动画
        /// </summary>
        private void CreateFirstChanAnimation() 
        {
            try
            {
                // Makes creation idempotent: a repeated call keeps the existing storyboard and
                // does not attach a second Completed handler.
                if (FirstChanStoryBd != null) 
                {
                    return;
                }

                FirstChanStoryBd = new Storyboard();

                //doubel动画
                DoubleAnimation animation = new DoubleAnimation();
                // The slide-in moves Canvas.Left from 720 to 0 over 1 second; the From value also
                // resets the position at every Begin.
                animation.From = 720;
                animation.To = 0;
                animation.Duration = TimeSpan.FromMilliseconds(1000);
                Storyboard.SetTarget(animation, FirstGrid);
                Storyboard.SetTargetProperty(animation, new PropertyPath(Canvas.LeftProperty));
                FirstChanStoryBd.Children.Add(animation);

                //object帧动画
                FirstChanFrames = new ObjectAnimationUsingKeyFrames();

                //循环8s
                FirstChanFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8)); 
                // With an 8-second repeat window the keyframe cycle loops until 8 seconds have
                // passed, then Completed fires once. That event is the only point where the
                // channel is freed and the next queued item is started.
                FirstChanFrames.Completed += FirstChanFrames_Completed;

                // The keyframe values are BitmapImage objects written into FirstBkImage's Source,
                // so the banner background shows the images as a frame-by-frame animation.
                Storyboard.SetTargetProperty(FirstChanFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(FirstChanFrames, FirstBkImage);

                // Added with no keyframes; ResetBannerStoryBdKeyFrames fills them for each banner
                // before every Begin.
                FirstChanStoryBd.Children.Add(FirstChanFrames);
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// 第一个通道动画结束
        /// </summary>
        private void FirstChanFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                // Hides the grid and sets the flag before calling StartAnimation, so
                // GetOneFreeChanIndex can hand this same channel to the next queued item.
                FirstGrid.Visibility = System.Windows.Visibility.Collapsed;
                FirstChanFinished = true;

                StartAnimation();
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 创建第二个通道动画
        /// </summary>
        private void CreateSecChanAnimation()
        {
            try
            {
                if (SecChanStoryBd != null)
                {
                    return;
                }

                // Same build as the first channel, aimed at SecGrid and SecBkImage.
                SecChanStoryBd = new Storyboard();

                //doubel动画
                DoubleAnimation animation = new DoubleAnimation();
                animation.From = 720;
                animation.To = 0;
                animation.Duration = TimeSpan.FromMilliseconds(1000);
                Storyboard.SetTarget(animation, SecGrid);
                Storyboard.SetTargetProperty(animation, new PropertyPath(Canvas.LeftProperty));
                SecChanStoryBd.Children.Add(animation);

                //object帧动画
                SecChanFrames = new ObjectAnimationUsingKeyFrames();

                //循环8s
                SecChanFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8)); 
                // The second channel's Completed handler frees this channel and pulls the next
                // item, in the same way as the first channel's.
                SecChanFrames.Completed += SecChanFrames_Completed;

                Storyboard.SetTargetProperty(SecChanFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(SecChanFrames, SecBkImage);

                SecChanStoryBd.Children.Add(SecChanFrames);
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 第二个通道动画结束
        /// </summary>
        private void SecChanFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                // Mirrors FirstChanFrames_Completed for the second channel.
                SecGrid.Visibility = System.Windows.Visibility.Collapsed;
                SecChanFinished = true;

                StartAnimation();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 开始动画
        /// </summary>
        private void StartAnimation()
        {
            try
            {
                // All the channel choice and the flag changes run on the UI thread, so a notice
                // from another thread cannot read or set the flags while a Completed handler is
                // using them.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => 
                {
                    if (GiftWorldBannerViewModel.Instance() == null) 
                    {
                        return;
                    }

                    // A channel is chosen before any data is taken, so no item is read from the
                    // view model while both channels are busy (index 0).
                    int index = GetOneFreeChanIndex();
                    if (index == 0) 
                    {
                        return;
                    }

                    GiftWorldBannerModel model = GiftWorldBannerViewModel.Instance().GetOneGiftWorldBannerData() as GiftWorldBannerModel;
                    if (model == null)
                    {
                        return;
                    }

                    // Fails when the prop has no cached images. The channel then stays flagged as
                    // finished, no text is written, and nothing else is tried until the next
                    // notice or completion.
                    if (!ResetBannerStoryBdKeyFrames(model, index)) 
                    {
                        return;
                    }

                    // Text, cursor, colours and position are written before the storyboard begins,
                    // so the banner never slides in showing the previous item's content.
                    UpdateUI(model, index);

                    if (index == 1)
                    {
                        if (FirstChanStoryBd != null) 
                        {
                            // Makes the whole control visible; CleanEffect hides only the two
                            // grids and leaves this control visible.
                            this.Visibility = System.Windows.Visibility.Visible;

                            FirstGrid.Visibility = System.Windows.Visibility.Visible;
                            // Cleared before Begin, so a StartAnimation that arrives during this
                            // run will choose the second channel or none.
                            FirstChanFinished = false;

                            FirstChanStoryBd.Begin();
                        }
                        
                    }
                    else if (index == 2)
                    {
                        if (SecChanStoryBd != null)
                        {
                            this.Visibility = System.Windows.Visibility.Visible;
                            
                            SecGrid.Visibility = System.Windows.Visibility.Visible;
                            SecChanFinished = false;

                            SecChanStoryBd.Begin();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 重置动画关键帧
        /// </summary>
        private bool ResetBannerStoryBdKeyFrames(GiftWorldBannerModel model, int index) 
        {
            // Returns true only when channel 1 or 2 received at least one frame; a null model, any
            // other index, an empty cache or an exception returns false.
            try
            {
                if (model == null) 
                {
                    return false;
                }

                //第一通道动画
                if (index == 1)
                {
                    if (FirstChanFrames == null || FirstChanFrames.KeyFrames == null) 
                    {
                        return false;
                    }

                    // Cleared before loading, so frames from this channel's previous banner do not
                    // mix with the new ones; if loading then fails, the channel is not started.
                    FirstChanFrames.KeyFrames.Clear();

                    List<BitmapImage> bitmapList = GetBannerBkImageFromCache(model.PropId);
                    if (bitmapList == null || bitmapList.Count == 0) 
                    {
                        return false;
                    }

                    //动画关键帧
                    int tickcount = 0;
                    foreach (BitmapImage bmp in bitmapList) 
                    {
                        DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                        // Frame i is keyed at i*100 ms in the order GetFiles returned the files.
                        // For example, 5 images get keys 0, 100, 200, 300 and 400 ms, so one cycle
                        // lasts 400 ms and repeats about 20 times within 8 seconds.
                        keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(tickcount * 100));
                        keyFrame.Value = bmp;
                        FirstChanFrames.KeyFrames.Add(keyFrame);

                        tickcount++;
                    }

                    return true;
                }
                else if (index == 2) //第二通道动画
                {
                    if (SecChanFrames == null || SecChanFrames.KeyFrames == null)
                    {
                        return false;
                    }

                    // Same keyframe rebuild for the second channel's image.
                    SecChanFrames.KeyFrames.Clear();

                    List<BitmapImage> bitmapList = GetBannerBkImageFromCache(model.PropId);
                    if (bitmapList == null || bitmapList.Count == 0)
                    {
                        return false;
                    }

                    //动画关键帧
                    int tickcount = 0;
                    foreach (BitmapImage bmp in bitmapList)
                    {
                        DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                        keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(tickcount * 100));
                        keyFrame.Value = bmp;
                        SecChanFrames.KeyFrames.Add(keyFrame);

                        tickcount++;
                    }

                    return true;
                }
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 获取一个空闲动画通道
        /// </summary>
        private int GetOneFreeChanIndex()
        {
            try
            {
                // Channel 1 is preferred; channel 2 is returned only while channel 1 is running.
                if (FirstChanFinished)
                {
                    return 1;
                }

                if (SecChanFinished)
                {
                    return 2;
                }
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }

            // 0 means no channel is free, and StartAnimation stops without taking an item.
            return 0;
        }

        /// <summary>
        /// 更新ui
        /// </summary>
        private void UpdateUI(GiftWorldBannerModel model, int index) 
        {
            // Sends the model to the matching channel's updater; an index other than 1 or 2
            // changes nothing.
            try
            {
                if (model == null) 
                {
                    return;
                }

                if (index == 1) 
                {
                    UpdateFirstChanUI(model);
                }
                else if (index == 2) 
                {
                    UpdateSecChanUI(model);
                }
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 更新第一通道ui
        /// </summary>
        private void UpdateFirstChanUI(GiftWorldBannerModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                //鼠标样式
                if (model.PropId == 12) 
                {
                    // Only prop id 12 gets the hand cursor, matching the click handler, which
                    // posts navigation only for that id.
                    FirstGrid.Cursor = Cursors.Hand;
                }
                else 
                {
                    FirstGrid.Cursor = Cursors.Arrow;
                }

                // This text element carries four comma-separated values that the click handler
                // splits and reads back by position 0 to 3, so the order here must match that
                // parser.
                FirstUseData.Text = string.Format("{0},{1},{2},{3}", model.PropId, model.lTid, model.lSid, model.lPid);

                //赠送者昵称
                FirstNickTB.Text = model.SenderNick;

                //接受者昵称
                FirstPNickTB.Text = model.PresenterNick;

                //礼物个数或组数
                if (model.PropGroup <= 1)
                {
                    // A group count of 1 or less shows the plain count with the unit 个; otherwise
                    // it shows count X group with 组, for example count 10 and group 3 give "10X3".
                    FirstCountTB.Text = model.PropCount.ToString();
                    FirstUnitTB.Text = "个";
                }
                else
                {
                    FirstCountTB.Text = string.Format("{0}X{1}", model.PropCount, model.PropGroup);
                    FirstUnitTB.Text = "组";
                }

                //礼物名
                FirstPropName.Text = PropertyImpl.GetPropName(model.PropId);

                //贵族图标
                IntToVisible intToVisible = new IntToVisible();
                // The IntToVisible converter is called directly to decide whether the noble level
                // shows an icon; a null image from NobelToImageConvert leaves the icon this
                // channel showed for its last banner.
                if ((Visibility)intToVisible.Convert(model.NobleLevel, typeof(int), null, null) == Visibility.Visible)
                {
                    FirstNobleImage.Visibility = System.Windows.Visibility.Visible;
                    BitmapImage bitmap05 = (BitmapImage)new NobelToImageConvert().Convert(model.NobleLevel, typeof(int), null, null);
                    if (bitmap05 != null) 
                    {
                        FirstNobleImage.Source = bitmap05;
                    }
                }
                else 
                {
                    FirstNobleImage.Visibility = System.Windows.Visibility.Collapsed;
                }

                //更新位置及文本颜色
                if (GiftWorldBannerViewModel.Instance() != null) 
                {
                    // The per-prop config gives the text block's offset and two colours. With no
                    // config, the margin and colours stay as set for this channel's previous
                    // banner, and an unparsable colour string throws into the outer catch, which
                    // skips the assignments after it.
                    GiftBannerCfgItem cfgItem = GiftWorldBannerViewModel.Instance().GetBannerConfigByPropId(model.PropId);
                    if (cfgItem != null) 
                    {
                        //位置
                        FirstStackPanel.Margin = new Thickness(cfgItem.Left, cfgItem.Top, 0, 0);

                        //text颜色
                        SolidColorBrush brush1 = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString(cfgItem.NickClr));
                        // The nickname colour goes to both nicknames and the count; the normal
                        // colour below goes to the fixed words, the unit and the gift name.
                        FirstNickTB.Foreground = brush1;
                        FirstPNickTB.Foreground = brush1;
                        FirstCountTB.Foreground = brush1;

                        SolidColorBrush brush2 = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString(cfgItem.NormalClr));
                        FirstZaiTB.Foreground = brush2;
                        FirstSendTB.Foreground = brush2;
                        FirstUnitTB.Foreground = brush2;
                        FirstPropName.Foreground = brush2;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 更新第二通道ui
        /// </summary>
        private void UpdateSecChanUI(GiftWorldBannerModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                //鼠标样式
                if (model.PropId == 12) 
                {
                    SecGrid.Cursor = Cursors.Hand;
                }
                else 
                {
                    SecGrid.Cursor = Cursors.Arrow;
                }

                // Same four-value payload as the first channel, read back by
                // SecBkImage_MouseLeftButtonDown.
                SecUseData.Text = string.Format("{0},{1},{2},{3}", model.PropId, model.lTid, model.lSid, model.lPid);

                //赠送者昵称
                SecNickTB.Text = model.SenderNick;

                //接受者昵称
                SecPNickTB.Text = model.PresenterNick;

                //礼物个数或组数
                if (model.PropGroup <= 1)
                {
                    // Same count and group rule as the first channel: a single group shows the
                    // count with 个, more groups show "countXgroup" with 组.
                    SecCountTB.Text = model.PropCount.ToString();
                    SecUnitTB.Text = "个";
                }
                else
                {
                    SecCountTB.Text = string.Format("{0}X{1}", model.PropCount, model.PropGroup);
                    SecUnitTB.Text = "组";
                }

                //礼物名
                SecPropName.Text = PropertyImpl.GetPropName(model.PropId);

                //贵族图标
                IntToVisible intToVisible = new IntToVisible();
                // Same noble-icon rule as the first channel: the icon is hidden when the converter
                // reports the level as not visible.
                if ((Visibility)intToVisible.Convert(model.NobleLevel, typeof(int), null, null) == Visibility.Visible)
                {
                    SecNobleImage.Visibility = System.Windows.Visibility.Visible;
                    BitmapImage bitmap05 = (BitmapImage)new NobelToImageConvert().Convert(model.NobleLevel, typeof(int), null, null);
                    if (bitmap05 != null) 
                    {
                        SecNobleImage.Source = bitmap05;
                    }
                }
                else 
                {
                    SecNobleImage.Visibility = System.Windows.Visibility.Collapsed;
                }

                //更新位置及文本颜色
                if (GiftWorldBannerViewModel.Instance() != null) 
                {
                    // Same config lookup for the second channel's offset and colours; the channel
                    // keeps its old values when no entry exists.
                    GiftBannerCfgItem cfgItem = GiftWorldBannerViewModel.Instance().GetBannerConfigByPropId(model.PropId);
                    if (cfgItem != null) 
                    {
                        //位置
                        SecStackPanel.Margin = new Thickness(cfgItem.Left, cfgItem.Top, 0, 0);

                        //text颜色
                        SolidColorBrush brush1 = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString(cfgItem.NickClr));
                        SecNickTB.Foreground = brush1;
                        SecPNickTB.Foreground = brush1;
                        SecCountTB.Foreground = brush1;

                        SolidColorBrush brush2 = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString(cfgItem.NormalClr));
                        SecZaiTB.Foreground = brush2;
                        SecSendTB.Foreground = brush2;
                        SecUnitTB.Foreground = brush2;
                        SecPropName.Foreground = brush2;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 从缓存获取背景图
        /// </summary>
        private List<BitmapImage> GetBannerBkImageFromCache(int PropId) 
        {
            try
            {
                // The view model maps each prop id to a cache folder; a null or empty path means
                // no frames, and ResetBannerStoryBdKeyFrames then refuses to start the channel.
                string path = GiftWorldBannerViewModel.Instance().GetWorldBannerCachePath(PropId);
                if (string.IsNullOrEmpty(path)) 
                {
                    return null;
                }

                DirectoryInfo directInfo = new DirectoryInfo(path);
                if (directInfo == null) 
                {
                    return null;
                }

                List<BitmapImage> bitmapList = new List<BitmapImage>();

                // GetFiles throws when the folder does not exist; the catch below logs it and
                // returns null, which the caller treats the same as an empty list.
                foreach (FileInfo fileInfo in directInfo.GetFiles()) 
                {
                    // Lower-cased before the comparison, so ".PNG" and ".png" are both accepted;
                    // files with other extensions are skipped.
                    string extension = fileInfo.Extension.ToLower();
                    if (extension == ".png" || extension == ".bmp" || extension == ".jpg" || extension == ".jpeg" || extension == ".jpe") 
                    {
                        //图片
                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        // OnLoad reads the whole file during EndInit, so the image does not keep
                        // the cache file open after loading.
                        bi.CacheOption = BitmapCacheOption.OnLoad;
                        bi.UriSource = new Uri(fileInfo.FullName);
                        bi.EndInit();

                        bitmapList.Add(bi);
                    }
                }

                return bitmapList;
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 清理特效
        /// </summary>
        public void CleanEffect() 
        {
            // Hides both grids, stops only the storyboards flagged as running, then marks both
            // channels free. Stop does not raise Completed, so StartAnimation is not called and
            // queued items wait for the next notice.
            try
            {
                FirstGrid.Visibility = System.Windows.Visibility.Collapsed;
                SecGrid.Visibility = System.Windows.Visibility.Collapsed;

                if (FirstChanStoryBd != null && !FirstChanFinished) 
                {
                    FirstChanStoryBd.Stop();
                }

                if (SecChanStoryBd != null && !SecChanFinished) 
                {
                    SecChanStoryBd.Stop();
                }

                FirstChanFinished = true;
                SecChanFinished = true;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 第一个bannner鼠标左键按下
        /// </summary>
        private void FirstBkImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Reads back the values written by UpdateFirstChanUI; a non-numeric part makes
                // Convert.ToInt64 throw, and the catch logs it so the click does nothing.
                string[] Parmars = FirstUseData.Text.Split(',');
                if (Parmars != null && Parmars.Length >= 4)
                {
                    //只有皇冠可以跳转
                    if (System.Convert.ToInt64(Parmars[0]) != 12)
                    {
                        return;
                    }

                    long lTid = System.Convert.ToInt64(Parmars[1]);    //主播tid
                    long lSid = System.Convert.ToInt64(Parmars[2]);    //主播sid
                    long lPid = System.Convert.ToInt64(Parmars[3]);    //discoveryCenter的扩展id 皇冠落地页主页面id

                    //当前直播间跳转则返回
                    if (lTid == GiftWorldBannerViewModel.Instance().lTid && lSid == GiftWorldBannerViewModel.Instance().lSid)
                    {
                        return;
                    }

                    PlayVideo req = new PlayVideo();
                    req.lTid = lTid;
                    req.lSid = lSid;
                    req.lPid = lPid;

                    // Navigation is only requested through the message bus; whoever handles
                    // PlayVideo does the actual switch.
                    CommImpl.Impl.PostMessage(req);
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 第二个bannner鼠标左键按下
        /// </summary>
        private void SecBkImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Mirrors the first channel's click handling, using the payload stored in
                // SecUseData.
                string[] Parmars = SecUseData.Text.Split(',');
                if (Parmars != null && Parmars.Length >= 3)
                {
                    //只有皇冠可以跳转
                    if (System.Convert.ToInt64(Parmars[0]) != 12)
                    {
                        return;
                    }

                    long lTid = System.Convert.ToInt64(Parmars[1]);    //主播tid
                    long lSid = System.Convert.ToInt64(Parmars[2]);    //主播sid
                    long lPid = System.Convert.ToInt64(Parmars[3]);    //discoveryCenter的扩展id 皇冠落地页主页面id

                    //当前直播间跳转则返回
                    if (lTid == GiftWorldBannerViewModel.Instance().lTid && lSid == GiftWorldBannerViewModel.Instance().lSid)
                    {
                        return;
                    }

                    PlayVideo req = new PlayVideo();
                    req.lTid = lTid;
                    req.lSid = lSid;
                    req.lPid = lPid;

                    // Posts the same PlayVideo request as the first channel, built from the second
                    // channel's stored values.
                    CommImpl.Impl.PostMessage(req);
                }
            }
            catch (Exception ex) 
            {
                DebugView.WriteLine(ex.Message);
            }
        }

    }
}
