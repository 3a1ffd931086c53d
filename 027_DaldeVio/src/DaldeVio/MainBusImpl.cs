/*
 * Routes incoming jump messages to application actions. HandleMsgBus decodes a TelmeTo payload and
 * passes its URL and source to DispatchAction. DispatchAction pulls the telmeto query value,
 * lowercases it and looks it up in the handler table that the constructor fills. Most handlers
 * re-parse the full URL's query, make the main window visible and post a typed message through
 * MsgService. Others call Web2Helper or MainVM directly. URLs with no telmeto value or an unknown
 * one fall back to openUrlInBrowser. That method opens only absolute http/https URLs, on a
 * background task, and may first swap in a web-token URL.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using DaldeVio.Module.Watch;
using DaldeVio.ViewModel;
using DaldeVio.Web2;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using ZENTERIX;
using VelreNex.GameAccelerator;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using ShareGameCenterMsg;
using Wup;
using Wup.Jce;

namespace DaldeVio;

public class MainBusImpl : IMsgBus
{
    /// <summary>
    /// Holds the type names AllRegisters returns. Each call appends both names again.
    /// </summary>
    public List<string> vRegisters = new();
    /// <summary>
    /// Maps a lowercase telmeto value to a handler that gets the full URL and the source. Keys must
    /// be lowercase because DispatchAction lowercases before lookup. Many keys share OnOpenWebsit.
    /// </summary>
    private readonly Dictionary<string, Action<string, string>> _mZenterixActions = new();

    public MainBusImpl()
    {
        try
        {
            // TryAdd keeps the first handler for a key, so a repeated key would be ignored without
            // error.
            _mZenterixActions.TryAdd("pcgamedetails", OnActionPcGameDetails);
            _mZenterixActions.TryAdd("login", OnActionLogin);
            _mZenterixActions.TryAdd("classpage", OnClassPage);
            _mZenterixActions.TryAdd("homepage", OnHomepage);
            _mZenterixActions.TryAdd("live", OnActionLive);
            _mZenterixActions.TryAdd("messagecenter", OnActionMessageCenter);
            _mZenterixActions.TryAdd("opentvpanel", OnActionOpenTvPanel);
            _mZenterixActions.TryAdd("recharge", OnOpenWebsit);
            _mZenterixActions.TryAdd("openvt", OnOpenWebsit);
            _mZenterixActions.TryAdd("opennoble", OnOpenWebsit);
            _mZenterixActions.TryAdd("nobility", OnOpenWebsit);
            _mZenterixActions.TryAdd("openguard", OnOpenWebsit);
            _mZenterixActions.TryAdd("payguard", OnOpenWebsit);
            _mZenterixActions.TryAdd("hyminiprogram", OnOpenWebsit);
            _mZenterixActions.TryAdd("fansbuisiness", OnOpenWebsit);
            _mZenterixActions.TryAdd("interactive", OnOpenWebsit);
            _mZenterixActions.TryAdd("accompanyorderpaypage", OnOpenWebsit);
            _mZenterixActions.TryAdd("accompanymasterpage", OnOpenWebsit);
            _mZenterixActions.TryAdd("accompanymyplayer", OnOpenWebsit);
            _mZenterixActions.TryAdd("accompanyorderdetail", OnOpenWebsit);
            _mZenterixActions.TryAdd("openhysdkurl", OnOpenWebsit);
            _mZenterixActions.TryAdd("gamebooster", OnActionGameBooster);
            _mZenterixActions.TryAdd("gamecenter", OnActionPcGameDetails);
            _mZenterixActions.TryAdd("launchgame", OnActionLaunchgame);
            _mZenterixActions.TryAdd("livelist", OnActionLiveList);
            _mZenterixActions.TryAdd("immersivevideo", OnActionImmersiveVideo);
            _mZenterixActions.TryAdd("communitypage", OnActionCommunityPage);
            _mZenterixActions.TryAdd("redirect", OnActionRedirect);

            _mZenterixActions.TryAdd("deltaforcemap", OnGameAccelerator);
            _mZenterixActions.TryAdd("lolhextech", OnGameAccelerator);
            _mZenterixActions.TryAdd("openmasterpage", OnOpenWebsit);
            _mZenterixActions.TryAdd("opengametool", OnOpenWebsit);

            // Forwards the skin event's int to the web layer as a theme change. Exceptions are
            // swallowed so they never reach the event raiser.
            FXService.Instance.OnEventSkin += delegate (object s, int e)
            {
                try
                {
                    Web2Helper.Instance.NotifyClientThemeChanged(e);
                }
                catch
                {
                    // ignored
                }
            };
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

    // 收集到的register注册都是对本模块关注的类型
    public List<string> AllRegisters()
    {
        // Uses full type names from ToString, the same form HandleMsgBus compares the uri against.
        vRegisters.Add(typeof(TelmeTo).ToString());
        vRegisters.Add(typeof(ShowMainWindow).ToString());
        return vRegisters;
    }

    public List<string> ActionRegisters()
    {
        return null;
    }

    public void HandleMsgBus(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false,
        Dictionary<string, object> objMap = null)
    {
        try
        {
            // The comparison ignores case. Any other uri, including the ShowMainWindow name, does
            // nothing here.
            if (string.Equals(uri, typeof(TelmeTo).ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // A null decode result is skipped. A null data list throws on ToArray and is
                // logged by the catch below.
                var telmeTo = WupHelper.ByteToResp<TelmeTo>(data.ToArray());
                if (telmeTo != null)
                {
                    DispatchAction(telmeTo.sUrl, telmeTo.sSource);
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    public void DispatchAction(string url, string source)
    {
        // Takes the first "telmeto=" anywhere in the URL, up to the next '&'. The match is on the
        // substring, not the parameter name, and the value is not URL-decoded. With no match,
        // Groups[1].Value is empty. Example: "a?telmeto=LiveList&list_type=0" yields "LiveList",
        // which becomes "livelist".
        var telmeto = Regex.Match(url, @"telmeto=([^&]*)").Groups[1].Value;
        if (string.IsNullOrEmpty(telmeto))
        {
            openUrlInBrowser(url);
            return;
        }

        telmeto = telmeto.ToLower();
        if (_mZenterixActions.TryGetValue(telmeto, out var action))
        {
            // Handlers get the whole URL, not just the telmeto value, which is why each one parses
            // the query again.
            action?.Invoke(url, source);
            LogHelper.LogInfo("handle telmeto:" + telmeto + ", url:" + url + ", source:" + source);
        }
        else
        {
            openUrlInBrowser(url);
        }
    }

    /// <summary>
    /// Returns the input unchanged unless the user is logged in and the query has checkLogin=1. In
    /// that case LoginService supplies a token-bearing URI. A parse error is logged and the
    /// original URL is returned.
    /// </summary>
    private string UrlWebTokenHandle(string sUrl)
    {
        var sNewUrl = sUrl;
        try
        {
            if (!FXService.Instance.bLogined) return sNewUrl;

            var uri = new Uri(sUrl);
            var param = HttpUtility.ParseQueryString(uri.Query);
            if (param.Count <= 0 || param["checkLogin"] == null)
                return sNewUrl;
            if (param["checkLogin"] == "1")
                // 需要登录
                sNewUrl = LoginService.Instance.GetWebTokenUri(sUrl);
        }
        catch (Exception e)
        {
            LogUtils.Error("Advertise", e.Message, 2);
        }

        return sNewUrl;
    }

    private void openUrlInBrowser(string url)
    {
        if (url.Length <= 0)
            return;
        // Rejects relative URLs and any scheme other than http or https. For example, an "ftp:"
        // URL is dropped without opening anything.
        if (!Uri.TryCreate(url, UriKind.Absolute, out var webUri) || (webUri.Scheme != Uri.UriSchemeHttp && webUri.Scheme != Uri.UriSchemeHttps)) return;

        // Runs on the thread pool so the token lookup and the process launch do not block the
        // dispatcher. Failures are only logged.
        Task.Run(() =>
        {
            try
            {
                var sNewUrl = UrlWebTokenHandle(url);
                // open user click url
                new Process
                {
                    // UseShellExecute makes the OS open the URL with its default handler instead
                    // of treating it as an executable path.
                    StartInfo = new ProcessStartInfo { FileName = sNewUrl, UseShellExecute = true }
                }.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    private void OnActionPcGameDetails(string action, string source)
    {
        // Also serves "gamecenter". The whole URL travels in the message for the receiver to
        // parse.
        MsgService.PostMsg(new EnterGameDetailPage { Url = action });
    }

    private void OnActionLaunchgame(string action, string source)
    {
        Web2Helper.Instance.LaunchGameTelmeTo(action, source);
    }

    private void OnPostActionMsg(string sUrl, string sSource)
    {
        MsgService.PostMsg(new TelmeTo
        {
            sUrl = sUrl,
            sSource = sSource
        });
    }

    private void OnHomepage(string action, string source)
    {
        EnsureMainWndVisible(ActiveWindowFrom.HomePageAction);
        // Makes the window visible first, then asks for the live list with game id -1.
        MsgService.PostMsg(new EnterLives{iGameId = -1, sGameName = "推荐"});
    }
    
    private void OnClassPage(string action, string source)
    {
        try
        {
            if (string.IsNullOrEmpty(action)) return;
            // 打开指定分类的直播列表
            var sUri = new Uri(action).Query;
            // int.TryParse writes 0 on failure. So a missing category_id gives -1, while a
            // non-numeric one such as "abc" gives 0.
            var sId = HttpUtility.ParseQueryString(sUri)["category_id"];
            var nId = -1;
            if (!string.IsNullOrEmpty(sId))
                int.TryParse(sId, out nId);
            MsgService.PostMsg(new EnterClassPage{CategoryId = nId});
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnActionLogin(string action, string source)
    {
        // 打开登录
        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
    }

    private void OnActionOpenTvPanel(string action, string source)
    {
        Web2Helper.Instance.NotifyZenterixAction(action);
    }

    private void OnActionMessageCenter(string action, string source)
    {
        if (string.IsNullOrEmpty(action)) return;
        try
        {
            // Only forcetochat=1 leads anywhere. A missing value or any other value is logged and
            // dropped.
            var param = HttpUtility.ParseQueryString(new Uri(action).Query);
            // 参数forcetochat=1代表强制打开和某个人的私聊界面，如果为0或不带这个参数的话，正常打开消息中心页面。
            var sFochatValue = param["forcetochat"];
            if (string.IsNullOrEmpty(sFochatValue) || sFochatValue != "1")
            {
                LogHelper.LogError("暂不支持该跳转类型");
                return;
            }

            // 打开和哪个人的私聊界面通过传key_suid值来指定，key_suid要有值
            var sKeySuid = param["key_suid"];
            if (string.IsNullOrEmpty(sKeySuid))
            {
                LogHelper.LogError("参数错误, key_suid为空");
                return;
            }

            // A non-numeric key_suid parses to 0 and is then rejected by the check below, just
            // like a negative id.
            long.TryParse(sKeySuid, out var lUid);
            if (lUid <= 0)
            {
                LogHelper.LogError("参数错误, uid <= 0");
                return;
            }
            
            MsgService.PostMsg(new ChatToUserById
            {
                lUid = lUid
            });
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnActionLive(string action, string source)
    {
        if (string.IsNullOrEmpty(action)) return;
        try
        {
            // telmeto://live?tabtype={标签类型}&liveuid={主播id}&roomid={房间号}

            var param = HttpUtility.ParseQueryString(new Uri(action).Query);
            var tabType = 0;
            var sTabType = param["tabtype"];
            // tabtype defaults to 0, and a non-numeric value also ends up 0 because TryParse
            // resets it.
            if (!string.IsNullOrWhiteSpace(sTabType)) int.TryParse(sTabType, out tabType);

            // When both are present, liveuid wins over roomid. A liveuid of 0 or a non-numeric one
            // stops here, but a negative value passes through.
            if (param["liveuid"] != null)
            {
                long.TryParse(param["liveuid"], out var lPid);
                if (lPid == 0) return;
                SwitchRoomByPid(lPid, tabType, source);
            }
            else if (param["roomid"] != null)
            {
                var sRoomId = param["roomid"];
                if (string.IsNullOrEmpty(sRoomId)) return;
                // A non-numeric roomid parses to 0 and stops. A valid id needs a server lookup to
                // find the presenter.
                int.TryParse(sRoomId, out var iRoomId);
                if (iRoomId == 0) return;
                SwitchRoomByRoomId(iRoomId, tabType, source);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnOpenWebsit(string action, string source)
    {
        // A source containing "applet" in any case suppresses the action entirely. A null source
        // would throw here.
        if (source.IndexOf("applet", 0, StringComparison.OrdinalIgnoreCase) == -1)
        {
            Helper.InvokeOnUIAsync(() => {
                // The window is shown through the UI-thread helper because this handler may run
                // off the UI thread.
                MainVM.Instance.mainWnd.DoShowWindow(ActiveWindowFrom.Web2DoShow);
            });
            Web2Helper.Instance.NotifyZenterixAction(action);
        }
    }

    private void OnActionGameBooster(string action, string source)
    {
        // Posts the same message as OnGameAccelerator but leaves the main window as it is.
        MsgService.PostMsg(new ZalneLin
        {
            Url = action
        });
    }

    private void OnActionLiveList(string action, string source)
    {
        if(string.IsNullOrEmpty(action)) return;
        try
        {
            var param = HttpUtility.ParseQueryString(new Uri(action).Query);

            var listType  = 0; // 分类列表类型，0分类 1游戏
            var sectionId = 0; // 分section_id
            var title = "";
            // Values that are missing or non-numeric leave both list_type and section_id at 0.
            if (param["list_type"] != null) int.TryParse(param["list_type"], out listType);
            if (param["section_id"] != null) int.TryParse(param["section_id"], out sectionId);
            if (param["title"] != null) title = param["title"];

            // Type 0 needs a positive section_id, and type 1 needs a title. Example:
            // list_type=1&title=X posts EnterLives with id 0, while list_type=0 without section_id
            // is only logged.
            if ((listType == 0 && sectionId > 0) || (listType == 1 && !string.IsNullOrEmpty(title)))
            {
                EnsureMainWndVisible(ActiveWindowFrom.LiveListAction);
                MsgService.PostMsg(new EnterLives{sGameName = title, iGameId = sectionId, iListType = listType});
                LogHelper.LogInfo(string.Format("do livelist action, type:{0}, id：{1}, name:{2}, source:{3}", listType, sectionId, title, source));
            }
            else
            {
                LogHelper.LogError(string.Format("livelist action param error, type:{0}, id：{1}, name:{2}, source:{3}", listType, sectionId, title, source));
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnActionImmersiveVideo(string action, string source)
    {
        if(string.IsNullOrEmpty(action)) return;
        
        try
        {
            var param = HttpUtility.ParseQueryString(new Uri(action).Query);

            long vid = 0;       // 视频id
            // from_scene defaults to 1007 only when absent. A non-numeric value becomes 0. vid is
            // not validated, so the page opens even with vid 0. traceId is always empty.
            int nFromScene = 1007;  // 入口来源
            var traceId = "";
            if (param["vid"] != null) long.TryParse(param["vid"], out vid);
            if (param["from_scene"] != null) int.TryParse(param["from_scene"], out nFromScene);

            EnsureMainWndVisible(ActiveWindowFrom.ImmersiveVideoAction);
            // The game id and name are fixed for this page.
            MsgService.PostMsg(new EnterVideoPage
            {
                GameName = "视频",
                GameID = -104,
                Vid = vid,
                FromScene = nFromScene,
                TraceId = traceId
            }); 
            LogHelper.LogInfo(string.Format("do immersive video action, vid:{0}, scene：{1}, source:{2}", vid, nFromScene, source));
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
    
    /**
     * 打开社区文章
     */
    private void OnActionCommunityPage(string action, string source)
    {
        if (string.IsNullOrEmpty(action))
        {
            LogHelper.LogError("action is null.");
            return;
        }

        try
        {
            var param = HttpUtility.ParseQueryString(new Uri(action).Query);
            // ParseQueryString URL-decodes the value, so an encoded nested URL arrives decoded.
            var h5Url = param["h5url"];
            if (string.IsNullOrWhiteSpace(h5Url))
            {
                LogHelper.LogError("sUrl is null.");
                return;
            }

            EnsureMainWndVisible(ActiveWindowFrom.CommunityPageAction);
            // NeedRefresh is set so the H5 page reloads with the new URL.
            MsgService.PostMsg(new EnterH5WebPage
            {
                CurGameId = -108,
                H5Url = h5Url,
                NeedRefresh = true
            });
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnActionRedirect(string action, string source)
    {
        MainVM.Instance.GetRedirectTelmeTo(action);
    }

    private void OnGameAccelerator(string action, string source)
    {
        MsgService.PostMsg(new ZalneLin
        {
            Url = action
        });
        // Minimizes after posting, so the posted message is queued before the window state
        // changes.
        MainVM.Instance.MinimizeMainWindow();
    }

    /// <summary>
    /// 打开主播间，通过Pid
    /// </summary>
    /// <param name="lPid">主播id</param>
    /// <param name="tabType">按钮类型</param>
    /// <param name="sSource">消息来源</param>
    private void SwitchRoomByPid(long lPid, int tabType, string sSource)
    {
        try
        {
            // Visibility must be checked before EnsureMainWndVisible, because afterwards the
            // window is always shown. The null-conditional skips the notice when no WatchProxy
            // instance exists.
            if (!MainVM.Instance.bMainWndVisible)
            {
                // 主窗口在托盘时，先停止托盘恢复刷新，避免重复拉起主窗口。
                WatchProxy.Instance?.NoticeStopTrayRecoverRefresh();
            }
            EnsureMainWndVisible(ActiveWindowFrom.SwitchRoom);
            // Runs after the window is made visible, so the room opens in a visible main window.
            Web2Helper.Instance.GoToWatchRoom(lPid);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void SwitchRoomByRoomId(int iRoomId, int tabType, string sSource)
    {
        try
        {
            // Asks for the profile of exactly one room, tagged with the current user's id.
            var req = new GetUserProfileByRoomIdReq();
            req.tId = FXService.Instance.UserId(false);
            req.vRoomId = new List<int> { iRoomId };

            var tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "presenterui", "getUserProfileByRoomId");
            // Runs when the response arrives. A failure code, a missing packet or an empty
            // presenter list ends it without a log. Otherwise it uses the first presenter's uid.
            // tabType and sSource are captured for the follow-up call.
            tafReq.OnCallRsp = (TafRsp obj) =>
            {
                try
                {
                    if (obj.iSuccess != 0 || obj.rspPack == null) return;
                    var rsp = WupHelper.PacketToResp<GetUserProfileByRoomIdRsp>(obj.rspPack);
                    if (rsp == null || rsp.vPresenterInfo == null || rsp.vPresenterInfo.Count == 0) return;
                    var lPid = rsp.vPresenterInfo[0].tUserBase.lUid;
                    SwitchRoomByPid(lPid, tabType, sSource);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }

                return;
            };
            // Sending is asynchronous: this method returns before the room switch, which happens
            // only inside OnCallRsp.
            NetService.Instance.Req(tafReq);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Logs a failure to show the window instead of throwing, so callers still go on to post their
    /// message.
    /// </summary>
    private void EnsureMainWndVisible(ActiveWindowFrom from)
    {
        try
        {
            MainVM.Instance.ShowMainWindow(from);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
