/*
 * Keeps a live-room view model's state in step with the server, the message bus and a native
 * audio/video module, and exposes it to the UI as change-notifying properties. Presenter level
 * progress is pulled by one request and then refreshed by push notices, with up to three retries
 * on empty replies. Anchor-side counters are fetched as one-shot requests whose callbacks write
 * straight into bound properties. Audience video starts once a window handle and the channel ids
 * are all present, and handlers registered on the bus react to audio stream, volume, init and
 * window-close events. The remaining fields hold state for voice seats, PK and room transfer.
 */
using System;
using System.Linq;
using System.Security.Principal;
using GalaSoft.MvvmLight;
using Zenterix.JiaoYou.ViewModel;
using System.Timers;
using Image2 = System.Windows.Controls.Image;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using Zenterix.MessageBus.CmdAudio;
using ModuleInterface;


namespace Zenterix.JiaoYou.ViewModel
{
    /// <summary>
    /// 观看的ViewModel
    /// </summary>
    public partial class WatchVM : ViewModelBase
    {
        #region 主播等级进度

        /// <summary>
        /// Counts empty getPresenterLevelProgress replies in a row and goes back to 0 on any
        /// decoded reply. The check uses the value before the increment, so counts 0, 1 and 2 each
        /// retry; the fourth empty reply in a row finds 3, logs and stops. Nothing resets the count
        /// on that last failure, so later empty replies log at once until a good reply arrives.
        /// </summary>
        private int _iPresenterLevelTryCount = 0;

        /// <summary>
        /// Set to true by every decoded reply or matching push notice. It becomes false only when
        /// retries run out and the caller passed bHideLogoOnFail.
        /// </summary>
        private bool _bShowPresenterLevel = false;
        public bool bShowPresenterLevel
        {
            get { return _bShowPresenterLevel; }
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the
            // stored one. Every property below uses the same pattern.
            set { Set(() => this.bShowPresenterLevel, ref _bShowPresenterLevel, value); }
        }

        /// <summary>
        /// True only when the server sends iLightUp == 1; any other value reads as not lit.
        /// </summary>
        private bool _bPresenterMedalLightUp = false;

        /// <summary>
        /// When true, progress is forced to 100, and the next level and remaining exp keep whatever
        /// values they held before.
        /// </summary>
        private bool _bPresenterLevelMax = false;

        public int iPresenterLevel
        {
            get { return _iPresenterLevel; }
            set { Set(() => this.iPresenterLevel, ref _iPresenterLevel, value); }
        }

        /// <summary>
        /// Written as iPresenterLevel + 1 only on the non-max path, so at max level it still shows
        /// the last value it was given.
        /// </summary>
        public int iPresenterNextLevel
        {
            get { return _iPresenterNextLevel; }
            set { Set(() => this.iPresenterNextLevel, ref _iPresenterNextLevel, value); }
        }

        public bool bPresenterMedalLightUp
        {
            get { return _bPresenterMedalLightUp; }
            set { Set(() => this.bPresenterMedalLightUp, ref _bPresenterMedalLightUp, value); }
        }

        public bool bPresenterLevelMax
        {
            get { return _bPresenterLevelMax; }
            set { Set(() => this.bPresenterLevelMax, ref _bPresenterLevelMax, value); }
        }

        /// <summary>
        /// Exp still needed for the next level: the next level's threshold minus the presenter's
        /// current total exp.
        /// </summary>
        private long _lPresenterLevelUpLeftExp = 0;

        public long lPresenterLevelUpLeftExp
        {
            get { return _lPresenterLevelUpLeftExp; }
            set { Set(() => this.lPresenterLevelUpLeftExp, ref _lPresenterLevelUpLeftExp, value); }
        }

        /// <summary>
        /// Whole-number percent of the current level already earned. It is 0 when the level's exp
        /// span is not positive and 100 at max level.
        /// </summary>
        private int _iPresenterLevelUpProgressValue = 0;

        public int iPresenterLevelUpProgressValue
        {
            get { return _iPresenterLevelUpProgressValue; }
            set { Set(() => this.iPresenterLevelUpProgressValue, ref _iPresenterLevelUpProgressValue, value); }
        }

        /// <summary>
        /// Copied from tGrowInfo.iRank of the reply or the notice.
        /// </summary>
        private int _iPresenterGrowRank = 0;

        public int iPresenterGrowRank
        {
            get { return _iPresenterGrowRank; }
            set { Set(() => this.iPresenterGrowRank, ref _iPresenterGrowRank, value); }
        }

        /// <summary>
        /// Weekly exp gained so far, taken from tGrowInfo.lWeeklyIncExp. It is also subtracted from
        /// the weekly target to get the light-up remainder.
        /// </summary>
        private long _lPresenterWeekIncExp = 0;

        public long lPresenterWeekIncExp
        {
            get { return _lPresenterWeekIncExp; }
            set { Set(() => this.lPresenterWeekIncExp, ref _lPresenterWeekIncExp, value); }
        }

        /// <summary>
        /// Weekly target minus weekly gain. The pull reply always recomputes it; a push notice only
        /// recomputes it while the medal is not lit.
        /// </summary>
        public long lPresenterWeekLightUpLeftExp
        {
            get { return _lPresenterWeekLightUpLeftExp; }
            set { Set(() => this.lPresenterWeekLightUpLeftExp, ref _lPresenterWeekLightUpLeftExp, value); }
        }


        /// <summary>
        /// Builds and sends the progress request; all results arrive later in the callback on the
        /// shared properties. reqlPid picks the presenter to query, and bHideLogoOnFail decides
        /// whether the level badge is hidden once every retry has failed.
        /// </summary>
        public void RequestPresenterLevelInfo(long reqlPid, bool bHideLogoOnFail)
        {
            ZENTERIX.PresenterLevelProgressReq req = new ZENTERIX.PresenterLevelProgressReq();
            req.tId = new ZENTERIX.UserId();
            // With no login proxy, tId stays a fresh UserId and the request is still sent.
            if (null != loginProxy)
            {
                loginProxy.FillUserId(req.tId);
            }
            req.lPid = reqlPid;

            MessageBus.CmdNet.TafReq reqTaf = new MessageBus.CmdNet.TafReq();
            // Serializes the request for the "presenterui" servant and its
            // "getPresenterLevelProgress" function.
            reqTaf.Pack = Wup.WupHelper.MakeupPacket(req, "presenterui", "getPresenterLevelProgress");
            // The callback is attached before NetRequest below, so a reply is never handled
            // without it. It retries by calling this method again, which builds a new request with
            // a new callback.
            reqTaf.act += delegate(Wup.UniPacket obj)
            {
                try
                {
                    // A null result from PacketToResp counts as a failed attempt and goes to the
                    // retry branch.
                    ZENTERIX.PresenterLevelProgressRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.PresenterLevelProgressRsp>(obj);
                    if (null != oRsp)
                    {
                        this.iPresenterLevel = oRsp.tLevelBase.iLevel;
                        this.bPresenterMedalLightUp = (oRsp.iLightUp == 1);
                        this.bPresenterLevelMax = (oRsp.iLevelMax == 1);
                        this.iPresenterGrowRank = oRsp.tGrowInfo.iRank;
                        this.lPresenterWeekIncExp = oRsp.tGrowInfo.lWeeklyIncExp;
                        // Example: lWeeklyExp 500 and lWeeklyIncExp 320 give 180 left to light the
                        // medal this week.
                        this.lPresenterWeekLightUpLeftExp = oRsp.tGrowInfo.lWeeklyExp - this.lPresenterWeekIncExp;
                        if (!this.bPresenterLevelMax)
                        {
                            // Example: lCurrLevelExp 1000, lNextLevelExp 2000 and current exp 1250
                            // leave 750 to go.
                            lPresenterLevelUpLeftExp = oRsp.lNextLevelExp - oRsp.tLevelBase.lExp;
                            // Exp span of the current level. In the example above it is 2000 -
                            // 1000 = 1000.
                            long currLevelExp = oRsp.lNextLevelExp - oRsp.lCurrLevelExp;
                            // The guard keeps a zero or negative span from causing a divide by
                            // zero or a nonsensical percent.
                            if (currLevelExp > 0)
                            {
                                // Integer division truncates the percent left, not the percent
                                // done. 750*100/1000 = 75 gives 25; 333 left of 1000 gives
                                // 33300/1000 = 33, so 67.
                                this.iPresenterLevelUpProgressValue = (int)(100L - (lPresenterLevelUpLeftExp * 100L) / currLevelExp);
                            }
                            else
                            {
                                this.iPresenterLevelUpProgressValue = 0;
                            }
                            this.iPresenterNextLevel = this.iPresenterLevel + 1;
                        }
                        else
                        {
                            // At max level the bar is shown full, and the exp fields above are not
                            // touched.
                            this.iPresenterLevelUpProgressValue = 100;
                        }

                        //展示主播等级
                        this.bShowPresenterLevel = true;

                        // Only a decoded reply resets the retry budget.
                        _iPresenterLevelTryCount = 0;
                    }
                    else
                    {
                        // Post-increment: counts 0, 1 and 2 pass, which allows three retries after
                        // the first try.
                        if (_iPresenterLevelTryCount++ < 3)
                        {
                            //重试
                            RequestPresenterLevelInfo(this.lPid, bHideLogoOnFail);
                        }
                        else
                        {
                            // Logged only after the retry budget is spent; this lPid is the view
                            // model's current presenter id.
                            MessageBus.CmdLog.TafLog log = new MessageBus.CmdLog.TafLog(string.Format("GetPresenterLevelInfo fail! pid={0}", lPid), false);
                            MessageBus.CommImpl.Impl.PostMessage(log);

                            //没有等级信息时是否隐藏等级控件
                            if (bHideLogoOnFail)
                            {
                                //没有直播隐藏等级图标
                                bShowPresenterLevel = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            };

            // Sends the request. The callback runs whenever the network layer delivers a reply.
            MessageBus.NetImpl.Impl.NetRequest(reqTaf);
        }

        /// <summary>
        /// Push version of the same field mapping as the pull reply. It drops null packets and
        /// notices for other presenters, and it leaves the retry count alone.
        /// </summary>
        private void HandlePresenterLevelNotice(ZENTERIX.PresenterLevelNotice pack)
        {
            if (null == pack)
            {
                return;
            }

            try
            {
                // Notices whose presenter id differs from the current lPid are ignored, so updates
                // from another room never reach these properties.
                if (pack.tLevelBase.lPid != this.lPid)
                {
                    return;
                }
                this.iPresenterLevel = pack.tLevelBase.iLevel;
                this.bPresenterMedalLightUp = (pack.iLightUp == 1);
                this.bPresenterLevelMax = (pack.iLevelMax == 1);
                this.iPresenterGrowRank = pack.tGrowInfo.iRank;
                this.lPresenterWeekIncExp = pack.tGrowInfo.lWeeklyIncExp;
                // Unlike the pull path, the weekly remainder is kept as it is once the medal is
                // lit.
                if (!this.bPresenterMedalLightUp)
                {
                    this.lPresenterWeekLightUpLeftExp = pack.tGrowInfo.lWeeklyExp - this.lPresenterWeekIncExp;
                }
                if (!this.bPresenterLevelMax)
                {
                    lPresenterLevelUpLeftExp = pack.lNextLevelExp - pack.tLevelBase.lExp;
                    long currLevelExp = pack.lNextLevelExp - pack.lCurrLevelExp;
                    if (currLevelExp > 0)
                    {
                        this.iPresenterLevelUpProgressValue = (int)(100L - (lPresenterLevelUpLeftExp * 100L) / currLevelExp);
                    }
                    else
                    {
                        this.iPresenterLevelUpProgressValue = 0;
                    }
                    this.iPresenterNextLevel = this.iPresenterLevel + 1;

                }
                else
                {
                    this.iPresenterLevelUpProgressValue = 100;
                }
                //展示主播等级
                this.bShowPresenterLevel = true;
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 公告

        /// <summary>
        /// 缓存的公告
        /// </summary>
        public string sAnnouncement
        {
            get { return _sAnnouncement; }
            set { Set(() => this.sAnnouncement, ref _sAnnouncement, value); }
        }


        /// <summary>
        /// 公告
        /// </summary>
        public string sLiveAnnouncement
        {
            get { return _sLiveAnnouncement; }
            set
            {
                Set(()=> this.sLiveAnnouncement, ref _sLiveAnnouncement, value);
            }
        }

        /// <summary>
        /// 房间简介
        /// </summary>
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { Set(() => this.sLiveDesc, ref _sLiveDesc, value); }
        }

        /// <summary>
        /// 房间号
        /// </summary>
        public string sRoomId
        {
            get { return _sRoomId; }
            set
            {
                Set(() => this.sRoomId, ref _sRoomId, value);
            }
        }

        /// <summary>
        /// 主播昵称
        /// </summary>
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set
            {
                Set(()=> this.sPresenterNick, ref _sPresenterNick, value);
            }
        }


        /// <summary>
        /// 贡献值
        /// </summary>
        private long _iFireCount;
        /// <summary>
        /// Holds the lScore value from getFireCount.
        /// </summary>
        public long iFireCount
        {
            get { return _iFireCount; }
            set { Set(() => this.iFireCount, ref _iFireCount, value); }
        }

        /// <summary>
        /// 人气值
        /// </summary>
        private long _iRenQiCount = 0;
        /// <summary>
        /// Holds the iAttendeeCount value from getWatcherViewerCount.
        /// </summary>
        public long iRenQiCount
        {
            get { return _iRenQiCount; }
            set 
            { 
                Set(()=> this.iRenQiCount, ref _iRenQiCount, value); 
            }
        }

        /// <summary>
        /// 增加了多少分享次数 
        /// </summary>
        private int _iAddedSharedCount;
        public int iAddedSharedCount
        {
             get { return _iAddedSharedCount;}
             set { Set(() => this.iAddedSharedCount, ref _iAddedSharedCount, value); }
        }

        /// <summary>
        /// 增加了多少订阅人数
        /// </summary>
        private int _iAddedSubscribeCount;
        /// <summary>
        /// Receives SubscribedCountResp.iCount from getSubscribeCount exactly as the server sends
        /// it.
        /// </summary>
        public int iAddedSubscribeCount
        {
            get { return _iAddedSubscribeCount; }
            set { Set(() => this.iAddedSubscribeCount, ref _iAddedSubscribeCount, value); }
        }

        #endregion
        #region 视频窗口操作和清屏
        /// <summary>
        /// 视频窗口的句柄是否有效
        /// </summary>
        /// <returns></returns>
        public bool IsAnchorWndHandleIsOk()
        {
            // IntPtr.Zero is read as no video window; updateWnd makes the same check before doing
            // anything.
            if (AnchorWndHandle == IntPtr.Zero) {  return false; }
            return true;
        }

        /// <summary>
        /// 获取人气值数量 主播端
        /// </summary>
        private void getWatcherViewerCount()
        {
            // Asks the "liveui" servant for the attendee count of channel lTid and sub channel
            // lSid. A null reply leaves iRenQiCount unchanged.
            ZENTERIX.LiveAttendeeByChannelReq reqAttend = new ZENTERIX.LiveAttendeeByChannelReq();
            reqAttend.tId = new ZENTERIX.UserId();
            loginProxy.FillUserId(reqAttend.tId);
            reqAttend.lChannelId = lTid;
            reqAttend.lSubChannelId = this.lSid;

            MessageBus.CmdNet.TafReq reqTafAttend = new MessageBus.CmdNet.TafReq();
            reqTafAttend.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.LiveAttendeeByChannelReq>(reqAttend, "liveui", "getLiveAttendeeByChannelId");
            // Plain assignment makes this lambda the only handler for this request object.
            reqTafAttend.act = (obj) =>
            {
                ZENTERIX.LiveAttendeeByChannelRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.LiveAttendeeByChannelRsp>(obj);
                if (null == oRsp)
                {
                    return;
                }
                this.iRenQiCount = oRsp.iAttendeeCount;
            };
            MessageBus.NetImpl.Impl.NetRequest(reqTafAttend);
        }

        //获取订阅人数 主播端
        private void getSubscribeCount()
        {
            // Asks for the subscriber count of an activity of type 2 whose key is the presenter id
            // written as a decimal string.
            ZENTERIX.SubscribedCountReq req = new ZENTERIX.SubscribedCountReq();
            req.tId = new ZENTERIX.UserId();
            loginProxy.FillUserId(req.tId);
            req.tTo = new ZENTERIX.Activity();
            req.tTo.iType = 2;
            // Example: lPid 123456 sends sKey "123456".
            req.tTo.sKey = this.lPid.ToString();

            MessageBus.CmdNet.TafReq taf = new MessageBus.CmdNet.TafReq();
            taf.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getSubscribedCount");
            taf.act = (obj) =>
            {
                ZENTERIX.SubscribedCountResp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.SubscribedCountResp>(obj);
                if (null == oRsp)
                {
                    return;
                }
                iAddedSubscribeCount = oRsp.iCount;
            };
            MessageBus.NetImpl.Impl.NetRequest(taf);
        }

        /// <summary>
        /// 获取主播的贡献值 主播端
        /// </summary>
        private void getFireCount()
        {
            // Asks for the presenter's contribution score by presenter, sub channel and channel
            // id. A null reply leaves iFireCount unchanged.
            ZENTERIX.ContributionPresenterReq req = new ZENTERIX.ContributionPresenterReq();
            req.tUserId = new ZENTERIX.UserId();
            loginProxy.FillUserId(req.tUserId);
            req.lPid = lPid;
            req.lSid = lSid;
            req.lTid = lTid;

            MessageBus.CmdNet.TafReq taf = new MessageBus.CmdNet.TafReq();
            taf.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getContributionPresenterInfo");
            taf.act = (obj) =>
            {
                ZENTERIX.ContributionPresenterRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(obj);
                if (null == oRsp)
                {
                    return;
                }
                this.iFireCount = oRsp.lScore;
            };
            MessageBus.NetImpl.Impl.NetRequest(taf);
        }

        /// <summary>
        /// Cached video widget position and size. updateWnd merges partial updates into them, so
        /// every request it sends carries the full rectangle.
        /// </summary>
        private int videoWidgetX = 0;
        private int videoWidgetY = 0;
        private int videoWidgetW = 0;
        private int videoWidgetH = 0;
        /// <summary>
        /// Win32 message ids WM_MOVE and WM_SIZE, passed through in the widget's iMessage field.
        /// </summary>
        private const int WM_MOVE = 3;
        private const int WM_SIZE = 5;
        /// <summary>
        /// An argument of 0 means "keep the cached value". Example: after updateWnd(0, 0, 640,
        /// 360), a call to updateWnd(10, 20) sends x 10, y 20, w 640, h 360. A coordinate of
        /// exactly 0 therefore cannot overwrite a nonzero cached one through this method.
        /// </summary>
        public void updateWnd(int x = 0, int y = 0, int w = 0, int h = 0, bool bSend = true, int msg = WM_MOVE)
        {
            if (AnchorWndHandle == IntPtr.Zero)
            {
                return;
            }
            // The cache is updated before the bSend check, so a call with bSend false still stores
            // new values for the next call that sends.
            videoWidgetX = (0 == x) ? videoWidgetX : x;
            videoWidgetY = (0 == y) ? videoWidgetY : y;
            videoWidgetW = (0 == w) ? videoWidgetW : w;
            videoWidgetH = (0 == h) ? videoWidgetH : h;

            ModuleInterface.VideoWidget vidoeActionVar = new ModuleInterface.VideoWidget();
            vidoeActionVar.bHasVideo = bHasVideo;
            // The window handle is narrowed to int to fit the widget's hWnd field.
            vidoeActionVar.hWnd = (int)AnchorWndHandle;
            vidoeActionVar.with = videoWidgetW;
            vidoeActionVar.height = videoWidgetH;
            vidoeActionVar.x = videoWidgetX;
            vidoeActionVar.y = videoWidgetY;
            vidoeActionVar.iMessage = (int)msg;

            if (bSend)
            {
                // The widget is serialized with the same helper used for protocol packets and
                // handed to the anchor view model as a VIDEO_WIDGET action.
                AnchorVM.Instance().ReqAction(ActionType.VIDEO_WIDGET, Wup.WupHelper.RespToBytes(vidoeActionVar).ToList(), "");
            }
        }

        //改变视频窗口状态
        public void ChangeModuleType()
        {
            //转让中
            if (WatchVM.Instance().bIsTransRoomNow)
            {
                // While a room transfer is in progress, the switch is refused with a toast and no
                // action is sent.
                WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                return;
            }
            AnchorVM.Instance().ReqAction(ActionType.CHANGE_MODULE_TYPE, "", "");
        }

        //开关摄像头
        private bool _bHasVideo = false;
        /// <summary>
        /// Read by updateWnd and by the AudienceWndHandle setter to decide whether to start video.
        /// </summary>
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                // The next line copies the value to AnchorVM on every assignment, even when Set
                // found no change.
                Set(() => this.bHasVideo, ref _bHasVideo, value);

                //存到情景对象休当中
                AnchorVM.Instance().bHasVideo = value;
            }
        }
        #endregion

        #region 直播是否有视频控制以及音频控制

        public bool IsAudienceWndHandleIsOk()
        {
            if (AudienceWndHandle == IntPtr.Zero) { return false; }
            return true;
        }
        /// <summary>
        /// Assigning a handle while bHasVideo is true and lTid, lSid and lPid are all nonzero
        /// starts video at once. Setting the ids before the handle lets this happen.
        /// </summary>
        public IntPtr AudienceWndHandle
        {
            get
            {
                return _AudienceWndHandle;
            }
            set
            {
                // The handle is stored before the checks, so a later BeginOrStopVideo call can use
                // it even when no start happens here.
                _AudienceWndHandle = value;
                if (bHasVideo)
                {
                    if (0 == this.lTid || 0 == this.lSid || 0 == this.lPid)
                    {
                        return;
                    }

                    //开始音视频
                    BeginOrStopVideo(bHasVideo);
                }
            }
        }

        /// <summary>
        /// True after startVideo has been called. StopVideo and ExitVideo set it back to false.
        /// </summary>
        public bool bHasStartVideo = false;



        /// <summary>
        /// Clears both codec flags before ExitVideo, so the next start passes 0 for them unless
        /// they are set again.
        /// </summary>
        public void unInitAudienceVideo()
        {
            try
            {
             Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("  unInitVideo.",false));
                this.iIsHEVCSupport = 0;
                this.iIsH265 = 0;
                ExitVideo();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
            }
        }
        /// <summary>
        /// 初始化视频
        /// </summary>
        public void initAudienceVideoAction()
        {
            // Each call adds one more push handler, so the handler runs once for every call made.
            // It acts only when _iLiveSourceType is 10 and the push uri is 8000.
            MessageBus.NetImpl.Impl.EventArgsPush += (s, e) =>
            {
                if (this._iLiveSourceType == 10)
                {
                    //初始化视、音频
                    try
                    {
                        if (8000 == e.lUri)
                        {
                            // The push payload is decoded as a BeginLiveNotice with the Jce input
                            // stream.
                            Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(e.vData.ToArray());
                            ZENTERIX.BeginLiveNotice _resp = new ZENTERIX.BeginLiveNotice();
                            _resp.ReadFrom(jis);

                            // The notice is handled when no presenter id is known yet, or when its
                            // presenter differs from lPid. In both cases its channel and sub
                            // channel must also match lTid and lSid.
                            if (0 == this.lPid || lPid != _resp.lPresenterUid)
                            {
                                if (_resp.lChannelId == this.lTid && _resp.lSubChannelId == this.lSid)
                                {
                                    _handleLivingNotice(_resp);
                                }
                                else
                                {
                                    // A channel mismatch is only logged, and the notice is
                                    // dropped.
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!!  lChannelId/lSubChannelId ={0}/{1} != lTid/lSdid={2}/{3} 开播通知与注册频道不配置.", _resp.lChannelId, _resp.lSubChannelId, this.lTid, this.lSid), true));
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
                    }
                }
            };

            // Second source of start-live notices: the bus's LiveInfoNotice carries serialized
            // BeginLiveNotice bytes. This path has no channel or presenter check before
            // _handleLivingNotice.
            MessageBus.CommImpl.Impl.Register(typeof(MessageBus.CmdVideo.LiveInfoNotice), (obj) =>
            {
                //初始化视、音频
                try
                {
                    MessageBus.CmdVideo.LiveInfoNotice ln = obj as MessageBus.CmdVideo.LiveInfoNotice;
                    if (null == ln)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!! LiveInfoNotice=NULL; lTid/lSdid={0}/{1},lPid={2}.", this.lTid, this.lSid, this.lPid), true));

                        return;
                    }

                    // A LiveInfoNotice without start-live bytes is ignored without a log.
                    if (ln.vBeginLiveNotice != null)
                    {
                        ZENTERIX.BeginLiveNotice resp = Wup.WupHelper.ByteToResp<ZENTERIX.BeginLiveNotice>(ln.vBeginLiveNotice.ToArray());
                        _handleLivingNotice(resp);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
                }
            });
        }

        /// <summary>
        /// Initializes the native video module on the audience window, then starts the stream only
        /// if the ids and a user id are usable. Every exception is logged, not thrown.
        /// </summary>
        private void _startAudienceVideo()
        {
            try
            {


                // Without a window, nothing is initialized or started, and the call is only
                // logged.
                if (IntPtr.Zero == this.AudienceWndHandle)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog( string.Format("Video Wanning.!!!_startAudienceVideo  AudienceWndHandle=NULL; lTid/lSdid={0}/{1},lPid={2}.", this.lTid, this.lSid, this.lPid), true));
                    return;
                }
                // The only difference between the two initVideo calls is the constant chosen by
                // the environment check.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    Zenterix.AudioModule.Interface.VideoInterface.initVideo((int)AudienceWndHandle, 0, 0, 0, 0, 0x43, (Zenterix.MessageBus.CmdAudio.ModuleType)3);
                }
                else
                {
                    Zenterix.AudioModule.Interface.VideoInterface.initVideo((int)AudienceWndHandle, 0, 0, 0, 0, 0x42, (Zenterix.MessageBus.CmdAudio.ModuleType)3);
                }
                long uid = this.loginProxy.LoginArgs.lUid;
                // The logged-in uid is used first and the anonymous login uid second.
                uid = 0 == uid ? this.loginProxy.LoginArgs.lAnonymousLoginUid : uid;
                if (uid <= 0)
                {
                    Random rnd = new Random();
                    uid = 1399511627776 + rnd.Next();
                }
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Video !!!_startAudienceVideo ; lTid/lSid={0}/{1},lPid={2},lUid={3},iIsHEVCSupport={4},iIsH265={5}", this.lTid, this.lSid, this.lPid, uid, this.iIsHEVCSupport, this.iIsH265), false));
                // startVideo runs only when lTid, lSid and uid are nonzero. Otherwise initVideo
                // has already run and bHasStartVideo keeps its old value.
                if (0 != this.lTid && 0 != this.lSid && 0 != this.lTid && 0 != uid)
                {
                    Zenterix.AudioModule.Interface.VideoInterface.startVideo(this.sPresenterStreamUrl, this.lSid, this.lTid, this.lPid, uid, this.iIsHEVCSupport, this.iIsH265, true, (Zenterix.MessageBus.CmdAudio.ModuleType)3);
                    this.bHasStartVideo = true;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
            }
        }

        private int _iRequestLivingInfoTryCount = 0;
        /// <summary>
        /// Only acts for a non-anchor client. When bVideo is true and lTid, lSid and lPid are all
        /// nonzero, it asks for the living info and then starts video. When bVideo is false, it
        /// exits video. On the anchor side it only logs.
        /// </summary>
        public void BeginOrStopVideo(bool bVideo)
        {
            try
            {
             
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Video bShow={0},bIsAnchor={1}.", bVideo, AnchorVM.Instance().bIsAnchor), false));
                if (true == bVideo && !AnchorVM.Instance().bIsAnchor)
                {
                    if (0 == this.lTid || 0 == this.lSid || 0 == this.lPid)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Video bShow={0}.lTid={1},lSid = {2},lPid={3}", bVideo, this.lTid, this.lSid, this.lPid), true));
                        return;
                    }

                    // The living-info request comes before the start call in the same thread of
                    // control.
                    _reqLivingInfo(this.lTid, this.lSid, this.lPid);

                    _startAudienceVideo();
                }
                else if (!AnchorVM.Instance().bIsAnchor)
                {
                    ExitVideo();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
            }
        }

        /// <summary>
        /// Stops the stream but leaves bHasVideo and the module's initialization in place, unlike
        /// ExitVideo.
        /// </summary>
        public void StopVideo()
        {
            try
            {
                this.bHasStartVideo = false;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("Video StopVideo", false));
                Zenterix.AudioModule.Interface.VideoInterface.stopVideo((Zenterix.MessageBus.CmdAudio.ModuleType)3);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
            }
        }

        public void ExitVideo()
        {
            try
            {
                // Clearing bHasVideo also writes false into AnchorVM through its setter.
                bHasVideo = false;
                this.bHasStartVideo = false;

                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("Video ExitVideo", false));
                Zenterix.AudioModule.Interface.VideoInterface.exitVideo((Zenterix.MessageBus.CmdAudio.ModuleType)3);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true));
            }
        }
        #endregion
        /// <summary>
        /// Codec flags passed to startVideo. unInitAudienceVideo sets both back to 0.
        /// </summary>
        private int iIsHEVCSupport = 0;
        private int iIsH265 = 0;



        #region 注初始化信息

        /// <summary>
        /// User id for the audio module. PushStreamState events are matched against it. Once it is
        /// nonzero, initAudioInstall keeps it.
        /// </summary>
        public long lCurrentUserId = 0;
        public long lSessionId = 0;

        public void initAudioInstall()
        {
            if (this.lCurrentUserId == 0)
            {
                this.lCurrentUserId = this.loginProxy.LoginArgs.lAnonymousLoginUid;
                if (this.lCurrentUserId == 0)
                {
                    Random rnd = new Random();
                    this.lCurrentUserId = 1399511627776 + rnd.Next();
                }
            }

            

            // As in _startAudienceVideo, the environment check only decides which constant
            // initAudio receives.
            if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
            {
                Zenterix.AudioModule.Interface.AudioInterface.initAudio(this.lTid, this.lSid, lCurrentUserId, Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.sToken, 0x43, (Zenterix.MessageBus.CmdAudio.ModuleType)1);
            }
            else
            {
                Zenterix.AudioModule.Interface.AudioInterface.initAudio(this.lTid, this.lSid, lCurrentUserId, Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.sToken, 0x42, (Zenterix.MessageBus.CmdAudio.ModuleType)1);
            }
        }

        

        public void uninitAudioInstall()
        {
            Zenterix.AudioModule.Interface.AudioInterface.unInitAudio((Zenterix.MessageBus.CmdAudio.ModuleType)1);
        }

        
        #endregion

        #region 通知注册

        /// <summary>
        /// 初始化化音频模块
        /// </summary>
        public void inAudioAction()
        {
            // Registers four bus handlers. Each audio handler acts only on events tagged with
            // module type 1, the same value initAudio receives, and returns early while lPid is
            // not positive. Exceptions inside the audio handlers are swallowed.
            MessageBus.CommImpl.Impl.Register(typeof(MessageBus.CmdAudio.PushStreamState), (obj) =>
            {
                try
                {
                    if (obj is MessageBus.CmdAudio.PushStreamState)
                    {
                        MessageBus.CmdAudio.PushStreamState state = obj as MessageBus.CmdAudio.PushStreamState;
                        if ((MessageBus.CmdAudio.ModuleType)state.iType == (MessageBus.CmdAudio.ModuleType)1)//点语音
                        {

                            if (0 >= this.lPid)
                            {
                                return;
                            }

                            // Only a state value of 0 for this client's own audio uid updates the
                            // stream url, using the reported stream name.
                            if (0 == state.iState && this.lCurrentUserId == state.lUid)
                            {
                                UpdateUserAudioStreamUrl(state.sStreamName);
                            }
                        }
                    }

                }

                catch { }
            });

            // On window close, a viewer who is neither anchor nor the presenter leaves a held seat
            // or cancels a pending application, then pauses for 100 ms.
            MessageBus.CommImpl.Impl.Register(typeof(MessageBus.CmdWin.WinCloseNotice), (obj) =>
            {
                if (!anchorVM.bIsAnchor && this.lPid != this.loginProxy.LoginArgs.lUid)//不是主播和成员自己
                {
                    if (eSeatSatae == MeetingSeatState.kInSeat)
                    {
                        DoLeaveMeetingSeat();
                        System.Threading.Thread.Sleep(100);

                    }
                    else if (eSeatSatae == MeetingSeatState.kApplying)
                    {
                        CancelApplyMeetingSeatCmd.Execute(null);
                        System.Threading.Thread.Sleep(100);
                    }


                }
            });

            MessageBus.CommImpl.Impl.Register(typeof(MessageBus.CmdAudio.UserVoiceVolume), (obj) =>
            {
                try
                {
                    // Direct cast: an object of another type throws, and the catch below swallows
                    // it.
                    MessageBus.CmdAudio.UserVoiceVolume state = (MessageBus.CmdAudio.UserVoiceVolume)obj;
                    if ((MessageBus.CmdAudio.ModuleType)state.iType == (MessageBus.CmdAudio.ModuleType)1)//点语音
                    {
                        if (0 >= this.lPid)
                        {
                            return;
                        }

                        // The speaking animation timer is started by the first volume event that
                        // gets this far, and later events leave it running.
                        if (!speakingAnimTimer.Enabled)
                        {
                            speakingAnimTimer.Start();
                        }

                        // Seats count as speaking above volume 10. Example: volume 8 marks a seat
                        // as silent, but it still counts for the presenter check below when the
                        // mike is open.
                        bool bIsSpeaking = state.iVolume > 10;
                        foreach (MeetingSeatInfo vmSeat in vMeetSeats)
                        {
                            if (state.lUid == vmSeat.lUid)
                            {
                                // A silenced seat that is flagged as speaking is turned off
                                // whatever the volume. In every other case the flag follows the
                                // threshold.
                                if (vmSeat.bIsSpeaking && vmSeat.bSilience)
                                {
                                    vmSeat.bIsSpeaking = false;
                                }
                                else
                                {
                                    vmSeat.bIsSpeaking = bIsSpeaking;
                                }
                            }
                        }
                        if (state.lUid == this.lPid)//播放的主播
                        {
                            // The presenter uses the lower threshold of 5 and is never shown
                            // speaking while bPresenterOpenMike is false.
                            bPresentSpeaking =  (bPresenterOpenMike) ? (state.iVolume > 5) : false;
                        }
                    }

                }

                catch { }
            });

            MessageBus.CommImpl.Impl.Register(typeof(MessageBus.CmdAudio.InitEvrState), (obj) =>
            {
                try
                {
                    MessageBus.CmdAudio.InitEvrState state = (MessageBus.CmdAudio.InitEvrState)obj;
                    if ((MessageBus.CmdAudio.ModuleType)state.iType == (MessageBus.CmdAudio.ModuleType)1)//点语音
                    {
                        if (0 >= this.lPid)
                        {
                            return;
                        }
                        // Audio settings are applied only after the module reports a successful
                        // init.
                        if (state.bState)
                        {
                            UpdateAudioSetting();
                        }
                    }
                          
                    
                }

                catch { }
            });
        }
        #endregion

        #region 点语音

        /// <summary>
        /// 当前悬停的用户Uid
        /// </summary>
        public long lCurrentHoverUid = 0;

        /// <summary>
        /// 音频设置
        /// </summary>
        private bool _bAEC = false;
        private bool _bDenoise = false;
        private bool _bMicEnhance = false;

        /// <summary>
        /// 心跳、提示和说话动画计时器
        /// </summary>
        private System.Timers.Timer applySeatHeartBeatTimer;
        private System.Timers.Timer inseatHeartBeatTimer;
        private System.Timers.Timer toastShowTimer;
        /// <summary>
        /// Public so other code can see or control it; the volume handler starts it on demand.
        /// </summary>
        public System.Timers.Timer speakingAnimTimer;

        /// <summary>
        /// 动画播放的图片
        /// </summary>
        private int iSpeakingImgIndex = 1;

        /// <summary>
        /// 最大的麦位坑
        /// </summary>
        private const uint MAX_SEAT_COUNT = 8;




        













        /// <summary>
        /// 主播拒绝申请
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand<object> _RejectMeetingSeatCommand;


        /// <summary>
        /// 麦位申请，点击主播麦位坑单击语音，马上订阅,观众订阅
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand<object> _MeetingSeatSubScribeCommand;
        /// <summary>
        /// 取消订阅
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand<object> _MeetingSeatDelSubScribeCommand;


        /// <summary>
        /// 语音状态
        /// </summary>
        private MeetingSeatState _eSeatSatae;

        /// <summary>
        /// 当前用户是主播时为TRUE
        /// </summary>
        private bool _bIsCurrentDeviceLiving;

        /// <summary>
        /// 当前用户是否是主播
        /// </summary>
        private bool _bCurrentUserIsPresenterUid;

        bool bPrintMsg = false;
        #endregion

        #region 点亮功能


        private bool _bShowFireIcon = false;
        #endregion

        #region 删除ios版本语音上的轨迹会提示没位置

        /// <summary>
        /// 是否显示Toast提示
        /// </summary>
        private bool _bToastVisible;

        /// <summary>
        /// 是否有管理操作
        /// </summary>
        private bool _bHasMgrAction;

        private bool _bPresentSpeaking;

        private bool _bPresentIsFemale;


        /// <summary>
        /// 主播是否有伴奏权限
        /// </summary>
        private bool _bPresentHasAccompanyPrivilege;

        private long _iLastNoticeSession;

        #endregion



        #region  PK


        private bool _bHasPKPrivilege = false;

        /// <summary>
        /// 队伍A的分数
        /// </summary>
        private long _lTeamAScore = 0;

        /// <summary>
        /// 队伍B的分数
        /// </summary>
        private long _lTeamBScore = 0;

        /// <summary>
        /// PK总时间长度
        /// </summary>
        private long lPKTotalSecond;

        /// <summary>
        /// 展示PK结果总时间长度
        /// </summary>
        private long lShowPKResultTotalSecond;

        /// <summary>
        /// PK开始的时间
        /// </summary>
        private DateTime dtStartPKTime;

        /// <summary>
        /// 展示PK结果开始的时间
        /// </summary>
        private DateTime dtShowPKResultStartTime;

        /// <summary>
        /// 展示PK动画的图片序号
        /// </summary>
        private int iPKStartAnimImgIndex = 1;

        /// <summary>
        /// 最新一次PK的sessionId,用于区分序列
        /// 在处于PK状态时，用户再次上线
        /// 此时服务器会推送上次在线这段时间内发生的切换队伍事件，但是因为SDK没有保存消息信息
        /// 所以无法区分这些消息的序列，应该去掉
        /// </summary>
        private long lPKSessionId = 0;


        /// <summary>
        /// PK倒计时计数器
        /// </summary>
        Timer pkingCountdownTimer;

        /// <summary>
        /// PK结果展示计时器
        /// </summary>
        Timer pkShowResultTimer;


        /// <summary>
        /// PK开始启动动画计时器
        /// </summary>
        Timer pkStartAnimTimer;

        #region 开启/关闭PK

        private GalaSoft.MvvmLight.Command.RelayCommand _StartPKCmd;

        private GalaSoft.MvvmLight.Command.RelayCommand _StopPKCmd;

        #endregion
        #endregion



        #region 成员转让进展

        public long lNeedAcceptTransMeetingUid = 0;

        public long lOriginalPresenterUid = 0;//原主播

        public long lCurrentSessionId = 0;
        public long lShowMsgAcceptTransRoomSessionId = 0;
        private int iTranRoomAcceptState = 0;
        private int iTranRoomAcceptResult = 0;

        /// <summary>
        /// YY是否活动
        /// </summary>
        private bool bIsYYRunning = false;

        /// <summary>
        /// Checked by ChangeModuleType, which refuses to switch the video module while this is
        /// true.
        /// </summary>
        public bool bIsTransRoomNow = false;

        bool bHasGetLivingRsp = false;

        /// <summary>
        /// Starts as an empty state object rather than null.
        /// </summary>
        ZENTERIX.TransferLiveRoomState transState = new ZENTERIX.TransferLiveRoomState();

        /// <summary>
        /// Null until a transfer notice is stored.
        /// </summary>
        ZENTERIX.LiveMeetingSyncNotice tTransferLive = null;

        private Timer _reqRspTimerOut;
        private Timer _toTransRoomActionTimer;
        #endregion
    }
}
