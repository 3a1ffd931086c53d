/*
 * Wires the game center into the app's message bus and turns action links into page navigation,
 * game launches or browser opens. InitGameCenter runs device checks, registers a bus handler for
 * four message types and subscribes to the socket-open event. OnInvokeBusRecv decodes incoming bus
 * messages and either applies server configuration or forwards a link to GameCenterTelmeToHandle.
 * That router reads the link's query string and posts messages to GamePageVm, GamesManager or
 * GameVm, falling back to CommonOpenUrl for plain web links. Most methods catch exceptions and
 * only log them.
 */
extern alias proxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BelvaTra.MsgBus;
using VelreNex.Applet;
using VelreNex.GameAccelerator;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.GamePage.ViewModel;
using Zenterix.GameCenter.ViewModels;
using ShareGameCenterMsg;
using Wup;

namespace Zenterix.GameCenter;

public class GameCenterManager
{
    /// <summary>
    /// Created lazily in InitMsgBusImpl and kept for the life of the singleton; this one instance
    /// carries the registered type names and the receive callback.
    /// </summary>
    private MsgBusImpl _msgBusImpl;

    private GameCenterManager()
    {
    }

    /// <summary>
    /// Lazy&lt;T&gt; in its default mode builds the single instance on first access to Instance,
    /// and the private constructor stops other code from making another.
    /// </summary>
    private static readonly Lazy<GameCenterManager> Lazy =
        new(() =>
            new GameCenterManager());

    public static GameCenterManager Instance => Lazy.Value;

    //客户端json开关，默认false，拉取后台控制
    public bool DesktopShortcutSwitch { get; set; }

    /// <summary>
    /// Each call adds another OnWSOpened subscription and runs InitMsgBusImpl again, so after two
    /// calls a socket open refreshes the game center twice. There is no exception handling here, so
    /// a failure in the precondition or update check reaches the caller and skips the steps after
    /// it.
    /// </summary>
    public void InitGameCenter()
    {
        DeviceRequireHelper.Instance.CheckPreconditions();
        InitMsgBusImpl();
        EngineViewModel.Instance.CheckUpdate();

        BelvaTra.Net.NetService.Instance.EventWsOpened += OnWSOpened;
    }

    /// <summary>
    /// Refreshes the game page each time the network socket reports it has opened, and logs any
    /// failure instead of letting it escape into the event source.
    /// </summary>
    private void OnWSOpened(object sender, EventArgs e)
    {
        try
        {
            GamePageVm.Instance.RefreshGameCenter();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void InitMsgBusImpl()
    {
        try
        {
            if (_msgBusImpl == null) _msgBusImpl = new MsgBusImpl();

            // These type-name strings are the same values OnInvokeBusRecv compares uri against, so
            // a new message type needs an entry here and a matching branch there.
            _msgBusImpl.Registers.Add(typeof(AppServerCfg).ToString());
            _msgBusImpl.Registers.Add(typeof(EnterGameDetailPage).ToString());
            _msgBusImpl.Registers.Add(typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString());
            _msgBusImpl.Registers.Add(typeof(H5NoticeMsg).ToString());
            _msgBusImpl.InvokeBusRecv = OnInvokeBusRecv;
            MsgService.Register(_msgBusImpl);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Dispatches on uri by full type name, decodes data with WupHelper into that type and acts on
    /// it; a uri that matches no branch does nothing. For three of the types a null decode throws
    /// into the catch and is logged, while for the login notice it logs and returns directly.
    /// </summary>
    private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false,
        Dictionary<string, object> objMap = null)
    {
        try
        {
            if (uri == typeof(AppServerCfg).ToString())
            {
                var rsp = WupHelper.ByteToResp<AppServerCfg>(data.ToArray());
                if (rsp == null) throw new Exception("AppServerCfg rsp is null");

                var dictAllCfg = rsp.dictAllCfg;
                if (dictAllCfg == null) throw new Exception("AppServerCfg rsp.dictAllCfg is null");

                // Only the keys VtSdkCfgV2 and VtConfigJson are acted on; either may be absent,
                // and other keys in dictAllCfg are ignored.
                if (dictAllCfg.ContainsKey("VtSdkCfgV2"))
                {
                    var strVtSdkCfgV2Json = dictAllCfg["VtSdkCfgV2"];
                    PluginManager.Instance.InsertVtSdkCfgV2Json(strVtSdkCfgV2Json);
                }

                if (dictAllCfg.ContainsKey("VtConfigJson"))
                {
                    var vtConfigJson = dictAllCfg["VtConfigJson"];
                    InsertVtConfigJson(vtConfigJson);
                }
            }
            else if (uri == typeof(EnterGameDetailPage).ToString())
            {
                var rsp = WupHelper.ByteToResp<EnterGameDetailPage>(data.ToArray());
                if (rsp == null) throw new Exception("ShareGameCenterMsg.EnterGameDetailPage error rsp is null");


                GameCenterTelmeToHandle(rsp.Url);
            }
            else if (uri == typeof(H5NoticeMsg).ToString())
            {
                var rsp = WupHelper.ByteToResp<H5NoticeMsg>(data.ToArray());
                if (rsp == null) throw new Exception("H5NoticeMsg error rsp is null");

                GameCenterTelmeToHandle(rsp.Url);
            }
            else if (uri == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
            {
                var rsp = WupHelper.ByteToResp<BelvaTra.Login.LoginStateChangeNotcie>(data.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("recv login change error, rsp is null.");
                    return;
                }

                if (rsp.bLogined)
                    GamePageVm.Instance.RefreshGameCenter();
                else
                    GamePageVm.Instance.RefreshGameCenterByExit();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Reads optional settings from the server's config JSON by looking up each key on the root
    /// object, and a missing or mistyped key is skipped. A parse error, or a non-string entry in
    /// IgnoreComponents where GetString throws, lands in the catch and stops processing of any
    /// later key.
    /// </summary>
    private void InsertVtConfigJson(string json)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                LogHelper.LogError("InsertVtConfigJson error, json is null.");
                return;
            }

            using var doc = System.Text.Json.JsonDocument.Parse(json);

            var findStatus = doc.RootElement.TryGetProperty("iTipsDuration", out var jsonTipsDuration);
            if (findStatus) jsonTipsDuration.TryGetInt32(out var jsonTipsDurationValue);

            // The array replaces QuerySdkWrapper.IgnoreComponents outright rather than merging
            // into it; for example ["a","b"] yields a two-item list, and an empty array leaves an
            // empty list.
            if (doc.RootElement.TryGetProperty("IgnoreComponents", out var ignoreComponents) &&
                ignoreComponents.ValueKind == System.Text.Json.JsonValueKind.Array)
                QuerySdkWrapper.IgnoreComponents =
                    new List<string>(ignoreComponents.EnumerateArray().Select(item => item.GetString()));

            if (doc.RootElement.TryGetProperty("iVtGuide", out var iVtGuide) &&
                iVtGuide.TryGetInt32(out var iVtGuideValue) &&
                iVtGuideValue == 1) DeviceRequireHelper.Instance.CheckVt();

            // The switch is only ever turned on here: a value of 0, a missing key or a non-integer
            // leaves DesktopShortcutSwitch as it was, so a true from an earlier config stays true.
            if (doc.RootElement.TryGetProperty("iDesktopShortcutSwitch", out var iDesktopShortcutSwitch) &&
                iDesktopShortcutSwitch.TryGetInt32(out var iDesktopShortcutSwitchValue) &&
                iDesktopShortcutSwitchValue == 1) DesktopShortcutSwitch = true;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// With needToken set, the link is passed through LoginService.GetWebTokenUri first and that
    /// result is opened; otherwise sUrl is opened as given.
    /// </summary>
    public void OpenUrlByExternal(string sUrl, bool needToken = false)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(sUrl))
            {
                LogHelper.LogError("OpenUrlByExternal sUrl is null");
                return;
            }

            var url = sUrl;
            if (needToken) url = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(sUrl);

            CommonOpenUrl(url);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// UseShellExecute true hands the string to the operating system shell, which opens a web link
    /// with its default handler; with it false, Process.Start would treat the string as an
    /// executable path. The info log is written only after Start returns without throwing.
    /// </summary>
    public void CommonOpenUrl(string sUrl)
    {
        try
        {
            var psi = new System.Diagnostics.ProcessStartInfo
            {
                FileName = sUrl,
                UseShellExecute = true
            };
            System.Diagnostics.Process.Start(psi);
            LogHelper.LogInfo("CommonOpenUrl start, sUrl:" + sUrl);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Routes an action link by its telmeto query value. Links without one are opened externally
    /// only when they use http or https, so other schemes are refused.
    /// </summary>
    public void GameCenterTelmeToHandle(string sUrl)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(sUrl))
            {
                LogHelper.LogError("GameCenterTelmeToHandle error, url is null.");
                return;
            }

            // Relative or malformed strings are rejected before new Uri, which would otherwise
            // throw on them.
            if (!Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
            {
                LogHelper.LogError($"GameCenterTelmeToHandle error, url is not well formed. sUrl:{sUrl}");
                return;
            }

            LogHelper.LogInfo("GameCenterTelmeToHandle start, sUrl: " + sUrl);
            var uri = new Uri(sUrl);
            // Query keys are matched case-sensitively here, while the telmeto value itself is
            // lower-cased before comparing.
            var nvc = HttpUtility.ParseQueryString(uri.Query);
            // A link with no telmeto key, or with no query at all, is treated as an ordinary web
            // address.
            if (nvc.Count <= 0 || nvc["telmeto"] == null)
            {
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                {
                    LogHelper.LogError($"GameCenterTelmeToHandle error, url scheme is not supported. sUrl:{sUrl}");
                    return;
                }

                CommonOpenUrl(sUrl);
                return;
            }

            var telmeTo = nvc["telmeto"].ToLower();
            if (telmeTo.Equals("pcgamedetails")) //直接进入游戏详情页
            {
                //gameid
                var gameid = nvc["gameid"];
                if (string.IsNullOrWhiteSpace(gameid))
                {
                    LogHelper.LogError("JumpToGameCenter error, gameid is null. sUrl:" + sUrl);
                    return;
                }

                // A gameid that fails to parse leaves lGameid at 0 and takes the details branch;
                // only exactly -1 goes to the game center page instead.
                long.TryParse(gameid, out var lGameid);
                if (lGameid == -1)
                {
                    var index = -1001;
                    GamePageVm.Instance.PostEnterGameCenterPageMsg(index);
                }
                else
                {
                    //默认一键安装false
                    var bautoDownload = false;
                    var autodownload = nvc["autodownload"];
                    // autodownload is compared to "true" exactly, so "True" or "1" leave
                    // bautoDownload false.
                    if (!string.IsNullOrWhiteSpace(autodownload))
                        bautoDownload = autodownload == "true";
                    else
                        LogHelper.LogError($"autodownload is null, sUrl:{sUrl}");

                    GamePageVm.Instance.PostEnterGameDetailsPageMsg(lGameid, bautoDownload, true);
                }
            }
            else if (telmeTo.Equals("gamecenter"))
            {
                var source = nvc["source"];
                if (!string.IsNullOrWhiteSpace(source))
                {
                    switch (source)
                    {
                        case "gamedetails":
                        {
                            var gameid = nvc["gameid"];
                            if (string.IsNullOrWhiteSpace(gameid))
                            {
                                LogHelper.LogError("JumpToGameCenter error, gameid is null. sUrl:" + sUrl);
                                return;
                            }

                            // As in the branch above, a non-numeric gameid becomes 0 here, but
                            // this branch has no -1 special case.
                            long.TryParse(gameid, out var lGameid);
                            //默认一键安装false
                            var bautoclick = false;
                            var autoclick = nvc["autoclick"];
                            // Unlike the autodownload check, bool.TryParse ignores case, so
                            // autoclick=True gives true, and a value it cannot parse leaves
                            // bautoclick false.
                            if (!string.IsNullOrWhiteSpace(autoclick))
                                bool.TryParse(autoclick, out bautoclick);
                            else
                                LogHelper.LogError("autoclick is null, sUrl:" + sUrl);

                            GamePageVm.Instance.PostEnterGameDetailsPageMsg(lGameid, bautoclick, true);
                        }
                            break;
                        case "homepage":
                        {
                            var index = -1001;
                            GamePageVm.Instance.PostEnterGameCenterPageMsg(index);
                        }
                            break;
                        case "mobilepage":
                        {
                            var sTitle = "全部分类";
                            var tagid = 0;
                            var tagidstr = nvc["tagid"];
                            // tagid stays 0 when the key is absent, and a failed parse also leaves
                            // it 0 because TryParse writes 0 on failure.
                            if (!string.IsNullOrWhiteSpace(tagidstr)) int.TryParse(tagidstr, out tagid);

                            GamePageVm.Instance.PostEnterGameClassPageMsg(tagid, sTitle, true);
                        }
                            break;
                        case "minigamepage":
                        {
                            var index = -1100;
                            GamePageVm.Instance.PostEnterGameCenterPageMsg(index);
                        }
                            break;
                        case "propmallpage":
                        {
                            var index = -1300;
                            GamePageVm.Instance.PostEnterGameCenterPageMsg(index);
                        }
                            break;
                        default:
                            LogHelper.LogError($"enter gamecenterpage error, source is not match. sUrl:{sUrl}");
                            break;
                    }
                }
                else
                {
                    LogHelper.LogError($"enter gamecenterpage error, source is null. sUrl:{sUrl}");
                }

                // The launchgame check runs after the source switch whatever source held,
                // including a missing or unmatched one, so a single link can both open a page and
                // start a game.
                var packageName = nvc["launchgame"];
                if (!string.IsNullOrWhiteSpace(packageName))
                {
                    var launchfrom = nvc["launchfrom"] ?? "normal";
                    var sGametype = nvc["gametype"];
                    // gameid is passed as the raw query string and may be null; gametype is passed
                    // only when it parses as an int, otherwise null.
                    if (!string.IsNullOrEmpty(sGametype) && int.TryParse(sGametype, out var iGametype))
                        GamesManager.Instance.LaunchGameFromRecentList(packageName, launchfrom, nvc["gameid"], iGametype);
                    else
                        GamesManager.Instance.LaunchGameFromRecentList(packageName, launchfrom, nvc["gameid"], null);
                }
                else
                {
                    LogHelper.LogError($"launchgame error, packageName is null. sUrl:{sUrl}");
                }
            }
            else if (telmeTo.Equals("h5notice") && nvc["target"] == "refreshgametask")
            {
                GameVm.Instance.GetPcGameRoomUserActInfo();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Posts the link locally as a TelmeTo message tagged with this module as its source. There is
    /// no try/catch here, so an exception from PostMsg reaches the caller.
    /// </summary>
    public void PostZalneLin(string sUrl)
    {
        if (string.IsNullOrWhiteSpace(sUrl))
        {
            LogHelper.LogError("PostZalneLin error, url is null.");
            return;
        }

        MsgService.PostMsg(new TelmeTo
        {
            sUrl = sUrl,
            sSource = "Zenterix.GameCenter"
        }, MsgBusCrossMode.TOLOCAL, null);
    }

    /// <summary>
    /// Uses the ZalneLin type from the proxy alias, a different message type from the TelmeTo that
    /// PostZalneLin and OpenMyPlayer post, with a fixed link whose telmeto value is gamebooster.
    /// </summary>
    public void OpenGameAccelerator()
    {
        try
        {
            MsgService.PostMsg(new proxy::VelreNex.GameAccelerator.ZalneLin()
                {
                    Url = "https://zenterix.com?telmeto=gamebooster&open=1"
                }, MsgBusCrossMode.TOLOCAL,
                null);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Follows the same path as PostZalneLin but with a fixed link, and here exceptions are caught
    /// and logged.
    /// </summary>
    public void OpenMyPlayer()
    {
        try
        {
            var strTelmeTo = "https://zenterix.com?telmeto=accompanymyplayer&paysrctype=206";
            MsgService.PostMsg(new TelmeTo
            {
                sUrl = strTelmeTo,
                sSource = "Zenterix.GameCenter"
            }, MsgBusCrossMode.TOLOCAL, null);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
