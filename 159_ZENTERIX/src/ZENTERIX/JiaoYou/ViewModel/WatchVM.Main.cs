using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.Login;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Wup;
using ZENTERIX;
using Zenterix.AudioModule.Interface;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYou.ViewModel
{
    /// <summary>
    /// updateWnd's message for a forced resize of the video canvas (AnchorVM passes the same 3).
    /// </summary>
    public static class UpdateOpType
    {
        public const int kPKUpdate = 3;
    }

    /// <summary>
    /// The core of the watch view model that its other pieces use: the single instance, the room
    /// ids, the login, the seats and applicants, the audio settings and the backing fields of the
    /// properties the pieces declare (JiaoYouRoom's WatchVM holds the older versions of each).
    /// </summary>
    public partial class WatchVM
    {
        private static WatchVM _instance = null;
        private static readonly object _instanceLock = new object();

        public static WatchVM Instance()
        {
            if (_instance == null)
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new WatchVM();
                    }
                }
            }
            return _instance;
        }

        // Seat entries carry this device's id, so the same account seated from another device is told apart.
        public static string sDeviceGuid = Guid.NewGuid().ToString("N");

        public static Dictionary<string, string> startupEventArgs = new Dictionary<string, string>();

        private static object lockNoticeObj = new object();

        // The pieces post and register on the bus through a bare Impl.
        private static Zenterix.MessageBus.CommImpl Impl
        {
            get { return Zenterix.MessageBus.CommImpl.Impl; }
        }

        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        public AnchorVM anchorVM
        {
            get { return AnchorVM.Instance(); }
        }

        public long lPid { get; set; } = 0;
        public long lTid { get; set; } = 0;
        public long lSid { get; set; } = 0;

        public IntPtr AnchorWndHandle = IntPtr.Zero;
        private IntPtr _AudienceWndHandle = IntPtr.Zero;

        public string sPresenterStreamUrl = "";

        // 10 is the companion-room template; other sources are not played here.
        private int _iLiveSourceType = 10;

        private Dictionary<long, JiaoYouSendGiftUserInfo> _vSendGiftUserList = new Dictionary<long, JiaoYouSendGiftUserInfo>();

        private int _iOldVoice { get; set; } = 50;

        private int iPKStartAnimImgCount = 20;

        public Action CloseApplyListWndAction { get; set; }

        public Thickness MeetingSeatItemNormalMargin = new Thickness(18, 0, 18, 2);
        public Thickness MeetingSeatItemPKLeftMargin1 = new Thickness(20, 0, 10, 2);
        public Thickness MeetingSeatItemPKLeftMargin2 = new Thickness(10, 0, 20, 2);
        public Thickness MeetingSeatItemPKRightMargin1 = new Thickness(20, 0, 10, 2);
        public Thickness MeetingSeatItemPKRightMargin2 = new Thickness(10, 0, 20, 2);

        private ObservableCollection<MeetingSeatInfo> _vMeetSeats = new ObservableCollection<MeetingSeatInfo>();
        public ObservableCollection<MeetingSeatInfo> vMeetSeats
        {
            get { return _vMeetSeats; }
            set { Set(() => this.vMeetSeats, ref _vMeetSeats, value); }
        }

        private ObservableCollection<MeetingSeatApplyInfo> _vApplyUserList = new ObservableCollection<MeetingSeatApplyInfo>();
        public ObservableCollection<MeetingSeatApplyInfo> vApplyUserList
        {
            get { return _vApplyUserList; }
            set { Set(() => this.vApplyUserList, ref _vApplyUserList, value); }
        }

        public MeetingSeatState eSeatSatae
        {
            get { return _eSeatSatae; }
            set { Set(() => this.eSeatSatae, ref _eSeatSatae, value); }
        }

        public bool bHasMgrAction
        {
            get { return _bHasMgrAction; }
            set { Set(() => this.bHasMgrAction, ref _bHasMgrAction, value); }
        }

        public bool bCurrentUserIsPresenterUid
        {
            get { return _bCurrentUserIsPresenterUid; }
            set { Set(() => this.bCurrentUserIsPresenterUid, ref _bCurrentUserIsPresenterUid, value); }
        }

        public bool bPresentHasAccompanyPrivilege
        {
            get { return _bPresentHasAccompanyPrivilege; }
            set { Set(() => this.bPresentHasAccompanyPrivilege, ref _bPresentHasAccompanyPrivilege, value); }
        }

        private bool _bPresenterOpenMike = true;
        public bool bPresenterOpenMike
        {
            get { return _bPresenterOpenMike; }
            set { Set(() => this.bPresenterOpenMike, ref _bPresenterOpenMike, value); }
        }

        public bool bPresentSpeaking
        {
            get { return _bPresentSpeaking; }
            set { Set(() => this.bPresentSpeaking, ref _bPresentSpeaking, value); }
        }

        private string _sToastMsg = "";
        public string sToastMsg
        {
            get { return _sToastMsg; }
            set { Set(() => this.sToastMsg, ref _sToastMsg, value); }
        }

        public bool bToastVisible
        {
            get { return _bToastVisible; }
            set { Set(() => this.bToastVisible, ref _bToastVisible, value); }
        }

        private int _iVoiceVolume = 50;
        public int iVoiceVolume
        {
            get { return _iVoiceVolume; }
            set { Set(() => this.iVoiceVolume, ref _iVoiceVolume, value); }
        }

        private int _iMikeVolume = 50;
        public int iMikeVolume
        {
            get { return _iMikeVolume; }
            set { Set(() => this.iMikeVolume, ref _iMikeVolume, value); }
        }

        public bool bAEC
        {
            get { return _bAEC; }
            set { Set(() => this.bAEC, ref _bAEC, value); }
        }

        public bool bDenoise
        {
            get { return _bDenoise; }
            set { Set(() => this.bDenoise, ref _bDenoise, value); }
        }

        public bool bMicEnhance
        {
            get { return _bMicEnhance; }
            set { Set(() => this.bMicEnhance, ref _bMicEnhance, value); }
        }

        /// <summary>
        /// Tells the other views that the subscribe state of a seat user changed.
        /// </summary>
        private void SubscribeUpdateNotice()
        {
            try
            {
                Impl.PostMessage(new Zenterix.MessageBus.CmdPage.SubscribeUpdate());
            }
            catch
            {
            }
        }

        private int _iLastSyncNoticeVersion = -1;

        /// <summary>重置通知的版本号(比较服务器和客户端是否一致时用)</summary>
        public void ResetNoticeVersion()
        {
            // The next server notice is not matched against one from before the reset.
            _iLastSyncNoticeVersion = -1;
            _iLastNoticeSession = 0;
        }

        /// <summary>
        /// The room introduction of the presenter (lPid); an empty answer keeps the current text.
        /// </summary>
        public void FetchAnnouncement()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                GetMakeFriendsAnnouncementReq req = new GetMakeFriendsAnnouncementReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lPid;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket<GetMakeFriendsAnnouncementReq>(req, "mfui", "getMakeFriendsAnnouncement");
                net.act = (UniPacket obj) =>
                {
                    GetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<GetMakeFriendsAnnouncementRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    if (rsp.sMessage.Length <= 0 && rsp.sAnnouncement.Length > 0)
                    {
                        sAnnouncement = rsp.sAnnouncement;
                    }
                };
                NetImpl.Impl.NetRequest(net);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        /// <summary>
        /// The live notice of the logged-in presenter; an empty answer keeps the current text.
        /// </summary>
        public void FetchLiveAnnouncement()
        {
            try
            {
                LiveAnnouncementFetchReq req = new LiveAnnouncementFetchReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUId = loginProxy.LoginArgs.lUid;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket(req, "liveui", "getPresenterLiveAnnouncement");
                net.act = (UniPacket obj) =>
                {
                    LiveAnnouncementFetchRsp rsp = WupHelper.PacketToResp<LiveAnnouncementFetchRsp>(obj);
                    if (rsp != null && !string.IsNullOrEmpty(rsp.sLiveAnnouncement))
                    {
                        sLiveAnnouncement = rsp.sLiveAnnouncement;
                    }
                };
                NetImpl.Impl.NetRequest(net);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        /// <summary>
        /// Pulls the presenter's stream (while the mike is open) and those of the occupied, unsilenced
        /// seats; with none, all meeting streams stop.
        /// </summary>
        private void UpdateAudioStream(ObservableCollection<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                if (lPid <= 0)
                {
                    return;
                }
                RalsaVel.MoreStreamsInfo moreStreamsInfo = new RalsaVel.MoreStreamsInfo();
                moreStreamsInfo.vStreamsInfo = new List<RalsaVel.StreamInfo>();
                if (bPresenterOpenMike && sPresenterStreamUrl.Length > 0)
                {
                    RalsaVel.StreamInfo si = new RalsaVel.StreamInfo();
                    si.lUid = lPid;
                    si.sStreamName = sPresenterStreamUrl;
                    si.sNick = sPresenterNick;
                    si.lPresenterUid = lPid;
                    moreStreamsInfo.vStreamsInfo.Add(si);
                }
                if (vMeetingSeatInfos != null)
                {
                    foreach (var item in vMeetingSeatInfos)
                    {
                        if (item.bHasUser && !item.bSilience && item.sStreamUrl.Length > 0)
                        {
                            RalsaVel.StreamInfo si = new RalsaVel.StreamInfo();
                            si.lUid = item.lUid;
                            si.sStreamName = item.sStreamUrl;
                            si.sNick = item.sName;
                            si.lPresenterUid = lPid;
                            moreStreamsInfo.vStreamsInfo.Add(si);
                        }
                    }
                }
                if (moreStreamsInfo.vStreamsInfo.Count > 0)
                {
                    AudioInterface.beginStreams(moreStreamsInfo, Zenterix.MessageBus.CmdAudio.ModuleType.MeetingAudio);
                }
                else
                {
                    AudioInterface.stopAllStream(Zenterix.MessageBus.CmdAudio.ModuleType.MeetingAudio);
                }
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        /// <summary>
        /// Gives this device's own seat the stream name and tells the server (stream_name, guidpc),
        /// so the others pull it.
        /// </summary>
        public void UpdateUserAudioStreamUrl(string sStreamName)
        {
            try
            {
                foreach (var item in vMeetSeats)
                {
                    if (item.bHasUser && item.lUid == loginProxy.LoginArgs.lUid && item.sDeviceId == sDeviceGuid)
                    {
                        item.sStreamUrl = sStreamName;
                    }
                }
                ModifyMeetingContextReq req = new ModifyMeetingContextReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lSessionId = lSessionId;
                req.mpAddValue = new Dictionary<string, string>();
                req.mpAddValue.Add("stream_name", sStreamName);
                req.mpAddValue.Add("guidpc", sDeviceGuid);

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket(req, "mfui", "modifyMeetingContext");
                net.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    if (lPid <= 0)
                    {
                        return;
                    }
                    ModifyMeetingContextRsp rsp = WupHelper.PacketToResp<ModifyMeetingContextRsp>(obj);
                    if (rsp == null)
                    {
                        Impl.PostMessage(new TafLog(string.Format(" 更新流名称失败，回包为NULL，iRetCode={0}。", iRetCode), true));
                    }
                };
                NetImpl.Impl.NetRequest(net);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
            }
        }

        // Backing fields of the properties WatchVM.cs, .2 and .3 declare.
        private int _iPresenterLevel = 0;
        private int _iPresenterNextLevel = 0;
        private long _lPresenterWeekLightUpLeftExp = 0;
        private string _sAnnouncement = "主播暂未填写房间介绍哦";
        private string _sLiveAnnouncement = "";
        private string _sLiveDesc = "";
        private string _sRoomId = "";
        private string _sPresenterNick = "";
        private JiaoYouPKState _ePKSatae = JiaoYouPKState.kNone;
        private JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        private JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        private bool _bStartPKBtnVisbily = true;
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        private string _sPKProcessText = "";
        private bool _bEnableTransRoomOption = true;
    }
}
