/*
 * Manages the home page's open-screen ads, from the item list the server sends to showing one and
 * closing it. HandelOpenScreenRes merges the list into _openScreenConfig, keyed by lId, and
 * DownOpenScreenResource queues media downloads into a cache folder. IsNeedPlayOpenAd picks a
 * playable item by time window, minimum gap since _lastPlayTime and daily count, and PlayOpenAd
 * shows its video or else its image. Every way a showing ends (10 s position limit, media ended or
 * failed, a 15 s watchdog, a 3 s image countdown) goes through SkipAdPlay, which either fades the
 * container out before finishing or finishes at once. InitAdPlayer must run before any play,
 * because the UI callbacks use the grids it stores.
 */
using TeldaVio.MediaPlay;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenterix.HomePageEx2.Model;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using BelvaTra.UI.Controls;
using VelreNex.NORRORIA.SecPack;
using System.IO;
using Wup.Jce;
using BelvaTra.Tools;
using System.Windows.Media.Imaging;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zenterix.MediaPlay;
using System.Windows.Media.Animation;
using BelvaTra.Report;
using TeldaVio;
using Microsoft.Win32;
using System.Windows.Media;
using System.Text.Json.Serialization;
using ZENTERIX;
using Timer = System.Timers.Timer;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// 处理开屏数据
        /// </summary>
        /// <param name="vOpenScreenRes"></param>
        private void HandelOpenScreenRes(List<PcHomePageOpenScreenModuleRes> vOpenScreenRes)
        {
            // With no items the stored config is removed and the dictionary cleared, so the count
            // check below is met and the whole cache folder is deleted on a background task.
            if (vOpenScreenRes == null || vOpenScreenRes.Count == 0)
            {
                RemoveConfig();
                _openScreenConfig.Clear();

                LogHelper.LogError($"vOpenScreenRes is Null");

                //清理App缓存
               if (_openScreenConfig.Count == 0)
                {
                    LogHelper.LogInfo($"清理开屏缓存");
                    Task.Run(() => CleanCache());
                }

                return;
            }
                
            // One local-time snapshot is used for every expiry check in this pass.
            var nowTime = DateTime.Now;

            // The result is built into a new dictionary, so an id missing from this delivery is
            // dropped when it replaces _openScreenConfig. Its cached files are left in place
            // unless the dictionary ends up empty and the whole folder is cleaned.
            Dictionary<Int64, OpenScreenItem> tempExist = new Dictionary<Int64, OpenScreenItem>();

            LogHelper.LogInfo($"下发的开屏ad 数据有{vOpenScreenRes.Count}条");

            foreach (var v in vOpenScreenRes)
            {
                try
                {

                    // An item needs a video or an image URL; a first-frame cover alone is not
                    // enough.
                    if (string.IsNullOrEmpty(v.sOpenScreenVideoUrl)
                        && string.IsNullOrEmpty(v.sOpenScreenImageUrl))
                    {
                        LogHelper.LogError($"下发数据异常, 视频/图片资源都为空");
                        continue;
                    }



                    // Unknown id. Server times are Unix seconds, turned into local DateTimes; for
                    // example, 86400 becomes 1970-01-02 00:00 UTC, shown in the local zone. Only
                    // already-ended items are skipped, so items that have not started yet are kept
                    // and their media is fetched early.
                    if (_openScreenConfig == null || _openScreenConfig.Count == 0 || !_openScreenConfig.ContainsKey(v.lId))
                    {
                        var bTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(v.lStartTime), TimeZoneInfo.Local);
                        var eTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(v.lEndTime), TimeZoneInfo.Local);

                        if (nowTime < eTime)
                        {

                            OpenScreenItem openScreenItem = new OpenScreenItem();

                            openScreenItem.lId = v.lId;
                            openScreenItem.sActivateName = v.sActivateName;
                            openScreenItem.sOpenScreenVideoUrl = v.sOpenScreenVideoUrl;
                            openScreenItem.sOpenScreenImageUrl = v.sOpenScreenImageUrl;
                            openScreenItem.sOpenScreenJumpUrl = v.sOpenScreenJumpUrl;
                            openScreenItem.sFirstFrameCover = v.sFirstFrameCover;
                            openScreenItem.iDisplayFrequency = v.iDisplayFrequency;
                            openScreenItem.iTimeInterval = v.iTimeInterval;
                            openScreenItem.iDisplayTime = v.iDisplayTime;
                            // Local ticks are stored here. IsNeedPlayOpenAd rebuilds DateTimes
                            // from them, while lSevStartTime and lSevEndTime keep the raw server
                            // seconds.
                            openScreenItem.lStartTime = bTime.Ticks;
                            openScreenItem.lEndTime = eTime.Ticks;
                            openScreenItem.lSevStartTime = v.lStartTime;
                            openScreenItem.lSevEndTime = v.lEndTime;

                            // DownOpenScreenResource returns the target path at once, before any
                            // download finishes. PlayOpenAd checks File.Exists when it plays, so a
                            // file that is still downloading is passed over.
                            if (!String.IsNullOrEmpty(v.sOpenScreenVideoUrl))
                            {
                                LogHelper.LogInfo($"下载视频资源: {openScreenItem.lId}-{openScreenItem.sActivateName} : {openScreenItem.sOpenScreenVideoUrl}");
                                openScreenItem.sVideoCachePath = DownOpenScreenResource(openScreenItem, openScreenItem.sOpenScreenVideoUrl);
                            }

                            if (!string.IsNullOrEmpty(v.sOpenScreenImageUrl))
                            {
                                LogHelper.LogInfo($"下载静态图资源: {openScreenItem.lId}-{openScreenItem.sActivateName} : {openScreenItem.sOpenScreenImageUrl}");
                                openScreenItem.sImageCachePath = DownOpenScreenResource(openScreenItem, openScreenItem.sOpenScreenImageUrl);
                            }

                            if (!String.IsNullOrEmpty(v.sFirstFrameCover))
                            {
                                LogHelper.LogInfo($"下载首帧图资源: {openScreenItem.lId}-{openScreenItem.sActivateName} : {openScreenItem.sFirstFrameCover}");
                                openScreenItem.sFirstFrameCoverPath = DownOpenScreenResource(openScreenItem, v.sFirstFrameCover);
                            }

                            // The indexer assigns, so a duplicate lId later in the list replaces
                            // the earlier entry.
                            tempExist[openScreenItem.lId] = openScreenItem;

                            LogHelper.LogInfo($"新增-{openScreenItem.lId}({openScreenItem.sActivateName}) : 生效时间{bTime.ToString("yyyy-MM-dd HH:mm:ss")}-{eTime.ToString("yyyy-MM-dd HH:mm:ss")} 间隔:{openScreenItem.iTimeInterval} 次数{openScreenItem.iDisplayFrequency} 当前次数:{openScreenItem.iPlayCount}");

                        }


                        // A new item that has already ended is neither added nor logged; it just
                        // vanishes from the result.
                        continue;
                    }



                    // A known id keeps its existing object, so iPlayCount carries over across
                    // refreshes. This branch does not check expiry; an ended item stays and is
                    // only filtered by the time window in IsNeedPlayOpenAd.
                    var oItem = _openScreenConfig[v.lId];


                    //存在

                    //视频Url判定
                    if (String.Compare(oItem.sOpenScreenVideoUrl, v.sOpenScreenVideoUrl, true) != 0)
                    {
                        if (File.Exists(oItem.sVideoCachePath))
                        {
                            File.Delete(oItem.sVideoCachePath);
                        }

                        oItem.sOpenScreenVideoUrl = v.sOpenScreenVideoUrl;

                        if (!String.IsNullOrEmpty(v.sOpenScreenVideoUrl))
                        {
                            //重新下载

                            LogHelper.LogInfo($"下载视频资源: {oItem.lId}-{oItem.sActivateName} : {oItem.sOpenScreenVideoUrl}");

                            oItem.sVideoCachePath = DownOpenScreenResource(oItem, oItem.sOpenScreenVideoUrl);


                        }

                    }
                    else if (!File.Exists(oItem.sVideoCachePath) && !String.IsNullOrEmpty(v.sOpenScreenVideoUrl))
                    {
                        //重新下载
                        LogHelper.LogInfo($"下载视频资源: {oItem.lId}-{oItem.sActivateName} : {oItem.sOpenScreenVideoUrl}");
                        // The URL is unchanged but the file is not on disk, for example because an
                        // earlier download has not landed yet, so it is requested again.
                        oItem.sVideoCachePath = DownOpenScreenResource(oItem, oItem.sOpenScreenVideoUrl);

                    }


                    //静态图资源Url判定
                    if (String.Compare(oItem.sOpenScreenImageUrl, v.sOpenScreenImageUrl, true) != 0)
                    {
                        // Image media follows the same rule as video: a changed URL deletes and
                        // re-fetches, and an unchanged URL with a missing file re-fetches.
                        if (File.Exists(oItem.sImageCachePath))
                        {
                            File.Delete(oItem.sImageCachePath);
                        }

                        oItem.sOpenScreenImageUrl = v.sOpenScreenImageUrl;

                        if (!String.IsNullOrEmpty(oItem.sOpenScreenImageUrl))
                        {
                            //重新下载
                            LogHelper.LogInfo($"下载静态图资源: {oItem.lId}-{oItem.sActivateName} : {oItem.sOpenScreenImageUrl}");
                            oItem.sImageCachePath = DownOpenScreenResource(oItem, oItem.sOpenScreenImageUrl);

                       }

                    }
                    else if (!File.Exists(oItem.sImageCachePath) && !String.IsNullOrEmpty(oItem.sOpenScreenImageUrl))
                    {
                        //重新下载
                        LogHelper.LogInfo($"下载静态图资源: {oItem.lId}-{oItem.sActivateName} : {oItem.sOpenScreenImageUrl}");
                        oItem.sImageCachePath = DownOpenScreenResource(oItem, oItem.sOpenScreenImageUrl);

                    }

                    // The first-frame cover follows the same delete and re-fetch rules; it is only
                    // used with video playback.
                    if (String.Compare(oItem.sFirstFrameCover, v.sFirstFrameCover, true) != 0)
                    {
                        if (File.Exists(oItem.sFirstFrameCoverPath))
                        {
                            File.Delete(oItem.sFirstFrameCoverPath);
                        }

                        oItem.sFirstFrameCover = v.sFirstFrameCover;

                        if (!String.IsNullOrEmpty(oItem.sFirstFrameCover))
                        {
                            //重新下载
                            LogHelper.LogInfo($"下载首帧图资源: {oItem.lId}-{oItem.sActivateName} : {oItem.sFirstFrameCover}");
                            oItem.sFirstFrameCoverPath = DownOpenScreenResource(oItem, oItem.sFirstFrameCover);

                        }

                    }
                    else if (!File.Exists(oItem.sFirstFrameCoverPath) && !String.IsNullOrEmpty(oItem.sFirstFrameCover))
                    {
                        //重新下载
                        LogHelper.LogInfo($"下载首帧图资源: {oItem.lId}-{oItem.sActivateName} : {oItem.sFirstFrameCover}");
                        oItem.sFirstFrameCoverPath = DownOpenScreenResource(oItem, oItem.sFirstFrameCover);

                    }


                    //跳转Url
                    oItem.sOpenScreenJumpUrl = v.sOpenScreenJumpUrl;
                    // The jump URL, frequency, interval and display time are always overwritten
                    // from the server. iPlayCount is left as it is, so a count already reached
                    // still holds after a refresh.
                    oItem.iDisplayFrequency = v.iDisplayFrequency;
                    oItem.iTimeInterval = v.iTimeInterval;
                    oItem.iDisplayTime = v.iDisplayTime;

                    // The time window is refreshed the same way as for new items, with no expiry
                    // check here.
                    var oStartTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(v.lStartTime), TimeZoneInfo.Local);
                    var oEndTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(v.lEndTime), TimeZoneInfo.Local);
                    oItem.lStartTime = oStartTime.Ticks;
                    oItem.lEndTime = oEndTime.Ticks;
                    oItem.lSevStartTime = v.lStartTime;
                    oItem.lSevEndTime = v.lEndTime;

                    LogHelper.LogInfo($"覆盖-{oItem.lId}-{oItem.sActivateName} : 生效时间{oStartTime.ToString("yyyy-MM-dd HH:mm:ss")}-{oEndTime.ToString("yyyy-MM-dd HH:mm:ss")} 间隔:{oItem.iTimeInterval} 次数{oItem.iDisplayFrequency} 当前次数:{oItem.iPlayCount}");


                    tempExist[oItem.lId] = oItem;

                }
                catch (Exception e)
                {
                    // A failure, such as new Uri throwing on a malformed or relative URL inside
                    // DownOpenScreenResource, only skips this item, and that leaves it out of the
                    // new dictionary.
                    LogHelper.LogError(e.Message);
                }
            }

            // Items that were not re-added in this pass are gone from here on.
            _openScreenConfig = tempExist;


            //清理App缓存
            if (_openScreenConfig.Count == 0)
            {
                LogHelper.LogInfo($"清理开屏缓存");
                Task.Run(() => CleanCache());
            }

            // The merged config is saved on a background task, so the caller is not blocked by
            // disk I/O.
            Task.Run(() => SavePlayerConfig());
        }



        /// <summary>
        /// The video and image paths, and both fade animations, use these controls inside UI
        /// callbacks, so they must be set before any ad plays.
        /// </summary>
        public void InitAdPlayer(Grid adParentGrid, Grid adPlayerGrid, Image adFirstFrameCover)
        {
            _adParentGrid = adParentGrid;
            _adPlayerGrid = adPlayerGrid;
            _adFirstFrameCoverImage = adFirstFrameCover;
        }



        /// <summary>
        /// Returns true if an ad is already playing or if an item qualifies. Items are checked in
        /// dictionary order and the first one that qualifies decides. With playNow false it only
        /// reports, without playing, but the day-rollover branch still resets that item's
        /// iPlayCount.
        /// </summary>
        public bool IsNeedPlayOpenAd(Boolean playNow = true)
        {

            try
            {
                if (bOpenAdPlaying)
                {
                    return true;
                }

                DateTime now = DateTime.Now;

                //1.预约播放
                foreach (var v in _openScreenConfig)
                {
                    // These ticks are the local times stored by HandelOpenScreenRes.
                    DateTime begTime = new DateTime(v.Value.lStartTime);
                    DateTime endTime = new DateTime(v.Value.lEndTime);

                    if (now >= begTime && now <= endTime)
                    {
                        LogHelper.LogInfo($"{v.Value.lId}-{v.Value.sActivateName} 满足播放时间");
                        //时间范围内
                        //1.播放次数上限
                        DateTime canPlayTime = _lastPlayTime;
                        // The server gap in seconds has a floor of 10: an iTimeInterval of 3 waits
                        // 10 s, and 60 waits 60 s. _lastPlayTime is shared by all items, so any ad
                        // shown restarts the gap for every item.
                        canPlayTime = canPlayTime.Add(new TimeSpan(0, 0, Math.Max(v.Value.iTimeInterval, 10)));

                        // When the daily count is reached, the item plays again only if today is a
                        // later date than the last play of any ad, and then its count is reset.
                        // For example, with frequency 2, count 2, last play yesterday at 23:00 and
                        // now 08:00, it resets and plays. With frequency 0, the first play passes
                        // because iPlayCount > 0 fails; after that, count 1 >= 0 caps it.
                        if (now > canPlayTime)
                        {
                            //总次数满足
                            if (v.Value.iPlayCount > 0 && v.Value.iPlayCount >= v.Value.iDisplayFrequency)
                            {
                                //判断是否隔天，频控0 
                                if (now.Date > _lastPlayTime.Date)
                                {
                                    LogHelper.LogInfo($"{v.Value.lId}-{v.Value.sActivateName} 隔天 播放清0 触发播放");
                                    v.Value.iPlayCount = 0;
                                    if (playNow)
                                    {
                                        // A failed PlayOpenAd (no cached file yet) ends the search
                                        // with false rather than trying the next item.
                                        if (PlayOpenAd(v.Value))
                                        {
                                            return true;
                                        }

                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    LogHelper.LogInfo($"{v.Value.lId}-{v.Value.sActivateName} 超过频控 {v.Value.iPlayCount} >= {v.Value.iDisplayFrequency}");

                                    // This item is capped for today, so the next item is checked.
                                    continue;
                                }
                            }
                            else
                            {
                                if (playNow)
                                {
                                    LogHelper.LogInfo($"{v.Value.lId}-{v.Value.sActivateName} 频控范围内 {v.Value.iPlayCount} < {v.Value.iDisplayFrequency} ,触发播放");
                                    if (PlayOpenAd(v.Value))
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        }


                        // Reached only while this item's gap has not passed. The loop moves on,
                        // and another item with a shorter interval may still qualify.
                        LogHelper.LogInfo($"{v.Value.lId}-{v.Value.sActivateName} 频率限制中 下次播放需要{canPlayTime.ToString("yyyy-MM-dd HH:mm:ss")}, 不满足播放");

                    }
                    else
                    {
                        LogHelper.LogInfo($"{v.Value.lId}-{v.Value.sActivateName} 不满足播放时间 : {begTime.ToString("yyyy-MM-dd HH:mm:ss")} - {endTime.ToString("yyyy-MM-dd HH:mm:ss")}");

                    }
                }

            }
            catch (Exception e)
            {
                // Any exception makes the method report that no ad should play.
                LogHelper.LogError(e.Message);
            }

            return false;
        }


        /// <summary>
        /// Does nothing when no ad is playing or the closing fade is already running, so several
        /// end triggers (watchdog, position limit, MediaEnded) collapse into one close. isAutoClose
        /// is only passed on to the close report.
        /// </summary>
        public void SkipAdPlay(Boolean playAnimation, Boolean isAutoClose)
        {
            try
            {
                if (Instance.bOpenAdPlaying == false || _playEndAnimationPlaying)
                {
                    return;
                }

                LogHelper.LogInfo($"SkipAdPlay{playAnimation}/{isAutoClose}");

                // With animation, OpenScreenAdPlayFinish runs later, when the 1 s fade in
                // StartAdPlayerAnimation completes. Without it, finishing happens right here.
                if (playAnimation)
                {
                    StartAdPlayerAnimation();
                    Instance.ReportHomeOpenAdCloseHelper(isAutoClose);
                }
                else
                {
                    Instance.ReportHomeOpenAdCloseHelper(isAutoClose);
                    //关闭播放器处理 - 主动关闭 - 不读取进度上报
                    OpenScreenAdPlayFinish();
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// 播放开屏条目(视频优先, 其次静态图)
        /// </summary>
        /// <returns></returns>
        private bool PlayOpenAd(OpenScreenItem item)
        {
            // Video is preferred, and the image is used only when no video file is on disk. Both
            // paths set the jump URL, name and id for the showing, stamp _lastPlayTime, add one to
            // iPlayCount, report a show and save the config.
            try
            {
                if (File.Exists(item.sVideoCachePath))
                {
                    LogHelper.LogInfo($"播放视频:{item.lId}-{item.sActivateName}");
                    LogHelper.LogInfo($"视频:{item.sVideoCachePath}");
                    LogHelper.LogInfo($"首帧图:{item.sFirstFrameCoverPath}");

                    sOpenScreenUrlAction = item.sOpenScreenJumpUrl;
                    sOpenScreenPlaingName = item.sActivateName;
                    lOpenScreenPlaingId = item.lId;

                    // The video call only schedules UI work, so true here means playback was
                    // requested, not that it started.
                    PlayOpenScreenByVideo(item.sVideoCachePath, item.sFirstFrameCoverPath);


                    _lastPlayTime = DateTime.Now;
                    item.iPlayCount += 1;



                    //上报
                    
                    Instance.ReportHomeOpenAdShowHelper();
                    
                    Task.Run(() => SavePlayerConfig());//存数据



                    return true;
                }
                else if (File.Exists(item.sImageCachePath))
                {
                    LogHelper.LogInfo($"播放图片:{item.lId}-{item.sActivateName}");
                    LogHelper.LogInfo($"图片:{item.sImageCachePath}");

                    lOpenScreenPlaingId = item.lId;

                    sOpenScreenUrlAction = item.sOpenScreenJumpUrl;
                    sOpenScreenPlaingName = item.sActivateName;

                    PlayOpenScreenByImage(item.sImageCachePath);

                    _lastPlayTime = DateTime.Now;
                    item.iPlayCount += 1;


                    Task.Run(() => SavePlayerConfig());//存数据

                    //上报
                    
                    Instance.ReportHomeOpenAdShowHelper();
                    
                    return true;
                }

                // Neither media file has arrived yet: nothing plays and the count and time stay
                // unchanged.
                return false;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }


        //通过视频播放
        private void PlayOpenScreenByVideo(String mp4path, string frameCoverPath)
        {
            // File.Exists is false for null or empty paths, so these also clear the playing flag
            // and return.
            if (!File.Exists(mp4path)
                || string.IsNullOrEmpty(mp4path))
            {
                bOpenAdPlaying = false;
                return;
            }

            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Resets the container to fully opaque, since an earlier closing fade animated
                    // its opacity down to 0.
                    _adParentGrid.Opacity = 1;

                    if (File.Exists(frameCoverPath))
                    {
                        // Freezing makes the bitmap immutable, so it can be used from threads
                        // other than the one that built it. The flag makes the first position
                        // update start the cover fade.
                        OpenAdFirstFrameCover = new BitmapImage(new Uri(frameCoverPath));
                        OpenAdFirstFrameCover.Freeze();

                        _adFirstFrameCoverImage.Visibility = Visibility.Visible;
                        _needPlayCoverHideAnimation = true;
                    }
                    else
                    {
                        OpenAdFirstFrameCover = null;
                    }

                    // The player is built once and reused; its handlers are attached only here, so
                    // they never stack up. It always plays muted with volume 0 and no looping.
                    if (_openAdPlayer == null)
                    {
                        _openAdPlayer = new HySdkMediaPlay();
                        _adPlayerGrid.Children.Add(_openAdPlayer);

                        _openAdPlayer.LoadedPlay = false;
                        _openAdPlayer.MediaOpened += new RoutedEventHandler(OpenadPlayer_MediaOpened);
                        _openAdPlayer.MediaEnded += new RoutedEventHandler(OpenadPlayer_MediaEnded);
                        _openAdPlayer.MediaFailed += new RoutedEventHandler(OpenadPlayer_MediaFailed);
                        _openAdPlayer.MediaStateChanged += new RoutedEventHandler(OpenadPlayer_MediaStateChanged);
                        _openAdPlayer.MediaPostionChanged += new RoutedEventHandler(OpenadPlayer_MediaPostionChanged);

                        _openAdPlayer.IsLoopPlay = false;
                        _openAdPlayer.AutoPlay = false;
                        _openAdPlayer.Position = 0;
                        _openAdPlayer.Volume = 0;
                        _openAdPlayer.IsMuted = true;
                        _openAdPlayer.IsLoopPlay = false;
                        _openAdPlayer.Stretch = Stretch.UniformToFill;
                    }

                                       
                    // The flag is set before the source is assigned, so IsNeedPlayOpenAd and
                    // SkipAdPlay see playback as active right away.
                    bOpenAdPlaying = true;

                    _openAdPlayer.Source = mp4path;
                    _openAdPlayer.PlayMedia();

                    // A 15 s watchdog is created once. AutoReset keeps it firing every 15 s until
                    // StartAdPlayerAnimation stops it, and SkipAdPlay ignores repeats while the
                    // fade runs.
                    if (_showVideoCheckTimer == null)
                    {
                        _showVideoCheckTimer = new Timer(15000);
                        _showVideoCheckTimer.AutoReset = true;
                        _showVideoCheckTimer.Elapsed += _showVideoCheckTimer_Elapsed;
                    }

                    _showVideoCheckTimer.Start();

                    
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        /// <summary>
        /// System.Timers.Timer raises this on a pool thread. StartAdPlayerAnimation marshals its UI
        /// work, but the close report runs on this thread.
        /// </summary>
        private void _showVideoCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                SkipAdPlay(true, true);

                LogHelper.LogError($"视频播放超时");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //显示静态图
        private void PlayOpenScreenByImage(String imagePath)
        {
            try
            {
                if (!File.Exists(imagePath)
                    || string.IsNullOrEmpty(imagePath))
                {
                    bOpenAdPlaying = false;
                    return;
                }

                // The image is not shown while a video player instance exists, and this return
                // leaves bOpenAdPlaying as it was.
                if (_openAdPlayer != null)
                {
                    LogHelper.LogError("视频播放没有结束?!");
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        _adParentGrid.Opacity = 1;

                        // Starts a 3 s countdown that an 800 ms timer recomputes from elapsed
                        // TickCount64 rather than counting ticks.
                        iOpenScreenAdLeftSec = 3;
                        bOpenAdPlaying = true;
                        OpenAdImage = new BitmapImage(new Uri(imagePath));

                        if (_showStaticImageTimer == null)
                        {
                            _showStaticImageTimer = new Timer(800);
                            _showStaticImageTimer.AutoReset = true;
                            _showStaticImageTimer.Elapsed += _showStaticImageTimer_Elapsed;
                        }

                        _begShowStaticImageTick = Environment.TickCount64;

                        _showStaticImageTimer.Start();

                    }
                    catch
                    {
                    }
                });

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void _showStaticImageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // For example, 2400 ms gives 3 - 2 = 1, and 3200 ms gives 3 - 3 = 0, which closes on
            // the fourth tick. The cast truncates, so the shown value drops only after each whole
            // second has passed.
            iOpenScreenAdLeftSec = 3 - (int) ((Environment.TickCount64 - _begShowStaticImageTick) * 0.001);
            
            if (iOpenScreenAdLeftSec <= 0)
            {
                // Stopped before closing, so the countdown cannot fire again during the fade.
                _showStaticImageTimer.Stop();

                try
                {
                    SkipAdPlay(true, true);
                }
                catch { }

            }
        }


        /// <summary>
        /// 初始化大卡数据
        /// </summary>
        private void PlayBigCard()
        {
            // Only the first entry of vBigCardList is used. An empty list throws here, and the
            // exception is caught and logged.
            try
            {
                if (CanPlayVideo())
                {

                    CardInfo jObj = new CardInfo();
                    //设置默认图
                    jObj.BigCoverUrlImg = _loadingImage;//图加载
                    jObj.SetData(vBigCardList[0], false);

                    BigCardInfo = jObj;

                    // The placeholder is set again after SetData and the assignment, so it is what
                    // shows until RefreshBigCardImage loads the real cover.
                    BigCardInfo.BigCoverUrlImg = _loadingImage; //图加载
                   
                    RefreshBigCardImage(jObj.sCoverUrl);
                    ReqBigCardLivingInfo(BigCardInfo.lPresenterId);//拉取大卡片直播间信息

                    LogHelper.LogInfo($"refhresh bigcard Info BigCardInfo and ReqBigCardLivingInfo");

                    // retCode goes in by reference, and its value is not read after the call.
                    Int32 retCode = 0;
                    ReportCardHelper(vBigCardList, vRecommendReportPid, vReportVid, ref retCode);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Builds the OpenScreen folder path under AppResCache on first use and recreates the
        /// folder if CleanCache removed it. On failure it logs and returns whatever path was built.
        /// </summary>
        public String GetResSaveCache()
        {
            try
            {
                if (String.IsNullOrEmpty(_resSavePath))
                {
                    _resSavePath = Path.Combine(FXService.Instance.AppResCache, @"OpenScreen\");
                }

                if (!Directory.Exists(_resSavePath))
                {
                    Directory.CreateDirectory(_resSavePath);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return _resSavePath;
        }

        /// <summary>
        /// 下载资源
        /// </summary>
        /// <param name="item"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private String DownOpenScreenResource(OpenScreenItem item, String url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return "";
            }

            var savePath = GetResSaveCache();

            // Files are named by StringTools.NewGetStringMD5 of the lowercased URL, so URLs that
            // differ only in case share one file. The extension comes from the URI's LocalPath, so
            // a URL whose path ends in b.mp4 with a query string still gets .mp4.
            var filename = StringTools.NewGetStringMD5(url.ToLower());
            var mp4FileExt = Path.GetExtension(Path.GetFileName(new Uri(url).LocalPath));

            var destPath = Path.Combine(savePath, filename + mp4FileExt);

            // A request is posted only when the file is absent; otherwise the existing path is
            // reused. The millisecond timestamp in sTaskGuid keeps repeated requests for one URL
            // distinct. sFileType is "mp4" for images too.
            if (!File.Exists(destPath))
            {
                BelvaTra.MsgBus.MsgService.PostMsg(new SecDownloadReq()
                {
                    sTaskGuid = url + "#" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff"),
                    sFileType = "mp4",

                    sSavePath = destPath,
                    sDownloadUrl = url,
                    sFileMd5 = "",
                    sBusinessName = "homePage",

                    lUid = FXService.Instance.UserId(false).lUid,
                    sGuid = FXService.Instance.UserId(false).sGuid,
                    sZenterixUA = FXService.Instance.UserId(false).sZenteRixUA
                }, BelvaTra.MsgBus.MsgBusCrossMode.crossLocal);
            }

            return destPath;
        }

        /// <summary>
        /// 清理缓存文件
        /// </summary>
        void CleanCache()
        {
            // Deletes the whole cache folder recursively. Errors, such as a file still in use, are
            // swallowed, and GetResSaveCache recreates the folder when it is next needed.
            try
            {
                if (String.IsNullOrEmpty(_resSavePath))
                {
                    _resSavePath = Path.Combine(FXService.Instance.AppResCache, @"OpenScreen\");
                }

                if (Directory.Exists(_resSavePath))
                {
                    Directory.Delete(_resSavePath, true);
                }
            }
            catch { }
        }


        /// <summary>
        /// The first update after a cover was shown starts the cover fade. The remaining time is
        /// min(Duration, 10 s) minus Position, with Position in ms. For a 15 s video at 7400 ms, 10
        /// - 7.4 = 2.6 shows 2. Because the cast truncates toward zero, -0.5 gives 0, so the close
        /// fires only once Position reaches 11 s.
        /// </summary>
        void OpenadPlayer_MediaPostionChanged(object sender, RoutedEventArgs e)
        {
            //判断10s结束
            if (_openAdPlayer != null)
            {
             
                if (_needPlayCoverHideAnimation)
                {
                    _needPlayCoverHideAnimation = false;
                    StartCoverHideAnimation();
                }

                //当前播放秒数到10s 后即结束
                TimeSpan maxPlayTime = new TimeSpan(0, 0, 0, 10);
                
                TimeSpan leftMax = _openAdPlayer.Duration > maxPlayTime? maxPlayTime : _openAdPlayer.Duration;

                TimeSpan currPlayTime = TimeSpan.FromMilliseconds((double)_openAdPlayer.Position); 

                //计算剩余秒数
                TimeSpan timeSpanSec = leftMax - currPlayTime;

                iOpenScreenAdLeftSec = (int)timeSpanSec.TotalSeconds;

                //10s 结束后
                if (iOpenScreenAdLeftSec < 0)
                {
                    //播放10s结束
                    SkipAdPlay(true, true);
                }
            }
        }

        /// <summary>
        /// Marks the ad as playing again once the media has actually opened.
        /// </summary>
        void OpenadPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo($"OpenadPlayer_MediaOpened");

                bOpenAdPlaying = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// A media failure closes the ad at once, with no fade, and is reported as not an automatic
        /// close.
        /// </summary>
        void OpenadPlayer_MediaFailed(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo($"OpenadPlayer_MediaFailed");

                SkipAdPlay(false, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each state change is logged; only the error state leads to a close.
        /// </summary>
        void OpenadPlayer_MediaStateChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_openAdPlayer != null)
                {
                    LogHelper.LogInfo($"OpenadPlayer_MediaStateChanged static = {_openAdPlayer.GetState()}");

                    // A failed player closes the ad immediately, without the fade.
                    if (_openAdPlayer.GetState() == HySdkMediaPlay.HyPlayEvent.HyMedia_ERROR)
                    {
                        SkipAdPlay(false, false);
                    }
                }


            }
            catch
            {
            }
        }

        /// <summary>
        /// A natural end closes with the fade as an automatic close, but only while a source is
        /// set.
        /// </summary>
        void OpenadPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo($"OpenadPlayer_MediaEnded");
                if (_openAdPlayer != null && _openAdPlayer.Source != null)
                {
                    SkipAdPlay(true, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 首帧图渐变动画
        /// </summary>
        private void StartCoverHideAnimation()
        {
            // Fades the first-frame cover from 1 to 0 over 0.8 s on the UI thread. On completion
            // it collapses the cover and restores opacity 1, so the next showing starts with a
            // visible cover. _coverAnimationPlaying drops a second request while a fade runs.
            iOpenScreenAdLeftSec = -1;

            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    if (_coverAnimationPlaying)
                    {
                        return;
                    }

                    _adFirstFrameCoverImage.Opacity = 1;

                    var opacityAnimation = new DoubleAnimation();
                    opacityAnimation.From = 1;
                    opacityAnimation.To = 0;
                    opacityAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.8));
                    opacityAnimation.BeginTime = TimeSpan.FromSeconds(0);

                    // The animation is added to the shared storyboard and removed again in
                    // Completed, so each run holds only its own animation.
                    _coverHideStoryboard.Children.Add(opacityAnimation);
                    Storyboard.SetTarget(opacityAnimation, _adFirstFrameCoverImage);
                    Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("Opacity"));

                    _coverHideStoryboard.Completed += delegate
                    {

                        try
                        {
                            // 执行动画后设置隐藏图片
                            _adFirstFrameCoverImage.Visibility = Visibility.Collapsed;
                            _adFirstFrameCoverImage.Opacity = 1;

                            _coverHideStoryboard.Stop();

                            _coverHideStoryboard.Children.Remove(opacityAnimation);
                            opacityAnimation = null;

                            _coverAnimationPlaying = false;
                        }
                        catch
                        {

                        }
                    };
                    _coverHideStoryboard.Begin();

                    // This is set on the UI thread right after Begin, so Completed cannot clear it
                    // before it is set.
                    _coverAnimationPlaying = true;
                }
                catch
                {

                }
            });

        }

        /// <summary>
        /// 视频渐变动画
        /// </summary>
        private void StartAdPlayerAnimation()
        {
            // The watchdog is stopped first, so it cannot start a second close during the fade.
            if (_showVideoCheckTimer != null
                && _showVideoCheckTimer.Enabled)
            {
                _showVideoCheckTimer.Stop();
            }

            iOpenScreenAdLeftSec = -1;

            // Fades the whole ad container from 1 to 0 over 1 s. Only when the fade completes is
            // the ad marked as not playing and finished.
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    if (_playEndAnimationPlaying)
                    {
                        return;
                    }

                    _adParentGrid.Opacity = 1;

                    var opacityAnimation = new DoubleAnimation();
                    opacityAnimation.From = 1;
                    opacityAnimation.To = 0;
                    opacityAnimation.Duration = new Duration(TimeSpan.FromSeconds(1));
                    opacityAnimation.BeginTime = TimeSpan.FromSeconds(0);

                    _playStoryboard.Children.Add(opacityAnimation);
                    Storyboard.SetTarget(opacityAnimation, _adParentGrid);
                    Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("Opacity"));

                    _playStoryboard.Completed += delegate
                    {

                        try
                        {
                            //播放完设置为false
                            bOpenAdPlaying = false;

                            OpenScreenAdPlayFinish();

                            // The animation and its target are detached, and the storyboard is
                            // stopped, so the next fade starts from an empty storyboard and the
                            // container's opacity is no longer held by it.
                            _playStoryboard.Children.Remove(opacityAnimation);
                            Storyboard.SetTarget(opacityAnimation, null);
                            opacityAnimation = null;

                            // Clearing this lets SkipAdPlay accept the close of the next showing.
                            _playEndAnimationPlaying = false;

                            _playStoryboard.Stop();
                        }
                        catch
                        {

                        }
                    };
                    _playStoryboard.Begin();

                    // While this is true, SkipAdPlay ignores further close triggers, and a second
                    // call here returns early.
                    _playEndAnimationPlaying = true;
                }
                catch
                {

                }
            });
        }

    }
}
