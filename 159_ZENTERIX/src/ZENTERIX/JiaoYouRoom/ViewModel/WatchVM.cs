/*
 * Runs the room-watching view model's media and presenter-level logic and exposes room state as
 * bindable properties. InitMediaModule starts the media module at most once per instance.
 * inAudioAction subscribes to media-module and window-close messages on the message bus. Those
 * handlers update seat and presenter speaking flags, refresh stream and audio settings, and leave
 * or cancel a meeting seat when the window closes. RequestPresenterLevelInfo (the pulled reply)
 * and HandlePresenterLevelNotice (the pushed update) both derive remaining experience and a 0–100
 * progress value, then turn on bShowPresenterLevel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.VideoStream;
using MsgBus;
using Wup;
using Wup.Jce;
using static Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.JiaoYouRoom.View;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// Becomes true on the first InitMediaModule call and is never cleared here, so the media
        /// module is started only once per view model.
        /// </summary>
        private bool _bInitMedia;


 //请求次数
    //是否展示等级
 //勋章是否获取
     //是否达到满级
 //距离升级进度条
//进度条值
                //主播成长排名
             //本周增加经验




        /// <summary>
        /// 重定位 video.dll
        /// </summary>
        private int videoWidgetX;



        /// <summary>
        /// Matches the Win32 WM_MOVE message number.
        /// </summary>
        private const int WM_MOVE = 3;



        /// <summary>
        /// 初始化VideoModule
        /// </summary>
        public void InitMediaModule()
        {
            // Failures are logged through a TafLog message and the console and are not rethrown,
            // so callers cannot tell whether init succeeded.
            try
            {
                // Cheap unlocked early exit; the locked check below still decides which caller
                // actually runs init.
                if (_bInitMedia)
                {
                    return;
                };

                bool bInit = false;
                // Reads and sets the flag in one locked step, so of two racing callers only the
                // one that saw false goes on to call MediaInterface.init.
                lock (this)
                {
                    bInit = _bInitMedia;
                    _bInitMedia = true;
                }


                if (!bInit)
                {
                    // With no user id, first falls back to the anonymous login uid, then to a
                    // random id, so init never receives zero.
                    if (lCurrentUserId == 0)
                    {
                        lCurrentUserId = CenterInfo.Instance().lAnonymousLoginUid;
                        if (lCurrentUserId == 0)
                        {
                            Random random = new Random();
                            // Random.Next() is in [0, int.MaxValue), so the id lies between
                            // 1399511627776 and 1399511627776 + 2147483646; for example, Next() =
                            // 1000 gives 1399511628776.
                            lCurrentUserId = 1399511627776L + random.Next();
                        }
                    }

                    // Passes the room ids, user id, test-environment flag, volume and window
                    // handle (narrowed to int), four zeros, and 67 in the test environment or 66
                    // otherwise.
                    MediaInterface.init(
                        lPid,
                        lTid,
                        lSid,
                        lCurrentUserId,
                        NetImpl.Impl.IsTestEnviroment(),
                        iVoiceVolume,
                        (int)AudienceWndHandle,
                        0,
                        0,
                        0,
                        0,
                        NetImpl.Impl.IsTestEnviroment() ? 67 : 66,
                        ModuleType.kModuleLive
                        );
                }
            }
            catch (Exception ex)
            {

                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }



        /// <summary>
        /// 监听报语音通知
        /// </summary>
        public void inAudioAction()
        {
            // Only messages whose iType is kModuleLive are handled; the rest are dispatched by
            // lUri.
            Impl.Register(typeof(ModuleSDK2Client), obj =>
            {
                try
                {
                    var pModSdk2Client = obj as ModuleSDK2Client;
                    if (pModSdk2Client == null || pModSdk2Client.iType != ModuleType.kModuleLive)
                    {
                        return;
                    }
                    if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientMicVol)
                    {
                        // Volume events are ignored until a presenter id (lPid) is positive.
                        if (this.lPid <= 0)
                            return;
                        // The speaking animation timer is started lazily by the first volume event
                        // and left running.
                        if (!speakingAnimTimer.Enabled)
                            speakingAnimTimer.Start();
                        // If objData is not a UserVoiceVolume, p is null and the next line throws;
                        // the catch below logs it.
                        var p = pModSdk2Client.objData as UserVoiceVolume;
                        // Seats use a threshold above 10, but the presenter uses above 5. At
                        // volume 8 a seat shows silent, while the presenter shows speaking if the
                        // presenter's mike is open.
                        bool isSpeaking = p.iVolume > 10;
                        // The loop has no break, so every seat whose uid matches is updated.
                        foreach (var meetingSeat in getSeatUserInfo())
                        {
                            if (meetingSeat.lUid == p.lUid)
                            {
                                // A silenced seat or one with its mike closed is forced to
                                // not-speaking, whatever the volume.
                                if (meetingSeat.bSilience || !meetingSeat.bIsOpenMike)
                                {
                                    meetingSeat.bIsSpeaking = false;
                                }
                                else
                                {
                                    meetingSeat.bIsSpeaking = isSpeaking;
                                }
                            }
                        }
                        if (p.lUid == lPid)
                        {
                            bPresentSpeaking = bPresenterOpenMike ? p.iVolume > 5 : false;
                        }
                    }
                    else if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientPubStreamStateChange)
                    {
                        var p = pModSdk2Client.objData as PushStreamState;
                        if (this.lPid <= 0)
                            return;
                        // Only state 1 reported for the current user's own uid updates the user's
                        // audio stream URL.
                        if (p.iState == 1 && this.lCurrentUserId == p.lUid)
                        {
                            this.UpdateUserAudioStreamUrl(p.sStreamName);
                        }

                    }
                    else if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientJoinVoiceChannelSuccess)
                    {
                        // Joining the voice channel reapplies the audio settings.
                        UpdateAudioSetting();
                    }
                    else if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientOnPullStreamSuccess)
                    {
                        // A successful pull empties the temporary stream list.
                        vTempStreams.vStreamsInfo.Clear();
                    }
                }
                catch (Exception e)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });

            // On window close, only a viewer who is neither the anchor nor the presenter releases
            // a seat. Being in a seat leads to leaving it, and applying leads to cancelling the
            // application.
            Impl.Register(typeof(WinCloseNotice), obj =>
            {
                try
                {
                    if (!anchorVM.bIsAnchor &&
                        lPid != CenterInfo.Instance().UserId(false).lUid)
                    {
                        if (eSeatState == MeetingSeatState.kInSeat)
                        {
                            DoLeaveMeetingSeat();
                            // Blocks the handling thread for 100 ms after the leave request before
                            // the handler returns.
                            System.Threading.Thread.Sleep(100);
                        }
                        else if (eSeatState == MeetingSeatState.kApplying)
                        {
                            CancelApplyMeetingSeatCmd.Execute(null);
                            // Same 100 ms pause after cancelling the application.
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                catch (Exception e)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });
        }

        /// <summary>
        /// Each property below goes through MvvmLight's Set, which stores the value and raises
        /// PropertyChanged only when the new value differs from the old one.
        /// </summary>
        public ObservableCollection<QQVipItemInfo> vQQVipList
        {
            get
            {
                return _vQQVipList;
            }
            set
            {
                Set("vQQVipList", ref _vQQVipList, value);
            }
        }

        public int iListCount
        {
            get
            {
                return _iListCount;
            }
            set
            {
                Set("iListCount", ref _iListCount, value);
            }
        }

        public string sQQVipWinTittle
        {
            get
            {
                return _sQQVipWinTittle;
            }
            set
            {
                Set("sQQVipWinTittle", ref _sQQVipWinTittle, value);
            }
        }







        
        public int iPresenterLevel
        {
            get
            {
                return _iPresenterLevel;
            }
            set
            {
                Set("iPresenterLevel", ref _iPresenterLevel, value);
            }
        }

        public int iPresenterNextLevel
        {
            get
            {
                return _iPresenterNextLevel;
            }
            set
            {
                Set("iPresenterNextLevel", ref _iPresenterNextLevel, value);
            }
        }

        public bool bPresenterMedalLightUp
        {
            get
            {
                return _bPresenterMedalLightUp;
            }
            set
            {
                Set("bPresenterMedalLightUp", ref _bPresenterMedalLightUp, value);
            }
        }
        public bool bPresenterLevelMax
        {
            get
            {
                return _bPresenterLevelMax;
            }
            set
            {
                Set("bPresenterLevelMax", ref _bPresenterLevelMax, value);
            }
        }
        public long lPresenterLevelUpLeftExp
        {
            get
            {
                return _lPresenterLevelUpLeftExp;
            }
            set
            {
                Set("lPresenterLevelUpLeftExp", ref _lPresenterLevelUpLeftExp, value);
            }
        }
        /// <summary>
        /// Holds 0–100: computed from experience while below max level, and fixed at 100 at max
        /// level.
        /// </summary>
        public int  iPresenterLevelUpProgressValue
        {
            get
            {
                return _iPresenterLevelUpProgressValue;
            }
            set
            {
                Set("iPresenterLevelUpProgressValue", ref _iPresenterLevelUpProgressValue, value);
            }
        }
        public int  iPresenterGrowRank
        {
            get
            {
                return _iPresenterGrowRank;
            }
            set
            {
                Set("iPresenterGrowRank", ref _iPresenterGrowRank, value);
            }
        }
        public long lPresenterWeekIncExp
        {
            get
            {
                return _lPresenterWeekIncExp;
            }
            set
            {
                Set("lPresenterWeekIncExp", ref _lPresenterWeekIncExp, value);
            }
        }
        
        /// <summary>
        /// Weekly experience still needed to light the medal, i.e. the weekly target minus this
        /// week's gain.
        /// </summary>
        public long  lPresenterWeekLightUpLeftExp
        {
            get
            {
                return _lPresenterWeekLightUpLeftExp;
            }
            set
            {
                Set("lPresenterWeekLightUpLeftExp", ref _lPresenterWeekLightUpLeftExp, value);
            }
        }

        /// <summary>
        /// Builds a PresenterLevelProgressReq for the current user and reqlPid, packs it for
        /// "presenterui"/"getPresenterLevelProgress", and attaches a callback. A non-null reply
        /// fills the level properties; a null reply triggers a retry.
        /// </summary>
        public void RequestPresenterLevelInfo(long reqlPid,bool bHideLogoOnFail)
        {
            var req = new ZENTERIX.PresenterLevelProgressReq();
            req.tId = CenterInfo.Instance().UserId(false);
            req.lPid = reqlPid;
            var tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "presenterui", "getPresenterLevelProgress");
            tafReq.act += obj =>
            {
                try
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.PresenterLevelProgressRsp>(obj);
                    // A null rsp is treated as a failed request and sent to the retry branch.
                    if (rsp != null)
                    {
                        iPresenterLevel = rsp.tLevelBase.iLevel;
                        bPresenterMedalLightUp = rsp.iLightUp == 1;
                        bPresenterLevelMax = rsp.iLevelMax == 1;

                        iPresenterGrowRank = rsp.tGrowInfo.iRank;
                        lPresenterWeekIncExp = rsp.tGrowInfo.lWeeklyIncExp;
                        // For example, a weekly target of 500 and a weekly gain of 120 leave 380.
                        lPresenterWeekLightUpLeftExp = rsp.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;
                        if (!bPresenterLevelMax)
                        {
                            // Example: lNextLevelExp 1000, lCurrLevelExp 600 and current lExp 700
                            // give 300 left over a 400 span. The progress is 100 - 300*100/400 =
                            // 25.
                            lPresenterLevelUpLeftExp = rsp.lNextLevelExp - rsp.tLevelBase.lExp;
                            long currMaxLevelExp = rsp.lNextLevelExp - rsp.lCurrLevelExp;
                            // A zero or negative span would divide by zero, so progress drops to 0
                            // instead. Integer division truncates: 333 left of 1000 gives 100 - 33
                            // = 67.
                            if (currMaxLevelExp > 0)
                            {
                                iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / currMaxLevelExp));
                            }
                            else
                            {
                                iPresenterLevelUpProgressValue = 0;
                            }
                          
                            iPresenterNextLevel = iPresenterLevel + 1;
                        }
                        else
                        {
                            // At max level, iPresenterNextLevel and lPresenterLevelUpLeftExp keep
                            // their previous values; only progress is pinned to 100.
                            iPresenterLevelUpProgressValue = 100;
                        }

                        bShowPresenterLevel = true;
                        // Resetting the counter on success gives later requests a fresh set of
                        // retries.
                        _iPresenterLevelTryCount = 0;
                    
                    }
                    else
                    {
                        // Post-increment lets counts 0, 1 and 2 retry, so there are three retries
                        // before the failure is logged. The counter is reset only on success, so
                        // after it is exhausted later failures log at once without retrying.
                        // Retries request the lPid field rather than reqlPid.
                        if(_iPresenterLevelTryCount++ < 3) //重新请求3次
                        {
                            RequestPresenterLevelInfo(lPid, bHideLogoOnFail);
                        }
                        else
                        {
                            TafLog log = new TafLog(string.Format("GetPresenterLevelInfo fail! pid={0}", lPid), false);
                            Impl.PostMessage(log);
                            // The level display is hidden only after retries are exhausted, and
                            // only when the caller asked for it; otherwise it keeps its last
                            // state.
                            if (bHideLogoOnFail)
                                bShowPresenterLevel = false;
                        }                   
                    }
                }
                catch(Exception e)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            };
            // The reply is handled by the act callback attached above, not by code following this
            // call.
            NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// Applies a pushed level notice with the same progress arithmetic as
        /// RequestPresenterLevelInfo. It neither touches the retry counter nor retries anything.
        /// </summary>
        private void HandlePresenterLevelNotice(ZENTERIX.PresenterLevelNotice pack)
        {
            if (pack == null)
            { return; }

            try
            {

                // Notices for any presenter other than the one in lPid are dropped.
                if (pack.tLevelBase.lPid != lPid)
                { return; }

                iPresenterLevel = pack.tLevelBase.iLevel;

                bPresenterMedalLightUp = pack.iLightUp == 1;
                bPresenterLevelMax = pack.iLevelMax == 1;
                iPresenterGrowRank = pack.tGrowInfo.iRank;
                lPresenterWeekIncExp = pack.tGrowInfo.lWeeklyIncExp;

                // Unlike the request path, the weekly light-up remainder is only recomputed while
                // the medal is unlit, so a lit medal keeps the last value.
                if (!bPresenterMedalLightUp)
                {
                    lPresenterWeekLightUpLeftExp = pack.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;
                }


                // Same rule as the request path: below max level, remaining experience, a
                // truncated 0–100 progress and the next level are derived; at max level progress
                // is 100.
                if (!bPresenterLevelMax)
                {
                    lPresenterLevelUpLeftExp = pack.lNextLevelExp - pack.tLevelBase.lExp;
                    long currMaxLevelExp = pack.lNextLevelExp - pack.lCurrLevelExp;
                    if (currMaxLevelExp > 0)
                    {
                        iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / currMaxLevelExp));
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

                // Any accepted notice makes the level display visible, even if an earlier failed
                // request hid it.
                bShowPresenterLevel = true;
            }
            catch(Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        public string sLiveAnnouncement
        {
            get
            {
                return _sLiveAnnouncement;
            }
            set
            {
                Set("sLiveAnnouncement", ref _sLiveAnnouncement, value);
            }
        }
        public string sLiveDesc 
        {
            get
            {
                return _sLiveDesc;
            }
            set
            {
                Set("sLiveDesc", ref _sLiveDesc, value);
            }
        }
        public string sRoomId 
        {
            get
            {
                return _sRoomId;
            }
            set
            {
                Set("sRoomId", ref _sRoomId, value);
            }
        }


        public string sPresenterNick 
        {
            get
            {
                return _sPresenterNick;
            }
            set
            {
                Set("sPresenterNick", ref _sPresenterNick, value);
            }
        }
        public long iFireCount
        {
            get
            {
                return _iFireCount;
            }
            set
            {
                Set("iFireCount", ref _iFireCount, value);
            }
        }
        public long iRenQiCount
        {
            get
            {
                return _iRenQiCount;
            }
            set
            {
                Set("iRenQiCount", ref _iRenQiCount, value);
            }
        }
        public int iAddedSharedCount
        {
            get
            {
                return _iAddedSharedCount;
            }
            set
            {
                Set("iAddedSharedCount", ref _iAddedSharedCount, value);
            }
        }

        public int iAddedSubscribeCount
        {
            get
            {
                return _iAddedSubscribeCount;
            }
            set
            {
                Set("iAddedSubscribeCount", ref _iAddedSubscribeCount, value);
            }
        }

















        private bool _bHasApplyListMgr;







        /// <summary>
        /// 是否为主播自己
        /// </summary>
        private bool _bCurrentUserIsPresenterUid = false;
        /// <summary>
        /// 是否使用设备直播、助手直播、录屏直播
        /// </summary>
        private bool _bIsCurrentDeviceLiving = false;

        /// <summary>
        /// 显示/隐藏 遮罩
        /// </summary>
        private bool _bToastVisible;
        /// <summary>
        /// 申请列表显示/隐藏 遮罩
        /// </summary>
        private bool _bApplyListToastVisible;

        /// <summary>
        /// 是否回声消除
        /// </summary>
        private bool _bAEC;

        /// <summary>
        /// 是否降噪
        /// </summary>
        private bool _bDenoise;
        /// <summary>
        /// 麦序增强
        /// </summary>
        private bool _bMicEnhance;



        #region 御坐上的BOSS动画帧

        #endregion 御坐上的BOSS动画帧
        #region 御坐上的BOSS相关属性
        private long _iLastNoticeSession;
        #endregion 御坐上的BOSS相关属性

        //心跳
        private Timer inseatHeartBeatTimer;

        /// <summary>
        /// This is a System.Timers.Timer, so its Elapsed handlers run on a thread-pool thread
        /// rather than the UI thread.
        /// </summary>
        Timer toastShowTimer = new Timer();



        
        /// <summary>
        /// Starts as UNKONW until a play line type is chosen.
        /// </summary>
        private PLAY_LINE_TYPE iVideoPlayLineType = PLAY_LINE_TYPE.UNKONW;


        /// <summary>
        /// 麦序最大的数量
        /// </summary>
        public const uint MAX_SEAT_COUNT = 10;
        /// <summary>
        /// 麦序最小的数量
        /// </summary>
        public const uint MIN_MAX_SEAT_COUNT = 8;
        /// <summary>
        /// 进入房间标记
        /// </summary>
        private bool bEntryRoom = false;





        /// <summary>
        /// Backing field for the command that applies for a seat with a given MFApplySeatType.
        /// </summary>
        private RelayCommand<ZENTERIX.MFApplySeatType> _ApplyUserMeetingSeatCmd;






        private RelayCommand<object> _AgreeMeetingSeatCommand;

        private RelayCommand<object> _RejectMeetingSeatCommand;

        private RelayCommand<object> _MeetingSeatSubScribeCommand;

        private RelayCommand<object> _PlaceOrderCommand;

        private RelayCommand<object> _MeetingSeatDelSubScribeCommand;

        private bool bPrintMsg = false;

        private bool _bShowFireIcon =false;


        private long _lTeamAScore;


        private ZENTERIX.LiveMeetingSyncNotice _meetNotice;        











        #region 银战


        #endregion

        /// <summary>
        /// Defaults to the normal seat-application type until another privilege is assigned.
        /// </summary>
        private int _iJukeBoxApplySeatPrivilege = (int)ZENTERIX.MFApplySeatType.MFSEAT_APPLYNORMAL;





        /// <summary>
        /// PK时长列表
        /// </summary>
        private ObservableCollection<PKTimeItem> _vPKTimeSetting;
        /// <summary>
        /// PK时间添加按钮是否可见
        /// </summary>
        private bool _bShowAddPKTimeBtn;
        #region 跨房PK相关属性
        /// <summary>
        /// Total PK length in seconds, kept beside the server-side end time below.
        /// </summary>
        long lPKTotalSecond;

        long lServerPKEndTime;


        #endregion 跨房PK相关属性
        #region PK开始动画图片序号
        /// <summary>
        /// Animation frames are numbered from 1, not 0.
        /// </summary>
        private int iPKStartAnimImgIndex = 1;
        #endregion PK开始动画图片序号
        #region 跨房PK相关消息
        /// <summary>
        /// Zero until a PK session id is stored.
        /// </summary>
        private long lPKSessionId = 0;

        #endregion 跨房PK相关消息
        #region 跨房PK相关定时器
        /// <summary>
        /// Timer for the PK countdown; it is not created in its declaration, unlike toastShowTimer.
        /// </summary>
        Timer pkingCountdownTimer;


        #endregion 跨房PK相关定时器
        /// <summary>
        /// 发起PK消息
        /// </summary>
        private RelayCommand _StartPKCmd;

        /// <summary>
        /// Null until a start-PK window is opened and stored here.
        /// </summary>
        private StartPKWindow mStartPKWnd = null;


    #region 易主跨房相关属性





        ///<summary>
        ///进入易主跨房流程时监听 sessionid用来确认是哪次易主跨房，防止重复接受消息 做 进入 或 退出房间
        /// 进入房间成功后继续监听 易主跨房的通知 此时若收到异常通知，return 后的流程也 return ，
        ///否则提示房间已关闭 
        /// </summary>
        public long lCurrentSessionId = 0;
        //当前显示的弹窗的sessionid号
        public long lShowMsgAcceptTransRoomSessionId = 1;

        /// <summary>
        /// Starts at 0, before any transfer-room accept state has been recorded.
        /// </summary>
        private int iTranRoomAcceptState = 0;


        //标记当前是否在易主跨房的状态 与 bHasFinishTransRoom 是反相 的
        public bool bIsTransRoomNow = false;
        #endregion 易主跨房相关属性
        private int _tryCheckEnginerState;

        #region yy硬解
        /// <summary>
        /// False until a living response has been received.
        /// </summary>
        private bool bHasGetLivingRsp = false;
        #endregion yy硬解
        #region 易主跨房异常相关属性
        ZENTERIX.TransferLiveRoomState transState;

        #endregion 易主跨房异常相关属性
    }
}
