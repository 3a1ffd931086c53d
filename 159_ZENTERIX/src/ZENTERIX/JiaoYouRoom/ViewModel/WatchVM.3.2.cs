using Zenterix.Converter;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.Jiaoyou.MediaModule.Interface;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Wup;
using Wup.Jce;
using System.Xml.XPath;
using GalaSoft.MvvmLight.Messaging;
using MsgBus;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region  关于开通ME相关业务逻辑

        /// <summary>
        ///     创建ME房间
        /// </summary>
        public void InitMediaModule()
        {
            try
            {
                if (_bInitMedia)
                {
                    return;
                }
                var cur = false;
                // The check and set happen together under the lock, so only one caller gets cur ==
                // false and runs init; the unlocked check above just returns early once init has
                // been claimed.
                lock(this)
                {
                    cur = _bInitMedia;
                    _bInitMedia = true;
                }
               
                if (!cur)
                {
                    // The user id falls back in order: the current id, then the anonymous login
                    // uid, then a random guest id. Random.Next() is non-negative, so the guest id
                    // lies in [1399511627776, 1399511627776 + int.MaxValue).
                    if (lCurrentUserId == 0)
                    {
                        lCurrentUserId = CenterInfo.Instance().lAnonymousLoginUid;
                        if (lCurrentUserId == 0)
                        {
                            var r = new Random();
                            //随机一个游客UID
                            lCurrentUserId = 1399511627776 + r.Next();
                        }
                    }
                    MediaInterface.init(lPid, lTid, lSid, lCurrentUserId, NetImpl.Impl.IsTestEnviroment(), iVoiceVolume,
                        (int)AudienceWndHandle, 0, 0, 0, 0, NetImpl.Impl.IsTestEnviroment() ? 67 : 66, ModuleType.VIDEO);
                }
            }
            catch (Exception ex)
            {
                // Teardown order is video first, then all streams, then the engine; the flag is
                // cleared only after unInit returns, so a new InitMediaModule cannot start while
                // the old engine is still being torn down.
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        ///     销毁ME房间
        /// </summary>
        public void UnInitMediaModule()
        {
			try
            {
                unInitVideo();

				unInitAudio();

                MediaInterface.unInit(ModuleType.VIDEO);
                // If any teardown step throws, this is skipped and _bInitMedia stays true, so
                // later InitMediaModule calls return early until a teardown succeeds.
                lock(this)
                {
                    _bInitMedia = false;
                }
            }
            catch (Exception ex)
            {               
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }

      
        /// <summary>
        ///     关闭所有流
        /// </summary>
        private void unInitAudio()
        {
            MediaInterface.stopAllStream(ModuleType.VIDEO);
        }
      
        public void inAudioAction()
        {
            // A second handler for ModuleSDK2Client is registered in initAudienceVideoAction, and
            // both react to uri 3. With both registered, each mic notice runs UpdateAudioSetting
            // twice.
            Impl.Register(typeof(ModuleSDK2Client), (obj) =>
            {
                try
                {
                    var resp = obj as ModuleSDK2Client;
                    if (resp == null || resp.iType != ModuleType.VIDEO)
                    {
                        return;
                    }
                    if (resp.lUri == 4) //用户语音音量(主播的音量也在此回调)
                    {
                        // Volume reports are ignored until a presenter id is known.
                        if (lPid <= 0) { return; }
                        if (!speakingAnimTimer.Enabled)
                        {
                            speakingAnimTimer.Start();
                        }
                        var info = resp.objData as UserVoiceVolume;
                        var bIsSpeak = info.iVolume > MAX_SEAT_COUNT;                    
                        var langList = getSeatUserInfo();
                        foreach (var user in langList)
                        {
                            if (user.lUid == info.lUid)
                            {
                                // A silenced user or one with the mic off is never marked as
                                // speaking, whatever the reported volume.
                                if (user.bSilience || !user.bIsOpenMike)
                                    user.bIsSpeaking = false;
                                else
                                    user.bIsSpeaking = bIsSpeak;
                            }
                        }

                        if (info.lUid == lPid)  //主播
                        {
                            // The presenter counts as speaking only with the mic open and a volume
                            // above 5.
                            bPresentSpeaking = bPresenterOpenMike && info.iVolume > 5;
                        }
                    }
                    else if (resp.lUri == 5) //PushStreamStateNotify
                    {
                        var info = resp.objData as PushStreamState;
                        if (lPid <= 0) { return; }
                        // Only a state-1 push for the current user's own stream updates that
                        // user's stream url.
                        if (info.iState == 1 && lCurrentUserId == info.lUid)
                            UpdateUserAudioStreamUrl(info.sStreamName);
                    }
                    else if (resp.lUri == 3)  //mic                                                                            
                        UpdateAudioSetting();
                    else if (resp.lUri == 7)                        
                        vTempStreams.vStreamsInfo.Clear();                    
                }
                catch (Exception ex)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                    Console.WriteLine(ex.Message);
                }
            });
            Impl.Register(typeof(WinCloseNotice), (obj) =>
            {
                try
                {
                    // Only viewers leave or cancel on close. The anchor, and a user who is the
                    // presenter of this room, keep their state.
                    if (!anchorVM.bIsAnchor && !(lPid == CenterInfo.Instance().UserId(false).lUid))
                    {
                        if (eSeatState == MeetingSeatState.kInSeat)
                        {
                            DoLeaveMeetingSeat();
                            // The handler blocks for 100 ms after each request before the close
                            // continues.
                            Thread.Sleep(100);
                        }
                        else if (eSeatState == MeetingSeatState.kApplying)
                        {
                            CancelApplyMeetingSeatCmd.Execute(null);
                            Thread.Sleep(100);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                    Console.WriteLine(ex.Message);
                }              
            });
        }        

        #endregion

        #region 主播等级信息显示
        /// <summary>
        /// 主播等级显示与否(为什么要控制？ 因为请求主播等级信息是异步的，有可能返回滞后，故开始隐藏图标)
        /// </summary>
        public bool bShowPresenterLevel
        {
            // The icon starts hidden because the level reply is asynchronous and can arrive late.
            // It is set true on each successful reply or push.
            get { return _bShowPresenterLevel; }
            set { Set(() => bShowPresenterLevel, ref _bShowPresenterLevel, value); }
        }

        /// <summary>
        /// 主播当前等级
        /// </summary>
        public int iPresenterLevel
        {
            get { return _iPresenterLevel; }
            set { Set(() => iPresenterLevel, ref _iPresenterLevel, value); }
        }

        /// <summary>
        /// 主播升级图标上显示的下一个即将高亮的等级
        /// </summary>
        public int iPresenterNextLevel
        {
            get { return _iPresenterNextLevel; }
            set { Set(() => iPresenterNextLevel, ref _iPresenterNextLevel, value); }
        }

        /// <summary>
        /// 当前亮灯与否？
        /// </summary>
        public bool bPresenterMedalLightUp
        {
            get { return _bPresenterMedalLightUp; }
            set { Set(() => bPresenterMedalLightUp, ref _bPresenterMedalLightUp, value); }
        }

        /// <summary>
        /// 是否已达最高级？
        /// </summary>
        public bool bPresenterLevelMax
        {
            get { return _bPresenterLevelMax; }
            set { Set(() => bPresenterLevelMax, ref _bPresenterLevelMax, value); }
        }

        /// <summary>
        /// 距离  “升级“ 或 “亮灯” 的剩余经验
        /// </summary>
        public long lPresenterLevelUpLeftExp
        {
            get { return _lPresenterLevelUpLeftExp; }
            set { Set(() => lPresenterLevelUpLeftExp, ref _lPresenterLevelUpLeftExp, value); }
        }

        /// <summary>
        /// 当前主播升级进度
        /// </summary>
        public int iPresenterLevelUpProgressValue
        {
            get { return _iPresenterLevelUpProgressValue; }
            set { Set(() => iPresenterLevelUpProgressValue, ref _iPresenterLevelUpProgressValue, value); }
        }

        /// <summary>
        /// 当前主播周成长榜排名(暂时用不到)
        /// </summary>
        public int iPresenterGrowRank
        {
            get { return _iPresenterGrowRank; }
            set { Set(() => iPresenterGrowRank, ref _iPresenterGrowRank, value); }
        }

        /// <summary>
        /// 本周增幅
        /// </summary>
        public long lPresenterWeekIncExp
        {
            get { return _lPresenterWeekIncExp; }
            set { Set(() => lPresenterWeekIncExp, ref _lPresenterWeekIncExp, value); }
        }

        /// <summary>
        /// 距离“本周亮灯要求”成长值差值
        /// </summary>
        public long lPresenterWeekLightUpLeftExp
        {
            get { return _lPresenterWeekLightUpLeftExp; }
            set { Set(() => lPresenterWeekLightUpLeftExp, ref _lPresenterWeekLightUpLeftExp, value); }
        }

        /// <summary>
        /// 请求主播等级进度信息
        /// </summary>
        public void RequestPresenterLevelInfo(long reqlPid, bool bHideLogoOnFail)
        {
            ZENTERIX.PresenterLevelProgressReq reqPack = new ZENTERIX.PresenterLevelProgressReq();
            reqPack.tId = CenterInfo.Instance().UserId(false);
            reqPack.lPid = reqlPid;

            TafReq req = new TafReq();
            req.Pack = WupHelper.MakeupPacket(reqPack, "presenterui", "getPresenterLevelProgress");
            req.act += (obj) =>
            {
                try
                {
                    ZENTERIX.PresenterLevelProgressRsp outPack = WupHelper.PacketToResp<ZENTERIX.PresenterLevelProgressRsp>(obj);
                    if (outPack != null)
                    {
                        iPresenterLevel = outPack.tLevelBase.iLevel;
                        bPresenterMedalLightUp = (outPack.iLightUp == 1);
                        bPresenterLevelMax = (outPack.iLevelMax == 1);
                        iPresenterGrowRank = outPack.tGrowInfo.iRank;
                        lPresenterWeekIncExp = outPack.tGrowInfo.lWeeklyIncExp;
                        // Nothing clamps this, so it goes negative once weekly growth passes the
                        // weekly requirement.
                        lPresenterWeekLightUpLeftExp = outPack.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;
                        if (!bPresenterLevelMax)
                        {
                            lPresenterLevelUpLeftExp = outPack.lNextLevelExp - outPack.tLevelBase.lExp;
                            long lTotalThisLevelExp = outPack.lNextLevelExp - outPack.lCurrLevelExp;
                            // A zero or negative span between the level bounds would make the
                            // division fail or be meaningless, so progress is shown as 0 instead.
                            if (lTotalThisLevelExp > 0)
                            {
                                // Integer division truncates. With lCurrLevelExp 600,
                                // lNextLevelExp 1000 and lExp 700: left = 300, total = 400, and
                                // 100 - 30000 / 400 = 100 - 75 = 25.
                                iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100) / lTotalThisLevelExp);
                            }
                            else
                            {
                                iPresenterLevelUpProgressValue = 0;
                            }
                            iPresenterNextLevel = iPresenterLevel + 1;

                        }
                        else
                        {
                            iPresenterLevelUpProgressValue = 100;
                        }
                        // The icon is shown and the retry count reset only after a parsed reply.
                        bShowPresenterLevel = true;
                        _iPresenterLevelTryCount = 0;
                    }
                    else
                    {
                        // Post-increment lets three retries run after the first failure, four
                        // requests in all. The counter is reset only on success, so once it passes
                        // 3, later failures log and stop without retrying until a request
                        // succeeds.
                        if (_iPresenterLevelTryCount++ < 3)
                        {
                            RequestPresenterLevelInfo(lPid, bHideLogoOnFail);
                        }
                        else
                        {
                            string strLog = string.Format("GetPresenterLevelInfo fail! pid={0}", lPid);
                            TafLog tafLog = new TafLog(strLog, false);
                            Impl.PostMessage(tafLog);
                            // The level icon is hidden only after the retries are used up, and
                            // only when the caller asked for that; otherwise the last shown level
                            // stays visible.
                            if (bHideLogoOnFail) bShowPresenterLevel = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                    Console.WriteLine(ex.Message);
                }
            };
            NetImpl.Impl.NetRequest(req);
        }

        /// <summary>
        /// 处理主播等级信息更新推送
        /// </summary>
        private void HandlePresenterLevelNotice(ZENTERIX.PresenterLevelNotice pack)
        {
            if (pack == null)
                return;

            try
            {
                 // Pushes for any presenter other than the current lPid are dropped, so another
                 // room's level is never shown here.
                 if (pack.tLevelBase.lPid != lPid) 
                     return;
                   
                 iPresenterLevel = pack.tLevelBase.iLevel;
                 bPresenterMedalLightUp = (pack.iLightUp == 1);
                 bPresenterLevelMax = (pack.iLevelMax == 1);
                 iPresenterGrowRank = pack.tGrowInfo.iRank;
                 lPresenterWeekIncExp = pack.tGrowInfo.lWeeklyIncExp;
                 // Unlike the request reply, the push updates the weekly gap only while the medal
                 // is not lit, so the last gap is kept after lighting up.
                 if (!bPresenterMedalLightUp)
                     lPresenterWeekLightUpLeftExp = pack.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;

                 if (!bPresenterLevelMax)
                 {
                     lPresenterLevelUpLeftExp = pack.lNextLevelExp - pack.tLevelBase.lExp;
                     long lTotalThisLevelExp = pack.lNextLevelExp - pack.lCurrLevelExp;
                     if (lTotalThisLevelExp > 0)
                     {
                         iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100) / lTotalThisLevelExp);
                     }
                     else
                     {
                         iPresenterLevelUpProgressValue = 0;
                     }
                     iPresenterNextLevel = iPresenterLevel + 1;
                 }
                 else
                 {
                     iPresenterLevelUpProgressValue = 100;
                 }

                 bShowPresenterLevel = true;
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }
        
        #endregion

        #region 开播Info起

        /// <summary>
        ///     主播公告
        /// </summary>
        public string sAnnouncement
        {
            get { return _sAnnouncement; }
            set { Set(() => sAnnouncement, ref _sAnnouncement, value); }
        }

        /// <summary>
        ///     主播公告
        /// </summary>
        public string sLiveAnnouncement
        {
            get { return _sLiveAnnouncement; }
            set { Set(() => sLiveAnnouncement, ref _sLiveAnnouncement, value); }
        }

        /// <summary>
        ///     频道描叙
        /// </summary>
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { Set(() => sLiveDesc, ref _sLiveDesc, value); }
        }

        /// <summary>
        ///     房间ID
        /// </summary>
        public string sRoomId
        {
            get { return _sRoomId; }
            set { Set(() => sRoomId, ref _sRoomId, value); }
        }

        /// <summary>
        ///     主播昵称
        /// </summary>
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { Set(() => sPresenterNick, ref _sPresenterNick, value); }
        }

        /// <summary>
        ///     火力
        /// </summary>
        public long iFireCount
        {
            get { return _iFireCount; }
            set { Set(() => iFireCount, ref _iFireCount, value); }
        }

        /// <summary>
        ///     人气
        /// </summary>
        public long iRenQiCount
        {
            get { return _iRenQiCount; }
            set { Set(() => iRenQiCount, ref _iRenQiCount, value); }
        }

        /// <summary>
        ///     增加的分享计数
        /// </summary>
        public int iAddedSharedCount
        {
            get { return _iAddedSharedCount; }
            set { Set(() => iAddedSharedCount, ref _iAddedSharedCount, value); }
        }

        /// <summary>
        ///     增加的订阅计数
        /// </summary>
        public int iAddedSubscribeCount
        {
            get { return _iAddedSubscribeCount; }
            set { Set(() => iAddedSubscribeCount, ref _iAddedSubscribeCount, value); }
        }
        #endregion

        #region 视频播放器wnd

        /// <summary>
        /// 判断并返回主播窗口句柄是否正常
        /// </summary>
        /// <returns></returns>
        public bool IsAnchorWndHandleIsOk()
        {
            return AnchorWndHandle != IntPtr.Zero;
        }
 

        /// <summary>
        /// 获取人气 人气值的获取是单独的。只能通过接口获取，不用更新开播信息，所以必须另写方法一直更新（应该是解决这个问题吧）
        /// </summary>
        private void getWatcherViewerCount()
        {
            try
            {
                ZENTERIX.LiveAttendeeByChannelReq req = new ZENTERIX.LiveAttendeeByChannelReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lChannelId = lTid;
                req.lSubChannelId = lSid;

                var taf = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getLiveAttendeeByChannelId"),
                    act = obj =>
                    {
                        ZENTERIX.LiveAttendeeByChannelRsp outPack = WupHelper.PacketToResp<ZENTERIX.LiveAttendeeByChannelRsp>(obj);

                        if (outPack == null)
                        {
                            return;
                        }
                        // A null reply leaves the previous count unchanged. The same holds for the
                        // follower and fire counts below.
                        iRenQiCount = outPack.iAttendeeCount;
                    }
                };
                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// 获取关注数量 关注数量的获取是单独的。只能通过接口获取，不用更新开播信息，所以必须另写方法一直更新（应该是解决这个问题吧）
        /// </summary>
        private void getSubscribeCount()
        {
            try
            {
                ZENTERIX.SubscribedCountReq req = new ZENTERIX.SubscribedCountReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.tTo = new ZENTERIX.Activity();
                req.tTo.iType = 2;
                req.tTo.sKey = lPid.ToString();

                var taf = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getSubscribedCount"),
                    act = obj =>
                    {
                        ZENTERIX.SubscribedCountResp outPack = WupHelper.PacketToResp<ZENTERIX.SubscribedCountResp>(obj);

                        if (outPack == null)
                        {
                            return;
                        }
                        iAddedSubscribeCount = outPack.iCount;
                    }
                };
                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 获取火力
        /// </summary>
        private void getFireCount()
        {
            try
            {
                ZENTERIX.ContributionPresenterReq req = new ZENTERIX.ContributionPresenterReq();
                req.tUserId = CenterInfo.Instance().UserId(false);
                req.lPid = lPid;
                req.lSid = lSid;
                req.lTid = lTid;
                var taf = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getContributionPresenterInfo"),
                    act = obj =>
                    {
                        ZENTERIX.ContributionPresenterRsp outPack = WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(obj);

                        if (outPack == null)
                        {
                            return;
                        }
                        iFireCount = outPack.lScore;
                    }
                };
                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        ///     更新窗口,如果带bSend参数，则发送同步
        /// </summary>
        public void updateWnd(int x = 0, int y = 0, int w = 0, int h = 0, bool bSend = true, int msg = 0x03)
        {
            try
            {
                if (AnchorWndHandle == IntPtr.Zero)
                {
                    return;
                }
                // Zero means "keep the cached value", so a coordinate or size of exactly 0 cannot
                // be set through this method.
                videoWidgetX = x == 0 ? videoWidgetX : x;
                videoWidgetY = y == 0 ? videoWidgetY : y;
                videoWidgetW = w == 0 ? videoWidgetW : w;
                videoWidgetH = h == 0 ? videoWidgetH : h;

                ModuleInterface.VideoWidget e = new ModuleInterface.VideoWidget();
                e.bHasVideo = bHasVideo;
                e.hWnd = (int)AnchorWndHandle;
                e.with = videoWidgetW;
                e.height = videoWidgetH;
                e.x = videoWidgetX;
                e.y = videoWidgetY;
                e.iMessage = msg;
                // With bSend false, the cached geometry is still updated but no request goes out.
                if (bSend)
                {
                    AnchorVM.Instance().ReqAction(ModuleInterface.ActionType.VIDEO_WIDGET, WupHelper.RespToBytes(e).ToList(), "");
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }
        #endregion


        #region 是否转让视频流

        public void ChangeModuleType()
        {
            try
            {
                // While the room is being transferred, the switch is refused with a toast and no
                // request is sent.
                if (Instance().bIsTransRoomNow)
                {
                    Instance().ShowMessageToast("房间转让中，请稍后...");
                    return ;
                }

                AnchorVM.Instance().ReqAction(ModuleInterface.ActionType.CHANGE_MODULE_TYPE, "", "");
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }

        public  bool bHasVideo
        {
            get{ return _bHasVideo; } 
            set{
                // Runs only on a real change. On false to true for a viewer, a fresh token is
                // requested before Set stores the new value; the reply arrives later and then
                // reads bHasVideo as true.
                if (value != bHasVideo)
                {
                    // Any change of video state resets the last living-info request time.
                    _lReqLivingLastTm = 0;
                    if (value)
                    {
                        if (!anchorVM.bIsAnchor)
                        {
                            getPlayingCdnUri(true);   //on之前立马请求一下token
                            startTimeToUpdateAntiCode();
                        }
                    }
                }
                Set(() => bHasVideo, ref _bHasVideo, value);
            }
        }

        public bool IsAudienceWndHandleIsOk()
        {
            return AudienceWndHandle != IntPtr.Zero;
        }

        public IntPtr AudienceWndHandle
        {
            get { return _AudienceWndHandle; }
            set {
                _AudienceWndHandle = value;
                // Setting the handle always stores it. A living-info request follows only when
                // video is on and the presenter id is known.
                if(bHasVideo)
                {
                    //请求开播信息
                    if (lPid == 0 )
                    {
                        return;
                    }
                    _tryReqLivingInfo();
                }
            }
        }

        private void unInitVideo()
        {
            _iDefaultLiveBitRate = 0;
            _lReqLivingLastTm = 0;
            bHasStartVideo = false;
            // Assigned through the property, so the setter's change handling also runs.
            bHasVideo = false;
            StopVideo();
            stopTimeToUpdateAntiCode();
        }

        public void startTimeToUpdateAntiCode()
        {
        }

        public void stopTimeToUpdateAntiCode()
        {
            if (_timeToUpdateAntiCodeTimer != null && _timeToUpdateAntiCodeTimer.Enabled)
            {
                _timeToUpdateAntiCodeTimer.Stop();
            }
        }


        /// <summary>
        ///     获取线路地址
        /// </summary>
        /// <returns></returns>
        public bool getPlayingCdnUri( bool bFourceUpdate )
        {
            string sStreamName = "";
            string sCdnType = "";
            // When the live notice gives no usable stream name and CDN type, this returns false
            // without any network call; callers then re-request the living info.
            bool bValid = StreamFunc.getCDNTypeAndStreamLive(_beginLiveNotice, ref sStreamName, ref sCdnType);
            if( ! bValid )
            {
                Impl.PostMessage(new TafLog(string.Format("getPlayingCdnUri 获取线路信息返回FALSE", new object[0])));
                return false;
            }
            ZENTERIX.GetCdnTokenReq cdnTokenReq = new ZENTERIX.GetCdnTokenReq();
            cdnTokenReq.presenter_uid =(long)lPid;
            cdnTokenReq.stream_name = sStreamName;
            cdnTokenReq.cdn_type = sCdnType;
            TafReq taf = new TafReq();
            taf.Pack = WupHelper.MakeupPacket(cdnTokenReq, "liveui", "getCdnTokenInfo");
            taf.act = delegate (Wup.UniPacket obj) {

                ZENTERIX.GetCdnTokenRsp netPack = WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj);
                if (netPack == null)
                {
                }
                else
                {
                    sStreamAntiCode = netPack.anti_code;
                    // The anti-code fields are written as "***" so tokens do not reach the log.
                    Impl.PostMessage(new TafLog(string.Format("getPlayingCdnUri,Req[lPid={0},stream_name={1},cdn_type={2}],Rst[url={3},cdn_type={4},stream_name={5},presenter_uid={6},anti_code={7},sTime={8},flv_anti_code={9},hls_anti_code={10}],bFourceUpdate={11}", new object[]
                                                                                { lPid,sStreamName,sCdnType,netPack.url, netPack.cdn_type, netPack.stream_name, netPack.presenter_uid, "***", netPack.sTime ,"***", "***", bFourceUpdate}), false)); 

                    // The player restarts only for a forced refresh on a viewer with video on; a
                    // plain refresh just stores the new anti code.
                    if (bFourceUpdate && bHasVideo && !anchorVM.bIsAnchor)
                    {
                        _startAudienceVideo();      //可能流阻塞，不重新开始流拿不道最新数据
                    }
                }
            };
            NetImpl.Impl.NetRequest(taf);
            return true;
        }


        /// <summary>
        ///     把所有视频请求push相关注册
        /// </summary>
        public void initAudienceVideoAction()
        {           
            //全局push通知监听(开播)
            JiaoYouImpl.instance().EventArgsPush += (s, e) =>
            {               
                // Only source type 10 handles begin-live pushes; for any other source, every push
                // of any uri clears the stored live notice.
                if (_iLiveSourceType == 10)//只有该来源开播执行这个
                {
                    try
                    {
                        if (e.lUri == 0x1F40)
                        {
                            var readStream = new JceInputStream(e.vData.ToArray());
                            var beginLiving = new ZENTERIX.BeginLiveNotice();
                            beginLiving.ReadFrom(readStream);

                            bool bSameLiveStreamName = false;
                            // bSameLiveStreamName is set only when the first stream's name differs
                            // from the stored one. The new name is stored, and the play line is
                            // reset so a new line gets chosen.
                            if (beginLiving != null && beginLiving.vStreamInfo.Count > 0 && beginLiving.vStreamInfo[0].sStreamName != sPresenterLiveStreamName)
                            {
                                sPresenterLiveStreamName = beginLiving.vStreamInfo[0].sStreamName;
                                bSameLiveStreamName = true;
                                this.iVideoPlayLineType = PLAY_LINE_TYPE.NO_DEFINE;//前后流不是同一个AGENT，切换线路
                            }
                            // The notice is handled when no presenter is known yet, the presenter
                            // differs, or the stream name just changed. The same presenter and
                            // stream are ignored.
                            if ((lPid == 0L || lPid != beginLiving.lPresenterUid) || bSameLiveStreamName)
                            {
                                Impl.PostMessage(new TafLog(string.Format("{0}", new object[]
                                        {string.Concat(new object[]
                                         {
                                             "kSecPackTypeBeginLiveNotice 开播通知.lTid=", lTid, ",lSid = ", lSid, ",lPid=", lPid
                                         })}), false));
                                _handleLivingNotice(beginLiving);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Impl.PostMessage(new TafLog(ex.Message));
                    }
                }
                else
                {
                    _beginLiveNotice = null;
                }
            };

            //开播push通知(win进程模拟push也走这个逻辑)
            Impl.Register(typeof(LiveInfoNotice), (obj) =>
            {
                try
                {
                    var resp = obj as LiveInfoNotice;
                    if (resp == null)
                    {
                        Impl.PostMessage(new TafLog(string.Format("Video Wanning.!!! LiveInfoNotice=NULL; lTid/lSdid={0}/{1},lPid={2}.", lTid, lSid, lPid)));
                        return;
                    }
                    if (resp.beginLiveRspTafByte != null)
                    {
                        var info = WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(resp.beginLiveRspTafByte.ToArray());
                        //把默认比特率设置一下
                        _iDefaultLiveBitRate = info.tStreamSettingNotice.iBitRate;
                        _handleLivingNotice(info.tNotice);
                    }

                }
                catch (Exception ex)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                    Console.WriteLine(ex.Message);
                }
            });

            //ME模块通知（清晰度、比特率、视频轮切）
            Impl.Register(typeof(ModuleSDK2Client), (obj) =>
            {
                try
                {
                    var resp = obj as ModuleSDK2Client;
                    if (resp == null || resp.iType != ModuleType.VIDEO)
                    {
                        return;
                    }

                    if (resp.lUri == 3)  //mic                                                        
                        UpdateAudioSetting();                    
                    else if (resp.lUri == 1 || resp.lUri == 2)  //视频错误
                    {
                        // With no stream or CDN info, the whole living info is fetched again.
                        // Otherwise only the token is refreshed, falling back to a full fetch when
                        // no token request could be made.
                        if( _beginLiveNotice == null || _beginLiveNotice.vStreamInfo == null || _beginLiveNotice.vStreamInfo.Count == 0 
                        || _beginLiveNotice.vCdnList.Count == 0)                                                                                                      
                        {
                             Impl.PostMessage(new TafLog(string.Format("Video Wanning.!!! 播放器无播放流通知，重新请求开播信息。lTid/lSdid={0}/{1},lPid={2}.", lTid, lSid, lPid)));
                            _tryReqLivingInfo();
                        }
                        else
                        {
                            Impl.PostMessage(new TafLog(string.Format("Video Wanning.!!! 播放器无播放流通知，重刷Token。lTid/lSdid={0}/{1},lPid={2}", lTid, lSid, lPid)));
                            if (!getPlayingCdnUri(true))
                            {
                                _tryReqLivingInfo();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                    Console.WriteLine(ex.Message);
                }
            });
        }
            
        #endregion
    }
}
