/*
 * Drives the watch page when a room is entered or left and holds the display-mode and watermark
 * properties that the view binds to. DoBeginLiving first makes sure the video and tool windows
 * exist and that the advertising module is loaded. When entering, it checks that the stored room
 * info matches the current pid, sets advertising and asks for the presenter profile; when leaving,
 * it stops the room and clears ad data. OnCallUserProfile takes a presenter-profile reply, copies
 * its fields into BeginLiving and the view model, and then either switches to the ban state or
 * sets the living mode and starts the room. HandleDaldeVioWindowStateChanged exits the room when
 * the window hides and re-enters it when the window is shown again.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Wup;
using Wup.Jce;
using ZENTERIX;
using VelreNex.WelriVo;
using System.Text.Json;
using System.Security.Cryptography;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Controls;
using BelvaTra.UI;
using System.Windows.Interop;
using Zenterix.WatchPageEx.Advertise;
using Zenterix.WatchPageEx.Left;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using VelreNex;
using VelreNex.SolvoVo;
using BelvaTra.Net;
using QRCoder;

namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the one WatchVM the first time Value is read; its default mode is
        /// thread-safe, so concurrent first reads still create a single instance.
        /// </summary>
        static readonly Lazy<WatchVM> lazyVM = new Lazy<WatchVM>(() => { return new WatchVM(); });

        /// <summary>
        /// Runs only while m_videoWnd is null, so repeat calls do nothing. The video window is
        /// owned by the watch container's window, so it stays above it and minimizes with it. Its
        /// native handle goes to exeMgr, and then the tool window is built. WndPositionHelper
        /// receives the main, video and tool windows in that order.
        /// </summary>
        private void CreateVideoAndToolWindows()
        {
            try
            {

                if (m_videoWnd == null)
                {
                    WndPositionHelper.Instance.SetMainWnd(Window.GetWindow(watchContainer));
                    m_bVideoWndInit = true;

                    var playerContainer = LeftContainer.Instance.PlayerContainer;
                    m_videoWnd = new VideoWindow(playerContainer);
                    m_videoWnd.Owner = Window.GetWindow(watchContainer);
                    m_videoWnd.Show();

                    WndPositionHelper.Instance.SetVideoWnd(m_videoWnd);
                    var wih = new WindowInteropHelper(m_videoWnd);
                    // The HWND is read after Show(), when the window has its native source; before
                    // that, WindowInteropHelper.Handle is zero.
                    exeMgr.SetPlayerHandle(wih.Handle.ToInt64());

                    m_toolWnd = new ToolWindow();
                    m_toolWnd.Show();

                    WndPositionHelper.Instance.SetToolWnd(m_toolWnd);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        internal class AppServerSetting
        {
            public List<PlayerBufferInfo> PlayerBuffer { get; set; }
            public List<int> JumpBufferGameIds { get; set; }
        }
        //游戏对应下标时间设置
        internal class PlayerBufferInfo
        {
            public int gameid { get; set; }
            public int buffer
            {
                get;
                set;
            }
        }



        public enum EPayLiveLimitType
        {
            kPayLiveNoLimit = 0, //对应播放中去掉遮罩
            kPayLiveTimeLimit = 1, // 对应预览浮层，这个播放是多少时间限制的
            kPlayLiveNoViewable = 2,
            kPayLiveNoLogin = 3
        }


        #region enum
        //视频播放状态
        public enum VideoPlayState
        {
            kPlaying = 1000,  //视频播放
            kNotStart = 1004,   //播放器停止状态
            kPause = 1005   //暂停状态
        }

        public enum LivingMode
        {
            Mode_None = 0,      //未获取到直播间信息
            Mode_Living = 1,    //直播中
            Mode_Jiaoyou = 2,   //交友房
            Mode_Ban = 3,       //主播封禁
            Mode_Locked = 4     //主播上锁
        }

        public enum V_Decode_Type
        {
            Nomal = 0,
            Speed = 1,
            VLC = 2,
        }

        public enum V_Render_Type
        {
            DX11 = 0,
            DX9 = 1,
            GDI = 2,
        }

        public enum MatchAudioMode
        {
            kNone = 0,
            kNormal = 1,
            kTeamAudio = 2,
        }

        public enum KillType
        {
            Type_BlueKill = 0,
            Type_RedKill = 1,
            Type_TeamFight = 2,
        }
        #endregion

        /// <summary>
        /// A failed transport, a nonzero return code, or a reply without a recent-live section is
        /// logged, and nothing is changed. On success, it marks beginLiving as entered and copies
        /// in nickname, game, avatar, room id, last start time and source type. It then builds the
        /// description, mirrors the values into the view model's fields, and chooses the ban path
        /// or the living path.
        /// </summary>
        private void OnCallUserProfile(TafRsp tafRsp, BeginLiving beginLiving, GameLiveHlsInfo historyVideoInfo)
        {



            try
            {
                if (tafRsp == null || tafRsp.rspPack == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    LogHelper.LogError(string.Format("req presenter info error! pid:{0}", beginLiving.lPid));
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetUserProfileRsp>(tafRsp.rspPack);
                if (rsp?.tUserProfile?.tRecentLive == null)
                {
                    LogHelper.LogError(string.Format("presenter info rsp error! pid:{0}", beginLiving.lPid));
                    return;
                }

                beginLiving.bEnter = true;
                //增加一下的房间ID
                beginLiving.sPNick = rsp.tUserProfile.tUserBase.sNickName;
                beginLiving.sGameName = rsp.tUserProfile.tRecentLive.sGameName;
                beginLiving.sAvatarUri = rsp.tUserProfile.tUserBase.sAvatarUrl;
                beginLiving.iRoomId = rsp.tUserProfile.tPresenterBase.iRoomId;
                beginLiving.iGameId = rsp.tUserProfile.tRecentLive.iGameId;
                beginLiving.iLastLiveTime = rsp.tUserProfile.tRecentLive.iStartTime;
                //交友房 iRecentLiveSourceType为1
                beginLiving.iRecentLiveSourceType = rsp.tUserProfile.tRecentLive.iSourceType;

                // With a history video the description counts as a replay: it is just "重播" when
                // empty, or "重播:" plus the text, e.g. "abc" gives "重播:abc". Without history, an
                // empty description falls back to the recent-live nick plus "的直播间".
                beginLiving.bHasHistoryVideo = historyVideoInfo != null;
                if (beginLiving.bHasHistoryVideo)
                {
                    if (string.IsNullOrEmpty(rsp.tUserProfile.tRecentLive.sLiveDesc))
                    {
                        beginLiving.sLiveDesc = "重播";
                    }
                    else
                    {
                        beginLiving.sLiveDesc = "重播:" + rsp.tUserProfile.tRecentLive.sLiveDesc;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(rsp.tUserProfile.tRecentLive.sLiveDesc))
                    {
                        beginLiving.sLiveDesc = rsp.tUserProfile.tRecentLive.sLiveDesc;
                    }
                    else
                    {
                        beginLiving.sLiveDesc = rsp.tUserProfile.tRecentLive.sNick + "的直播间";
                    }

                }
                iCurGameid = rsp.tUserProfile.tRecentLive.iGameId;
                sGameName = rsp.tUserProfile.tRecentLive.sGameName;
                iCurRoomid = beginLiving.iRoomId;
                sLiveDesc = beginLiving.sLiveDesc;
                sNick = rsp.tUserProfile.tUserBase.sNickName;
                sLiveDesc = beginLiving.sLiveDesc;
                sLastStartTime = ConvertTimeStamp(beginLiving.iLastLiveTime); //上一次开播时间
                sRoomId = iCurRoomid.ToString();
                // The view model has already taken the decorated description; beginLiving is reset
                // to the raw profile text, which may be empty, so SetLivingMode and
                // StartBeginLiving see the undecorated one.
                beginLiving.sLiveDesc = rsp.tUserProfile.tRecentLive.sLiveDesc;

                // Either black-list freeze level puts the room in Mode_Ban and loads the ban
                // entry; SetLivingMode and StartBeginLiving are skipped.
                if (rsp.tUserProfile.tPresenterBase.iFreeze == (int)EnumProfileFreeze.EPF_Black || rsp.tUserProfile.tPresenterBase.iFreeze == (int)EnumProfileFreeze.EPF_Super_Black)
                {
                    eLivingMode = LivingMode.Mode_Ban;
                    LoadBanEntry();
                    LogHelper.LogError(string.Format("onCallUserProfile :eLivingMode={0}, do nothing", eLivingMode));
                    return;
                }
                else
                {
                    // The living mode is set from beginLiving and the history video before the
                    // room is started.
                    SetLivingMode(beginLiving, historyVideoInfo);
                    StartBeginLiving(beginLiving);
                    LogHelper.LogInfo(string.Format("get presenter info finish! lPid={0}, bIsLiving={1}, ", beginLiving.lPid, beginLiving.iLiving) +
                        string.Format("iRoomId={0}, iSourceType={1}, bHasHistoryVideo={2}", beginLiving.iRoomId, beginLiving.iSourceType, beginLiving.bHasHistoryVideo));
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("onCallUserProfile error:" + e.Message);
            }
        }

        /// <summary>
        /// Window creation is awaited on the UI thread. For an entry, m_GetLivingInfoRsp must exist
        /// and the pid must equal lCurPid; otherwise the call logs and returns. A live room gets
        /// advertising only when its notice carries stream info or a jiaoyou source type. Live and
        /// non-live entries both start the popup manager and request the presenter profile.
        /// </summary>
        async Task DoBeginLiving(BeginLiving beginLiving, GetLivingInfoRsp linvingInfoRsp, GameLiveHlsInfo historyVideoInfo)
        {
            try
            {
                // The video and tool windows are created on the UI thread the first time a room is
                // entered; the inner null check repeats CreateVideoAndToolWindows() so the windows are built once.
                if (!m_bVideoWndInit && beginLiving.bEnter)
                {
                    await Helper.InvokeOnUIAsync2(() =>
                   {
                       try
                       {
                           if (m_videoWnd == null)
                           {
                               WndPositionHelper.Instance.SetMainWnd(Window.GetWindow(watchContainer));
                               m_bVideoWndInit = true;

                               var playerContainer = LeftContainer.Instance.PlayerContainer;
                               m_videoWnd = new VideoWindow(playerContainer);
                               m_videoWnd.Owner = Window.GetWindow(watchContainer);
                               m_videoWnd.Show();
                               WndPositionHelper.Instance.SetVideoWnd(m_videoWnd);
                               var wih = new WindowInteropHelper(m_videoWnd);
                               exeMgr.SetPlayerHandle(wih.Handle.ToInt64());

                               m_toolWnd = new ToolWindow();
                               m_toolWnd.Show();
                               WndPositionHelper.Instance.SetToolWnd(m_toolWnd);
                           }
                       }
                       catch (Exception e)
                       {
                           LogHelper.LogError(e.Message);
                       }
                   });
                }

                // Awaited so the advertising module is loaded before the proxy service sees
                // beginLiving and before any SetAdvertise or reset call below.
                await AdvertiseVm.Instance.LoadAdvertiseDll();
                SeldaNoProxyService.Instance.DoBeginLiving(beginLiving);
                if (beginLiving.bEnter)
                {
                    if (m_GetLivingInfoRsp == null || beginLiving.lPid != lCurPid)
                    {
                        LogHelper.LogError(string.Format("param error, return. cur pid:{0}, pid:{1}, living info is null:{2}",
                            lCurPid, beginLiving.lPid, m_GetLivingInfoRsp == null));
                        return;
                    }
                    if (beginLiving.iLiving > 0)//只有开播的时候才请求广告
                    {
                        // A null anywhere in the chain makes Count null, and null > 0 is false, so
                        // hasStream is false; isJiaoyou is likewise false on a null notice.
                        bool hasStream = m_GetLivingInfoRsp?.tNotice?.vStreamInfo?.Count > 0;
                        bool isJiaoyou = m_GetLivingInfoRsp?.tNotice?.iSourceType == (int)ZENTERIX.EStreamSourceType.ESST_JIAOYOU;
                        if (!hasStream && !isJiaoyou)
                        {
                            LogHelper.LogError($"没有任何的流信息, 不会请求广告, hasStream? {hasStream}, isJiaoyou? {isJiaoyou}");
                        }
                        else
                        {
                            AdvertiseVm.Instance.SetAdvertise(beginLiving);
                        }

                        popupWndMgr?.DoStart(lCurPid);
                        ReqUserProfile(beginLiving, historyVideoInfo);
                    }
                    else
                    {
                        popupWndMgr?.DoStart(lCurPid);
                        ReqUserProfile(beginLiving, historyVideoInfo);
                        // When not live, the advertise state is set after the room is started
                        // (its profile asked for) instead of before it.
                        AdvertiseVm.Instance.SetAdvertise(beginLiving);
                    }
                }
                else
                {
                    // Leaving stops the room and clears both the pre-roll and the offline ad data.
                    StopBeginLiving();
                    AdvertiseVm.Instance.ResetPreRollAdData();
                    AdvertiseVm.Instance.ResetOfflineAdData();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        void CloseRechargeWindow()
        {
            // Posted on the message bus, so the recharge window is closed without a direct
            // reference to it.
            MsgService.PostMsg(new CloseRecharge() { iCloseFrom = 1 });
        }

        /**
         * 托盘恢复显示时， 刷新页面
         */
        void HandleDaldeVioWindowStateChanged(int state)
        {

            try
            {
                // State 2 records the current pid and password, pauses the player and exits the
                // watch. State 0 re-enters that pid through an EnterWatch message and then clears
                // the record. State 1 and any other value change nothing. Neither path acts in
                // mini or full-screen mode.
                switch (state)
                {
                    case 0:
                        {
                            if (!bMiniMode && !bFullScreen && _pidBeforeHide > 0)
                            {
                                LogHelper.LogInfo($"DaldeVio window showed from tray, going to refresh watch, pid is {_pidBeforeHide}");
                                MsgService.PostMsg(new EnterWatch()
                                {
                                    bEnter = true,
                                    iSourceType = 0,
                                    lPid = _pidBeforeHide,
                                    sPassword = _passwordBeforeHide,
                                    BusinessName = "托盘复原刷新"
                                });
                            }
                            // Cleared after every show, re-entered or not, so a second show
                            // without a hide in between does nothing.
                            _pidBeforeHide = 0;
                            _passwordBeforeHide = "";
                        }
                        break;
                    case 1:
                        //显示子窗口最大化， 这个时候 后者不会刷新
                        break;
                    case 2:
                        {
                            // Cleared first, so a hide while not watching leaves nothing for the
                            // next show to restore.
                            _pidBeforeHide = 0;
                            _passwordBeforeHide = "";
                            if (!bMiniMode && !bFullScreen && bWatch)
                            {
                                LogHelper.LogInfo($"DaldeVio window hid, going to exit watch, current pid is {lCurPid}");
                                bVideoPlay = false;
                                exeMgr?.NoticePause();
                                // The pid and password are captured before DoExitWatch(true) runs,
                                // so the next show can re-enter the same room with its password.
                                _pidBeforeHide = lCurPid;
                                _passwordBeforeHide = RoomPassWord;
                                bWatch = false;
                                DoExitWatch(true);
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        #region 图形相关的属性
        public bool bFullScreen
        {
            get { return _bFullScreen; }
            set
            {
                // Set's result is ignored, so unlike the other mode flags, each assignment posts
                // the grid-changed message and closes the tool popup, even when the value is
                // unchanged.
                Set(nameof(bFullScreen), ref _bFullScreen, value);

                SendMsgGridChanged();

                CloseToolUserControlInPopup();
            }
        }

        public bool bMiniFullScreen
        {
            get { return _bMiniFullScreen; }
            set
            {
                Set(nameof(bMiniFullScreen), ref _bMiniFullScreen, value);
            }
        }

        public bool bMiniMode
        {
            get { return _bMiniMode; }
            set
            {
                Set(nameof(bMiniMode), ref _bMiniMode, value);
            }
        }


        public bool bMiniWndTopMost
        {
            get { return _bMiniWndTopMost; }
            set
            {
                Set(nameof(bMiniWndTopMost), ref _bMiniWndTopMost, value);
            }
        }

        public bool bLockShowToolControlBar
        {
            get { return _bLockShowToolControlBar; }
            set
            {
                Set(nameof(bLockShowToolControlBar), ref _bLockShowToolControlBar, value);
            }
        }
        public bool bShowToolControlBar
        {
            get { return _bShowToolControlBar; }
            set
            {
                // The side effects run only when Set reports a change. With an applet registered
                // for the bottom bar, the cached bar info is sent again, or fetched first if none
                // is cached. The team-view button report check runs on each change.
                if (Set(nameof(bShowToolControlBar), ref _bShowToolControlBar, value))
                {
                    if (bRegisterAppletVideoBottomBar)
                    {
                        if (appletBottomBarInfo != null)
                        {
                            SendVideoBottomBarInfo();
                        }
                        else
                        {
                            HandleAppletVideoBottomBarInfo();
                        }
                    }
                    CheckReportShowTeamViewBtn();
                }
            }
        }

        #endregion


        #region 水印

        public string SPicUrl
        {
            get { return sPicUrl; }
            set
            {
                Set(nameof(SPicUrl), ref sPicUrl, value);
            }
        }

        public VerticalAlignment WaterVerAlign
        {
            get { return waterVerAlign; }
            set
            {
                Set(nameof(WaterVerAlign), ref waterVerAlign, value);
            }

        }

        public HorizontalAlignment WaterHorAlign
        {
            get { return waterHorAlign; }
            set
            {
                Set(nameof(WaterHorAlign), ref waterHorAlign, value);
            }
        }

        #endregion
    };
}
