/*
 * Drives one advertisement card in the home page feed. On load it binds to the advert model in its
 * data context, and the model relays scroll changes that decide whether the card is in view. The
 * first time the card is in view, StartAdvertise reports an impression, finds the cached video or
 * starts a download, and schedules PlayMedia, which retries every second until the player reports
 * the media opened. Clear is the shared teardown used on hide, unload, failure, close and the last
 * replay. It sets bHasClear so late callbacks are ignored, cancels pending delay and download
 * tasks, and unregisters the model. Playback loops five times, pauses when scrolled out of view
 * and resumes a paused video when back in view.
 */
using System;
using Zenterix.HomePageEx2.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using System.Text.Json;
using PriviZa;
using PriviZa.Report;
using Zenterix.HomePageEx2.ViewModel;
using Zenterix.MediaPlay;
using BelvaTra.Tools;
using System.Windows.Media.Animation;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// AdvMediaCard.xaml 的交互逻辑
    /// </summary>
    public partial class AdvMediaCard : UserControl
    {
        /// <summary>
        /// Advert model taken from the CardInfo data context on load. It stays null for cards
        /// without an advert, and StartAdvertise and Clear then return at once.
        /// </summary>
        AdvCardModel vm;
        /// <summary>
        /// The card's CardInfo, kept for its list type in IsAddInside and for removing the card
        /// from the feed on close.
        /// </summary>
        CardInfo infoVm;
        /// <summary>
        /// Nearest ScrollViewer ancestor, found on load. IsAddInside measures visibility against
        /// its offset and viewport.
        /// </summary>
        ScrollViewer sc;
        /// <summary>
        /// Set by Clear and reset by StartAdvertise. A MediaOpened that arrives while it is set is
        /// ignored.
        /// </summary>
        private bool bHasClear { get; set; }

        /// <summary>
        /// True while StartAdvertise is resolving the video, and BeginAnimation skips playback
        /// while it is set. It is cleared at the end of StartAdvertise, on its failure, on a
        /// matching download finish and in Clear.
        /// </summary>
        private bool bReqingAdv { get; set; }

        /// <summary>
        /// Counts PlayMedia retries while the video is not ready. Once it passes iMaxFailTime (20),
        /// at one second per retry (about twenty seconds), OnPlayVideoFail gives up.
        /// </summary>
        private int iFailTime { get; set; }
        private const int iMaxFailTime = 20;

        /// <summary>
        /// Completed plays of the current video, reset by StartAdvertise.
        /// </summary>
        private int iPlayCount { get; set; }

        public bool _isUseSoftwareRender = false;
        /// <summary>
        /// With 5, the first four MediaEnded events rewind and replay. The fifth calls Clear(true),
        /// so the video plays five times in all.
        /// </summary>
        private const int MaxPlayCount = 5;

        /// <summary>
        /// Hover overlay storyboard. It is rebuilt on each mouse enter and emptied on leave.
        /// </summary>
        private Storyboard storyboard = new Storyboard();
        /// <summary>
        /// Cover image fade-out storyboard. Its child count tells ImageAdv_ClearAnimation whether a
        /// fade was started and must be undone.
        /// </summary>
        private Storyboard advboard = new Storyboard();
        /// <summary>
        /// Id of the pending PlayMedia retry in DelayTaskHelp, with 0 meaning none. Clear and a
        /// late MediaOpened remove it.
        /// </summary>
        private ulong lPlayTaskId { get; set; }
        /// <summary>
        /// Id of the download callback registration, with 0 when none is pending. DownloadFinish
        /// and Clear reset it after unregistering it.
        /// </summary>
        private ulong lDownloadTaskId { get; set; }

        /// <summary>
        /// Created on load only when the model has barrage data. Scroll handling pauses and resumes
        /// its animation.
        /// </summary>
        private AdvBarrage BarrageCtrl;


        /// <summary>
        /// Hooks lifecycle events only. All advert work starts from Loaded, once the data context
        /// is available.
        /// </summary>
        public AdvMediaCard()
        {
            InitializeComponent();
            Loaded += AdvMediaCard_OnLoaded;
            Unloaded += AdvMediaCard_Unloaded;
            IsVisibleChanged += AdvMediaCard_IsVisibleChanged;
        }

        /// <summary>
        /// Hiding the card tears down playback through Clear. Becoming visible again does nothing
        /// in this handler.
        /// </summary>
        private void AdvMediaCard_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!(bool)e.NewValue)
                {
                    Clear();
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Binds the card to its advert model and registers it. iRealCardIndex adds
        /// vm.iCloseCardNum to the card position: with iCloseCardNum 2 and iIndexPos 3 it is 5.
        /// IsAddInside uses it to find the row in a virtual list.
        /// </summary>
        private void AdvMediaCard_OnLoaded(object sender, RoutedEventArgs e)
        {
            sc = FindParent<ScrollViewer>(this);
            CardInfo data = DataContext as CardInfo;
            infoVm = data;
            if (data != null && data.tAdvInfo != null)
            {
                vm = data.tAdvInfo;
                vm.iCardIndex = data.iIndexPos;
                vm.iRealCardIndex = vm.iCloseCardNum + data.iIndexPos;
                // Registered under the model's hash code, and Clear removes it with the same key.
                AdvertiseVM.Instance.AddModel(vm.GetHashCode(), vm);
            }
            ImageAdv_ClearAnimation();   //防止之前有动画没停掉，造成GridCountDown还是0隐藏状态。
            if (vm == null)
            {
                return;
            }
            // Subscribing lets the model forward scroll changes to this card. The first position
            // check passes this as sender, because the handler returns on a null sender.
            vm.scChangedAct += OnEntryViewScrollOffsetChange;
            //最开始的时候计算下位置
            OnEntryViewScrollOffsetChange(this, null);

            //加载弹幕内容
            if (vm.tAdvBarrageData != null)
            {
                // The barrage control is reused across loads and added to the grid only once.
                if (BarrageCtrl == null)
                {
                    BarrageCtrl = new AdvBarrage();
                }
                if (!BarrageGrid.Children.Contains(BarrageCtrl))
                {
                    BarrageGrid.Children.Add(BarrageCtrl);
                }
            }
        }

        /// <summary>
        /// Unsubscribes before Clear. Clear then also nulls scChangedAct on the model.
        /// </summary>
        private void AdvMediaCard_Unloaded(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                return;
            }
            vm.scChangedAct -= OnEntryViewScrollOffsetChange;
            Clear();
        }

        private void VideoElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Once Clear has run, a late open is ignored and the pending retry is dropped, so
                // a card that was hidden or unloaded does not start playing. StartAdvertise sets
                // bHasClear back to false for the next advert.
                if (bHasClear)
                {
                    LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "HomePage Open视频成功, 但是已经不需要播放");
                    DelayTaskHelp.Instance.RemoveTaskId(lPlayTaskId);
                    vm.bVideoAdv = false;
                    return;
                }

                LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "HomePage Open视频成功, source=" + vm.sLocalVideoUrl);
                // bVideoReady is the flag PlayMedia checks on each retry. Setting it lets the next
                // retry proceed to playback.
                vm.bVideoPlay = true;
                vm.bVideoReady = true;
                // Starts the delayed fade of the cover image so the video shows through.
                ImageAdv_Animation();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        private void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                iPlayCount++;
                if (iPlayCount < MaxPlayCount)
                {
                    // Rewinds to zero before Play so each replay starts from the beginning.
                    VideoElement.Position = new System.TimeSpan(0);
                    VideoElement.Play();
                    LogHelper.AdvLogInfo(vm.advertiseType.ToString(), $"第{iPlayCount}次重播");
                }
                else
                {
                    LogHelper.AdvLogInfo(vm.advertiseType.ToString(), $"播放{MaxPlayCount}次后暂停");
                    // Passing true also clears bVideoPlay when the model has an image URL.
                    Clear(true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Handler for the framework's RoutedEventArgs signature. It only logs; a video that never
        /// opens is handled by the PlayMedia retry limit.
        /// </summary>
        private void VideoElement_MediaFailed(object sender, RoutedEventArgs e)
        {
            LogHelper.AdvLogError(vm.advertiseType.ToString(), e.ToString());
        }

        /// <summary>
        /// Overload for the player's own MediaExceptionEventArgs. It logs the carried exception.
        /// </summary>
        private void VideoElement_MediaFailed(object sender, Zenterix.MediaPlay.ViewModel.MediaExceptionEventArgs e)
        {
            LogHelper.AdvLogError(vm.advertiseType.ToString(), e.Exception.ToString());
        }

        /// <summary>
        /// 下载完成回调
        /// </summary>
        /// <param name="resId"></param>
        private void DownloadFinish(string resId)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }
                //AMS下发的视频URL，可能MD5相同，但参数不一样。
                if (lDownloadTaskId != 0)
                {
                    // The callback registration is removed on any finish, before checking which
                    // resource it was for.
                    AdvertiseVM.Instance.RemoveDownloadCallBack(lDownloadTaskId, this.vm.advertiseType.ToString());
                    lDownloadTaskId = 0;
                }
                // The expected id is the prefix plus the MD5 of the current video URL. A finish
                // for another advert's URL therefore leaves bReqingAdv unchanged.
                string sVideoUrl = vm.sVideoUrl;
                string sMd5 = StringTools.GetStringMD5(ref sVideoUrl);
                string sRightResId = "HomePageAdv_" + sMd5;
                if (resId == sRightResId)    //不是同一个广告就不加载。
                {
                    bReqingAdv = false;
                    // Visibility only changes the log text here. Playback comes from PlayMedia,
                    // which reassigns the player source on each retry.
                    if (this.Visibility == Visibility.Visible)
                    {
                        LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "视频下载成功，准备加载广告. " + sRightResId);
                    }
                    else
                    {
                        LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "视频下载成功，但是不在Homepage了，不显示");
                    }
                }
            }
            catch (Exception ex)
            {
                //播放失败    
                this.OnPlayVideoFail();
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 广告是打开 处理视频或图片广告
        /// </summary>
        public void StartAdvertise()
        {
            // Resets per-advert state, reports the impression, chooses between image and video,
            // and queues playback on the UI thread.
            try
            {
                if (vm == null)
                {
                    return;
                }
                // Resetting these lets a new advert replay five times and accept MediaOpened
                // again.
                lDownloadTaskId = 0;
                iPlayCount = 0;
                bHasClear = false;
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    ImageAdvGrid.Visibility = Visibility.Visible;
                    ImageAdvGrid.BeginAnimation(UIElement.OpacityProperty, null);
                    ImageAdvGrid.ClearValue(UIElement.OpacityProperty);
                    ImageAdvGrid.Opacity = 1;
                });  //防止之前有动画没结束
                if (bReqingAdv)    //连续三次刷新 重复接受广告
                {
                    LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "警告，正在请求广告，重复接受广告数据");
                }
                LogHelper.AdvLogInfo(vm.advertiseType.ToString(), $"视频准备播放, 卡片位置{vm.iCardIndex}");
                bReqingAdv = true;
                vm.bVideoReady = false;
                vm.iPlayProgress = 0;
                vm.sPlayAmsJson = "";
                // The impression is reported before the media is resolved, so image and video
                // adverts both send it. AdStyle comes from the card index, so index 2 gives
                // feedcard2.
                vm.ReportTrack(ETrackType.Impression, true, new NewHsReportInfo { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = "", CloseType = "" });
                // An empty video URL marks an image advert. sLocalVideoUrl is blanked and no
                // download is made.
                if (string.IsNullOrEmpty(vm.sVideoUrl))
                {
                    vm.sLocalVideoUrl = "";
                    LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "视频链接为空，为图片广告。");
                }
                else
                {
                    // Only the file name of the URL path becomes the cache file name. For the path
                    // /a/b/clip.mp4 the local file is clip.mp4 under the cache root, and the query
                    // string has no effect.
                    Uri downloadUrl = new Uri(vm.sVideoUrl);
                    //准备播放视频。以视频名、URL作为ID，检测是否已经下载视频。
                    if (string.IsNullOrEmpty(AdvertiseVM.Instance.sResCacheRootDir))
                    {
                        // The cache root is looked up once and stored on the shared AdvertiseVM,
                        // where later cards reuse it.
                        AdvertiseVM.Instance.sResCacheRootDir = AdvertiseVM.Instance.GetResCacheRootDir(this.vm.advertiseType.ToString());
                    }
                    string localPath = System.IO.Path.Combine(AdvertiseVM.Instance.sResCacheRootDir, System.IO.Path.GetFileName(downloadUrl.AbsolutePath));
                    // An existing file is used as is. Otherwise a download starts, and its finish
                    // is routed to DownloadFinish.
                    if (!System.IO.File.Exists(localPath))
                    {
                        LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "需要下载视频。uri:" + downloadUrl.AbsolutePath + ",localpath:" + localPath);
                        lDownloadTaskId = AdvertiseVM.Instance.DownLoadResource(vm.sVideoUrl, localPath, "mp4", this.vm.advertiseType.ToString(), DownloadFinish);
                    }
                    // The local path is set whether or not the download is done. PlayMedia keeps
                    // retrying until the player opens it.
                    vm.sLocalVideoUrl = localPath;
                }

                // bReqingAdv is cleared once the download is queued, not when it finishes.
                bReqingAdv = false;
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "开始播放, videoUrl=" + vm.sVideoUrl);
                        // Only video adverts touch the player. For image adverts nothing further
                        // is scheduled here.
                        if (vm.bVideoAdv)
                        {
                            VideoElement.Source = new Uri(vm.sLocalVideoUrl);    //强制把播放时间从头开始
                            vm.iLastVideoDuration = vm.iDuration;                  //Video时长，备用
                            iFailTime = 0;
                            // The first PlayMedia runs after 500 ms, and only while the model's
                            // ListRequestId still matches the feed's. An advert from a replaced
                            // feed list is therefore not played.
                            DelayTaskHelp.Instance.AddTask(500, (o) =>
                           {
                               if (vm != null && vm.ListRequestId == HomePageVM.Instance.ListRequestId)
                               {   //预留播放时间。
                                   PlayMedia();
                               }
                               else
                               {
                                   LogHelper.AdvLogError(vm.advertiseType.ToString(), "可能vm.ListRequestId != HomePageVM.Instance.ListRequestId，所以不播放了");
                                   return;
                               }
                               ;
                           });
                        }
                    }
                    catch (Exception ex)
                    {
                        OnPlayVideoFail();
                        LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
                    }
                });//不异步会卡UI
                ;
            }
            catch (Exception ex)
            {
                // Resetting here keeps a failed start from leaving BeginAnimation blocked.
                bReqingAdv = false;
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 视频在可视范围内。才自动播放
        /// </summary>
        public bool BeginAnimation()
        {
            // Always mutes the player. When resolution is done and the card is in view, it plays,
            // restarting the report timer if the player was manually paused. Out of view it pauses
            // and stops the timer. Returns true unless an exception was thrown.
            try
            {
                VideoElement.Volume = 0;
                if (vm != null)
                {
                    if (vm.bVideoAdv && !bReqingAdv)
                    {
                        if (IsAddInside())//如果已经显示
                        {
                            if (VideoElement.state == State.ManualPause)
                            {
                                vm.ReportTimer?.Start();
                            }
                            VideoElement.Play();
                        }
                        else
                        {
                            LogHelper.AdvLogInfo(vm.advertiseType.ToString(), "不可视，不播放");
                            VideoElement.Pause();
                            vm.ReportTimer?.Stop();
                        }
                    }
                    else   //设置为广告不播放，停止动画。
                    {
                        // For image adverts, or while a start is in progress, the cover fade is
                        // undone so the image stays shown.
                        this.ImageAdv_ClearAnimation();
                    }
                }
                else
                {
                    Clear();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Gives up on the current video by marking the countdown finished and the load timed out.
        /// A later PlayFinish then reports a failed play with empty JSON, and the player source is
        /// then cleared and released.
        /// </summary>
        private void OnPlayVideoFail()
        {
            vm.bCountDownFinish = true;
            vm.bLoadTimeOut = true;
            Clear();
            if (vm.bVideoAdv)
            {
                VideoElement.Source = null;
                VideoElement.Close();
            }
        }
        /// <summary>
        /// 视频播放完成或者卡片关闭，都调用这个Report
        /// </summary>
        /// <param name="bClear">A boolean flag to indicate whether we should clear advertisement resources.</param>
        public void PlayFinish(NewHsReportInfo hs, bool bClear = false)
        {
            // When bCountDownFinish is unset, iBt, iPlayProgress and iBf are serialised with fixed
            // fields into sPlayAmsJson, and the close is reported as a successful play. Otherwise
            // the JSON is empty and the play counts as failed.
            try
            {
                // Progress is refreshed first so the play value in the JSON is current.
                this.vm.UpadatePlayProgress();
                bool bPlayOk = false;
                if (!vm.bCountDownFinish)   //倒计时完成。超时播放。
                {
                    string bt = vm.iBt.ToString(), play = vm.iPlayProgress.ToString(), bf = vm.iBf.ToString(), bb = "0", pb = "0", hm = "11", pcl = "4";
                    var amsInfo = new
                    {
                        bt,
                        play,
                        bf,
                        bb,
                        pb,
                        hm,
                        pcl
                    };
                    // System.Text.Json uses the anonymous type's member names as keys. The result
                    // is an object keyed bt, play, bf, bb, pb, hm and pcl, with every value a
                    // string.
                    vm.sPlayAmsJson = JsonSerializer.Serialize(amsInfo);
                    bPlayOk = true;
                }
                else
                {
                    vm.sPlayAmsJson = "";
                    bPlayOk = false;
                }
                vm.iCurrentProgress = 200;
                vm.ReportTrack(ETrackType.Close, bPlayOk, hs);
                // With bClear the card is fully torn down. Without it only the report timer stops,
                // and the player keeps its state.
                if (bClear)
                {
                    this.Clear(bClear);
                }
                else
                {
                    vm.ReportTimer?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 释放广告资源
        /// </summary>
        public void Clear(bool bPlayFinish = false)
        {
            // Tears down the current advert's playback. bHasClear is set first so a MediaOpened
            // arriving later is ignored.
            try
            {
                if (vm == null) //为空则直接返回
                {
                    return;
                }
                bHasClear = true;
                vm.bVideoReady = false;
                // bVideoPlay is cleared only at end of play and only when an image URL exists. A
                // plain hide leaves it as is.
                if (bPlayFinish && !string.IsNullOrEmpty(vm.sImageUrl))    //图片广告，显示结束之后取消显示图片。
                {
                    vm.bVideoPlay = false;
                }
                vm.ReportTimer?.Stop();
                ImageAdv_ClearAnimation();
                if (vm != null && vm.bVideoAdv)
                {
                    VideoElement.Stop();
                    VideoElement.Source = null;
                    VideoElement.Close();
                }
                if (lPlayTaskId != 0)
                {
                    DelayTaskHelp.Instance.RemoveTaskId(lPlayTaskId);
                    lPlayTaskId = 0;
                }
                // Unregisters under the same hash-code key used on load.
                AdvertiseVM.Instance.RemoveModel(vm.GetHashCode());
                // Nulling the delegate drops every scroll subscriber on the model, not only this
                // card's handler.
                vm.scChangedAct = null;
                if (lDownloadTaskId != 0)
                {
                    // Unregistering the download callback keeps a later DownloadFinish from
                    // reaching this card.
                    AdvertiseVM.Instance.RemoveDownloadCallBack(lDownloadTaskId, this.vm.advertiseType.ToString());
                    lDownloadTaskId = 0;
                }

                bReqingAdv = false;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        ///播放Media
        /// </summary>
        private void PlayMedia()
        {
            // Runs on the UI thread. While the video is not ready it reassigns Source, counts an
            // attempt and reschedules itself a second later, and the 21st attempt fails the
            // advert. Once ready it shows the player, resets the report counters, reports Play,
            // starts the countdown and lets BeginAnimation play or pause by visibility.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {//预留一个episode窗体刷出时间。这个太耗。
                    // Checked again here because the feed can be refreshed during the retry
                    // delays.
                    if (vm.ListRequestId != HomePageVM.Instance.ListRequestId) //显示数据不对
                    {
                        LogHelper.AdvLogError(vm.advertiseType.ToString(), "vm.ListRequestId != HomePageVM.Instance.ListRequestId，所以不播放了");
                        return;
                    }

                    if (vm.bVideoAdv && !vm.bVideoReady)
                    {
                        VideoElement.Source = new Uri(vm.sLocalVideoUrl);
                        iFailTime++;
                        if (iFailTime > iMaxFailTime)
                        {
                            OnPlayVideoFail();
                            iFailTime = 0;   //防止死循环
                            return;
                        }
                        ulong lDelay = 1000;
                        // Only the latest retry id is kept. That is the one Clear and a late
                        // MediaOpened cancel.
                        lPlayTaskId = DelayTaskHelp.Instance.AddTask(lDelay, (o) =>
                         {
                             PlayMedia();
                         });
                        return;
                    }

                    // Clearing bCountDownFinish marks a running play. A later PlayFinish reports
                    // success unless the flag is set again first.
                    vm.bCountDownFinish = false;
                    // The player is hidden first and shown again only for video adverts.
                    VideoElement.Visibility = Visibility.Hidden;
                    if (vm.bVideoAdv)
                    {
                        VideoElement.Visibility = Visibility.Visible;
                    }
                    vm.ResetReportTimer();
                    vm.iBf = 1;
                    vm.iBt = 0;
                    vm.iCurrentProgress = 300;  //正常打开
                    vm.sPlayAmsJson = "";
                    vm.ReportTrack(ETrackType.Play);
                    vm.BeginCountDown();
                    BeginAnimation();
                }
                catch (Exception ex)
                {
                    LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
                }
            });

        }

        /// <summary>
        /// Reports a user close with CloseType close and clears the card. It then asks AdvertiseVM
        /// to remove the card's CardInfo from the feed.
        /// </summary>
        public void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marked handled first so the click does not bubble further.
                e.Handled = true;
                this.PlayFinish(new NewHsReportInfo { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = "", CloseType = "close" }, true);
                AdvertiseVM.Instance.deleteAdvCard(this.infoVm);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// QR-scan adverts and adverts without a landing URL ignore the click and leave it
        /// unhandled.
        /// </summary>
        public void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (vm.iLocalType == MediaAdvLocalType.QR_Scan || string.IsNullOrEmpty(vm.sLandingUrl))
            {
                return;
            }
            e.Handled = true;
            if (string.IsNullOrEmpty(vm.sLandingUrl))
            {
                return;
            }
            //播放广告 播放进度470
            vm.AdvertiseLanding();
            vm.UpadatePlayProgress();
            // The sender's Tag names the click area. The tag value button is replaced by the
            // action text, so the report shows the button label.
            string sClickType = (sender as FrameworkElement).Tag.ToString();
            if (sClickType == "button")
            {
                sClickType = vm.sActionTxt;
            }
            vm.sPlayAmsJson = "";
            vm.ReportTrack(ETrackType.Click, true, new NewHsReportInfo { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = sClickType, CloseType = "" });
        }
        /// <summary>
        /// 滚动位置变化时，根据是否可视暂停或恢复播放
        /// </summary>
        public void OnEntryViewScrollOffsetChange(object sender, ScrollChangedEventArgs e)
        {
            // Handles scroll changes relayed by the model, including the first call from Loaded.
            // Out of view it pauses the video and barrage. In view it starts the advert once per
            // model, guarded by vm.bInit, and resumes a video paused manually or for casting.
            try
            {
                if (vm == null || sender == null)
                {
                    return;
                }
                //防止上次的还没有关闭。
                if (this.Visibility == Visibility.Collapsed)
                {
                    return;
                }
                if (!IsAddInside())
                {
                    if (vm.bVideoAdv)
                    {
                        VideoElement.Pause();
                        vm.ReportTimer?.Stop();
                    }
                    if (BarrageCtrl != null)
                    {
                        BarrageCtrl.PauseAnimation();
                    }
                }
                else
                {
                    if (!vm.bInit)
                    {
                        // bInit is set after StartAdvertise returns. StartAdvertise catches its
                        // own errors, so bInit is set even when the start failed.
                        StartAdvertise();
                        vm.bInit = true;
                    }
                    if (vm.bVideoAdv)
                    {
                        if (VideoElement.state == State.ManualPause || VideoElement.state == State.AirPlayPause)   //手动/投屏暂停
                        {
                            vm.ReportTimer?.Start();
                            VideoElement.Play();                  //Modified, now paused, move into viewport Will play.
                        }
                    }
                    if (BarrageCtrl != null)
                    {
                        BarrageCtrl.ResumeAnimation();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Decides whether the card overlaps the scroll viewport. It returns false when AdvertiseVM
        /// reports no advert cards, and true if measuring throws, so an error leaves playback
        /// running.
        /// </summary>
        private bool IsAddInside()
        {
            try
            {
                if (AdvertiseVM.Instance.iAdvCardNum > 0)
                {
                    double minOffset = 0.0;
                    double maxOffset = 0.0;
                    // The card's top-left corner in ScrollViewer coordinates. realY turns negative
                    // once the card scrolls above the viewport top.
                    GeneralTransform one = this.TransformToAncestor(sc);
                    System.Windows.Point gtCtrl = one.Transform(new System.Windows.Point(0, 0));
                    double realY = gtCtrl.Y;
                    // In a static list the content offset is the viewport Y plus the scroll
                    // offset. In a virtual list it comes from the row instead: index 7 with 3
                    // cards per row gives row 2 by integer division, so minOffset is 2 × (height +
                    // top + bottom margin) + top margin.
                    if (infoVm.eListType == CardInfo.ListType.Static)   //默认列表
                    {
                        minOffset = gtCtrl.Y + sc.VerticalOffset;
                    }
                    else if (infoVm.eListType == CardInfo.ListType.Virtual)
                    {

                        //防止错序  可能会出现动态加载前高。ScrollView也VirtualizationMode="Recycling"等确保数据一一对应。
                        //动态加载时，计算ActualHeight不精确，不知道为什么?貌似是动态加载的卡片还没加载、计算出来。
                        minOffset =
                            (vm.iRealCardIndex / HomePageVM.Instance.iOneRowCount * (ActualHeight
                                                                                      + HomePageVM.Instance.CardMargin.Top
                                                                                      + HomePageVM.Instance.CardMargin.Bottom))
                                    + HomePageVM.Instance.CardMargin.Top;

                        // The inner grid's top margin widens the above-viewport test in virtual
                        // lists. Static lists keep 0.
                        maxOffset = HomePageVM.Instance.insideGridMarginTop;
                    }
                    // Above the viewport: the card's bottom plus maxOffset is still negative.
                    // realY -300 with height 250 and maxOffset 0 gives -50, so the card is hidden.
                    bool bLeftVisible = (realY + this.ActualHeight + maxOffset) < 0;//表示左滑动屏幕。
                    //滑出卡片范围
                    bool bRightVisible = minOffset > (sc.VerticalOffset + sc.ViewportHeight);//表示右滑动屏幕。

                    // Below the viewport: the card's top starts past the viewport bottom.
                    // minOffset 900 with offset 200 and viewport 600 gives 900 > 800. A card that
                    // is neither is at least partly visible.
                    if (bLeftVisible || bRightVisible)   //没有任何内容显示
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the nearest ancestor of type T, or null
        /// at the root. The child itself is never tested.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return FindParent<T>(parentObject);
            }
        }

        //小窗内关闭按钮不需要展示二维码
        private void Close_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                {
                    return;
                }
                vm.bShowQRCode = false;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Hovering shows the QR code only for the two QR local types. Close_MouseMove and
        /// Border_MouseLeave hide it again.
        /// </summary>
        private void Border_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                {
                    return;
                }
                if (vm.iLocalType == MediaAdvLocalType.QR_Scan ||
                    vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
                {
                    vm.bShowQRCode = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// Restarts the hover overlay: the storyboard is stopped and emptied before a fresh 0.2 s
        /// fade of amin from 0 to 0.2 opacity. Repeated enters therefore do not stack animations.
        /// </summary>
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            amin.Visibility = Visibility.Visible;
            storyboard.Stop();
            storyboard.Children.Clear();
            DoubleAnimation animation1 = new DoubleAnimation();
            animation1.From = 0;
            animation1.To = 0.2;
            animation1.Duration = TimeSpan.FromSeconds(0.2);
            storyboard.Children.Add(animation1);
            Storyboard.SetTarget(animation1, amin);
            Storyboard.SetTargetProperty(animation1, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Begin();
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            //小窗内关闭按钮和二维码
            if (vm != null)
            {
                vm.bShowQRCode = false;
            }
            // On leave the overlay is collapsed at once and the storyboard emptied, with no
            // fade-out.
            amin.Visibility = Visibility.Collapsed;
            storyboard.Stop();
            storyboard.Children.Clear();
        }

        /// <summary>
        /// Fades the cover image from opaque to transparent over 0.5 s after a 0.5 s delay, then
        /// collapses it. The image is gone one second after the video opens.
        /// </summary>
        private void ImageAdv_Animation()
        {
            try
            {
                LogHelper.AdvLogInfo(vm.advertiseType.ToString(), $"图片渐隐动画");

                ImageAdvGrid.Visibility = Visibility.Visible;
                DoubleAnimation animation1 = new DoubleAnimation();
                animation1.From = 1.0;
                animation1.To = 0.0;
                animation1.BeginTime = TimeSpan.FromSeconds(0.5);
                animation1.Duration = TimeSpan.FromSeconds(0.5);
                animation1.Completed += (sender, args) =>
                {
                    ImageAdvGrid.Visibility = Visibility.Collapsed;
                };//渐隐后，将UI自动隐藏
                // The animation is appended to advboard, which only ImageAdv_ClearAnimation
                // empties.
                advboard.Children.Add(animation1);
                Storyboard.SetTarget(animation1, ImageAdvGrid);
                Storyboard.SetTargetProperty(animation1, new PropertyPath(UIElement.OpacityProperty));
                advboard.Begin();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Undoes a started fade only when advboard holds children. It stops and empties the
        /// storyboard, detaches any opacity animation on the grid, clears the local opacity and
        /// sets it back to 1 with the grid visible.
        /// </summary>
        private void ImageAdv_ClearAnimation()
        {
            try
            {
                if (advboard.Children.Count > 0)
                {
                    advboard.Stop();
                    ImageAdvGrid.Visibility = Visibility.Visible;
                    advboard.Children.Clear();
                    ImageAdvGrid.BeginAnimation(UIElement.OpacityProperty, null);
                    ImageAdvGrid.ClearValue(UIElement.OpacityProperty);
                    ImageAdvGrid.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Same landing flow as JumpToUrl_MouseLeftButtonDown, for a routed click. The click area
        /// reported is always the action text.
        /// </summary>
        private void JumpToUrl_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.iLocalType == MediaAdvLocalType.QR_Scan || string.IsNullOrEmpty(vm.sLandingUrl))
                {
                    return;
                }
                e.Handled = true;
                if (string.IsNullOrEmpty(vm.sLandingUrl))
                {
                    return;
                }
                //播放广告 播放进度470
                vm.AdvertiseLanding();
                vm.UpadatePlayProgress();
                vm.sPlayAmsJson = "";
                vm.ReportTrack(ETrackType.Click, true, new NewHsReportInfo { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = vm.sActionTxt, CloseType = "" });
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString());
            }
        }
    }
}
