using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.UI;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using Wup;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {

        private void _updateAudienceStream(LiveMeetingSyncNotice syncNotice, List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                bool forceMeetingSeatSpeakStateUpdate = false;
                bool bNewHasVideo = _checkNeedVideo(syncNotice);

                // Needing video without a window to render into is left for a later sync notice;
                // no state changes here.
                if (bNewHasVideo && AudienceWndHandle == IntPtr.Zero) //当前有视频，并且 展示视频的窗口为空，那么暂时不做处理
                    return;

                if (bNewHasVideo != bHasVideo)
                {

                    if (bNewHasVideo)
                    {
                        //显示视频
                        MediaInterface.updateWnd((int)AudienceWndHandle,  ModuleType.EM_STREAM_VIDEO);
                        bPrintMsg = false;
                        lock (lockObj)
                        {
                            bHasVideo = bNewHasVideo;
                        }

                        if (sPresenterStreamUrl.Length == 0)
                        {
                            if (bPrintMsg == false)
                            {
                                bPrintMsg = true;
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("有视频配置，但是主播的流地址为空,lUid={0}", syncNotice.tStat.lPresenterUid), true));
                            }
                        }
                    }
                    else
                    {
                        lock (lockObj)
                        {
                            bHasVideo = false;
                        }
                    }
                }
                PLAY_LINE_TYPE newVideoPlayerLineType = PlayVideoFun.checkPlayLineType(syncNotice);
                if (bHasVideo) //有视频
                {
                    if (bHasStartVideo) //只有开始播放视频了， 才去判断 是否需要播放了
                    {
                        //确认下播放视频的模块是否还开着
                        IsModuleActiveReq isModuleActiveReq = new IsModuleActiveReq();
                        isModuleActiveReq.iType =  ModuleType.EM_STREAM_VIDEO;
                        // The callback only clears bHasStartVideo, so a restart happens when the
                        // check below sees it false.
                        isModuleActiveReq.act += (e) =>
                        {
                            if (e != null && !e.isActive && e.iType ==  ModuleType.EM_STREAM_VIDEO)
                            {
                                CommImpl.Impl.PostMessage(new TafLog("播放进程退出去了，重置状态}", false));
                                bHasStartVideo = false;
                            }
                        };
                        CommImpl.Impl.Request(isModuleActiveReq);
                    }

                    // Starting fresh or switching to another play line invalidates the per-seat
                    // speaking flags.
                    if (bHasStartVideo == false || newVideoPlayerLineType != iVideoPlayLineType)
                    {
                        forceMeetingSeatSpeakStateUpdate = true;

                        //清空麦位说话状态
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            foreach (MeetingSeatInfo onePosItem in vMeetingSeatInfos)
                            {
                                onePosItem.bIsSpeaking = false;
                            }
                        });
                    }



                    // Restart playback when forced, when it has never started, or when the last
                    // start is older than _iToUpdateAudioVideoTime seconds. Example: 10 seconds is
                    // 100,000,000 ticks of 100 ns.
                    if (forceMeetingSeatSpeakStateUpdate || _lastUpdateVideoTime == 0
                        || (DateTime.Now.Ticks - _lastUpdateVideoTime) > TimeSpan.FromSeconds(_iToUpdateAudioVideoTime).Ticks
                        )
                    {
                        iVideoPlayLineType = _startAudienceVideo();
                        _lastUpdateVideoTime = DateTime.Now.Ticks;
                    }
                }
                else
                {
                    // Streams and speaking flags are cleared only on the first switch to LINE_4,
                    // not on every notice while already audio-only.
                    if (iVideoPlayLineType != PLAY_LINE_TYPE.LINE_4)
                    {
                        vTempStreams.vStreamsInfo.Clear();
                        //清空麦位说话状态
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            foreach (MeetingSeatInfo onePosItem in vMeetingSeatInfos)
                            {
                                onePosItem.bIsSpeaking = false;
                            }
                        });
                    }
                    // LINE_4 marks audio-only playback; the branch below keys on it.
                    iVideoPlayLineType = PLAY_LINE_TYPE.LINE_4;

                    if (bHasStartVideo)
                    {
                        StopVideo();
                    }
                }


                // Audio keeps playing for every seated user whenever there is no video line.
                if (iVideoPlayLineType == PLAY_LINE_TYPE.LINE_4 || !bHasVideo)
                {
                    //还应该继续播放音频
                    //获取所有上麦用户信息,不包含视频流
                    List<MeetingSeatInfo> tempRemovedSeats = getSeatUserInfo(); //不包含自己 

                    //开启播放直播间音频
                    UpdateAudioStream(tempRemovedSeats);
                }
                else
                {
                    MediaInterface.stopAllStream( ModuleType.EM_STREAM_VIDEO);
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        private void SetAcOrderCtrlVisbible(bool bShow)
        {
            if (bShow == bAcOrderCtrlShow)
                return;

            // The message is posted only when visibility changes, so repeated calls cost nothing.
            bAcOrderCtrlShow = bShow;

            //发送消息，让黑条显示或消失
            ShowActivityButtons showActivityButtonsMsg = new ShowActivityButtons();
            showActivityButtonsMsg.activityButtonType = ActivityButtonType.EM_ACTIVITY_ORDER_MUSIC;
            showActivityButtonsMsg.activityData.bShow = bAcOrderCtrlShow;
            CommImpl.Impl.PostMessage(showActivityButtonsMsg);

        }

        private void _reqIsSupportTestVoice(long lPid)
        {
            HasMasterSeatInRoomReq hasMasterReq = new HasMasterSeatInRoomReq();
            hasMasterReq.tId = CenterInfo.Instance().UserId();
            hasMasterReq.lPresenterUid = lPid;

            TafReq hasMasterTafReq = new TafReq();
            hasMasterTafReq.eReqMode = TafReq.ReqModeTag.ASYNC;
            hasMasterTafReq.Pack = WupHelper.MakeupPacket<HasMasterSeatInRoomReq>(hasMasterReq, "accompanyui", "hasMasterSeatInRoom");
            // Only iHasMasterSeat == 1 enables test voice. An undecodable response only logs and
            // leaves bIsSupportTestVoice as it was.
            hasMasterTafReq.TempObj = lPid;
            hasMasterTafReq.act3 = (UniPacket obj2, object param, int code) =>
            {


                HasMasterSeatInRoomRsp vod = WupHelper.PacketToResp<HasMasterSeatInRoomRsp>(obj2);

                if (vod == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("获取是否支持试音失败，lPid={0}, iCode={1}", lPid, code)));
                    return;
                }

                CommImpl.Impl.PostMessage(new TafLog(String.Format("是否支持试音, lPid={0}, lUid={1}, iHasMasterSeat={2}", lPid, hasMasterReq.tId.lUid, vod.iHasMasterSeat)));

                bIsSupportTestVoice = (vod.iHasMasterSeat == 1);

            };

            NetImpl.Impl.NetRequest(hasMasterTafReq);
        }


        private void DownLoadSeatFrameImage(MeetingSeatInfo seatItem)
        {
            try
            {
                // An empty URL clears any frame already shown.
                if (string.IsNullOrEmpty(seatItem.sSeatFrameUrl))
                {
                    seatItem.imgSeatFrame = null;
                    return;
                }
                // A cache hit is assigned synchronously; otherwise the seat item travels as
                // callback state to OnImageDownloadFinsih.
                lock (_dictSeatFrameCache)
                {
                    if (_dictSeatFrameCache.ContainsKey(seatItem.sSeatFrameUrl))
                    {
                        seatItem.imgSeatFrame = _dictSeatFrameCache[seatItem.sSeatFrameUrl];
                        return;
                    }
                }
               
                ImageLoader.GenerateImage(seatItem.sSeatFrameUrl,0, 0, seatItem, OnImageDownloadFinsih);
            }
            catch { }
        }

        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                if (objCallback == null)
                    return;

                MeetingSeatInfo seatItem = objCallback as MeetingSeatInfo;
                if (seatItem == null)
                    return;

                // The seat may have switched to another frame URL while this download was in
                // flight; an outdated image is cached but not shown.
                if (seatItem.sSeatFrameUrl == imgUri)
                    seatItem.imgSeatFrame = img;

                lock (_dictSeatFrameCache)
                {
                    // Two seats missing the same URL both download, because the lookup lock is
                    // released before the request; this check keeps the key unique.
                    if (!_dictSeatFrameCache.ContainsKey(imgUri))
                    {
                        // No eviction order: once more than 20 entries are held, the whole cache
                        // is dropped. Example: with 21 entries, the next new URL leaves 1 entry.
                        if (_dictSeatFrameCache.Count > 20)
                            _dictSeatFrameCache.Clear();
                        _dictSeatFrameCache.Add(imgUri, img);
                    }
                }             
            }
            catch { }

        }

        public JiaoYouPKState ePKSatae
        {
            get { return _ePKSatae; }
            set
            {
                // The anchor update runs on every set, even when the value is unchanged: 1 for the
                // state with value 0 and for kShowPKResult, 0 for all others.
                Set("ePKSatae", ref _ePKSatae, value);
                if (ePKSatae == 0 || ePKSatae == JiaoYouPKState.kShowPKResult)
                    anchorVM?.updateJiaoyouRoomPkState(1);
                else
                    anchorVM?.updateJiaoyouRoomPkState(0);
            }
        }
        public JiaoYouPKReuslt eTeamAPKResult
        {
            get { return _eTeamAPKResult; }
            set { Set("eTeamAPKResult", ref _eTeamAPKResult, value); }
        }
        public JiaoYouPKReuslt eTeamBPKResult
        {
            get { return _eTeamBPKResult; }
            set { Set("eTeamBPKResult", ref _eTeamBPKResult, value); }
        }
        public bool bShowFireIcon
        {
            get { return _bShowFireIcon; }
            set { Set("bShowFireIcon", ref _bShowFireIcon, value); }
        }
        public bool bHasPKPrivilege
        {
            get
            {
                return _bHasPKPrivilege;
            }
            set
            {
                Set("bHasPKPrivilege", ref _bHasPKPrivilege, value);
            }
        }
        public bool bStartPKBtnVisbily
        {
            get
            {
                return _bStartPKBtnVisbily;
            }
            set
            {
                // The refresh is queued before Set stores the value and runs 100 ms later on a
                // pool thread, so it normally runs after the new value is in place.
                if (value != _bStartPKBtnVisbily)
                {
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        Thread.Sleep(100);
                        //发送消息，让黑条显示或消失
                        Instance().updateWnd(0, 0, 0, 0, true, 3);
                    });
                }
                Set("bStartPKBtnVisbily", ref _bStartPKBtnVisbily, value);
            }
        }
        public string sImgPK
        {
            get { return _sImgPK; }
            set { Set("sImgPK", ref _sImgPK, value); }
        }
        public string sPKProcessText
        {
            get
            {
                return _sPKProcessText;
            }
            set
            {
                Set("sPKProcessText", ref _sPKProcessText, value);
            }
        }
        public long lTeamAScore
        {
            get
            {
                return _lTeamAScore;
            }
            set
            {
                Set("lTeamAScore", ref _lTeamAScore, value);
            }
        }
        public long lTeamBScore
        {
            get
            {
                return _lTeamBScore;
            }
            set
            {
                Set("lTeamBScore", ref _lTeamBScore, value);
            }
        }
        private void ResetPKData()
        {
            try
            {
                // Setting ePKSatae first pushes the non-battle state to anchorVM.
                // bStartPKBtnVisbily must be true before the margin update, which reads it.
                ePKSatae = JiaoYouPKState.kNone;
                lPKSessionId = 0;
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                bStartPKBtnVisbily = true;
                bShowFireIcon = false;
                iPKStartAnimImgIndex = 0;
                lTeamAScore = 0;
                lTeamBScore = 0;
                sPKProcessText = "";
                lShowPKResultTotalSecond = 0;
                lPKTotalSecond = 0;
                // Both results fall back to kWin, not to a neutral value.
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
                UpdateMeetingSeatItemMarginByPKState();
            }
            catch
            {

            }
        }
        private void PKingCountdownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Remaining time comes from wall-clock time since dtStartPKTime, not from counting
                // ticks, so delayed ticks do not drift the display.
                TimeSpan span = DateTime.Now - dtStartPKTime;
                long iAlreadyPassSecond = (long)(span.TotalSeconds);
                // The countdown ends at most once: the result phase starts only if the result
                // timer is not already running, with a fixed 15 seconds.
                if (iAlreadyPassSecond > lPKTotalSecond)
                {
                    pkingCountdownTimer.Stop();
                    if (!pkShowResultTimer.Enabled)
                    {
                        dtShowPKResultStartTime = DateTime.Now;
                        sPKProcessText = "已结束";
                        lShowPKResultTotalSecond = 15;
                        pkShowResultTimer.Start();
                        bShowFireIcon = false;
                    }
                        
                   
                }
                else
                {
                    long iRemainSec = lPKTotalSecond - iAlreadyPassSecond;
                    // The fire icon shows for the last 30 seconds.
                    if(iRemainSec <= 30 && !bShowFireIcon)
                        bShowFireIcon = true;

                    // Example: 95 seconds left shows "01:35".
                    long iMin = (long)(iRemainSec / 60);
                    long iSec = iRemainSec % 60;
                    sPKProcessText = string.Format("{0:D2}:{1:D2}", iMin, iSec);
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }
        private void PKShowResultTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if ((DateTime.Now - dtShowPKResultStartTime).TotalSeconds > lShowPKResultTotalSecond)
                {
                    pkShowResultTimer.Stop();
                    // A local countdown expiry does not change ePKSatae, so this toast needs the
                    // server to have reported kShowPKResult.
                    if (ePKSatae == JiaoYouPKState.kShowPKResult && bHasMgrAction)
                    {
                        ShowMessageToast("团战已结束，回到正常直播");
                    }
                    ResetPKData();
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }

        }

        private void PKStartAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Frames run from 1 to iPKStartAnimImgCount and the timer stops on the tick after
                // the last. Only ResetPKData resets the index, so a restart without a reset stops
                // on its first tick.
                iPKStartAnimImgIndex++;
                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                }
                else
                {
                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/"
                     + iPKStartAnimImgIndex.ToString() + ".png";
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }
        private void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                // Seats at index i and i + 4 share a margin; seats past index 7 keep whatever
                // margin they had.
                for (int i = 0; i < vMeetSeats.Count; i++)
                {
                    if (i == 0 || i == 4)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin1;
                    }
                    else if (i == 1 || i == 5)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin2;
                    }
                    else if (i == 2 || i == 6)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin1;
                    }
                    else if (i == 3 || i == 7)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin2;
                    }
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }
        private void FetchPKInfo()
        {
            try
            {
                GetMakeFriendsPKInfoReq getInfoReq = new GetMakeFriendsPKInfoReq();
                getInfoReq.tId = CenterInfo.Instance().UserId();
                getInfoReq.lPid = lPid;
                TafReq getInfoTafReq = new TafReq();
                getInfoTafReq.Pack = WupHelper.MakeupPacket<GetMakeFriendsPKInfoReq>(getInfoReq, "mfui", "getMakeFriendsPKInfo");
                getInfoTafReq.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    // A failed fetch leaves the displayed battle state unchanged.
                    if (iRetCode != 0)
                        return;
                    GetMakeFriendsPKInfoRsp rsp = WupHelper.PacketToResp<GetMakeFriendsPKInfoRsp>(obj);
                    if (rsp == null)
                        return;

                    HandlePKInfo(rsp.tPKInfo, false, PKLogType.kGetInfo);
                };
                NetImpl.Impl.NetRequest(getInfoTafReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        private void FetchPKPrivilege()
        {
            try
            {
                GetMakeFriendsPKPrivilegeReq getPrivilegeReq = new GetMakeFriendsPKPrivilegeReq();
                getPrivilegeReq.tId = CenterInfo.Instance().UserId();
                getPrivilegeReq.lPid = lPid;
                TafReq getPrivilegeTafReq = new TafReq();
                getPrivilegeTafReq.Pack = WupHelper.MakeupPacket<GetMakeFriendsPKPrivilegeReq>(getPrivilegeReq, "mfui", "getMakeFriendsPKPrivilege");
                getPrivilegeTafReq.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    if (iRetCode != 0)
                        return;
                    GetMakeFriendsPKPrivilegeRsp rsp = WupHelper.PacketToResp<GetMakeFriendsPKPrivilegeRsp>(obj);
                    if (rsp == null)
                        return;
                    // Only iPrivilege == 1 grants the privilege; a failed request keeps the
                    // previous value.
                    bHasPKPrivilege = rsp.iPrivilege == 1;
                    string sLog = "FetchPKPrivilege finish bHasPKPrivilege: " + bHasPKPrivilege.ToString();
                    TafLog log = new TafLog(sLog);
                    CommImpl.Impl.PostMessage(log);
                };
                NetImpl.Impl.NetRequest(getPrivilegeTafReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        private void HandlePKInfo(MakeFriendsPKInfo pkInfo, bool bMayShowStartAnim, PKLogType pkLogType)
        {
            try
            {
                // Info for another room, with no session id, or arriving before lPid is set is
                // ignored.
                if (pkInfo == null || pkInfo.lPKSessionId <= 0
                    || lPid <= 0 || pkInfo.lPid != lPid)
                {
                    return;
                }

                // A new session id while an older one is still active resets the old data first.
                // That reset sets ePKSatae to kNone, so the new session's state is handled below
                // as a change.
                if (lPKSessionId != pkInfo.lPKSessionId)
                {
                    // pkid 发生了变化
                    if (lPKSessionId > 0)
                    {
                        ResetPKData();  // 上一次pk 尚未结束，发生了变化，先重置数据
                    }
                    lPKSessionId = pkInfo.lPKSessionId;
                }

                var enumPKState = ConvertPKState(pkInfo.iStatus);
                // ConvertPKState returns kNone only for unrecognized status codes, so only those
                // show the start button. This must be set before
                // UpdateMeetingSeatItemMarginByPKState, which reads it.
                bStartPKBtnVisbily = (enumPKState == JiaoYouPKState.kNone);


                // Pushes are logged only when the state changes; fetched and command-driven info
                // is always logged.
                if (enumPKState != ePKSatae
                    || pkLogType != PKLogType.kPush)
                {// 状态发生了变化
                    WritePKInfoLog(pkInfo, pkLogType);
                }

                if (enumPKState == JiaoYouPKState.kForceEnd
                    || enumPKState == JiaoYouPKState.kNormalEnd)
                {
                    // The toast checks ePKSatae before it is overwritten: a forced end only shows
                    // it when a battle was running, a normal end only during the result display
                    // and with bHasMgrAction.
                    if (enumPKState == JiaoYouPKState.kForceEnd)
                    {
                        if (ePKSatae == JiaoYouPKState.kPKing)
                            ShowMessageToast("团战已关闭，回到正常直播");
                    }
                    else
                    {
                        if (bHasMgrAction && ePKSatae == JiaoYouPKState.kShowPKResult)
                            ShowMessageToast("团战已结束，回到正常直播");
                    }
                    ResetPKData();
                }
                else
                {
                    // The transition block runs once per state change; repeated pushes of the same
                    // state only refresh scores below.
                    if (ePKSatae != enumPKState)
                    {// PK状态发生了变化
                        switch (enumPKState)
                        {
                            case JiaoYouPKState.kPKing:
                                {
                                    // Only a battle started by this client's own command plays the
                                    // start animation; fetched or pushed state jumps straight to
                                    // frame 20.
                                    if(bMayShowStartAnim)
                                    {
                                        if (!pkStartAnimTimer.Enabled)
                                            pkStartAnimTimer.Start();
                                    }
                                    else
                                    {
                                        sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                    }    

                                    // The countdown restarts from now with the server's remaining
                                    // seconds, so lPKTotalSecond holds the time left when the info
                                    // arrived, not the full battle length.
                                    dtStartPKTime = DateTime.Now;
                                    lPKTotalSecond = pkInfo.lRemainingSecond;
                                    if (!pkingCountdownTimer.Enabled)
                                        pkingCountdownTimer.Start();
                                }
                                break;
                            case JiaoYouPKState.kShowPKResult:
                                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                dtShowPKResultStartTime = DateTime.Now;
                                lShowPKResultTotalSecond = pkInfo.lRemainingSecond;

                                if (pkInfo.tTeam1 != null)
                                    lTeamAScore = pkInfo.tTeam1.lScore;
                                if (pkInfo.tTeam2 != null)
                                    lTeamBScore = pkInfo.tTeam2.lScore;

                                if (pkingCountdownTimer.Enabled)
                                    pkingCountdownTimer.Stop();
                                if (!pkShowResultTimer.Enabled)
                                    pkShowResultTimer.Start();

                                sPKProcessText = "已结束";
                                bShowFireIcon = false;

                                // Example: 120 against 80 makes team A kWin and team B kLose;
                                // equal scores make both kDraw.
                                if (lTeamAScore != lTeamBScore)
                                {
                                    eTeamAPKResult = lTeamAScore > lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kLose;
                                    eTeamBPKResult = lTeamAScore < lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kLose;
                                }
                                else
                                {
                                    eTeamAPKResult = JiaoYouPKReuslt.kDraw;
                                    eTeamBPKResult = JiaoYouPKReuslt.kDraw;
                                }

                                break;
                            default:
                                break;
                        }

                        UpdateMeetingSeatItemMarginByPKState();
                    }

                    // While a battle runs, scores are refreshed on every call, even without a
                    // state change.
                    if (enumPKState == JiaoYouPKState.kPKing)
                    {// PK 中状态，其他数值也会发生变化
                        if (pkInfo.tTeam1 != null)
                            lTeamAScore = pkInfo.tTeam1.lScore;
                        if (pkInfo.tTeam2 != null)
                            lTeamBScore = pkInfo.tTeam2.lScore;
                    }
                }
                // Stored only at the end, so every comparison above sees the previous state. After
                // an end state, ResetPKData sets kNone, but this line then leaves ePKSatae at
                // kForceEnd or kNormalEnd.
                ePKSatae = enumPKState;

            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        private void WritePKInfoLog(MakeFriendsPKInfo pkInfo, PKLogType type)
        {
            try
            {
                if (pkInfo == null || pkInfo.lPKSessionId <= 0
                    || lPid <= 0 || pkInfo.lPid != lPid)
                {
                    return;
                }

                // -1 in the log means that team was absent from the info.
                long lScore1 = -1;
                long lScore2 = -1;
                if (pkInfo.tTeam1 != null)
                    lScore1 = pkInfo.tTeam1.lScore;
                if (pkInfo.tTeam2 != null)
                    lScore2 = pkInfo.tTeam2.lScore;
                string sLog = string.Format("PKInfo: Pid:{0}, pkSessionId:{1}, pkState:{2}, remainSecond:{3}, team1Score:{4}, team2Score:{5}, logType:{6}",
                    lPid, pkInfo.lPKSessionId, pkInfo.iStatus, pkInfo.lRemainingSecond, lScore1, lScore2,type.ToString());

                TafLog log = new TafLog(sLog);
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }

        private JiaoYouPKState ConvertPKState(int iStatus)
        {
            try
            {
                // Server status codes 0 to 3 map to running, normal end, forced end and result
                // display; any other code is kNone.
                switch (iStatus)
                {
                    case 0:
                        return JiaoYouPKState.kPKing;
                    case 1:
                        return JiaoYouPKState.kNormalEnd;
                    case 2:
                        return JiaoYouPKState.kForceEnd;
                    case 3:
                        return JiaoYouPKState.kShowPKResult;
                    default:
                        break;
                }
            }
            catch
            {

            }
            return JiaoYouPKState.kNone;
        }


        public RelayCommand StartPKCmd
        {
            get
            {
                return _StartPKCmd
                    ?? (_StartPKCmd = new RelayCommand(() =>
                    {
                        try
                        {

                            StartMakeFriendsPKReq startPKReq = new StartMakeFriendsPKReq();
                            startPKReq.tId = CenterInfo.Instance().UserId();
                            startPKReq.lPid = lPid;

                            TafReq startTafReq = new TafReq();
                            startTafReq.Pack = WupHelper.MakeupPacket<StartMakeFriendsPKReq>(startPKReq, "mfui", "startMakeFriendsPK");
                            startTafReq.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                            {
                                string sLog = "start pk rsp  return code: " + iRetCode.ToString();

                                TafLog log = new TafLog(sLog);
                                CommImpl.Impl.PostMessage(log);

                                // The response is decoded before the code check, so an undecodable
                                // response shows nothing, even for code 907.
                                StartMakeFriendsPKRsp rsp = WupHelper.PacketToResp<StartMakeFriendsPKRsp>(obj);
                                if (rsp == null)
                                    return;
                                // Code 907 gets a modal box with the server text, or the
                                // daily-limit text when that is empty; any other code gets a
                                // toast.
                                if (iRetCode == 907)
                                {
                                    MessageBoxReq msgReq = new MessageBoxReq();
                                    if (rsp.sMessage.Length > 0)
                                        msgReq.MsgText = rsp.sMessage;
                                    else
                                        msgReq.MsgText = "你今日的团战次数已经用完了，明天再团战吧~";
                                    msgReq.OkContent = "我知道了";
                                    msgReq.CancelVisible = false;
                                    CommImpl.Impl.PostMessage(msgReq);
                                    return;
                                }
                                else
                                {
                                    if (rsp.sMessage.Length > 0)
                                        ShowMessageToast(rsp.sMessage);

                                    // Only success applies the returned info, with the start
                                    // animation allowed.
                                    if (iRetCode == 0)
                                        HandlePKInfo(rsp.tPKInfo, true, PKLogType.kCmdStarPK);

                                }

                            };
                            NetImpl.Impl.NetRequest(startTafReq);
                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }
                    }));
            }
        }

        public RelayCommand StopPKCmd
        {
            get
            {
                return _StopPKCmd
                    ?? (_StopPKCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            // Only a running battle asks for confirmation; in any other state the
                            // stop request goes out at once.
                            if (ePKSatae == JiaoYouPKState.kPKing)
                            {
                                MessageBoxReq pkMsgWnd = new MessageBoxReq();
                                pkMsgWnd.MsgText = "退出将中断团战，并不进行胜负结算，是否现在退出?";
                                pkMsgWnd.OkContent = "确定";
                                pkMsgWnd.CancelContent = "取消";
                                pkMsgWnd.act += (object objCallback) =>
                                {
                                    // A null callback stops nothing.
                                    if (objCallback == null)
                                    {
                                        //某种情况下callback是空
                                    }
                                    else
                                    {
                                        // The callback carries "True" or "False"; false means the
                                        // user cancelled.
                                        bool result = Convert.ToBoolean(objCallback.ToString());
                                        if (!result)
                                            return;
                                        DoStopPK();
                                    }
                                };
                                CommImpl.Impl.PostMessage(pkMsgWnd);
                                return;

                            }
                            else
                            {
                                DoStopPK();
                            }

                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }
                    }));
            }
        }

        private void DoStopPK()
        {
            try
            {
                TafLog l = new TafLog("req stop pk");
                CommImpl.Impl.PostMessage(l);

                StopMakeFriendsPKReq stopPKReq = new StopMakeFriendsPKReq();
                stopPKReq.tId = CenterInfo.Instance().UserId();
                stopPKReq.lPid = lPid;

                TafReq stopTafReq = new TafReq();
                stopTafReq.Pack = WupHelper.MakeupPacket<StopMakeFriendsPKReq>(stopPKReq, "mfui", "stopMakeFriendsPK");
                stopTafReq.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    string sLog = "receive stop pk rsp  return code: " + iRetCode.ToString();
                    TafLog log = new TafLog(sLog);
                    CommImpl.Impl.PostMessage(log);
                    StopMakeFriendsPKRsp rsp = WupHelper.PacketToResp<StopMakeFriendsPKRsp>(obj);
                    if (rsp == null)
                        return;
                    // The server message is shown only on failure. On success the data is reset
                    // locally without waiting for a push.
                    if (rsp.sMessage.Length > 0 && iRetCode != 0)
                        ShowMessageToast(rsp.sMessage);

                    if (iRetCode == 0)
                    {
                        ShowMessageToast("团战已关闭，回到正常直播");
                        ResetPKData();
                    }
                       
                };
                NetImpl.Impl.NetRequest(stopTafReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }


        public bool bEnableTransRoomOption
        {
            get
            {
                return _bEnableTransRoomOption;
            }
            set
            {
                // No change notification is raised. Every set, even with an unchanged value, posts
                // TransRoomUser with the current lNeedAcceptTransMeetingUid.
                _bEnableTransRoomOption = value;

                TransRoomUser transRoomNotify = new TransRoomUser();
                transRoomNotify.lUid = lNeedAcceptTransMeetingUid;
                transRoomNotify.bEnableOption = _bEnableTransRoomOption;
                CommImpl.Impl.PostMessage(transRoomNotify);
            }
        }

    }
        

}
