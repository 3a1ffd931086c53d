using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SynoTec.Win32Api;
using VelreNex.Applet;
using VelreNex.DraroRia;
using VelreNex.WelriVo;
using Wup;

namespace SynoTec.MsgBus
{
    /// <summary>
    /// What the applet process knows of the main client: its windows, the login, the room, and the
    /// switches it sends over the pipe (AppletClient hands each notice here).
    /// </summary>
    public class CenterInfo
    {
        private static readonly Lazy<CenterInfo> lazyInstance = new Lazy<CenterInfo>(() => new CenterInfo());
        public static CenterInfo Instance => lazyInstance.Value;

        private readonly Random _random = new Random();

        public class LoginUser
        {
            public long lUid { get; set; }
            public string sNick { get; set; } = "";
            public string sAvatar { get; set; } = "";
            public bool bLogined { get; set; }
        }

        public class MiniProgramRoomState
        {
            public bool bCurPresenterSubscribe { get; set; }
            public long lSubscribeCount { get; set; }
        }

        // Start argument: whether the mini programs ask their data at once.
        public bool bReqData { get; set; }
        public bool bDebugMode { get; set; }
        public bool bAdDebugOption { get; set; }
        public bool bStartOpenPopupDevTools { get; set; }
        public bool bShowSyncWindowColor { get; set; }

        public string sDebugGiftPath { get; set; } = "";
        public string sDebugUnityGiftPath { get; set; } = "";
        public string sRdmUnityGiftPath { get; set; } = "";
        public string sRdmUnityVersion { get; set; } = "";
        public bool bSetUnity3dWindow { get; set; } = true;
        public string sFaceMarkPath { get; set; } = "";

        #region main client windows
        public IntPtr mainWindow { get; set; }
        public IntPtr topWindow { get; set; }
        public IntPtr videoWindow { get; set; }
        public IntPtr toolWindow { get; set; }

        public void OnInitializedWindow(InitializedWindow msg)
        {
            if (msg == null)
                return;
            mainWindow = msg.mainWindow;
            topWindow = msg.topWindow;
            toolWindow = msg.toolWindow;
            if (msg.videoWindow != IntPtr.Zero)
                videoWindow = msg.videoWindow;
        }

        public void InitializedVideoWindow(InitializedWindow msg)
        {
            if (msg == null)
                return;
            videoWindow = msg.videoWindow;
        }

        public void OnUpdateToolWindow(UpdateToolWindow msg)
        {
            if (msg == null)
                return;
            toolWindow = msg.toolWindow;
        }

        /// <summary>
        /// The window the synchronized windows are placed behind: the live room's tool window, else
        /// the main window.
        /// </summary>
        public IntPtr GetOwnerWindow()
        {
            return toolWindow != IntPtr.Zero ? toolWindow : mainWindow;
        }

        public void SetForegroundParentWindow()
        {
            if (mainWindow != IntPtr.Zero)
            {
                Win32.SetForegroundWindow(mainWindow);
            }
        }
        #endregion

        #region user
        public LoginUser UserInfo { get; } = new LoginUser();
        public ZENTERIX.UserId UserIdProp { get; set; } = new ZENTERIX.UserId();
        public UserLevelInfo UserLevel { get; private set; }
        public UserNobleInfo UserNoble { get; private set; }

        /// <summary>
        /// The login's UserId as the main client last sent it; bCopy gives a copy the caller may change.
        /// </summary>
        public ZENTERIX.UserId UserId(bool bCopy)
        {
            var userId = UserIdProp ?? new ZENTERIX.UserId();
            return bCopy ? WupHelper.ByteToResp<ZENTERIX.UserId>(WupHelper.RespToBytes(userId)) : userId;
        }

        public void OnLoginStateChangeNotcie(LoginUserProfile profile)
        {
            if (profile == null)
                return;
            UserInfo.lUid = profile.lUid;
            UserInfo.sNick = profile.sNickName;
            UserInfo.sAvatar = profile.sAvatarUrl;
            UserInfo.bLogined = profile.lUid > 0;
        }

        public void OnUserLevelInfoNotcie(UserLevelInfo info)
        {
            UserLevel = info;
        }

        public void OnUserNobleInfoNotcie(UserNobleInfo info)
        {
            UserNoble = info;
        }
        #endregion

        #region room
        public long lRoomPid { get; set; }
        public string sRoomPresenterNick { get; set; } = "";
        public string sRoomPresenterAvatar { get; set; } = "";
        public int iRoomGameID { get; set; }
        public bool bRoomLiving { get; set; }
        public int iLiveCompany { get; set; }
        public bool bLiveHaveVideo { get; set; }
        public int iMediaState { get; set; }
        public Action<int, string> ActVideoStateChange { get; set; }
        public int iVolume { get; set; }
        public int iCurLine { get; set; }
        public StreamLineInfo StreamLine { get; private set; }
        public BeginPropList PropList { get; private set; }
        public MicSeatUserChangeNotice JoinMicUsers { get; private set; }
        public MiniProgramRoomState MiniProgramState { get; } = new MiniProgramRoomState();
        public List<long> vSubscribeList { get; private set; } = new List<long>();
        public GetSendGiftUserRsp SendGiftUser { get; private set; }
        public SetSendGiftUserRsp SetSendGiftUserResult { get; private set; }

        public void OnBeginLiving(BeginLiving msg)
        {
            if (msg == null)
                return;
            if (!msg.bEnter)
            {
                lRoomPid = 0;
                bRoomLiving = false;
                return;
            }
            lRoomPid = msg.lPid;
            sRoomPresenterNick = msg.sPNick;
            sRoomPresenterAvatar = msg.sAvatarUri;
            iRoomGameID = msg.iGameId;
            bRoomLiving = msg.iLiving != 0;
        }

        public void OnAnchorBeginLive(AnchorBeginLive msg)
        {
            if (msg == null)
                return;
            bRoomLiving = msg.bLive;
        }

        public void OnBeginPropListNotcie(BeginPropList msg)
        {
            PropList = msg;
        }

        public void OnUpdateSubscribeCountNotcie(UpdateSubscribeCount msg)
        {
            if (msg != null && msg.lPid == lRoomPid)
                MiniProgramState.lSubscribeCount = msg.lSubCount;
        }

        public void OnUpdateSubscribeStateNotcie(UpdateSubscribeState msg)
        {
            if (msg != null && msg.lPid == lRoomPid)
                MiniProgramState.bCurPresenterSubscribe = msg.bSubscribe;
        }

        public void HandleGetAllSubscribeList(SubscribeUserList msg)
        {
            vSubscribeList = msg?.vUserList ?? new List<long>();
            MiniProgramState.bCurPresenterSubscribe = vSubscribeList.Contains(lRoomPid);
        }

        public void OnUpdateStreamLine(StreamLineInfo msg)
        {
            StreamLine = msg;
        }

        public void OnGetCurLineRsp(GetCurLineInfoRsp msg)
        {
            if (msg != null)
                iCurLine = msg.iLine;
        }

        public void OnHandleJoinMicUserRsp(MicSeatUserChangeNotice msg)
        {
            JoinMicUsers = msg;
        }

        public void HandleGetSendGiftUserRsp(GetSendGiftUserRsp msg)
        {
            SendGiftUser = msg;
        }

        public void HandleSetSendGiftUserRsp(SetSendGiftUserRsp msg)
        {
            SetSendGiftUserResult = msg;
        }
        #endregion

        #region skin, filters and server config
        public int iDarkModel { get; set; }
        public Action<int> actOnSkinChange { get; set; }
        public int iFiflterType { get; set; }
        public bool bBlackList { get; set; } = true;
        public Dictionary<string, int> _uuidFiflterList { get; set; } = new Dictionary<string, int>();
        public List<PopupConfigInfo> vPopupCfg { get; set; } = new List<PopupConfigInfo>();
        public int iSyncPopupWindowMinLevel { get; private set; }

        public void SetUseSyncPopupWindowMinLeavel(int level)
        {
            iSyncPopupWindowMinLevel = level;
        }

        /// <summary>
        /// Milliseconds between two frames of an off-screen view of this area: the first server
        /// entry whose resolution exceeds it, else the last; 30 while the server gave none.
        /// </summary>
        public int GetRefreshLimitsByResolution(double curResolution)
        {
            var popLst = vPopupCfg;
            if (popLst == null || popLst.Count == 0)
                return 30;
            foreach (var item in popLst)
            {
                if (curResolution < item.iResolution)
                    return item.iOneFrameMs;
            }
            return popLst[popLst.Count - 1].iOneFrameMs;
        }
        #endregion

        #region browser
        public string sCefPath { get; private set; } = "";
        public bool bEnableCefSharp { get; set; }
        public bool bEnableCefSharpOffScreen { get; set; }
        public bool bEnableCefSharpReCharge { get; set; }
        public bool bEnableCefSharpExtraBoxDiy { get; set; }
        public ulong lCefDiskCacheSize { get; set; }
        public bool bCefUseIndependentPath { get; set; }
        public bool bUseNewMmfShare { get; set; } = true;
        public bool bBlockAppletAd { get; set; }

        public event Action<string> OnCefPathReady;

        public void SetCefSharpOption(string path, bool bEnable, bool bOffScreen, bool bRecharge, bool bExtraBoxDiy, ulong lDiskCacheSize, bool bUseIndependentPath, bool bUseNewMmfMode)
        {
            bEnableCefSharp = bEnable;
            bEnableCefSharpOffScreen = bEnable && bOffScreen;
            bEnableCefSharpReCharge = bEnable && bRecharge;
            bEnableCefSharpExtraBoxDiy = bEnable && bExtraBoxDiy;
            lCefDiskCacheSize = lDiskCacheSize;
            bCefUseIndependentPath = bUseIndependentPath;
            bUseNewMmfShare = bUseNewMmfMode;
            sCefPath = path ?? "";
            OnCefPathReady?.Invoke(bEnable ? sCefPath : "");
        }
        #endregion

        #region quality reports
        // The kinds named by the mini program views; values from 0, the code gives none.
        public enum AppltType
        {
            CefSharpNor,
            CefSharpOsr,
            miniBlinkNor,
            miniBlinkOsr,
        }

        public enum AppltStartupStatu
        {
            kStartupOpen,
            kStartupOpenFail,
            kStartupFail,
        }

        public enum WebsiteLoadStatus
        {
            kLoadBegin,
            kLoadSuccess,
            kLoadFail,
            kLoadBreak,
        }

        // The metric upload is not in the code: each report is a log line under its key.
        public static void AppltException(AppltType type, string info, string key)
        {
            LogHelper.LogError($"[{key}] applet exception {type}: {info}");
        }

        public static void AppltStartupQuality(AppltType type, AppltStartupStatu status, string info, string key)
        {
            LogHelper.LogInfo($"[{key}] applet startup {type} {status}: {info}");
        }

        public static void WebLoadQuality(WebsiteLoadStatus status, string url, string error, bool isCefSharp, int seconds, string key)
        {
            LogHelper.LogInfo($"[{key}] web load {status} cef:{isCefSharp} {seconds}s url:{url} {error}");
        }

        public static void WebErrorQuality(string url, string error, bool isCefSharp, string key)
        {
            LogHelper.LogError($"[{key}] web error cef:{isCefSharp} url:{url} {error}");
        }
        #endregion

        public uint Rand(uint min, uint max)
        {
            lock (_random)
            {
                return (uint)_random.NextInt64(min, max);
            }
        }

        /// <summary>
        /// Opens a link a mini program or the live room asks for in the system browser; only
        /// absolute http(s) links are opened.
        /// </summary>
        public bool OpenTelmeTo(string url, out string failInfo)
        {
            failInfo = "";
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    failInfo = "url is null";
                    return false;
                }
                if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    failInfo = "url is not http";
                    return false;
                }
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                failInfo = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// A mini program's ad opened: logged with the ad and the mini program it shows in.
        /// </summary>
        public void AdOpen(string interId, string extUuid, string param)
        {
            LogHelper.LogInfo($"AdOpen interId:{interId} extUuid:{extUuid} param:{param}");
        }
    }
}
