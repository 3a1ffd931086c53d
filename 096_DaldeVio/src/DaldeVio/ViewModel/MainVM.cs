using System;
using System.Collections.Generic;
using System.Windows;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UI;
using DaldeVio.Module.Watch;
using DaldeVio.Web2;
using VelreNex.SolvoVo;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace DaldeVio.ViewModel
{
    /// <summary>
    /// The shell's view model: it routes the page messages of the bus (the web pages through
    /// Web2Helper, the live room through WatchProxy) and holds the state the pages share.
    /// </summary>
    public partial class MainVM : ViewModelBase
    {
        public enum PageModeTag
        {
            Mode_None,
            Mode_Home,
            Mode_Live,
            Mode_Match,
            Mode_Class,
            Mode_Search,
            Mode_Subscribe,
            Mode_Watch,
            Mode_History,
            Mode_Game
        }

        public static MainVM Instance { get; } = new MainVM();

        private readonly MsgBusImpl m_mainBus = new MsgBusImpl();
        private readonly MainBusImpl m_linkBus = new MainBusImpl();

        private MainVM()
        {
            try
            {
                m_mainBus.Registers.AddRange(new[]
                {
                    typeof(EnterHomePage).ToString(),
                    typeof(EnterLives).ToString(),
                    typeof(EnterMatch).ToString(),
                    typeof(EnterVideoPage).ToString(),
                    typeof(EnterH5WebPage).ToString(),
                    typeof(EnterSearch).ToString(),
                    typeof(EnterSubscribe).ToString(),
                    typeof(EnterHistoryPage).ToString(),
                    typeof(EnterWatch).ToString(),
                    typeof(VelreNex.WelriVo.AppServerCfg).ToString(),
                    typeof(LoginStateChangeNotcie).ToString(),
                    typeof(EnterAnchor).ToString(),
                    typeof(VelreNex.WelriVo.UserSafeVerify).ToString(),
                });
                m_mainBus.InvokeBusRecv = OnCallBusRecv;
                MsgService.Register(m_mainBus);
                // The telmeto links and ShowMainWindow requests of the other modules.
                m_linkBus.InvokeBusRecv = m_linkBus.HandleMsgBus;
                MsgService.Register(m_linkBus);
                // Each of 085, 145 and 159 asks its own process's LoginService; in this process PersonVM shows the check.
                LoginService.Instance.ActShowUserSafeVerifyWnd = () => Module.Person.PersonVM.Instance.ShowUserSafeVerifyWnd(false, 0);
                InitGameCenterBus();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public MainWindow HyClientMainWindow { get; set; }

        public LoginUserInfo CurUserInfo { get; } = new LoginUserInfo();

        /// <summary>
        /// The last server config, passed on to the live room process when it is ready.
        /// </summary>
        public VelreNex.WelriVo.AppServerCfg appServerConfig { get; set; }

        private PageModeTag _modeTag = PageModeTag.Mode_None;
        public PageModeTag ModeTag
        {
            get { return _modeTag; }
            set { Set(nameof(ModeTag), ref _modeTag, value); }
        }

        private bool _bWeb2Visible;
        public bool bWeb2Visible
        {
            get { return _bWeb2Visible; }
            set { Set(nameof(bWeb2Visible), ref _bWeb2Visible, value); }
        }

        private int _iWebSiteCenterState;
        /// <summary>
        /// 1 while the web site page shows its load error.
        /// </summary>
        public int iWebSiteCenterState
        {
            get { return _iWebSiteCenterState; }
            set { Set(nameof(iWebSiteCenterState), ref _iWebSiteCenterState, value); }
        }

        private bool _bAudience = true;
        /// <summary>
        /// False while the client runs as the streamer's tool.
        /// </summary>
        public bool bAudience
        {
            get { return _bAudience; }
            set { Set(nameof(bAudience), ref _bAudience, value); }
        }

        /// <summary>
        /// The live room window's mode as the player reports it; 1 is full screen.
        /// </summary>
        public int iLiveRoomWndMode { get; set; }

        private bool _bRouterCanGoBack;
        public bool bRouterCanGoBack
        {
            get { return _bRouterCanGoBack; }
            set { Set(nameof(bRouterCanGoBack), ref _bRouterCanGoBack, value); }
        }

        public bool bMainWndVisible => HyClientMainWindow != null && HyClientMainWindow.IsVisible;

        public bool bIsInitializeCef { get; set; }

        private int _iCurGameId;
        public int iCurGameId
        {
            get { return _iCurGameId; }
            private set { Set(nameof(iCurGameId), ref _iCurGameId, value); }
        }

        private bool _bPackUpLeft;
        /// <summary>
        /// True while the left navigation is collapsed.
        /// </summary>
        public bool bPackUpLeft
        {
            get { return _bPackUpLeft; }
            set { Set(nameof(bPackUpLeft), ref _bPackUpLeft, value); }
        }

        private bool _bLiveBtnVisible;
        /// <summary>
        /// The "back to the room" button shows while a room plays behind another page.
        /// </summary>
        public bool bLiveBtnVisible
        {
            get { return _bLiveBtnVisible; }
            set { Set(nameof(bLiveBtnVisible), ref _bLiveBtnVisible, value); }
        }

        private bool _bShowTrayRedPoint;
        public bool bShowTrayRedPoint
        {
            get { return _bShowTrayRedPoint; }
            set { Set(nameof(bShowTrayRedPoint), ref _bShowTrayRedPoint, value); }
        }

        public void SetCurGameId(int iGameId)
        {
            iCurGameId = iGameId;
        }

        public void ChangePackUpLeft()
        {
            bPackUpLeft = !bPackUpLeft;
        }

        /// <summary>
        /// Brings the main window back from the tray, the task bar or behind other windows.
        /// </summary>
        public void ShowMainWindow()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    HyClientMainWindow?.DoShowWindow();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        public void UpdateLiveBtnVisible()
        {
            bLiveBtnVisible = WatchProxy.Instance.bLiveing && ModeTag != PageModeTag.Mode_Watch;
        }

        /// <summary>
        /// The main window stays hidden behind a full-screen live room and comes back with the
        /// room's normal window.
        /// </summary>
        public void LiveRoomWndModeHandle()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (iLiveRoomWndMode != 1 && ModeTag == PageModeTag.Mode_Watch)
                    {
                        HyClientMainWindow?.Show();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        /// <summary>
        /// With clear set the red point is also marked as seen, so it stays off until a newer
        /// notice comes.
        /// </summary>
        public void RemoveTrayRedPoint(bool clear)
        {
            bShowTrayRedPoint = false;
            if (clear)
            {
                var setting = DaldeVio.TrayRedPointCfg.LoadSetting();
                setting.lLastShowTrayRedPoint = DateTimeOffset.Now.ToUnixTimeSeconds();
                DaldeVio.TrayRedPointCfg.SaveSetting(setting);
            }
        }

        public void RefreshWebPage()
        {
            iWebSiteCenterState = 0;
            MsgService.PostMsg(new RefreshPage { iCode = 0 });
        }

        /// <summary>
        /// The applets read the filter mode when a room is entered; this tells the open ones now.
        /// </summary>
        public void NoticeAppletFilterModeChage()
        {
            var cfg = TitleBar.Setting.ViewModel.SettingViewModel.Instance.SettingItems;
            MsgService.PostMsg(new VelreNex.Applet.AppletFilterModeNotice { iVideoFilterMode = cfg?.AppletVideoFilterMode ?? 0 });
        }

        /// <summary>
        /// Asks the server where a redirect link leads and dispatches the answer like any other
        /// telmeto link.
        /// </summary>
        public void GetRedirectTelmeTo(string sAction)
        {
            try
            {
                var req = new TelmeToRedirectReq { tId = FXService.Instance.UserId(), sAction = sAction };
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "telmeToRedirect");
                tafReq.OnCallRsp += rsp =>
                {
                    try
                    {
                        if (rsp == null || rsp.iSuccess != 0 || rsp.rspPack == null)
                        {
                            LogHelper.LogError($"telmeto redirect failed: {sAction}");
                            return;
                        }
                        var redirect = WupHelper.PacketToResp<TelmeToRedirectRsp>(rsp.rspPack);
                        if (!string.IsNullOrEmpty(redirect?.sAction))
                        {
                            MsgService.PostMsg(new TelmeTo { sUrl = redirect.sAction, sSource = "redirect" });
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Asks the server for the client's configs, as the lite frame's MainVM does, and hands
        /// the answer to every module through the bus as AppServerCfg.
        /// </summary>
        public void ReqAppConfig()
        {
            try
            {
                var req = new GetConfigReq { tId = FXService.Instance.UserId() };
                req.mpVariable = new Dictionary<string, string> { { "AppConfig", "1" }, { "client_mid", BelvaTra.Management.Utils.GetMachineId() } };
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                tafReq.OnCallRsp = rsp =>
                {
                    try
                    {
                        if (rsp == null || rsp.iSuccess != 0 || rsp.retCode != 0)
                        {
                            LogHelper.LogError("req app config error!");
                            return;
                        }
                        var cfgRsp = WupHelper.PacketToResp<GetConfigRsp>(rsp.rspPack);
                        var cfg = new VelreNex.WelriVo.AppServerCfg();
                        cfg.dictAllCfg = cfgRsp.mpConfig ?? new Dictionary<string, string>();
                        cfg.dictExperiment = cfgRsp.mpExperiment ?? new Dictionary<string, string>();
                        if (cfg.dictAllCfg.TryGetValue("AppConfigJson", out var sConfig))
                        {
                            cfg.sConfig = sConfig ?? "";
                        }
                        MsgService.PostMsg(cfg);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Each page message routes the web page area through Web2Helper; entering a room shows
        /// the live room instead.
        /// </summary>
        private void OnCallBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                var web2 = Web2Helper.Instance;
                if (uri == typeof(EnterHomePage).ToString())
                {
                    web2.GoToHome();
                    SetMode(PageModeTag.Mode_Home);
                }
                else if (uri == typeof(EnterLives).ToString())
                {
                    var lives = WupHelper.ByteToResp<EnterLives>(data);
                    SetCurGameId(lives.iGameId);
                    web2.GoToLives(lives.iGameId, lives.sGameName);
                    SetMode(PageModeTag.Mode_Live);
                }
                else if (uri == typeof(EnterMatch).ToString())
                {
                    web2.GoToMatch();
                    SetMode(PageModeTag.Mode_Match);
                }
                else if (uri == typeof(EnterVideoPage).ToString())
                {
                    var video = WupHelper.ByteToResp<EnterVideoPage>(data);
                    web2.GoToVideo(video.Vid, "");
                    SetMode(PageModeTag.Mode_None);
                }
                else if (uri == typeof(EnterH5WebPage).ToString())
                {
                    var h5 = WupHelper.ByteToResp<EnterH5WebPage>(data);
                    if (h5.CurGameId == (int)EHomeGameId.EGame_Community)
                    {
                        web2.GoToCommunity(h5.H5Url);
                        SetMode(PageModeTag.Mode_None);
                    }
                }
                else if (uri == typeof(EnterSearch).ToString())
                {
                    var search = WupHelper.ByteToResp<EnterSearch>(data);
                    web2.GoToSearch(search.sSearchKey);
                    SetMode(PageModeTag.Mode_Search);
                }
                else if (uri == typeof(EnterSubscribe).ToString())
                {
                    web2.GoToSubscribe();
                    SetMode(PageModeTag.Mode_Subscribe);
                }
                else if (uri == typeof(EnterHistoryPage).ToString())
                {
                    web2.GoToHistory();
                    SetMode(PageModeTag.Mode_History);
                }
                else if (uri == typeof(EnterWatch).ToString())
                {
                    var watch = WupHelper.ByteToResp<EnterWatch>(data);
                    WatchProxy.Instance.SwitchLive(watch);
                    if (watch.bEnter)
                    {
                        web2.GoToWatch();
                        SetMode(PageModeTag.Mode_Watch);
                    }
                }
                else if (uri == typeof(VelreNex.WelriVo.AppServerCfg).ToString())
                {
                    appServerConfig = WupHelper.ByteToResp<VelreNex.WelriVo.AppServerCfg>(data);
                    TitleBar.Setting.ViewModel.SettingViewModel.Instance.SetAppServerCfg(appServerConfig);
                }
                else if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    var login = WupHelper.ByteToResp<LoginStateChangeNotcie>(data);
                    CurUserInfo.bLogined = login.bLogined;
                    Module.Person.PersonVM.Instance.HandleLoginStateChange();
                    if (login.bLogined)
                    {
                        CurUserInfo.RefreshUserInfo();
                    }
                    web2.NoticeLoginEvent(login.bLogined, login.lUid);
                }
                else if (uri == typeof(EnterAnchor).ToString())
                {
                    // The anchor mode: the page area shows the anchor layout, which starts the anchor.
                    var anchor = WupHelper.ByteToResp<EnterAnchor>(data);
                    bAudience = !anchor.bEnter;
                    if (anchor.bEnter)
                    {
                        web2.GoToAnchor();
                        SetMode(PageModeTag.Mode_None);
                        Helper.InvokeOnUIAsync(() => Anchor.AnchorModeVM.Instance.LoadAnchor());
                    }
                }
                else if (uri == typeof(VelreNex.WelriVo.UserSafeVerify).ToString())
                {
                    // A 929 refusal asks for the safety check; from another process, over the window it names.
                    var verify = WupHelper.ByteToResp<VelreNex.WelriVo.UserSafeVerify>(data);
                    Module.Person.PersonVM.Instance.ShowUserSafeVerifyWnd(bcross, verify.lTopWnd);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void SetMode(PageModeTag mode)
        {
            ModeTag = mode;
            UpdateLiveBtnVisible();
        }
    }
}
