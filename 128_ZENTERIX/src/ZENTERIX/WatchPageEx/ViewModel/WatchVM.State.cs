using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenterix.PlayerModel.Model;
using System.Windows;
using ZENTERIX;
using Zenterix.ReplayBar.Model;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The state WatchVM's other pieces read and write: the room, the windows, the player
    /// settings, the lines and streams, the replay bar and the AI captions.
    /// </summary>
    public partial class WatchVM
    {
        public static WatchVM Instance
        {
            get { return lazyVM.Value; }
        }

        #region room
        public WatchContainer watchContainer { get; set; }
        internal GetLivingInfoRsp m_GetLivingInfoRsp = null;
        public long lCurPid { get; set; }
        public long lCurSid { get; set; }
        public int iCurRoomid { get; set; }
        public int iCurGameid { get; set; }
        // The info bars show these, so they notify.
        private string _sRoomId = "";
        public string sRoomId
        {
            get { return _sRoomId; }
            set { Set(nameof(sRoomId), ref _sRoomId, value); }
        }
        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { Set(nameof(sGameName), ref _sGameName, value); }
        }
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { Set(nameof(sNick), ref _sNick, value); }
        }
        public string sLiveDesc { get; set; } = "";
        private string _sLastStartTime = "";
        public string sLastStartTime
        {
            get { return _sLastStartTime; }
            set { Set(nameof(sLastStartTime), ref _sLastStartTime, value); }
        }
        public string RoomPassWord { get; set; } = "";
        public bool bWatch { get; set; }
        public LivingMode eLivingMode { get; set; } = LivingMode.Mode_None;
        public enum PayRoomLimitType
        {
            None = 0,
        }
        public PayRoomLimitType ePayRoomLimitType { get; set; } = PayRoomLimitType.None;
        public MatchAudioMode eMatchAudioType { get; set; } = MatchAudioMode.kNone;
        public int iUserBehavior { get; set; }
        public bool ShowLagTips { get; set; }
        private long _pidBeforeHide = 0;
        private string _passwordBeforeHide = "";
        #endregion

        #region windows
        internal VideoWindow m_videoWnd = null;
        internal ToolWindow m_toolWnd = null;
        public ToolWnd.ToolUserControl toolUserControl { get; set; }
        private bool m_bVideoWndInit = false;
        private bool _bFullScreen = false;
        private bool _bMiniFullScreen = false;
        private bool _bMiniMode = false;
        private bool _bMiniWndTopMost = false;
        private bool _bLockShowToolControlBar = false;
        private bool _bShowToolControlBar = false;
        private string sPicUrl = "";
        private VerticalAlignment waterVerAlign = VerticalAlignment.Top;
        private HorizontalAlignment waterHorAlign = HorizontalAlignment.Right;
        public Action<bool> ActShowVolumeToastPopup { get; set; }
        private System.Timers.Timer _toastTimer = null;
        #endregion

        #region applet layout
        private const string kAppletVideoAreaKey = "videoArea";
        private const string kAppletVideoBottomBarKey = "videoBottomBar";
        private const double kBottomBarHeight = 48;
        private bool bRegisterAppletVideoArea = false;
        private bool bRegisterAppletVideoBottomBar = false;
        private VelreNex.Applet.NativeLayout appletBottomBarInfo = null;
        public int iVideoAreaWidth { get; set; } = 16;
        public int iVideoAreaHeight { get; set; } = 9;
        #endregion

        #region player
        private VideoPlayState _eVideoPlayState = VideoPlayState.kNotStart;
        private bool _bVideoPlay = false;
        private bool _bHasLivingStream = false;
        private bool _bShowLineStream = false;
        private bool? _bEnterMoreSetting = false;
        private bool _bSetToHardCode = false;
        private int _iVolume = 50;
        private int _iMuteVolume = 0;
        private V_Decode_Type _iVideoDecoderMode = V_Decode_Type.Nomal;
        private V_Render_Type _iVideoRenderMode = V_Render_Type.DX11;
        private bool _bSpeedDecodingMode = false;
        private bool _bShowVideoQuality = false;
        private bool _bOpenImageEnhance = false;
        private bool _bImageEnhanceVisible = false;
        private bool _bShowSpeedInfo = false;
        private ObservableCollection<PlaySpeedItem> _vSpeedItems = new ObservableCollection<PlaySpeedItem>();
        private PlaySpeedItem _PlayNowSpeedItem = null;
        public bool bClientBarrageSwitch { get; set; }
        public bool bShowBarrage { get; set; } = true;
        public bool bUserBarrageMake { get; set; }
        public bool bHaveBarrageMake { get; set; }
        public bool bOpenBarrageCompatible { get; set; }
        public bool bFilterBarrageEffect { get; set; }
        #endregion

        #region lines and streams
        private ObservableCollection<LineItem> _vLineItems = new ObservableCollection<LineItem>();
        private LineItem _playNowLineItem = null;
        private StreamItem _playNowStreamItem = null;
        private StreamItem _autoSwitchStreamAfterLogin = null;
        private int _iLineIndex = 0;
        private int _iLiveBitRate = 0;
        private int _iLastUserSelectBitRate = 0;
        private int _iDefaultBitRateFromServer = 0;
        private int _iMaxRateWithoutLogin = 0;
        // HDR bit rates the server offers under a stand-in value, mapped to the one to request.
        private readonly Dictionary<int, int> _dictFakeHdrBitrateMap = new Dictionary<int, int>();
        public bool CanChangeLine { get; set; }
        public VelreNex.WelriVo.VideoType eVideoType { get; set; }
        public long lLastVideoVid { get; set; }
        #endregion

        #region replay
        public Action NoticeReqReplayErr { get; set; }
        public Action NoticeNewEventAction { get; set; }
        private readonly List<ReplayPointInfo> vMatchPlaybackPoint = new List<ReplayPointInfo>();
        private readonly System.Timers.Timer updatePointPosTimer = new System.Timers.Timer(1000);
        private List<QuaneRex.VodStreamInfo> _vLastVodStreamInfo = null;
        public long lCurSeekTime { get; set; }
        public double dCurProgressPercent { get; set; }
        public long lStartTime { get; set; }
        public long lEndTime { get; set; }
        public bool bFirstReqVideo { get; set; } = true;
        public string sLastVideoUrl { get; set; } = "";
        public bool bInReplay { get; set; }
        public ObservableCollection<ReplayKillInfo> vRightEventList { get; set; } = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vRightEventList2 { get; set; } = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vLeftEventList { get; set; } = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vLeftEventList2 { get; set; } = new ObservableCollection<ReplayKillInfo>();
        public bool bRightList2Empty { get; set; }
        public bool bLeftList2Empty { get; set; }
        public KillType eKillType { get; set; }
        #endregion

        #region AI caption
        public enum AICaptionState
        {
            default_status = 0,
        }

        private readonly object lockAIObj = new object();
        private readonly List<AICaptionInfo> vAICaptionList = new List<AICaptionInfo>();
        private AICaptionInfo curCaptionItem = null;
        public bool bPlayerSupportAiCaption { get; set; }
        public bool bPlayerSupportGetSeiDts { get; set; }
        public bool bShowAiCaption { get; set; }
        public bool bOpenAiCaption { get; set; }
        private bool bReprotAICaption = false;
        public string sCaptionStreamName { get; set; } = "";
        public string sAICaptionGroup { get; set; } = "";
        private string sRegisterAICaptionGroup = "";
        private long lCurAIPTS = 0;
        private long lCurSeiPTS = 0;
        private long lCurMainSteamPTS = 0;
        private long lCurMainSteamSeiPTS = 0;
        #endregion
    }
}
