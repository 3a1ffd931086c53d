/*
 * Receives bus messages and turns deep-link URLs into app actions. The constructor fills a table
 * from lowercase action names to handlers and subscribes to skin changes. HandleMsgBus unpacks a
 * TelmeTo payload and passes its sUrl and sSource to DispatchAction. DispatchAction reads the
 * telmeto name and then either runs a table handler, hands the URL to ActionBusService, or opens a
 * plain http or https link in the browser. Most handlers parse the full URL's query, check their
 * parameters and post a typed message through MsgService, often after bringing up the main window.
 * A room id is first resolved to a presenter uid by an asynchronous network request, and then
 * follows the same path as a uid.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using DaldeVio.ViewModel;
using BelvaTra;
using BelvaTra.ActionBus;
using BelvaTra.Login;
using BelvaTra.Net;
using VelreNex.SolvoVo;
using Wup;

namespace DaldeVio
{
    /// <summary>
    /// Message-bus endpoint that turns deep-link URLs into in-app navigation. It handles TelmeTo
    /// and ShowMainWindow messages and routes each telmeto name to a handler.
    /// </summary>
    public class MainBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, Object>> InvokeBusRecv { get; set; }
        /// <summary>
        /// AllRegisters appends to this list on every call, so a second call returns each type name
        /// twice.
        /// </summary>
        public List<string> vRegisters = new List<string>();

        /// <summary>
        /// Keys must stay lowercase, because DispatchAction lowercases the name before the lookup.
        /// Several names share one handler, for example all the web-page actions use OnOpenWebsit,
        /// and gamecenter reuses the pcgamedetails handler.
        /// </summary>
        private Dictionary<string, Action<string, string>> _mZenterixActions = new Dictionary<string, Action<string, string>>();

        public MainBusImpl()
        {
            try
            {
                // TryAdd keeps the first handler when a name is added again, so a later duplicate
                // key would have no effect.
                _mZenterixActions.TryAdd(@"pcgamedetails", OnActionPcGameDetails);
                _mZenterixActions.TryAdd(@"login", OnActionLogin);
                _mZenterixActions.TryAdd(@"classpage", OnClassPage);
                _mZenterixActions.TryAdd(@"homepage", OnHomepage);
                _mZenterixActions.TryAdd(@"live", OnActionLive);
                _mZenterixActions.TryAdd(@"messagecenter", OnActionMessageCenter);
                _mZenterixActions.TryAdd(@"opentvpanel", OnActionOpenTvPanel);
                _mZenterixActions.TryAdd(@"recharge", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"openvt", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"opennoble", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"nobility", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"openguard", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"payguard", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"hyminiprogram", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"fansbuisiness", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"interactive", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"accompanyorderpaypage", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"accompanymasterpage", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"accompanymyplayer", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"accompanyorderdetail", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"openhysdkurl", OnOpenWebsit);
                _mZenterixActions.TryAdd(@"gamebooster", OnActionGameBooster);
                _mZenterixActions.TryAdd(@"gamecenter", OnActionPcGameDetails);
                _mZenterixActions.TryAdd(@"livelist", OnActionLiveList);
                _mZenterixActions.TryAdd(@"immersivevideo", OnActionImmersiveVideo);
                _mZenterixActions.TryAdd(@"communitypage", OnActionCommunityPage);
                _mZenterixActions.TryAdd(@"redirect", OnActionRedirect);

                // Each MainBusImpl instance adds its own subscription. The skin value is forwarded
                // to the web layer, and any exception from it is swallowed so the event raiser is
                // not affected.
                BelvaTra.FXService.Instance.OnEventSkin += (object s, int e) =>
                {
                    try
                    {
                        Web2.Web2Helper.Instance.NotifyClientThemeChanged(e);
                    }
                    catch(Exception ex)
                    {
                    }
                };
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Registers the two message types by full type name. HandleMsgBus compares the incoming
        /// uri against the same strings, ignoring case.
        /// </summary>
        public List<string> AllRegisters()
        {
            vRegisters.Add(typeof(TelmeTo).ToString());
            vRegisters.Add(typeof(ShowMainWindow).ToString());
            return vRegisters;
        }

        public List<string> ActionRegisters()
        {
            return null;
        }

        /// <summary>
        /// Only uri and data are used; sender, bcross and objMap are ignored. A null data list, a
        /// failed unpack or an exception from a handler is caught here and logged.
        /// </summary>
        public void HandleMsgBus(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if(string.Equals(uri, typeof(TelmeTo).ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // A message that fails to unpack as TelmeTo yields null and is dropped
                    // without logging.
                    var req = WupHelper.ByteToResp<TelmeTo>(data.ToArray());
                    if(req != null)
                    {
                        DispatchAction(req.sUrl, req.sSource);
                    }
                }
                else if(string.Equals(uri, typeof(ShowMainWindow).ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // The payload of ShowMainWindow is not unpacked; receiving the type is enough.
                    MainVM.Instance.ShowMainWindow();
                }
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// The action name comes from the first telmeto= query value, matched anywhere in the
        /// string. For example, "x?telmeto=Live&amp;roomid=1" gives "live".
        /// </summary>
        public void DispatchAction(string url, string source)
        {
            // When there is no match, Groups[1].Value is "", so a URL without the key and one with
            // an empty "telmeto=" take the same branch. The key is matched case-sensitively, and
            // the value is not URL-decoded: "telmeto=a%20b" gives "a%20b". A null url makes
            // Regex.Match throw, and only HandleMsgBus catches that.
            var action = Regex.Match(url, @"telmeto=([^&]*)").Groups[1].Value;
            if(string.IsNullOrEmpty(action))
            {
                // A URL without telmeto is opened in the default browser only when it is an
                // absolute http or https URL. The shell call runs off the calling thread, and
                // anything else is dropped.
                if(Uri.TryCreate(url, UriKind.Absolute, out var webUri) && (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
                {
                    Task.Run(()=> {
                        Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
                    });
                }
                return;
            }

            action = action.ToLower();
            // Each handler receives the whole URL in its first parameter, which is named action.
            // That is why the handlers parse the query string themselves instead of receiving the
            // name.
            if(_mZenterixActions.TryGetValue(action, out var call))
            {
                call?.Invoke(url, source);
                // This line is written only when the handler returns normally.
                LogHelper.LogInfo($"handle telmeto:{action}, url:{url}, source:{source}");
                return;
            }

            // Names not in the table are passed on with the untouched URL and source.
            ActionBusService.HandleAction(url, source);
        }

        /// <summary>
        /// Both pcgamedetails and gamecenter end here, and the full URL is passed as the page URL.
        /// </summary>
        void OnActionPcGameDetails(string action, string source)
        {
            MsgService.PostMsg(new ShareGameCenterMsg.EnterGameDetailPage{ Url = action });
        }

        void OnPostActionMsg(string sUrl, string sSource)
        {
            MsgService.PostMsg(new TelmeTo { sUrl = sUrl , sSource = sSource });
        }

        /// <summary>
        /// The URL is ignored. The main window is shown before EnterLives is posted with game id -1
        /// and a fixed name.
        /// </summary>
        void OnHomepage(string action, string source)
        {
            EnsureMainWndVisible();
            MsgService.PostMsg(new EnterLives{ iGameId = -1, sGameName = "推荐"});
        }

        /// <summary>
        /// category_id is read from the query. Given "...&amp;category_id=12" it posts 12. When the
        /// key is missing the id stays -1, but a value such as "abc" gives 0, because int.TryParse
        /// writes 0 on failure. A relative URL makes the Uri constructor throw, and that is logged.
        /// </summary>
        void OnClassPage(string action, string source)
        {
            try
            {
                if (string.IsNullOrEmpty(action))
                {
                    return;
                }
                var uri = new System.Uri(action);
                var res = HttpUtility.ParseQueryString(uri.Query)["category_id"];
                int cateogoryId = -1;
                if (!string.IsNullOrEmpty(res))
                {
                    int.TryParse(res,out cateogoryId);
                }
                MsgService.PostMsg(new EnterClassPage { CategoryId = cateogoryId});
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The URL is ignored; the login is shown over the current top window.
        /// </summary>
        void OnActionLogin(string action, string source)
        {
            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
        }

        /// <summary>
        /// Posts with lPid 0 in SelfProcessCross mode; nothing is read from the URL.
        /// </summary>
        void OnActionOpenTvPanel(string action, string source)
        {
            MsgService.PostMsg(new VelreNex.WelriVo.ShowTVPanel { lPid = 0 }, MsgBusCrossMode.SelfProcessCross);
        }

        /// <summary>
        /// Acts only when forcetochat is exactly "1" and key_suid parses to a positive long. For
        /// example, "forcetochat=1&amp;key_suid=42" posts a chat to uid 42. "key_suid=abc" parses
        /// to 0 and is rejected by the &lt;= 0 check. Every rejection is logged.
        /// </summary>
        void OnActionMessageCenter(string action, string source)
        {
            if (string.IsNullOrEmpty(action))
            {
                return;
            }
            try
            {
                var uri = new System.Uri(action);
                var res = HttpUtility.ParseQueryString(uri.Query);
                var keyForceToChat = res["forcetochat"];
                if (string.IsNullOrEmpty(keyForceToChat) || keyForceToChat != "1")
                {
                    LogHelper.LogError("暂不支持该跳转类型");
                    return;
                }
                var keySubId = res["key_suid"];
                if (string.IsNullOrEmpty(keySubId))
                {
                    LogHelper.LogError("参数错误, key_suid为空");
                    return;
                }
                long iSubUid;
                long.TryParse(keySubId, out iSubUid);
                if (iSubUid <= 0)
                {
                    LogHelper.LogError("参数错误, uid <= 0");
                    return;
                }

                MsgService.PostMsg(new VelreNex.WelriVo.ChatToUserById { lUid = iSubUid });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// liveuid is checked first and wins over roomid. ParseQueryString returns "" for
        /// "liveuid=", which is not null, so that case parses to 0 and returns without ever looking
        /// at roomid. tabtype is parsed and passed along, and a missing or bad value gives 0.
        /// </summary>
        void OnActionLive(string action, string source)
        {
            if (string.IsNullOrEmpty(action))
            {
                return;
            }
            try
            {
                var uri = new System.Uri(action);
                var res = HttpUtility.ParseQueryString(uri.Query);
                int tabType = 0;
                var tabRet = res["tabtype"];
                if (!string.IsNullOrWhiteSpace(tabRet))
                {
                    int.TryParse(tabRet, out tabType);
                }

                if (res["liveuid"] != null)
                {
                    long lPid;
                    long.TryParse(res["liveuid"], out lPid);
                    if(lPid == 0)
                    {
                        return;
                    }

                    SwitchRoomByPid(lPid, tabType, source);
                }
                else if (res["roomid"] != null)
                {
                    var roomString = res["roomid"];
                    if (String.IsNullOrEmpty(roomString))
                    {
                        return;
                    }

                    int roomId = 0;
                    int.TryParse(roomString, out roomId);
                    if (roomId == 0)
                    {
                        return;
                    }

                    SwitchRoomByRoomId(roomId, tabType, source);
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }            
        }

        /// <summary>
        /// Posts the full URL as the link unless source contains "applet" in any case, so a source
        /// of "MiniApplet" posts nothing.
        /// </summary>
        void OnOpenWebsit(string action, string source)
        {
            if (source.IndexOf("applet", 0, StringComparison.OrdinalIgnoreCase) == -1)
            {
                MsgService.PostMsg(new VelreNex.Applet.ZalneLin { LinkUrl = action });
            }
        }
        /// <summary>
        /// Forwards the full URL to the accelerator page unchanged.
        /// </summary>
        void OnActionGameBooster(string action, string source)
        {
            MsgService.PostMsg(new VelreNex.GameAccelerator.ZalneLin { Url = action });
        }

        /// <summary>
        /// Two forms are accepted. The first is list_type 0, which includes a missing or
        /// non-numeric list_type, with section_id above 0. The second is list_type 1 with a
        /// non-empty title. For example, "list_type=1&amp;title=abc" posts EnterLives with iGameId
        /// 0. Any other combination is logged as an error, and the main window is not shown.
        /// </summary>
        void OnActionLiveList(string action, string source)
        {
            if (string.IsNullOrEmpty(action))
            {
                return;
            }

            try
            {
                var uri = new System.Uri(action);
                var res = HttpUtility.ParseQueryString(uri.Query);
                int listType = 0;
                int sectionId = 0;
                string title = "";

                if (res["list_type"] != null)
                {
                    int.TryParse(res["list_type"], out listType);
                }
                if (res["section_id"] != null)
                {
                    int.TryParse(res["section_id"], out sectionId);
                }
                if (res["title"] != null)
                {
                    title = res["title"];
                }

                if ((listType == 0 && sectionId > 0) || (listType == 1 && (!string.IsNullOrEmpty(title))))
                {
                    EnsureMainWndVisible();
                    MsgService.PostMsg(new VelreNex.SolvoVo.EnterLives { sGameName = title, iGameId = sectionId, iListType = listType });
                    LogHelper.LogInfo($"do livelist action, type:{listType}, id：{sectionId}, name:{title}, source:{source}");
                }
                else
                {
                    LogHelper.LogError($"livelist action param error, type:{listType}, id：{sectionId}, name:{title}, source:{source}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// vid stays 0 and from_scene stays 1007 only when the key is absent. A present but
        /// non-numeric value becomes 0, because TryParse writes 0 on failure. traceId is always
        /// empty, and the page name and GameID -104 are fixed.
        /// </summary>
        void OnActionImmersiveVideo(string action, string source)
        {
            if (string.IsNullOrEmpty(action))
            {
                return;
            }

            try
            {
                var uri = new System.Uri(action);
                var res = HttpUtility.ParseQueryString(uri.Query);

                long vid = 0;
                int scene = 1007;
                string traceId = "";

                if (res["vid"] != null)
                {
                    long.TryParse(res["vid"], out vid);
                }
                if (res["from_scene"] != null)
                {
                    int.TryParse(res["from_scene"], out scene);
                }

                EnsureMainWndVisible();
                MsgService.PostMsg(new VelreNex.SolvoVo.EnterVideoPage
                {
                    GameName = "视频",
                    GameID = -104,
                    Vid = vid,
                    FromScene = scene,
                    TraceId = traceId
                });

                LogHelper.LogInfo($"do immersive video action, vid:{vid}, scene：{scene}, source:{source}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// h5url comes back already decoded by ParseQueryString, so an encoded inner URL with its
        /// own query survives as one value. A missing or blank h5url is logged, and nothing is
        /// shown.
        /// </summary>
        void OnActionCommunityPage(string action, string source)
        {
            if (string.IsNullOrEmpty(action))
            {
                LogHelper.LogError("action is null.");
                return;
            }

            try
            {
                var uri = new Uri(action);
                var res = HttpUtility.ParseQueryString(uri.Query);
                var url = res["h5url"];

                if (string.IsNullOrWhiteSpace(url))
                {
                    LogHelper.LogError("sUrl is null.");
                    return;
                }

                EnsureMainWndVisible();
                MsgService.PostMsg(new VelreNex.SolvoVo.EnterH5WebPage
                {
                    CurGameId = -108,
                    H5Url = url,
                    NeedRefresh = true
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// The whole URL is handed to MainVM, and nothing further happens here.
        /// </summary>
        void OnActionRedirect(string action, string source)
        {
            MainVM.Instance.GetRedirectTelmeTo(action);
        }

        /// <summary>
        /// Only lPid reaches the router; tabType and sSource are not used. bMainWndVisible is read
        /// before EnsureMainWndVisible runs, so the tray notice reflects the window state at the
        /// moment the link arrived.
        /// </summary>
        void SwitchRoomByPid(long lPid, int tabType, string sSource)
        {
            try
            {
                if (!MainVM.Instance.bMainWndVisible)
                {
                    DaldeVio.Module.Watch.WatchProxy.Instance?.NoticeStopTrayRecoverRefresh();
                }

                EnsureMainWndVisible();

                Web2.Web2Helper.Instance.RouterWatchRoom(lPid);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Asks the presenter service for the profile of a single room, then returns before the
        /// reply arrives. A non-zero iSuccess, a missing packet or an empty presenter list ends
        /// silently. Otherwise the reply continues through SwitchRoomByPid.
        /// </summary>
        void SwitchRoomByRoomId(int iRoomId, int tabType, string sSource)
        {
            try
            {
                var req = new ZENTERIX.GetUserProfileByRoomIdReq
                {
                    tId = FXService.Instance.UserId(),
                    vRoomId = new List<int> { iRoomId }
                };
                var netReq = new TafReq
                {
                    reqPack = Wup.WupHelper.MakeupPacket(req, "presenterui", "getUserProfileByRoomId"),
                    OnCallRsp = (obj) =>
                    {
                        try
                        {
                            if (obj.iSuccess != 0 || obj.rspPack == null)
                            {
                                return;
                            }

                            var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserProfileByRoomIdRsp>(obj.rspPack);
                            if (rsp == null || rsp.vPresenterInfo == null || rsp.vPresenterInfo.Count == 0)
                            {
                                return;
                            }
                            // If several presenters are returned, only the first one's uid is
                            // used.
                            Int64 lPid = rsp.vPresenterInfo[0].tUserBase.lUid;
                            SwitchRoomByPid(lPid, tabType, sSource);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(netReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A failure to show the window is logged here, so handlers that call this still go on to
        /// post their message.
        /// </summary>
        void EnsureMainWndVisible()
        {
            try
            {
                MainVM.Instance.ShowMainWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
