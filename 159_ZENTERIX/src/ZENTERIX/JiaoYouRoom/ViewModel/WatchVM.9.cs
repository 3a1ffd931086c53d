/*
 * Decides on each sync notice whether the audience plays the presenter's video or only seat audio,
 * and loads seat frame images through a small shared cache. _updateAudienceStream compares the
 * video need derived from the notice with bHasVideo. It rebinds the playback window when that
 * changes, asks whether the playback module is still alive, and restarts video on a line change or
 * after a timeout. Otherwise it stops video and falls back to per-seat audio.
 * DownLoadSeatFrameImage hands the seat to ImageLoader as callback state, and
 * OnImageDownloadFinsih writes the image back and caches it by URL.
 */
using System;
using System.Linq;
using Wup;
using ZENTERIX;
using Wup.Jce;
using System.Timers;
using System.Windows;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.JiaoYouRoom.Model;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Forms.Integration;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;
using Zenterix.Converter.Utility;
using static Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun;
using static Zenterix.MessageBus.CommImpl;

using Zenterix.Converter;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        private void _updateAudienceStream(LiveMeetingSyncNotice syncNotice, List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                // Set only when video is first started or the play line changes; it forces an
                // immediate restart below regardless of the timer.
                bool bLinechanged = false;
                bool bNeedVideo = _checkNeedVideo(syncNotice);
                // Without a window handle video cannot be shown, so the notice is ignored with no
                // state change and a later notice retries.
                if (bNeedVideo && AudienceWndHandle == IntPtr.Zero)
                {
                    return;
                }

                // The window is rebound only on a switch between audio-only and video, not on
                // every notice.
                if (bNeedVideo != this.bHasVideo)
                {
                    if (bNeedVideo)
                    {
                        MediaInterface.updateWnd((int)AudienceWndHandle, ModuleType.AUDIOLIVE_MEETING);
                        // Cleared just before the check below, so the empty-URL message is posted
                        // on each switch into video mode.
                        bPrintMsg = false;
                        lock(lockObj)
                        {
                            // bHasVideo is written only under lockObj, here and in the else
                            // branch.
                            this.bHasVideo = bNeedVideo;
                        }
                        // 需要视频，但主播的流地址为空
                        if(sPresenterStreamUrl.Length == 0 && !bPrintMsg)
                        {
                            bPrintMsg = true;
                            TafLog log2 = new TafLog(string.Format("有视频配置，但是主播的流地址为空,lUid={0}", syncNotice.tStat.lPresenterUid), true);
                            Impl.PostMessage(log2);
                        }
                    }
                    else
                    {
                        lock (lockObj)
                        {
                            this.bHasVideo = false;
                        }
                    }
                }

                // Compared with the stored iVideoPlayLineType to detect that the notice asks for a
                // different line.
                PLAY_LINE_TYPE playType = PlayVideoFun.checkPlayLineType(syncNotice);

                if (this.bHasVideo)
                {
                    if (bHasStartVideo)
                    {
                        // Asks whether the playback module is still active; the callback clears
                        // bHasStartVideo when it is not, so video is started again. Whether that
                        // reset affects the check below depends on when the callback runs.
                        IsModuleActiveReq req = new IsModuleActiveReq();
                        req.iType = ModuleType.AUDIOLIVE_MEETING;
                        req.act += (IsModuleActiveRsp obj) =>
                        {
                            if (obj != null)
                            {
                                IsModuleActiveRsp rsp = obj;
                                if (!rsp.isActive)
                                {
                                    if (rsp.iType == ModuleType.AUDIOLIVE_MEETING)
                                    {
                                        TafLog log1 = new TafLog("播放进程退出去了，重置状态}", false);
                                        Impl.PostMessage(log1);
                                        bHasStartVideo = false;
                                    }
                                }
                            }
                        };
                        Impl.Request(req);
                    }
                        
                    // On a fresh start or a line change, all seat speaking flags are cleared on
                    // the UI thread.
                    if (!bHasStartVideo || iVideoPlayLineType != playType)
                    {
                        bLinechanged = true;
                        
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            foreach (MeetingSeatInfo meetInfo in vMeetingSeatInfos)
                            {
                                meetInfo.bIsSpeaking = false;
                            }
                        });
                    }


                    // Video restarts on a line change, when no start time has been recorded (0),
                    // or once _iToUpdateAudioVideoTime seconds have passed. With 30 seconds, a
                    // notice 31 s after the last start restarts it, and one after 10 s does not.
                    // Ticks are 100 ns units on both sides.
                    if (bLinechanged == true
                        || _lastUpdateVideoTime == 0
                        || (DateTime.Now.Ticks - _lastUpdateVideoTime) > TimeSpan.FromSeconds(_iToUpdateAudioVideoTime).Ticks)
                    {
                        // The line returned by _startAudienceVideo is stored as the current play
                        // line for the next comparison.
                        this.iVideoPlayLineType = _startAudienceVideo();
                        _lastUpdateVideoTime = DateTime.Now.Ticks;
                    }
                }
                else
                {
                    // LINE_4 marks audio-only mode, so the stream list and speaking flags are
                    // cleared only when leaving a video line, not on every audio-only notice.
                    if (iVideoPlayLineType != PLAY_LINE_TYPE.LINE_4)
                    {
                        vTempStreams.vStreamsInfo.Clear();

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            foreach (MeetingSeatInfo meetInfo in vMeetingSeatInfos)
                            {
                                meetInfo.bIsSpeaking = false;
                            }
                        });
                    }

                    this.iVideoPlayLineType = PLAY_LINE_TYPE.LINE_4;
                    if (bHasStartVideo)
                    {
                        this.StopVideo();
                    }

                }

                // In audio-only mode the seat users' audio streams are refreshed; in video mode
                // every stream of the module is stopped.
                if (this.iVideoPlayLineType == PLAY_LINE_TYPE.LINE_4 || !bHasVideo)
                {
                    List<MeetingSeatInfo> vSeatUser = getSeatUserInfo();
                    this.UpdateAudioStream(vSeatUser);
                }
                else
                {
                    MediaInterface.stopAllStream(ModuleType.AUDIOLIVE_MEETING);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and written to the console, so the caller never sees an
                // exception.
                TafLog log = new TafLog(string.Format(" 异常：{0}", ex.Message), true);
                Impl.PostMessage(log);

                Console.WriteLine(ex.Message);
            }
        }


        #region 视频专用

        /// <summary>
        /// 下载座位框图片
        /// </summary>
        private void DownLoadSeatFrameImage(MeetingSeatInfo seatItem)
        {
            // An empty URL clears the frame and a cache hit is applied at once. Otherwise the
            // download is started with the seat as callback state, and the result arrives in
            // OnImageDownloadFinsih. Exceptions are swallowed.
            try
            {
                if (string.IsNullOrEmpty(seatItem.sSeatFrameUrl))
                {
                    seatItem.imgSeatFrame = null;
                    return;
                }

                // The cache is locked here and in the download callback.
                lock (_dictSeatFrameCache)
                {
                    if (_dictSeatFrameCache.ContainsKey(seatItem.sSeatFrameUrl))
                    {
                        seatItem.imgSeatFrame = _dictSeatFrameCache[seatItem.sSeatFrameUrl];
                        return;
                    }
                }
                ImageLoader.GenerateImage(seatItem.sSeatFrameUrl, 0, 0, seatItem, OnImageDownloadFinsih);
                string msg = string.Format("download seat frame, uid:{0}, nick:{1} ,\r\n  url:{2}",
                    seatItem.lUid, seatItem.sName, seatItem.sSeatFrameUrl);
                TafLog log = new TafLog(msg, false);
                Impl.PostMessage(log);
            }
            catch
            { }
        }

        /// <summary>
        /// Receives a finished download; the callback object must be the MeetingSeatInfo passed by
        /// DownLoadSeatFrameImage, or nothing happens.
        /// </summary>
        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                if (objCallback == null)
                {
                    return;
                }
                MeetingSeatInfo seatItem = objCallback as MeetingSeatInfo;
                if (seatItem == null)
                {
                    return;
                }
                // The seat's URL may have changed during the download, so the image is applied
                // only if it still matches, but it is cached either way.
                if (seatItem.sSeatFrameUrl == imgUri)
                {
                    seatItem.imgSeatFrame = img;
                }

                lock (_dictSeatFrameCache)
                {
                    if (!_dictSeatFrameCache.ContainsKey(imgUri))
                    {
                        // The cache is bounded by clearing it entirely once it holds more than 20
                        // entries. With 21 cached URLs, a new one empties the cache and leaves 1
                        // entry, so it never exceeds 21.
                        if (_dictSeatFrameCache.Count > 20)
                        {
                            _dictSeatFrameCache.Clear();
                        }
                        _dictSeatFrameCache.Add(imgUri, img);
                    }
                }
            }
            catch
            { }
        }
        #endregion








































    }
}
