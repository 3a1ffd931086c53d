/*
 * Handles the client's advertising requests and keeps the state they share. SetData receives a
 * dictionary keyed by type-name strings, decodes the matching Jce struct and passes it to a
 * handler; some branches write their result back into the same dictionary for the caller to read.
 * ReceivedAdvReqMsgBus decodes raw bus payloads by protocol name and routes them to the per-slot
 * QueryAd_ handlers. OnBusRecvMsg reacts to download, server-config and login notices; server
 * config fills the sound settings that the Get…SoundInfo helpers read. The persisted
 * AdvertiseConfig is loaded on a background task at construction and written back as
 * Base64-encoded Jce text on app exit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mime;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using PriviZa;
using PriviZa.Config;
using PriviZa.DownLoad;
using PriviZa.Landing;
using PriviZa.Report;
using PriviZa.Req;
using PriviZa.WXGame;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using VelreNex.WeChatGame;
using Zenterix.Advertise.Helper;
using Zenterix.Advertise.Model;
using Zenterix.Advertise.WeChatGame;
using Zenterix.Advertise.WeChatGame.ViewModel;
using Zenterix.GameServerProxy;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Login;
using BelvaTra.UI;
using Newtonsoft.Json;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise.ViewModel
{
    public partial class AdvertiseVM : ViewModelBase
    {
        /// <summary>
        /// Stays null until AdvertiseServerConfig parses the server's sound settings; the sound
        /// getters below fall back to empty settings while it is null.
        /// </summary>
        private AdvertiseSoundCfg? _advertiseSoundCfg;
        
        /// <summary>
        /// Null until ReadAdvConfig finds the file on disk or ChangeSllExpireTime creates it.
        /// SaveAdvConfig writes nothing while it is null, so an existing file on disk is kept.
        /// </summary>
        private AdvertiseConfig? _advConfig;

        /// <summary>
        /// Fixed key strings for ad data; they are matched by exact text, so their spelling must
        /// stay the same.
        /// </summary>
        private const string LandingPageKey = "adLandingType";
        private const string ServerContextStrKey = "serverContextStr";
        private const string AmsQrCodeInfoKey = "amsQrcodeInfo";
        private const string WxAdAppJsonKey = "wxAdAppJson";
        private const string WeGameLandingJsonKey = "wegameLandingJson";
        
        /// <summary>
        /// Win32 INI reader: returns the integer stored under section/key in filePath, or def when
        /// the key or file is absent.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);
        
        /// <summary>
        /// Win32 INI reader that copies the value, or Default when it is absent, into RetVal,
        /// truncated to Size characters; the return value is the number of characters copied.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern int GetPrivateProfileString
        (
            string Section,  // points to section name 
            string Key,  //points to key name
            string Default,  // points to default string
            StringBuilder RetVal, // points to destination buffer
            int Size, //size of destination buffer 
            string FilePath //points to initialization filename
        );
        
        #region 单例
        /// <summary>
        /// Singleton accessor. Callers reach the shared view model only through this property.
        /// </summary>
        public static AdvertiseVM Instance => Lazy.Value;
        #endregion 单例

        //PC UA
        private string PcUa = "Mozilla/5.0 (Windows NT 10.0.19045; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/109.0.0.0 Safari/537.36 DaldeVio/7.8.0.20";
        //缓存第三方跟踪链接 qq浏览器，360：旧的键值对缓存
        private readonly Dictionary<string, Dictionary<int, List<string>>> _mapThirdUri = new Dictionary<string, Dictionary<int, List<string>>>();
        //缓存第三方跟踪链接 360：新的键值对缓存，包含本次会话的Cookie，必须缓存
        private readonly Dictionary<string, Dictionary<int, List<string>>> _mapThirdPlayUri = new Dictionary<string, Dictionary<int, List<string>>>();
        //缓存可跳转链接 key:PreRoll RewardVideo 
        private readonly ConcurrentDictionary<string, string> _mapServerContextStr = new ConcurrentDictionary<string, string>();
        //缓存 key: timestamp
        private readonly Dictionary<string, string> _mapSe = new Dictionary<string, string>();
        //缓存 广告服务器传递的广告sdk间参数，键是广告主任务，值是broker间参数
        private readonly ConcurrentDictionary<string, string> _mapAdvSdkConfig = new ConcurrentDictionary<string, string>();

        //缓存激励视频尾帧页广告回传的额外信息
        private readonly ConcurrentDictionary<string, string> _mapWxAdExtra = new ConcurrentDictionary<string, string>();
        //缓存广告回传的额外信息
        private readonly ConcurrentDictionary<string, Dictionary<string, string>> _mapAdExtra = new ConcurrentDictionary<string, Dictionary<string, string>>();
        //缓存微游戏落地页广告回传的json
        private readonly ConcurrentDictionary<string, string> _mapWeGameLandingJson = new ConcurrentDictionary<string, string>();
        
        /// <summary>
        /// Construction has side effects. It registers a message bus, starts background loading and
        /// hooks app exit, so the class is meant to be built once through Instance.
        /// </summary>
        public AdvertiseVM()
        {
            // Initialises the questionnaire view model before any bus message can reach this
            // instance.
            QuestionairVM.Instance.Init();

            BusImpl = new MsgBusImpl();
            // The receive handler is attached before the bus is registered, so OnBusRecvMsg is
            // already wired when MsgService.Register runs.
            BusImpl.InvokeBusRecv += OnBusRecvMsg;
            MsgService.Register(BusImpl);
            
            // Disk config, the cookie check and the user-agent build run off the constructing
            // thread. The constructor can return before they finish, so _advConfig and PcUa may
            // still hold their initial values right after construction.
            Task.Factory.StartNew(() =>
            {
                //界面启动时就读取配置
                ReadAdvConfig();
                // Runs after ReadAdvConfig inside the same task, so it sees whatever config that
                // read produced.
                Check360CookieMapping();
                // Replaces the hard-coded PcUa default with one built from the running OS; if it
                // fails, the default string stays in use.
                InitPcUa();
            });
            
            //有行为退出时保存广告配置
            FXService.Instance.ActAppExit += ActAppExit;
        }

        /// <summary>
        /// Subscribed to FXService's app-exit action in the constructor, so the in-memory config,
        /// including any SllExpireTime change, reaches disk only here.
        /// </summary>
        private void ActAppExit()
        {
            SaveAdvConfig();
        }

        /// <summary>
        /// Set once in the constructor and kept so the registered bus instance stays referenced.
        /// </summary>
        private MsgBusImpl? BusImpl { get; set; }

        /// <summary>
        /// Dispatcher keyed by type-name strings such as "PriviZa.Req.AdTaskBatchReq". It is an
        /// else-if chain, so only the first key found is handled even if cfg holds several. The
        /// outer catch logs any failure and leaves cfg as it was, except where a branch had already
        /// written to it.
        /// </summary>
        public void SetData(Dictionary<string, object> cfg)
        {
            try
            {
                // A key whose value is not a JceStruct is silently ignored, with no log entry.
                if (cfg.ContainsKey(typeof(AdvReqBusData).ToString()))
                {
                    if (cfg[typeof(AdvReqBusData).ToString()] is JceStruct resp0)
                    {
                        //接收PriviZa.AdvReqBusData类型的数据
                        var rsp0 = WupHelper.JceToResp<AdvReqBusData>(resp0);
                        ReceivedAdvReqMsgBus(rsp0.MsgBusName, rsp0.vData);
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvGetBySlotAd).ToString()))
                {
                    // Starts as null so the caller still gets an answer under the return key when
                    // the input is not a JceStruct.
                    PriviZa.Rsp.AdvertiseCardMsg? rsp = null;
                    
                    if (cfg[typeof(AdvGetBySlotAd).ToString()] is JceStruct resp1)
                    {
                        var rsp1 = WupHelper.JceToResp<AdvGetBySlotAd>(resp1);
                        rsp = GetAdvertiseCardMsg(rsp1, cfg);
                    }
                    var retKey = typeof(PriviZa.Rsp.AdvertiseCardMsg).ToString();
                    // Output written back into the caller's dictionary under the AdvertiseCardMsg
                    // type name. It is null when the input could not be read or
                    // GetAdvertiseCardMsg found nothing.
                    cfg[retKey] = rsp;
                }
                else if (cfg.ContainsKey(typeof(PriviZa.Req.AdAwardTaskReq).ToString()))
                {
                    //传入数据类型：AdAwardTaskReq，部分场景使用该方法而不用ReceivedAdvReqMsgBus
                    if (cfg[typeof(PriviZa.Req.AdAwardTaskReq).ToString()] is JceStruct req3)
                    {
                        var reqObj = WupHelper.JceToResp<PriviZa.Req.AdAwardTaskReq>(req3);
                        // Same award handler that ReceivedAdvReqMsgBus uses for this request type,
                        // so both entry paths behave alike.
                        AwardAdTask(reqObj);
                        LogUtils.Log("Advertise", $"recv AdAwardTaskReq, 广告位置：{(EAdvertiseType)reqObj.ReqAdvType}, taskId:{reqObj.TaskId}");
                    }
                }
                else if (cfg.ContainsKey(typeof(PriviZa.Req.AdTaskBatchReq).ToString()))
                {
                    if (cfg[typeof(PriviZa.Req.AdTaskBatchReq).ToString()] is JceStruct req4)
                    {
                        var reqObj = WupHelper.JceToResp<PriviZa.Req.AdTaskBatchReq>(req4);//客户端使用该协议获取广告消息
                        GetAdTask(reqObj);
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvertiseLandingJson).ToString()))
                {
                    if (cfg[typeof(AdvertiseLandingJson).ToString()] is JceStruct req5)
                    {
                        var reqObj = WupHelper.JceToResp<AdvertiseLandingJson>(req5);
                        GetAdvertiseByJson(reqObj);
                        LogUtils.Log("Advertise", $"recv AdvertiseLandingJson, 广告位置：{(EAdvertiseType)reqObj.ReqAdvType}, json:{reqObj.AdvJson}");
                    }
                }
                else if (cfg.ContainsKey(typeof(PriviZa.DownLoad.AdvertiseDownloadRes).ToString()))
                {
                    if (cfg[typeof(PriviZa.DownLoad.AdvertiseDownloadRes).ToString()] is JceStruct req6)
                    {
                        //部分场景将缓存广告素材调整为主动下载制
                        var downloadRes = WupHelper.JceToResp<AdvertiseDownloadRes>(req6);
                        // A null decode stops the whole call here; no other branch runs.
                        if (downloadRes == null)
                        {
                            LogUtils.Error("Advertise", "recv AdvertiseDownloadRes error, rsp is null.");
                            return;
                        }
                        // Starts a download of the resource under its id, URL, local path and file
                        // type.
                        FileDownloadHelper.Instance.DownLoadResource(downloadRes.sResId, downloadRes.sUrl, downloadRes.sResPath, downloadRes.sFileType);
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvertiseTrackNotice).ToString()))
                {
                    if (cfg[typeof(AdvertiseTrackNotice).ToString()] is JceStruct req7)
                    {
                        AdvertiseTrackNotice rsp = WupHelper.JceToResp<AdvertiseTrackNotice>(req7);
                        HandleAdvertiseTrackMsg(rsp);
                    }
                }
                else if (cfg.ContainsKey(typeof(AdvertiseLandingMsg).ToString()))
                {
                    if (cfg[typeof(AdvertiseLandingMsg).ToString()] is JceStruct req7)
                    {
                        AdvertiseLandingMsg rsp = WupHelper.JceToResp<AdvertiseLandingMsg>(req7);
                        // Requests arriving through SetData always pass room level 0 to the
                        // landing handler.
                        const int levelRoom = 0;
                        HandleAdvertiseLandingMsg(rsp, levelRoom);
                    }
                }
                else if (cfg.ContainsKey("GetAdvertiseMapExtInfo"))
                {
                    Dictionary<string, string> mpextinfo = GetMpExtInfo();
                    // Results are returned under "AdvertiseMapExtInfo", a different key from the
                    // "GetAdvertiseMapExtInfo" request key.
                    cfg["AdvertiseMapExtInfo"] = mpextinfo;
                }
                else if (cfg.ContainsKey("AdvFunnelReqTrack"))
                {
                    // The request and response funnel keys both receive the whole cfg, so
                    // OnFunnelTrack must tell the two cases apart from cfg itself.
                    OnFunnelTrack(cfg);
                }
                else if(cfg.ContainsKey("AdvFunnelRspTrack"))
                {
                    OnFunnelTrack(cfg);
                }
                else if (cfg.ContainsKey("GetQRCodeImage"))
                {
                    // Has its own try, so a bad QR request sets the result to null instead of
                    // reaching the outer catch and leaving the key unchanged.
                    try
                    {
                        // Only a url: 140-pixel code with a white edge. A url and pixel: that
                        // pixel size with a white edge. All three keys: all caller values. Pixel
                        // without url: falls to the else and gives null.
                        if (cfg.ContainsKey("url") && !cfg.ContainsKey("pixel"))
                        {
                            cfg["GetQRCodeImage"] = QrCodeHelper.GetAdvQrCode(cfg["url"].ToString(), 140, true);
                        }
                        else if (cfg.ContainsKey("url") && cfg.ContainsKey("pixel") && !cfg.ContainsKey("whiteEdge"))
                        {
                            // The (int) unbox throws if "pixel" holds any other boxed type, such
                            // as a long. The inner catch then sets the result to null.
                            cfg["GetQRCodeImage"] = QrCodeHelper.GetAdvQrCode(cfg["url"].ToString(), (int)cfg["pixel"], true);
                        }
                        else if (cfg.ContainsKey("url") && cfg.ContainsKey("pixel") && cfg.ContainsKey("whiteEdge"))
                        {
                            // Example: url "x", pixel 200, whiteEdge false produces a 200-pixel
                            // code with no edge. A null url throws on ToString and yields null.
                            cfg["GetQRCodeImage"] = QrCodeHelper.GetAdvQrCode(cfg["url"].ToString(), (int)cfg["pixel"], (bool)cfg["whiteEdge"]);
                        }
                        else
                        {
                            cfg["GetQRCodeImage"] = null;
                        }
                    }
                    catch (Exception e)
                    {
                        cfg["GetQRCodeImage"] = null;
                        // Only the message is logged; the caller sees just the null result.
                        LogUtils.Error("Advertise", e.Message);
                    }
                }
                else if (cfg.ContainsKey(typeof(OpenH5Adv).ToString()))
                {
                    if (cfg[typeof(OpenH5Adv).ToString()] is JceStruct req10)
                    {
                        OpenH5Adv h5Adv = WupHelper.JceToResp<OpenH5Adv>(req10);
                        OpenH5Adv(h5Adv);
                    }
                }
                else if (cfg.ContainsKey(typeof(SetTrackSdkConfig).ToString()))
                {
                    if (cfg[typeof(SetTrackSdkConfig).ToString()] is JceStruct req11)
                    {
                        SetTrackSdkConfig trackSdkConfig = WupHelper.JceToResp<SetTrackSdkConfig>(req11);
                        HandleTrackSdkConfigTrack(trackSdkConfig);
                    }
                }
                else if (cfg.ContainsKey(typeof(PriviZa.Landing.AcquireMiniGame).ToString()))
                {
                    if (cfg[typeof(PriviZa.Landing.AcquireMiniGame).ToString()] is JceStruct req12)
                    {
                        AcquireMiniGame acquireMiniGame = WupHelper.JceToResp<AcquireMiniGame>(req12);
                        AcquireMiniProgram(acquireMiniGame);
                    }
                }
                else if (cfg.ContainsKey(typeof(PriviZa.Landing.OpenMiniPrograms).ToString()))
                {
                    if (cfg[typeof(PriviZa.Landing.OpenMiniPrograms).ToString()] is JceStruct req13)
                    {
                        OpenMiniPrograms openMiniPrograms = WupHelper.JceToResp<OpenMiniPrograms>(req13);
                        OpenMiniPrograms(openMiniPrograms);
                    }
                }
                else if (cfg.ContainsKey(typeof(VelreNex.WeChatGame.WXAppletStartReprotInfo).ToString()))
                {
                    // The check uses the fully qualified name and the lookup uses the imported
                    // short name; both resolve to the same type, so the key is the same.
                    if (cfg[typeof(WXAppletStartReprotInfo).ToString()] is JceStruct startReport)
                    {
                        WXAppletStartReprotInfo startReprotInfo = WupHelper.JceToResp<WXAppletStartReprotInfo>(startReport);
                        // Passes the reported app id, game flag, name, icon and launch source to
                        // the applet helper.
                        AppletGameHelper.Instance.AppletStarted(startReprotInfo.sWXAppId, startReprotInfo.bAppletGame, startReprotInfo.sGameName, startReprotInfo.sIcon, startReprotInfo.sLaunchFrom);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"SetData Exception: {e.Message}");
            }
        }

        /// <summary>
        /// 接收消息总线发来的广告需求消息
        /// </summary>
        /// <param name="msgBusName">接收到的协议名</param>
        /// <param name="vData">待反序列化的协议二进制数据</param>
        public void ReceivedAdvReqMsgBus(string msgBusName, List<byte> vData)
        {
            // Routes raw bus payloads by exact protocol type name (namespace included) to the
            // matching handler. Names with no branch are dropped without a log entry. A decode
            // failure in any branch is caught and logged by message only.
            try
            {
                // An empty name or missing payload is logged and dropped before any type
                // comparison.
                if (string.IsNullOrWhiteSpace(msgBusName) || vData == null)
                {
                    LogUtils.Error("Advertise", "ReceivedAdvReqMsgBus error, msg is null or data is null.");
                    return;
                }
                if (msgBusName == typeof(ChatTopBannerReq).ToString())
                {
                    //聊天页置顶Banner
                    var req = WupHelper.ByteToResp<ChatTopBannerReq>(vData.ToArray());
                    // Each branch copies the byte list into an array because ByteToResp takes a
                    // byte array.
                    QueryAd_ChatTopBannerReq(req);
                }
                else if (msgBusName == typeof(ChatXfqReq).ToString())
                {
                    //聊天页喜放球
                    var req = WupHelper.ByteToResp<ChatXfqReq>(vData.ToArray());
                    QueryAd_ChatXfqReq(req);
                }
                else if (msgBusName == typeof(OfflineReq).ToString())
                {
                    //离线房间
                    var req = WupHelper.ByteToResp<OfflineReq>(vData.ToArray());
                    QueryAd_OfflineReq(req);
                }
                else if (msgBusName == typeof(PreRollReq).ToString())
                {
                    //PreRoll广告
                    var req = WupHelper.ByteToResp<PreRollReq>(vData.ToArray());
                    QueryAd_PreRollReq(req);
                }
                else if (msgBusName == typeof(RewardReq).ToString())
                {
                    //激励视频
                    var req = WupHelper.ByteToResp<RewardReq>(vData.ToArray());
                    QueryAd_RewardReq(req);
                }
                else if (msgBusName == typeof(RewardPreloadReq).ToString())
                {
                    //激励视频-预加载
                    var req = WupHelper.ByteToResp<RewardPreloadReq>(vData.ToArray());
                    QueryAd_RewardPreloadReq(req);
                }
                else if (msgBusName == typeof(RewardPreloadReqV2).ToString())
                {
                    //激励视频-预加载V2
                    var req = WupHelper.ByteToResp<RewardPreloadReqV2>(vData.ToArray());
                    QueryAd_RewardPreloadReqV2(req);
                }
                else if (msgBusName == typeof(SmallWindmillReq).ToString())
                {
                    //小风车
                    var req = WupHelper.ByteToResp<SmallWindmillReq>(vData.ToArray());
                    QueryAd_SmallWindmillReq(req);
                }
                else if (msgBusName == typeof(TreasureBoxTaskReq).ToString())
                {
                    var req = WupHelper.ByteToResp<TreasureBoxTaskReq>(vData.ToArray());
                    QueryAd_TreasureBoxTaskReq(req);
                }
                else if (msgBusName == typeof(TreasureBoxVideoReq).ToString())
                {
                    var req = WupHelper.ByteToResp<TreasureBoxVideoReq>(vData.ToArray());
                    QueryAd_TreasureBoxVideoReq(req);
                }
                else if (msgBusName == typeof(SearchReq).ToString())
                {
                    //搜索页
                    var req = WupHelper.ByteToResp<SearchReq>(vData.ToArray());
                    QueryAd_SearchReq(req);
                }
                else if (msgBusName == typeof(BigCardReq).ToString())
                {
                    //大卡页
                    var req = WupHelper.ByteToResp<BigCardReq>(vData.ToArray());
                    QueryAd_BigCardReq(req);
                }
                else if (msgBusName == typeof(HomepageHeaderReq).ToString())
                {
                    //首页顶部大卡
                    var req = WupHelper.ByteToResp<HomepageHeaderReq>(vData.ToArray());
                    QueryAd_HomepageHeaderReq(req);
                }
                else if (msgBusName == typeof(LivepageHeaderReq).ToString())
                {
                    //直播页顶部大卡
                    var req = WupHelper.ByteToResp<LivepageHeaderReq>(vData.ToArray());
                    QueryAd_LivepageHeaderReq(req);
                }
                else if (msgBusName == typeof(NotifyPopupReq).ToString())
                {
                    //弹窗式广告
                    var req = WupHelper.ByteToResp<NotifyPopupReq>(vData.ToArray());
                    QueryAd_NotifyPopupReq(req);
                }
                else if (msgBusName == typeof(PriviZa.Req.AdAwardTaskReq).ToString())
                {
                    //对广告任务进行领奖 仅AdAwardTaskReq
                    var reqObj = WupHelper.ByteToResp<PriviZa.Req.AdAwardTaskReq>(vData.ToArray());
                    // The award and batch-task requests can also arrive through SetData as Jce
                    // structs; both paths end in AwardAdTask and GetAdTask.
                    AwardAdTask(reqObj);
                    LogUtils.Log("Advertise", $"recv AdAwardTaskReq, 广告位置：{(EAdvertiseType)reqObj.ReqAdvType}, taskId:{reqObj.TaskId}");
                }
                else if (msgBusName == typeof(PriviZa.Req.AdTaskBatchReq).ToString())
                {
                    //客户端使用该协议获取广告消息
                    var reqObj = WupHelper.ByteToResp<PriviZa.Req.AdTaskBatchReq>(vData.ToArray());
                    GetAdTask(reqObj);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }

        /// <summary>
        /// 接收消息总线的通知
        /// </summary>
        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus? sender = null, bool bcross = false, Dictionary<string, object>? objMap = null)
        {
            // Bus receive handler wired in the constructor. It branches only on uri, and any
            // decode or handler error is caught and logged here.
            try
            {
                if (uri == typeof(SecDownloadRsp).ToString())
                {
                    // The raw payload goes to the download helper undecoded, so that helper parses
                    // the response itself.
                    FileDownloadHelper.Instance.DownloadFinished(data);
                }
                else if (uri == typeof(AppServerCfg).ToString())
                {
                    var serverCfg = WupHelper.ByteToResp<AppServerCfg>(data.ToArray());
                    // Sound config is parsed first. AdvertiseServerConfig catches its own errors,
                    // so a bad sound entry does not stop the applet helper below from receiving
                    // the same config.
                    AdvertiseServerConfig(serverCfg);
                    AppletGameHelper.Instance.HandleServerConfig(serverCfg);
                }
                else if (uri == typeof(OpenWxLoginWndRsp).ToString())
                {
                    var loginRsp = WupHelper.ByteToResp<OpenWxLoginWndRsp>(data.ToArray());
                    AppletGameHelper.Instance.HandleWxLoginResult(loginRsp);
                }
                else if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    var loginState = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    AppletGameHelper.Instance.HandleLoginStateChange(loginState);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }

        /// <summary>
        /// 获取离线房间广告配置信息
        /// </summary>
        /// <returns>返回的音效配置，否则拿到空配置</returns>
        private AdvertiseSoundInfo GetOfflineSoundInfo()
        {
            // Each sound getter returns the configured section when present. Otherwise it returns
            // a fresh, empty AdvertiseSoundInfo, so callers never get null, and changes made to a
            // fallback object are not kept.
            if (_advertiseSoundCfg != null && _advertiseSoundCfg.OfflineSoundInfo != null)
            {
                return _advertiseSoundCfg.OfflineSoundInfo;
            }else
            {
                return new AdvertiseSoundInfo();
            }
        }

        /// <summary>
        /// 获取激励广告配置信息
        /// </summary>
        /// <returns></returns>
        private AdvertiseSoundInfo GetRewardSoundInfo()
        {
            // Same fallback rule as the offline getter, for the reward video section.
            if (_advertiseSoundCfg != null && _advertiseSoundCfg.RewardSoundInfo != null)
            {
                return _advertiseSoundCfg.RewardSoundInfo;
            }else
            {
                return new AdvertiseSoundInfo();
            }
        }

        /// <summary>
        /// 获取小风车广告音效配置
        /// </summary>
        /// <returns></returns>
        private AdvertiseSoundInfo GetSmallWindmillSoundInfo()
        {
            // Same fallback rule, for the small windmill section.
            if (_advertiseSoundCfg != null && _advertiseSoundCfg.SmallWindmillSoundInfo != null)
            {
                return _advertiseSoundCfg.SmallWindmillSoundInfo;
            }else
            {
                return new AdvertiseSoundInfo();
            }
        }

        /// <summary>
        /// 获取PreRoll广告
        /// </summary>
        /// <returns></returns>
        private AdvertiseSoundInfo GetPreRollSoundInfo()
        {
            // Same fallback rule, for the PreRoll section.
            if (_advertiseSoundCfg != null && _advertiseSoundCfg.PreRollSoundInfo != null)
            {
                return _advertiseSoundCfg.PreRollSoundInfo;
            }else
            {
                return new AdvertiseSoundInfo();
            }
        }

        /// <summary>
        /// 获取Banner广告
        /// </summary>
        /// <returns></returns>
        private AdvertiseSoundInfo GetBannerSoundInfo()
        {
            // Same fallback rule, for the banner section.
            if (_advertiseSoundCfg != null && _advertiseSoundCfg.BannerSoundInfo != null)
            {
                return _advertiseSoundCfg.BannerSoundInfo;
            }
            else
            {
                return new AdvertiseSoundInfo();
            }
        }

        /// <summary>
        /// 获取宝箱广告
        /// </summary>
        /// <returns></returns>
        private AdvertiseSoundInfo GetTreasureSoundInfo()
        {
            // Same fallback rule, for the treasure box section.
            if (_advertiseSoundCfg != null && _advertiseSoundCfg.TreasureSoundInfo != null)
            {
                return _advertiseSoundCfg.TreasureSoundInfo;
            }
            else
            {
                return new AdvertiseSoundInfo();
            }
        }

        /// <summary>
        /// Reads only the "AdvertiseSoundCfg" entry of the server config. A missing entry leaves
        /// the current sound settings untouched.
        /// </summary>
        public void AdvertiseServerConfig(AppServerCfg cfg)
        {
            try
            {
                Dictionary<string, string>? dictCfg = cfg.dictAllCfg;
                // A config without its dictionary is ignored without a log entry.
                if (dictCfg == null)
                {
                    return;
                }
                //处理平台服务端配置的广告音效配置
                if (dictCfg.ContainsKey("AdvertiseSoundCfg"))
                {
                    string? soundConfigStr = dictCfg["AdvertiseSoundCfg"];
                    // An empty value is logged through the throw and catch below, and the previous
                    // _advertiseSoundCfg stays in place.
                    if (string.IsNullOrWhiteSpace(soundConfigStr))
                    {
                        throw new Exception("AppServerCfg rsp.dictAllCfg[\"AdvertiseSoundCfg\"] is null");
                    }
                    // Qualified because both System.Text.Json and Newtonsoft.Json are imported,
                    // and each has a JsonSerializer. Invalid JSON throws before assignment and
                    // keeps the old settings. A literal "null" sets the field to null, and the
                    // getters then fall back to empty settings.
                    _advertiseSoundCfg = System.Text.Json.JsonSerializer.Deserialize<AdvertiseSoundCfg>(soundConfigStr);
                    LogUtils.Log("Advertise", "sound config: " + soundConfigStr);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"AdvertiseServerConfig Exception: {e.Message}");
            }
        }

        private void InitPcUa()
        {
            try
            {
                var ua = GenerateUserAgent();
                // Example: ExeVersion "V" gives "zenterix-pc exe/V" as the trailing product token.
                string appInfo = $"zenterix-pc exe/{FXService.Instance.ExeVersion}";
                // Example: with GenerateUserAgent returning "Mozilla/5.0 (Windows NT 10.0.19045;
                // Win64; x64)", the result is that prefix followed by the fixed engine tokens and
                // appInfo.
                string ret = $"{ua} AppleWebKit/537.36 (KHTML, like Gecko) Chrome/109.0.0.0 Safari/537.36 {appInfo}";
                PcUa = ret;
                // Passes the same string to the report HTTP client, so report requests carry the
                // rebuilt agent. On failure, neither PcUa nor the client is changed.
                ReportHttpClientService.SetUserAgent(PcUa);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"{e.Message}");
            }
        }

        /// <summary>
        /// Builds the platform part of a browser user agent from runtime information.
        /// </summary>
        private string GenerateUserAgent()
        {
            // The lower-cased enum name, for example X64 gives "x64" and X86 gives "x86".
            string osArchitecture = RuntimeInformation.OSArchitecture.ToString().ToLower();
            
            // On Windows this is text like "Microsoft Windows 10.0.19045".
            string osName = RuntimeInformation.OSDescription.Trim();

            // Falls back to a fixed Windows 10 x64 prefix when either runtime value is blank.
            if (string.IsNullOrWhiteSpace(osArchitecture) || string.IsNullOrWhiteSpace(osName))
            {
                //读取操作系统架构或者操作系统名称为空
                return "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";
            }

            //修补系统名称
            string baseOsName = osName.Replace("Microsoft Windows ", "Windows NT ");
            //修补架构Win32-x86，Win64-x64，目前我们没有arm与itanium机型
            string osInfo = osArchitecture == "x86" ? "Win32; x86" : "Win64; x64";

            // Example: "Microsoft Windows 10.0.19045" with x64 gives "Mozilla/5.0 (Windows NT
            // 10.0.19045; Win64; x64)". Only x86 maps to "Win32; x86"; every other architecture,
            // Arm64 included, is reported as "Win64; x64".
            return $"Mozilla/5.0 ({baseOsName}; {osInfo})";
        }

        /// <summary>
        /// 将Sll过期时间更新为当前时间
        /// </summary>
        private void ChangeSllExpireTime()
        {
            // Creates the config when none was loaded, then stamps the current UTC time in Unix
            // seconds. The value stays in memory until SaveAdvConfig runs at exit.
            try
            {
                _advConfig ??= new AdvertiseConfig();
                long unixTimeSeconds = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                _advConfig.SllExpireTime = unixTimeSeconds;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }
        
        /// <summary>
        /// 读取广告配置
        /// </summary>
        private void ReadAdvConfig()
        {
            try
            {
                // Same path that SaveAdvConfig writes: the app config folder plus
                // "Advertise\AdvConfig.config".
                string advCfgPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvConfig.config");
                // With no file, _advConfig is left as it is.
                if (File.Exists(advCfgPath))
                {
                    //文件存在
                    AdvertiseConfig cfg = new AdvertiseConfig();
                    
                    using (StreamReader sr = File.OpenText(advCfgPath))
                    {
                        var data = sr.ReadToEnd();
                        // An empty file still assigns a default AdvertiseConfig below, so later
                        // saves write a file with values.
                        if (!string.IsNullOrEmpty(data))
                        {
                            // The file holds Base64 text of Jce bytes. Invalid Base64 throws a
                            // FormatException, which is caught below, and _advConfig is left
                            // unchanged.
                            JceInputStream jceInputStream = new JceInputStream(Convert.FromBase64String(data));
                            cfg.ReadFrom(jceInputStream);
                        }
                        // Assigned only after a successful parse, so a failed read never exposes a
                        // half-read config.
                        _advConfig = cfg;
                    }
                    
                    
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }
        
        /// <summary>
        /// 保存广告配置
        /// </summary>
        private void SaveAdvConfig()
        {
            try
            {
                // A null config writes nothing, and any file already on disk stays as it was.
                if(_advConfig == null)
                {
                    //保存值为空
                    return;
                }
                string advColder = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\");
                if (!Directory.Exists(advColder))
                {
                    // CreateText below fails if the Advertise folder is missing, so it is created
                    // first.
                    Directory.CreateDirectory(advColder);
                }
                string advCfgPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvConfig.config");
                    
                // Reads the field once so serialization works on one object even if the field is
                // reassigned meanwhile.
                var advConfig = _advConfig;
                JceOutputStream output = new JceOutputStream();
                advConfig.WriteTo(output);
                // Mirror of ReadAdvConfig: Jce bytes are Base64-encoded as text, so the reader can
                // decode them back with FromBase64String.
                string data = Convert.ToBase64String(output.toByteArray());
                // CreateText truncates an existing file, so each save fully replaces the earlier
                // content.
                using (StreamWriter sw = File.CreateText(advCfgPath))
                {
                    sw.Write(data);
                    sw.Flush();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }
    }
}
