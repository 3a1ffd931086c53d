/*
 * Runs the welfare center as one shared view model. It requests the task list, the point mall and
 * the user's point total through NetService, then turns each response into observable collections
 * and properties that the UI binds to. Task buttons lead to one of three paths: an action URL that
 * posts a message-bus request or opens a browser, a QR code, or an ad landing. For cards whose
 * template is "adgame_task", an ad is requested through AdvertiseManager under a generated key,
 * and the answer comes back on the message bus. The ad is then cached and written into the
 * matching card, and a later game-state message marks that card finished once the server accepts
 * the progress update. A one-second timer counts down the hour box, and every task response
 * replaces TaskItemInfo as a whole.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using DaldeVio.Helpers;
using DaldeVio.Module.Welfare.Model;
using DaldeVio.Module.Welfare.Report;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using PriviZa.Req;
using PriviZa.Rsp;
using VelreNex;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.Task;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Web;
using Wup;
using Wup.Jce;

namespace DaldeVio.Module.Welfare.ViewModel
{
    public partial class WelfareVm : ViewModelBase
    {        
        /// <summary>
        /// Backing field for IsRedPoint, written only through ChangeLevelCtrlRedPoint whenever
        /// TaskFinishCount is assigned.
        /// </summary>
        private bool _isRedPoint;
        /// <summary>
        /// Bus subscriber created once by InitBusImpl; only message types whose names are in its
        /// Registers list reach OnBusRecvMsg.
        /// </summary>
        private MsgBusImpl _busImpl;
        private ToastInfo _popupToastInfo = new ToastInfo(3000); // 浮层toast
        /// <summary>
        /// Game card items ordered by their position in the task list, rebuilt by SortGameCardAdv
        /// from GameCardTaskList; GameCardAdvReq copies them into a freshly built list so ads
        /// survive a reload without a new request.
        /// </summary>
        private List<UserTaskItemInfo> SortedGameCardAdvList { get; set; } = new List<UserTaskItemInfo>();
        /// <summary>
        /// Ads received from the bus, keyed by the UuidKey that QueryAd_WelfareGameCard generated;
        /// ToCompleteTask looks ads up here and OnInvokeOpenWXGameState searches the values by
        /// sAdenvReqUniqId.
        /// </summary>
        private Dictionary<string, GameCardAdvInfo> GameCardAdvDict { get; set; } = new Dictionary<string, GameCardAdvInfo>();
        /// <summary>
        /// Item1 of the key is the card's index in TaskItemInfo and Item2 the ad's iFromType;
        /// writing an existing key replaces the earlier item.
        /// </summary>
        private Dictionary<Tuple<int, int>, UserTaskItemInfo> GameCardTaskList { get; set; } = new Dictionary<Tuple<int, int>, UserTaskItemInfo>(); // key:任务位置索引, value:任务信息
        /// <summary>
        /// Taken only inside SortGameCardAdv; the other methods that read or write the game card
        /// collections do not lock it.
        /// </summary>
        private object _GameCardLocker = new object();
        /// <summary>
        /// Read in bAllTaskListHide and in step 3.1 of GameCardAdvReq, where an unset id only
        /// triggers an ad request while this is true.
        /// </summary>
        private bool _bPopupState = false;
        /// <summary>
        /// Combined with _bPopupState in bAllTaskListHide; a refresh clears the game card caches
        /// only while both flags are false.
        /// </summary>
        private bool _bWndState = false;
        private int iFromType;
        /// <summary>
        /// Time of the last accepted OnLanding call, used for its two-second debounce; it starts at
        /// construction, so a landing within two seconds of the first Instance access is dropped.
        /// </summary>
        private DateTime _lastOnLandingTime = DateTime.Now;

        /// <summary>
        /// 单例模式
        /// </summary>
        private static readonly Lazy<WelfareVm> Lazy =
            new(() => new WelfareVm());
        /// <summary>
        /// The constructor runs on the first read of Instance, and the default Lazy&lt;T&gt; mode
        /// makes concurrent first reads share a single instance.
        /// </summary>
        public static WelfareVm Instance => Lazy.Value;

        /// <summary>
        /// 私有构造
        /// </summary>
        private WelfareVm()
        {
            // The bus subscription is made here so that ad and game-state messages arriving after
            // first access are handled; the details URL is chosen once from bDevEnv and stays
            // fixed for the singleton's life.
            InitBusImpl();
            InitIntegralDetailsUrl();
        }

        #region 福利中心UI

        /// <summary>
        /// 右边工具栏button红点
        /// </summary>
        public bool IsRedPoint
        {
            get => _isRedPoint;
            set => this.SetProperty(ref _isRedPoint, value);
        }

        private void ChangeLevelCtrlRedPoint()
        {
            // The red point shows whenever at least one item was counted as finished and not yet
            // claimed, or when the hour box countdown reached zero.
            IsRedPoint = TaskFinishCount > 0;
        }

        /// <summary>
        /// 初始化消息总线接收
        /// </summary>
        public void InitBusImpl()
        {
            // The null check keeps this public method idempotent; without it a second call would
            // register another subscriber and every message would be handled twice.
            if (_busImpl == null)
            {
                _busImpl = new MsgBusImpl();
                // Registration uses the same full type names that OnBusRecvMsg compares against; a
                // registered type with no branch there is received and ignored.
                _busImpl.Registers.Add(typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString());
                _busImpl.Registers.Add(typeof(PriviZa.Rsp.AdvertiseTrBoxTaskMsg).ToString());
                _busImpl.Registers.Add(typeof(PriviZa.OpenWXGameState).ToString());
                _busImpl.InvokeBusRecv += OnBusRecvMsg;
                BelvaTra.MsgBus.MsgService.Register(_busImpl);
            }
        }

        /// <summary>
        /// 消息总线收到消息的调用
        /// </summary>
        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender, bool bcross,
            Dictionary<string, object> objMap)
        {
            try
            {
                // The bus gives the payload as raw bytes; each branch decodes them into the type
                // named by the uri, and a decode exception is caught below with only its message
                // logged.
                if (uri == typeof(PriviZa.Rsp.AdvertiseTrBoxTaskMsg).ToString())
                {
                    var msg = WupHelper.ByteToResp<PriviZa.Rsp.AdvertiseTrBoxTaskMsg>(data.ToArray());
                    // OnInvokeGameCardAdvRecv treats a message with no AdvInfo as a failed ad and
                    // hides that card.
                    OnInvokeGameCardAdvRecv(msg);
                }
                else if (uri == typeof(PriviZa.OpenWXGameState).ToString())
                {
                    var msg = WupHelper.ByteToResp<PriviZa.OpenWXGameState>(data.ToArray());
                    // The card itself is not touched here; it is marked finished only after the
                    // server confirms the progress update in OnRspUpdateUserLevelTaskProgress.
                    OnUpdateUserLevelTaskProgress(msg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion

        #region 构造福利中心浮层

        /// <summary>
        /// 获取福利中心数据
        /// </summary>
        public void GetWelfareCenter()
        {
            // Both requests go out independently and their responses may arrive in either order;
            // passing true, true lets the task response clear the game card caches and send
            // exposure reports.
            GetUserPointCount();
            GetLiveBoxUserGrowthPage(true, true);
        }

        /// <summary>
        /// 刷新任务中心和积分商城
        /// </summary>
        public void RefreshTaskCenterAndIntegral()
        {
            // Unlike GetWelfareCenter, this requests only the mixed task module, which is handled
            // with both flags false: no cache clearing, no exposure reports, and the point mall
            // list is left as it is.
            GetUserPointCount();
            GetLiveBoxMixedTaskModule();
        }

        /// <summary>
        /// 获取任务列表
        /// 前端场景适配 1:浮层 8:界面游戏详情（弃用）9:福利中心
        /// </summary>
        public void GetLiveBoxUserGrowthPage(bool needRefresh = false, bool needReport = false)
        {
            try
            {
                var tReq = new ZENTERIX.GetLiveBoxUserGrowthPageReq
                {
                    tId = FXService.Instance.UserId(),
                    iFromType = 9 // 游戏中心传9
                };

                // The flags travel in reqContext because the response arrives in a separate
                // callback; OnGetLiveBoxUserGrowthPage reads them back by these exact keys.
                var Param1 = new Dictionary<String, Object>
                {
                    { "needRefresh", needRefresh },
                    { "needReport", needReport }
                };

                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getLiveBoxUserGrowthPage"),
                    OnCallRsp = OnGetLiveBoxUserGrowthPage,
                    reqContext = Param1,
                };

                // Req returns at once; OnGetLiveBoxUserGrowthPage runs later, when the response
                // arrives.
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetLiveBoxUserGrowthPage(TafRsp obj)
        {
            try
            {
                // A transport failure returns before anything is changed, so the current task list
                // and point mall stay on screen.
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError(
                        "getLiveBoxUserGrowthPage error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                    return;
                }

                bool needRefresh = false;
                bool needReport = false;
                // If the context or a key is missing, the flag stays false; a non-bool value would
                // make the cast throw, which the outer catch logs.
                if (obj.reqContext is Dictionary<string, Object> context)
                {
                    if (context.ContainsKey("needRefresh"))
                    {
                        needRefresh = (bool)context["needRefresh"];
                    }

                    if (context.ContainsKey("needReport"))
                    {
                        needReport = (bool)context["needReport"];
                    }
                }

                // The retCode check comes after the flags are read, but both failure paths return
                // without changing any state.
                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getLiveBoxUserGrowthPage error, obj.retCode:{obj.retCode}");
                    return;
                }

                var rspPack = WupHelper.PacketToResp<ZENTERIX.GetLiveBoxUserGrowthPageRsp>(obj.rspPack);
                if (rspPack == null)
                {
                    LogHelper.LogError("getLiveBoxUserGrowthPage error, rsp is null");
                    return;
                }

                // An empty module list returns before either handler runs, unlike the handlers
                // themselves, which replace their lists even on empty input.
                if (rspPack.vModule == null || rspPack.vModule.Count <= 0)
                {
                    LogHelper.LogError(
                        $"getLiveBoxUserGrowthPage error, rsp.vModule is null or rsp.vModule.Count <= 0, sMessage:{rspPack.sMessage}");
                    return;
                }

                // Each module is decoded by iType: 9 as LiveBoxPointMallModule and 11 as
                // LiveBoxMixedTaskModule, and any other type is skipped. If the same type appears
                // twice, the later handler call replaces the earlier result.
                foreach (var v in rspPack.vModule)
                {
                    if (v.iType == 9) // 积分商城模块
                    {
                        if (v.vData != null)
                        {
                            var param = WupHelper.ByteToResp<ZENTERIX.LiveBoxPointMallModule>(v.vData.ToArray());
                            if (param == null || param.tPointMall == null)
                            {
                                LogHelper.LogError(
                                    $"getLiveBoxUserGrowthPage error, LiveBoxPointMallModule's tPointMall is null");
                                // Skips only this module, so a bad point mall block does not stop
                                // the task module from loading.
                                continue;
                            }

                            LiveBoxPointMallModuleHandle(param.tPointMall, needReport);
                        }
                        else
                        {
                            LogHelper.LogError($"getLiveBoxUserGrowthPage error, LiveBoxPointMallModule is null, v.iType:{v.iType}");
                        }
                    }
                    else if (v.iType == 11) // 任务推荐区
                    {
                        if (v.vData != null)
                        {
                            var param = WupHelper.ByteToResp<ZENTERIX.LiveBoxMixedTaskModule>(v.vData.ToArray());
                            // The decoded module may be null; LiveBoxMixedTaskModuleHandle logs
                            // that case, yet its finally block still sets TaskItemInfo to an empty
                            // collection.
                            LiveBoxMixedTaskModuleHandle(param, needRefresh, needReport);
                        }
                        else
                        {
                            LogHelper.LogError(
                                $"getLiveBoxUserGrowthPage error, LiveBoxMixedTaskModule is null, v.iType:{v.iType}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Failure paths set ToastText on the existing instance rather than replacing it, so the
        /// setter here fires only when the whole object is swapped.
        /// </summary>
        public ToastInfo PopupToastInfo
        {
            get => _popupToastInfo;
            set => this.SetProperty(ref _popupToastInfo, value);
        }

        // Static, so that the room's welfare window (CalroLia) runs a task's action without this
        // view model, whose bus handlers would answer that process's messages a second time.
        public static void OnCallZenterixAction(string action)
        {
            try
            {
                // An empty action logs and returns before any Uri is built.
                if (string.IsNullOrEmpty(action))
                {
                    LogHelper.LogError("OnCallZenterixAction error, action is empty.");
                    return;
                }

                // A relative or malformed action makes the Uri constructor throw
                // UriFormatException, which the catch below logs.
                Uri uri = new Uri(action);
                // Links without telmeto are opened in the default browser. A web token is added
                // only for hosts under the site's own domain.
                if (!action.Contains("telmeto="))
                {
                    // The "telmeto=" test matches the whole string and is case-sensitive. The
                    // suffix includes the leading dot, so "a.streamsite.example" gets a token but
                    // the bare "streamsite.example" does not.
                    var webToken = uri.Host.EndsWith(".streamsite.example", StringComparison.OrdinalIgnoreCase);
                    // OpenUrlByExternal adds its own check and drops any URL whose scheme is not
                    // http or https.
                    OpenUrlByExternal(uri.AbsoluteUri, webToken);
                    LogHelper.LogInfo($"Going to JumpUrl: {action}, webToken: {webToken}");
                    return;
                }

                // telmeto is compared case-insensitively. Unknown actions fall through the switch
                // and do nothing.
                var aCollection = HttpUtility.ParseQueryString(uri.Query);
                // The action can contain "telmeto=" in a place other than the query, such as the
                // fragment; then the parsed query lacks the key and only an error is logged.
                if (aCollection.Count <= 0 || aCollection["telmeto"] == null)
                {
                    LogHelper.LogError($"Handle ZenterixAction Error: Action={action}, collection is error.");
                    return;
                }

                // Lower-casing lets "LiveList" match "livelist"; a value matching no case falls
                // through and posts nothing.
                var telmeTo = aCollection["telmeto"].ToLower();
                switch (telmeTo)
                {
                    case "liveroompanel": // 跳转直播间
                        HandleTelmeToLiveRoomPanel();
                        break;

                    case "recharge": // 充值
                        // A missing product_type arrives as null, and HandleTelmeToRecharge
                        // returns without posting.
                        var productType = aCollection["product_type"];
                        HandleTelmeToRecharge(productType);
                        break;

                    case "openlive": // 开播
                        HandleTelmeToOpenLive();
                        break;

                    case "livelist": // 跳转分区
                        var sectionIdStr = aCollection["section_id"];
                        var gameTitleStr = aCollection["title"];
                        // ParseQueryString has already decoded the value once, so this second
                        // decode turns "%2520" first into "%20" and then into a space; a missing
                        // title stays null.
                        var gameNameStr = System.Web.HttpUtility.UrlDecode(gameTitleStr);
                        // A missing or non-numeric section_id logs the whole action and posts
                        // nothing.
                        if (int.TryParse(sectionIdStr, out var gameId))
                        {
                            HandleTelmeToLiveList(gameId, gameNameStr);
                        }
                        else
                        {
                            LogHelper.LogError(
                                $"Cannot handle ZenterixAction livelist: sectionId={sectionIdStr},title={gameTitleStr},action={action}");
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 直播间
        /// </summary>
        private static void HandleTelmeToLiveRoomPanel()
        {
            // Posts the request with no parameters; whatever handles TaskGoHomepage on the bus
            // performs the navigation.
            var msg = new TaskGoHomepage();
            MsgService.PostMsg(msg);
        }

        /// <summary>
        /// 充值
        /// 产品类型：1 - 星光, 2 - 金豆, 3 - 银豆
        /// </summary>
        private static void HandleTelmeToRecharge(string productType)
        {
            // A blank product type posts nothing at all instead of opening the default recharge
            // page.
            if (string.IsNullOrWhiteSpace(productType))
            {
                return;
            }

            // Any value other than "2" or "3", including "1" and unknown values such as "9", keeps
            // this default.
            var type = ShowRecharge.RechargeType.HYCoin;
            switch (productType)
            {
                case "2":
                    type = ShowRecharge.RechargeType.GoldBean;
                    break;
                case "3":
                    type = ShowRecharge.RechargeType.SilverBean;
                    break;
            }

            // The recharge request is posted to the bus; this class gets no reply to it.
            var msg = new ShowRecharge()
            {
                iMode = 1,
                iType = (int)type
            };
            MsgService.PostMsg(msg);
        }

        /// <summary>
        /// 跳转主播中心
        /// </summary>
        private static void HandleTelmeToOpenLive()
        {
            var msg = new TaskGoAnchor()
            {
                bEnter = true,
                iCode = 0
            };
            MsgService.PostMsg(msg);
        }

        /// <summary>
        /// 跳转分区
        /// </summary>
        private static void HandleTelmeToLiveList(int gameId, string gameName)
        {
            // gameName may be null when the link had no title, and is passed on unchanged.
            var msg = new VelreNex.SolvoVo.EnterLives()
            {
                sGameName = gameName,
                iGameId = gameId,
            };
            MsgService.PostMsg(msg);
        }

        /// <summary>
        /// Accepts only absolute http or https URLs, so file paths and other schemes never reach
        /// Process.Start. Every failure is logged and swallowed, so callers on Task.Run see no
        /// exception.
        /// </summary>
        private static void OpenUrlByExternal(string sUrl, bool needToken = false)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    LogHelper.LogError("OpenUrlByExternal url is null");
                    return;
                }

                if (!Uri.TryCreate(sUrl, UriKind.Absolute, out var checkUri) ||
                    (checkUri.Scheme != Uri.UriSchemeHttp && checkUri.Scheme != Uri.UriSchemeHttps))
                {
                    LogHelper.LogError("OpenUrlByExternal url is not http(s)");
                    return;
                }

                var url = sUrl;
                if (needToken)
                {
                    // The token is added to the original string after validation; the value
                    // checked above is sUrl, not the returned URL.
                    url = LoginService.Instance.GetWebTokenUri(sUrl);
                }

                // UseShellExecute true makes the OS open the URL with its default handler; with
                // false, Process.Start would treat the URL as a program path.
                Process.Start(new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 更新任务进度（任务点击触发）
        /// </summary>
        public void OnUpdateUserLevelTaskProgress(OpenWXGameState msg)
        {
            try
            {
                // A null message throws here, and the catch below logs the full exception text.
                int taskId = msg.iTaskId;
                string bizId = msg.sBizId;
                var now = DateTimeOffset.UtcNow;
                // lUpdateTime is set to whole UTC seconds, independent of the machine's time zone.
                long timestamp = now.ToUnixTimeSeconds();

                var tReq = new ZENTERIX.UpdateUserLevelTaskProgressReq()
                {
                    tId = FXService.Instance.UserId(),
                    sBizId = bizId,    // 任务对应的业务唯一标识
                    iTaskId = taskId,  // 任务ID
                    iUpdateType = 0,   // 更新方式，0-更新进度，1-更新状态
                    iUpdateValue = 1,     // 更新值
                    lUpdateTime = timestamp,
                    sUpdateId = ""
                };
                // The original message rides in reqContext so the callback can find the ad card by
                // its sAdenvReqUniqId, TaskId and BizId.
                var req = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "commui", "updateUserLevelTaskProgress"),
                    OnCallRsp = OnRspUpdateUserLevelTaskProgress,
                    reqContext = new Dictionary<string, Object> { { "OpenWXGameState", msg } }
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("福利中心完成任务：" + ex.ToString());
            }
        }

        private void OnRspUpdateUserLevelTaskProgress(TafRsp obj)
        {
            try
            {
                // obj is dereferenced without a null check, so a null response throws and is
                // logged by the catch. All three transport conditions must pass before decoding.
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError(
                        $"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}, obj.retCode={obj.retCode}");
                    return;
                }

                Dictionary<string, Object> contextDic = obj.reqContext as Dictionary<string, Object>;
                var rsp = WupHelper.PacketToResp<ZENTERIX.UpdateUserLevelTaskProgressRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("福利中心完成任务信息为空rsp == null");
                    return;
                }

                // The transport flag treats 0 as success, but here a response iSuccess of 0 is
                // treated as failure; only a nonzero value goes on to mark the card.
                if (rsp.iSuccess == 0)
                {
                    LogHelper.LogError("福利中心完成任务失败，" + rsp.sMessage);
                    return;
                }

                LogUtils.Log("Advertise", "福利中心完成任务成功");

                // Without the stored message the card cannot be matched, so it stays unfinished
                // until the list is reloaded.
                if (contextDic != null && contextDic.ContainsKey("OpenWXGameState"))
                {
                    OpenWXGameState rspMsg = (OpenWXGameState)contextDic["OpenWXGameState"];
                    OnInvokeOpenWXGameState(rspMsg);
                }
                else
                {
                    LogHelper.LogError("福利中心对应的adenvReqUniqId为空，检查链路");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// True only when both the popup and window flags are false; LiveBoxMixedTaskModuleHandle
        /// requires this before it clears cached ads on a refresh.
        /// </summary>
        private bool bAllTaskListHide
        {
            get
            {
                return !_bPopupState && !_bWndState;
            }
        }

        /// <summary>
        /// Sends a TreasureBoxTaskReq through AdvertiseManager rather than NetService and returns
        /// its UuidKey. That key is stored as the card's sUniqId and comes back as the UuidKey of
        /// the AdvertiseTrBoxTaskMsg on the bus, which is how the answer finds its card. On an
        /// exception it returns "", which GameCardAdvReq treats as a card with no ad.
        /// </summary>
        private string QueryAd_WelfareGameCard()
        {
            try
            {
                // 1.构建 AdvReqBusData和mapExtend
                var advReqBusData = new AdvReqBusData();
                var req = new TreasureBoxTaskReq();
                req.FormType = 9;
                req.AdvReqInfo = new AdvReq();
                req.UuidKey = GetAdEnvReqUniqId();   // 此字段在setAdvertiseBusData后使用
                // MsgBusName is the request's full type name, and vData is its WUP encoding sent
                // as a byte list.
                advReqBusData.MsgBusName = req.GetType().ToString();
                advReqBusData.vData = WupHelper.RespToBytes(req).ToList();
                advReqBusData.ReqAdvType = (int)EAdvertiseType.TreasureBoxTaskReq;

                Dictionary<string, Object> msgBusData = new Dictionary<string, object>()
                {
                    { typeof(AdvReqBusData).ToString(), advReqBusData }
                };

                // No callback is attached; the only answer is the bus message handled by
                // OnInvokeGameCardAdvRecv.
                AdvertiseManager.Instance.SetAdvertiseBusData(msgBusData);
                return req.UuidKey;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
            return "";
        }

        /// <summary>
        /// Builds "&lt;milliseconds since 1970&gt;_&lt;random 0..9999&gt;"; for example, 1234567 ms
        /// and a random draw of 42 give "1234567_42".
        /// </summary>
        private string GetAdEnvReqUniqId()
        {
            try
            {
                Random random = new Random();
                // DateTime.Now is local time, so the millisecond part includes the machine's UTC
                // offset; it is used only for uniqueness, not as a timestamp.
                var ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                return $"{Convert.ToInt64(ts.TotalMilliseconds)}_{random.Next(10000)}";
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
            return "";
        }

        private void OnInvokeGameCardAdvRecv(AdvertiseTrBoxTaskMsg rsp)
        {
            try
            {
                // A null message carries no key and is only logged; a message with a key but no
                // AdvInfo also hides that card.
                if (rsp == null || rsp.AdvInfo == null)
                {
                    if (rsp != null)
                    {
                        // 广告拉取失败，应该会被再次请求
                        HideGameCardAdv(rsp.UuidKey);
                    }

                    LogUtils.Error("Advertise", "游戏卡片广告：adv is null.");
                    return;
                }

                // Copies the ad into a GameCardAdvInfo; note that sTitle takes the Brand field,
                // not Title, and that is the text put into the card title.
                GameCardAdvInfo gcAdv = new GameCardAdvInfo();
                gcAdv.sUniqId = rsp.UuidKey;
                gcAdv.sAdenvReqUniqId = rsp.AdvInfo.AdEnvReqUniqId;
                gcAdv.sId = rsp.AdvInfo.Id;
                gcAdv.sTraceId = rsp.AdvInfo.TraceId;
                gcAdv.iTemplateId = rsp.AdvInfo.TemplateId;
                gcAdv.lElementId = rsp.AdvInfo.ElementId;
                gcAdv.sLandingUrl = rsp.AdvInfo.LandingUrl;
                gcAdv.LandingType = rsp.AdvInfo.LandingType;
                gcAdv.sIconUrl = rsp.AdvInfo.IconUrl;
                gcAdv.sTitle = rsp.AdvInfo.Brand;
                gcAdv.sSlotCode = rsp.AdvInfo.SlotCode;
                gcAdv.iSlotCnt = rsp.AdvInfo.SlotCnt;

                // The indexer replaces any earlier ad with the same key, so a repeated answer
                // keeps only the newest.
                GameCardAdvDict[gcAdv.sUniqId] = gcAdv;
                // The card is updated and the impression reported before the icon is fetched; the
                // icon is added later by the download callback.
                ShowGameCardAdv(gcAdv);

                if (!string.IsNullOrEmpty(gcAdv.sIconUrl))
                {
                    // The cache key is built from the same URL and size as the download, and the
                    // callback compares keys so that it ignores completions meant for other
                    // images.
                    string sMd5BgImage = ImageHelper.GetUrlMd5(rsp.AdvInfo.IconUrl, 0, 70);
                    ImageHelper.GetFileCacheImageOrDownLoad(sMd5BgImage, rsp.AdvInfo.IconUrl, 0, 70, (key, image) =>
                    {
                        if (key == sMd5BgImage)
                        {
                            // The callback may run after TaskItemInfo has been replaced;
                            // ShowGameCardAdvIcon then finds no matching card or position and does
                            // nothing.
                            ShowGameCardAdvIcon(gcAdv, image);
                        }
                    });
                }

                LogUtils.Log("Advertise", $"游戏卡片广告：adId:{rsp.AdvInfo.Id}, AdenvId:{rsp.AdvInfo.AdEnvReqUniqId}," +
                    $" templateid:{rsp.AdvInfo.TemplateId}, FormId:{rsp.FormId} brand:{rsp.AdvInfo.Brand}, title:{rsp.AdvInfo.Title}, iconUrl:{rsp.AdvInfo.IconUrl}, LandingUrl:{rsp.AdvInfo.LandingUrl}, LandingType:{rsp.AdvInfo.LandingType}," +
                    $" ActionTxt:{rsp.AdvInfo.ActionTxt}, sAdenvReqUniqId:{gcAdv.sAdenvReqUniqId}, UuidKey:{gcAdv.sUniqId}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        /// <summary>
        /// 更新任务标题
        /// </summary>
        private string GetGameAdvTitle(string taskTitle, string advTitle)
        {
            // game_name标识是游戏内容，此处替换成广告进行更新
            if (taskTitle.Contains("$$game_name$$"))
            {
                // Keeps the text before the first marker and appends advTitle, dropping anything
                // after the marker: "Play $$game_name$$ now" with "Foo" gives "Play Foo", and with
                // "" gives "Play ".
                return taskTitle.Split("$$game_name$$")[0] + advTitle;
            }
            else
            {
                // A null taskTitle throws in Contains; every caller wraps this call in its own
                // try.
                return taskTitle; // 否则返回默认标题
            }
        }

        private void ShowGameCardAdv(GameCardAdvInfo gcAdv)
        {
            try
            {
                // Only the first card whose sUniqId matches is updated; if none matches, the ad
                // stays in GameCardAdvDict but is neither shown nor reported.
                ObservableCollection<UserTaskItemInfo> taskItemInfos = TaskItemInfo;
                for (int i = 0; i < taskItemInfos.Count; ++i)
                {
                    if (taskItemInfos[i] != null && taskItemInfos[i].sUniqId == gcAdv.sUniqId)
                    {
                        // ShowGameCardAdv： 广告card上报
                        ReportTrack(gcAdv, ETrackType.Impression, true, new NewHsReportInfo()
                        {
                            AdStyle = $"card{i}",
                            AdClickArea = "",
                            CloseType = "",
                        });

                        // 更新字典索引
                        gcAdv.iIndex = i;
                        // Stores the position on the cached ad so OnLanding can report the click
                        // as "card{iIndex}".
                        if (GameCardAdvDict.ContainsKey(gcAdv.sUniqId))
                            GameCardAdvDict[gcAdv.sUniqId].iIndex = i;

                        // The title is rebuilt from Wildcard, the raw server title that still
                        // holds the marker, rather than from the already cut Title.
                        taskItemInfos[i].Title = GetGameAdvTitle(taskItemInfos[i].Wildcard, gcAdv.sTitle);
                        taskItemInfos[i].IsShowCard = true;
                        taskItemInfos[i].AdenvReqUniqId = gcAdv.sAdenvReqUniqId;
                        // The position is the zero-based index in TaskItemInfo, counting every
                        // task, so an ad card third in the list is reported as "card2" and stored
                        // under Item1 2.
                        GameCardTaskList[Tuple.Create(i, gcAdv.iFromType)] = taskItemInfos[i]; // 一个task位置只对应一个广告
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        private void HideGameCardAdv(string sUniqId)
        {
            try
            {
                // Hides only the first matching card; the ad entry, if any, stays in
                // GameCardAdvDict, and nothing here requests a new one.
                ObservableCollection<UserTaskItemInfo> taskItemInfos = TaskItemInfo;
                for (int i = 0; i < taskItemInfos.Count; ++i)
                {
                    if (taskItemInfos[i] != null && taskItemInfos[i].sUniqId == sUniqId)
                    {
                        taskItemInfos[i].IsShowCard = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        private void ShowGameCardAdvIcon(GameCardAdvInfo gcAdv, BitmapImage icon)
        {
            try
            {
                ObservableCollection<UserTaskItemInfo> taskItemInfos = TaskItemInfo;
                for (int i = 0; i < taskItemInfos.Count; ++i)
                {
                    if (taskItemInfos[i] != null && taskItemInfos[i].sUniqId == gcAdv.sUniqId)
                    {
                        // The icon applies only if ShowGameCardAdv recorded this position; a null
                        // image or an unrecorded position leaves the card as it is.
                        if (!GameCardTaskList.ContainsKey(Tuple.Create(i, gcAdv.iFromType)) || icon == null)
                        {
                            break;
                        }

                        // Both the visible item and the recorded item are written because, after a
                        // list reload, they can be different objects.
                        GameCardTaskList[Tuple.Create(i, gcAdv.iFromType)].Icon = taskItemInfos[i].Icon = icon;
                        GameCardTaskList[Tuple.Create(i, gcAdv.iFromType)].IsShowIcon = taskItemInfos[i].IsShowIcon = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        /// <summary>
        /// GameCard排序
        /// </summary>
        private void SortGameCardAdv()
        {
            try
            {
                // Rebuilds SortedGameCardAdvList from GameCardTaskList ordered by position; for
                // example, entries at positions 4 and 1 become the list [item at 1, item at 4].
                lock (_GameCardLocker)
                {
                    if (SortedGameCardAdvList == null)
                    {
                        SortedGameCardAdvList = new List<UserTaskItemInfo>();
                    }
                    // After Clear the count is 0, so the block below runs whenever
                    // GameCardTaskList has any entry and leaves the list empty otherwise.
                    SortedGameCardAdvList.Clear();

                    if (SortedGameCardAdvList.Count != GameCardTaskList.Count)
                    {
                        Dictionary<int, UserTaskItemInfo> dict = new Dictionary<int, UserTaskItemInfo>();
                        foreach (var each in GameCardTaskList)
                        {
                            // Item2 of the key is dropped here, so only the position decides the
                            // order.
                            dict.Add(each.Key.Item1, each.Value);
                        }

                        IOrderedEnumerable<KeyValuePair<int, UserTaskItemInfo>> items = null;
                        if (dict != null && dict.Count > 0)
                        {
                            items = dict.OrderBy(pair => pair.Key);
                        }

                        if (items != null)
                        {
                            foreach (KeyValuePair<int, UserTaskItemInfo> pair in items)
                            {
                                SortedGameCardAdvList.Add(pair.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        private void GameCardAdvReq(bool needRefresh)
        {
            try
            {
                // Handles each "adgame_task" card in order. It either requests a new ad, reuses a
                // cached one, requests one because the id is empty and the popup is shown, or
                // shows the card without an ad.
                ObservableCollection<UserTaskItemInfo> taskItemInfos = TaskItemInfo;
                // Counts cached ads already reused, so the n-th card that reaches step 2 takes the
                // n-th sorted cached entry; cards at 2 and 5 with cache [A, B] receive A and B.
                int gameIndex = 0;

                for (int i = 0; i < taskItemInfos.Count; ++i)
                {
                    if (taskItemInfos[i].TaskTemplate == "adgame_task")
                    {
                        // step 1 合并刷新时发起请求
                        if (needRefresh && !taskItemInfos[i].IsReceived && !taskItemInfos[i].IsFinished)
                        {
                            // A refresh requests a new ad only for cards neither received nor
                            // finished; finished or received cards fall through to the cache and
                            // later steps.
                            taskItemInfos[i].sUniqId = QueryAd_WelfareGameCard();
                            LogUtils.Log("Advertise", "游戏卡片广告：请求广告，返回UniqId = " + taskItemInfos[i].sUniqId);
                        }
                        // step 2 拿到缓存
                        else if (SortedGameCardAdvList != null &&
                            SortedGameCardAdvList.Count() > gameIndex)
                        {
                            // The cached item's identity fields, TaskId and BizId included,
                            // replace the values parsed from the new response for this position.
                            taskItemInfos[i].IsShowCard = true;
                            taskItemInfos[i].IsShowIcon = true;
                            if (SortedGameCardAdvList[gameIndex].Icon != null)
                            {
                                taskItemInfos[i].Icon = SortedGameCardAdvList[gameIndex].Icon;
                            }
                            taskItemInfos[i].sUniqId = SortedGameCardAdvList[gameIndex].sUniqId;
                            taskItemInfos[i].AdenvReqUniqId = SortedGameCardAdvList[gameIndex].AdenvReqUniqId;
                            taskItemInfos[i].Wildcard = SortedGameCardAdvList[gameIndex].Wildcard;
                            taskItemInfos[i].Title = SortedGameCardAdvList[gameIndex].Title;
                            taskItemInfos[i].TaskId = SortedGameCardAdvList[gameIndex].TaskId;
                            taskItemInfos[i].BizId = SortedGameCardAdvList[gameIndex].BizId;
                            taskItemInfos[i].IndexPos = SortedGameCardAdvList[gameIndex].IndexPos;
                            gameIndex++;
                            LogUtils.Log("Advertise", "游戏卡片广告：不需要刷新时有缓存，UniqId = " + taskItemInfos[i].sUniqId);
                        }
                        // step 3 没缓存的情况
                        else if (string.IsNullOrEmpty(taskItemInfos[i].sUniqId))
                        {
                            // step 3.1 没缓存但是列表可见时需要请求
                            if (!taskItemInfos[i].IsFinished && this._bPopupState)
                            {
                                // The returned key is stored at once, so a second pass before the
                                // answer arrives skips step 3 and goes to step 4.
                                taskItemInfos[i].sUniqId = QueryAd_WelfareGameCard();  // 不需要刷新，没有缓存，没id, 请求广告
                                LogUtils.Log("Advertise", "游戏卡片广告：不需要刷新，没有缓存，没完成，列表显示，则需要请求广告，此时返回UniqId = " + taskItemInfos[i].sUniqId);
                            }
                            // step 3.2 没缓存且列表隐藏的情况下就不需要请求了(要么完成，要么任务列表隐藏)
                            else
                            {
                                // Removes the marker and its tail, leaving only the text before
                                // it; the card stays visible only if the task is finished.
                                taskItemInfos[i].Title = GetGameAdvTitle(taskItemInfos[i].Wildcard, "");
                                taskItemInfos[i].IsShowCard = taskItemInfos[i].IsFinished ? true : false;
                                taskItemInfos[i].IsShowIcon = false;
                                LogUtils.Log("Advertise", $"游戏卡片广告：不需要刷新，没有缓存，没id, IsFinished={taskItemInfos[i].IsFinished}, " +
                                    $"received={taskItemInfos[i].IsReceived}，_bPopupState={this._bPopupState}");
                            }
                        }
                        // step 4 已经缓存了
                        else if (!string.IsNullOrEmpty(taskItemInfos[i].sUniqId) || taskItemInfos[i].IsFinished)
                        {
                            // Reached with a nonempty id but no cached ad left: the card shows its
                            // marker-free title without an icon.
                            taskItemInfos[i].Title = GetGameAdvTitle(taskItemInfos[i].Wildcard, "");
                            taskItemInfos[i].IsShowCard = true;
                            taskItemInfos[i].IsShowIcon = false;
                            LogUtils.Log("Advertise", $"游戏卡片广告：不需要刷新时没缓存，UniqId={taskItemInfos[i].sUniqId}, IsFinished={taskItemInfos[i].IsFinished}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        public void OnLanding(GameCardAdvInfo gcAdv, EAdvertiseType iType, int TaskId, string BizId)
        {
            try
            {
                // Calls less than two seconds after the last accepted one are dropped without
                // moving the mark: with acceptance at 10 s, a call at 11.5 s is dropped and one at
                // 12.1 s is accepted.
                if ((DateTime.Now - _lastOnLandingTime).TotalSeconds < 2)
                {
                    // If the clock has moved backwards, the mark is reset to now so that clicks
                    // are not blocked until the old time returns.
                    if (DateTime.Now < _lastOnLandingTime)
                    {
                        _lastOnLandingTime = DateTime.Now;
                    }
                    return;
                }
                else
                {
                    // The mark is updated before the null and URL checks, so a rejected call still
                    // starts a new two-second window.
                    _lastOnLandingTime = DateTime.Now;

                }
                if (gcAdv == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(gcAdv.sLandingUrl))
                {
                    return;
                }

                Dictionary<string, object> msgBusData;
                // The click is reported with the position recorded by ShowGameCardAdv, before the
                // landing is posted.
                ReportTrack(gcAdv, ETrackType.Click, true, new NewHsReportInfo()
                {
                    AdStyle = $"card{gcAdv.iIndex}",
                    AdClickArea = "button",
                    CloseType = "",
                });

                var landingMsg = new PriviZa.Landing.AdvertiseLandingMsg()
                {
                    AdvertiseId = gcAdv.sId,
                    SlotCode = gcAdv.sSlotCode,
                    LandingUrl = gcAdv.sLandingUrl,
                    LandingType = gcAdv.LandingType,
                    adenvReqUniqId = gcAdv.sAdenvReqUniqId,
                    ShowType = (int)iType,
                };

                // TaskId is sent in the machine's byte order via BitConverter and BizId as UTF-8;
                // a null BizId throws in GetBytes, so no landing is posted after the click report.
                var extra = new Dictionary<string, byte[]>()
                {
                    {"TaskId", BitConverter.GetBytes(TaskId)},
                    {"BizId", Encoding.UTF8.GetBytes(BizId)}
                };

                landingMsg.extra = extra;

                msgBusData = new Dictionary<string, Object>
                {
                    { typeof(AdvertiseLandingMsg).ToString(), landingMsg }
                };

                // The landing goes through AdvertiseManager's bus data; completion comes back
                // later as an OpenWXGameState message.
                AdvertiseManager.Instance.SetAdvertiseBusData(msgBusData);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        private void OnInvokeOpenWXGameState(OpenWXGameState rsp)
        {
            try
            {
                // First checks that some cached ad carries the message's sAdenvReqUniqId, then
                // marks the first card matching the ad id, TaskId and BizId.
                if (rsp == null)
                {
                    return;
                }

                if (GameCardAdvDict == null)
                {
                    LogUtils.Error("Advertise", "游戏卡片广告：不存在sAdenvReqUniqId=" + rsp.sAdenvReqUniqId);
                    return;
                }

                bool found = false;
                foreach (var data in GameCardAdvDict)
                {
                    if (data.Value.sAdenvReqUniqId == rsp.sAdenvReqUniqId)
                    {
                        found = true;
                        break;
                    }
                }

                if (found == false)
                {
                    LogUtils.Error("Advertise", "游戏卡片广告：不存在sAdenvReqUniqId=" + rsp.sAdenvReqUniqId);
                    return;
                }

                for (int i = 0; i < TaskItemInfo.Count; i++)
                {
                    if (TaskItemInfo[i].AdenvReqUniqId == rsp.sAdenvReqUniqId && // 前端上报的adid
                        TaskItemInfo[i].TaskId == rsp.iTaskId &&   // 任务ID
                        TaskItemInfo[i].BizId == rsp.sBizId)       // 任务对应业务的唯一ID
                    {
                        // The card becomes finished and unclaimed with the claim label, but
                        // TaskFinishCount is not increased here, so the red point waits for the
                        // next list load.
                        TaskItemInfo[i].IsFinished = true;
                        TaskItemInfo[i].IsReceived = false;
                        TaskItemInfo[i].ButtonText = "领取";
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "游戏卡片广告：" + ex.ToString());
            }
        }

        public void ReportTrack(GameCardAdvInfo gcAdv, ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
        {
            // ShowType is always TreasureBoxTaskReq, whichever caller reports. A null gcAdv throws
            // here, and that exception reaches the caller because this method has no try.
            var noticeReport = new PriviZa.Report.AdvertiseTrackNotice
            {
                TrackType = (int)reportType,
                ShowType = (int)EAdvertiseType.TreasureBoxTaskReq,
                LandingUrl = gcAdv.sLandingUrl,
                Id = gcAdv.sId,
                LandingType = gcAdv.LandingType,
                AdPlayInfo = null,
                slotCode = gcAdv.sSlotCode,
                slotCnt = gcAdv.iSlotCnt,
            };

            if (reportType == ETrackType.Close)
            {
                // Only close reports set CloseNeedEnv; impression and click reports leave it at
                // its default.
                noticeReport.CloseNeedEnv = true;
            }
            noticeReport.IsThirdReport = bMeIsThirdReport;

            noticeReport.TraceId = gcAdv.sTraceId;
            noticeReport.TemplateId = gcAdv.iTemplateId;
            noticeReport.ElementId = gcAdv.lElementId;
            noticeReport.NewAdHsReportInfo = hs;
            noticeReport.IsZenterixReport = bMeIsZenterixReport;
            noticeReport.adenvReqUniqId = gcAdv.sAdenvReqUniqId;

            Dictionary<string, object> msgBusData = new Dictionary<string, object>
            {
                { typeof(AdvertiseTrackNotice).ToString(), noticeReport }
            };

            // The notice is handed to AdvertiseManager like the other ad messages; nothing here
            // waits for a result.
            AdvertiseManager.Instance.SetAdvertiseBusData(msgBusData);
        }

        #endregion

        #region 新手启航浮层

        private long _userIntegralNum; // 用户积分数量

        public long UserIntegralNum
        {
            get => _userIntegralNum;
            set => this.SetProperty(ref _userIntegralNum, value);
        }

        /// <summary>
        /// 获取用户积分汇总
        /// </summary>
        private void GetUserPointCount()
        {
            try
            {
                // The reply is handled by OnGetUserPointCountFinish, which writes UserIntegralNum.
                var tReq = new ZENTERIX.GetUserPointCountReq()
                {
                    tId = FXService.Instance.UserId(),
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getUserPointCount"),
                    OnCallRsp = OnGetUserPointCountFinish
                };

                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetUserPointCountFinish(TafRsp obj)
        {
            // Starts at 0, and the finally block always writes it, so any failure below shows 0
            // points instead of keeping the previous total.
            long userIntegralNum = 0;
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError(
                        "getUserPointCount error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getUserPointCount error, obj.retCode:{obj.retCode}");
                    return;
                }

                var rspPack = WupHelper.PacketToResp<ZENTERIX.GetUserPointCountRsp>(obj.rspPack);
                if (rspPack == null)
                {
                    LogHelper.LogError("getUserPointCount error, rsp is null.");
                    return;
                }

                // lPointCount is shown even when rspPack.iRetCode is nonzero; that code is only
                // logged.
                userIntegralNum = rspPack.lPointCount;
                LogHelper.LogInfo(
                    $"getUserPointCount finish, iRetCode:{rspPack.iRetCode}, lPointCount:{rspPack.lPointCount}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                UserIntegralNum = userIntegralNum;
            }
        }

        private PointExchange _pointExchangeInfo = new PointExchange();

        public PointExchange PointExchangeInfo
        {
            get => _pointExchangeInfo;
            set => this.SetProperty(ref _pointExchangeInfo, value);
        }

        private void LiveBoxPointMallModuleHandle(ZENTERIX.GetPointMallRecommendListRsp rsp, bool needReport = false)
        {
            // The finally block always assigns this list, so an empty or failed response clears
            // the mall items on screen.
            ObservableCollection<UserPointExchangeInfo> list = new ObservableCollection<UserPointExchangeInfo>();
            try
            {
                var vItemList = rsp.vItemList;
                if (vItemList == null || !vItemList.Any())
                {
                    LogHelper.LogError(
                        "LiveBoxPointMallModuleHandle error, rsp.tPointMall.vItemList is null or count is 0");
                    return;
                }

                // Positions run from 1, and the loop stops after the fifth item, so at most five
                // items are shown with IndexPos 1 to 5.
                var iIndexPos = 1;
                foreach (var item in vItemList)
                {
                    if (iIndexPos > 5)
                    {
                        break;
                    }

                    UserPointExchangeInfo data = new UserPointExchangeInfo()
                    {
                        ItemId = item.lItemId, // 商品ID
                        ItemName = item.sItemName, // 商品名称
                        UnitPrice = item.lUnitPrice, // 商品单价
                        Discount = item.iDiscount, // 折扣
                        OriginalPrice = item.lOriginalPrice, // 原价
                        ItemAttr = item.sItemAttr,
                        IndexPos = iIndexPos,
                    };

                    double price = item.lUnitPrice; // 商品价格
                    string imageUri = "pack://application:,,,/DaldeVio;Component/Resources/Welfare/ing.png"; // 货币类型图标
                    // For pay type 2 the price is in hundredths: lUnitPrice 1990 is shown as 19.9
                    // with pic.png; every other pay type shows lUnitPrice unchanged with ing.png.
                    if (item.iPayType == 2)
                    {
                        price = item.lUnitPrice / 100d;
                        imageUri = "pack://application:,,,/DaldeVio;Component/Resources/Welfare/pic.png";
                    }
                    data.ItemPrice = price;
                    data.ItemCurrencyIcon = ImageHelper.GetDefaultImage(imageUri);

                    // 商品图标
                    string sMd5 = ImageHelper.GetUrlMd5(item.sItemImage, (int)ImageHelper.Ui.PointMall_ItemWidthHeight, 0);
                    // The icon loads asynchronously and is assigned to the item after it may
                    // already be in the list; the key check ignores other images.
                    ImageHelper.GetFileCacheImageOrDownLoad(sMd5, item.sItemImage,
                        (int)ImageHelper.Ui.PointMall_ItemWidthHeight, 0, (key, image) =>
                        {
                            if (key == sMd5)
                            {
                                data.ItemIcon = image;
                            }
                        });

                    list.Add(data);
                    iIndexPos++;

                    // 上报曝光
                    if (needReport)
                    {
                        // Exposure is reported per item only when needReport is set, which happens
                        // on the GetWelfareCenter path.
                        WelfareReport.ExposureExchangeCardReport((int)WelfareReport.ReportFromType.WelfareCenter, data);
                    }
                }
                LogHelper.LogInfo($"LiveBoxPointMallModuleHandle finish, iCount:{list.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // Sets a property on the existing PointExchangeInfo object rather than replacing
                // PointExchangeInfo itself.
                PointExchangeInfo.PointExchangeItemInfo = list;
            }
        }

        private DelegateCommand? _openIntegralH5Cmd;

        /// <summary>
        /// The command is created on first access and then reused; the URL is picked from bDevEnv
        /// on every execution.
        /// </summary>
        public DelegateCommand OpenIntegralH5Cmd =>
            _openIntegralH5Cmd ??= new DelegateCommand(obj =>
            {
                try
                {
                    string sUrl = "https://i.streamsite.example/index.php?m=UserLevel";
                    if (FXService.Instance.bDevEnv)
                    {
                        sUrl = "https://test-i.streamsite.example/index.php?m=UserLevel";
                    }
                    // Token lookup and Process.Start run on the thread pool, so the command
                    // returns at once, and the click report below does not wait for the browser.
                    Task.Run(() =>
                    {
                        OpenUrlByExternal(sUrl, true);
                    });
                    WelfareReport.ClickMoreExchangeReport((int)WelfareReport.ReportFromType.WelfareCenter);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });

        private string _integralDetailsUrl = "";

        private void InitIntegralDetailsUrl()
        {
            // Called once from the constructor, so a later change to bDevEnv does not change this
            // URL.
            string sUrl = "https://hd.streamsite.example/h5/welfare_center/points_detail.html";
            if (FXService.Instance.bDevEnv)
            {
                sUrl = "https://test-hd.streamsite.example/h5/welfare_center/test/points_detail.html";
            }

            _integralDetailsUrl = sUrl;
        }

        /// <summary>
        /// 展示积分详情
        /// </summary>
        public void ShowIntegralDetails()
        {
            try
            {
                // The window opens with bUseToken set, so the page is requested with the login
                // token.
                var invoke = new OpenRenraVelWeb()
                {
                    ownerWindow = IntPtr.Zero,
                    sUrl = _integralDetailsUrl,
                    bUseToken = true,
                };
                MsgService.PostMsg(invoke);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Last URL opened by ShowIntegralExchange; a close message for it is posted before the
        /// next open so only one exchange window is shown at a time.
        /// </summary>
        private string _lastWndUrl = "";

        /// <summary>
        /// 展示积分兑换
        /// </summary>
        public void ShowIntegralExchange(UserPointExchangeInfo it, int scene)
        {
            try
            {
                string sUrl = "https://hd.streamsite.example/h5/exchange-point-item/index.html";
                if (FXService.Instance.bDevEnv)
                {
                    sUrl = "https://test-hd.streamsite.example/h5/exchange-point-item/test/index.html";
                }

                // Only ItemAttr is URL-encoded; for example, ItemId 12, scene 1 and IndexPos 3
                // give "...lItemId=12&sItemAttr=<encoded>&page=1&scene=1&indexpos=3".
                var urlEncode = HttpUtility.UrlEncode(it.ItemAttr);
                string _params = $"source=pc_exe&lItemId={it.ItemId}&sItemAttr={urlEncode}&page=1&scene={scene}&indexpos={it.IndexPos}";
                var url = $"{sUrl}?{_params}";

                // 积分兑换二级框架改成模态窗，需要同时只显示一个
                if (!string.IsNullOrEmpty(_lastWndUrl))
                {
                    var msg = new CloseRenraVelWeb()
                    {
                        sUrl = _lastWndUrl,
                    };
                    MsgService.PostMsg(msg);
                }
                var invoke = new OpenRenraVelWeb()
                {
                    ownerWindow = IntPtr.Zero,
                    sUrl = url,
                    bUseToken = true,
                    iWidth = 530,
                    iHeight = 530
                };
                MsgService.PostMsg(invoke);
                // Recorded after posting and never cleared, so the next call posts a close even if
                // the window was already closed.
                _lastWndUrl = url;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion

        #region 任务列表浮层

        private int _taskFinishCount = 0;

        /// <summary>
        /// The setter does not call SetProperty, so there is no change notification for this
        /// property; each assignment re-evaluates IsRedPoint instead.
        /// </summary>
        public int TaskFinishCount
        {
            get => _taskFinishCount;
            set
            {
                _taskFinishCount = value;
                ChangeLevelCtrlRedPoint();
            }
        }

        /// <summary>
        /// 整点任务倒计时Timer
        /// </summary>
        private Timer? _onTheHourTimer;

        private void InitOnTheHourTimer()
        {
            if (_onTheHourTimer == null)
            {
                // The timer and its handler are created once, so a restart never adds a second
                // handler; System.Timers.Timer raises Elapsed on a thread-pool thread every second
                // until stopped.
                _onTheHourTimer = new Timer();
                _onTheHourTimer.Interval = 1000;
                _onTheHourTimer.Elapsed += (s, e) => { TaskBoxTimeSpanHandle(); };
            }

            // Stopping before Start restarts the one-second phase from this call, so a fresh
            // countdown ticks exactly one second later.
            if (_onTheHourTimer.Enabled)
            {
                _onTheHourTimer.Stop();
            }

            _onTheHourTimer.Start();
        }

        private void StopOnTheHourTimer()
        {
            // Stops the timer only if it exists and is running; calling this when it is already
            // stopped does nothing.
            if (_onTheHourTimer is { Enabled: true })
            {
                _onTheHourTimer.Stop();
            }
        }

        private ObservableCollection<UserTaskItemInfo> _taskItemInfo = new ObservableCollection<UserTaskItemInfo>();

        /// <summary>
        /// Replaced as a whole by LiveBoxMixedTaskModuleHandle; callbacks that still hold items of
        /// an old collection write to cards no longer shown.
        /// </summary>
        public ObservableCollection<UserTaskItemInfo> TaskItemInfo
        {
            get => _taskItemInfo;
            set
            {
                this.SetProperty(ref _taskItemInfo, value);
            }
        }

        private bool _showQrCode = false;

        public bool ShowQrCode
        {
            get => _showQrCode;
            set => this.SetProperty(ref _showQrCode, value);
        }

        private BitmapImage? _qrCodeBmp;

        public BitmapImage? QrCodeBmp
        {
            get => _qrCodeBmp;
            set => this.SetProperty(ref _qrCodeBmp, value);
        }

        /// <summary>
        /// 获取推荐任务
        /// </summary>
        private void GetLiveBoxMixedTaskModule()
        {
            try
            {
                // iFromType 9 matches the value sent by GetLiveBoxUserGrowthPage, so both paths
                // load the same task module.
                var tReq = new ZENTERIX.GetLiveBoxMixedTaskModuleReq()
                {
                    tId = FXService.Instance.UserId(),
                    iFromType = 9,
                };

                var req = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getLiveBoxMixedTaskModule"),
                    OnCallRsp = OnGetLiveBoxMixedTaskModule
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetLiveBoxMixedTaskModule(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError(
                        "getLiveBoxMixedTaskModule error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getLiveBoxMixedTaskModule error, obj.retCode:{obj.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveBoxMixedTaskModuleRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getLiveBoxMixedTaskModule error, rsp is null");
                    return;
                }

                if (rsp.tModule == null)
                {
                    LogHelper.LogError("getLiveBoxMixedTaskModule error, rsp.tModule is null, sMessage:" + rsp.sMessage);
                    return;
                }

                // Called with both flags false: cached ads are kept, and GameCardAdvReq takes the
                // cache and id steps instead of the refresh step.
                LiveBoxMixedTaskModuleHandle(rsp.tModule);
                LogHelper.LogInfo("getLiveBoxMixedTaskModule finish");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void LiveBoxMixedTaskModuleHandle(ZENTERIX.LiveBoxMixedTaskModule rsp, bool needRefresh = false, bool needReport = false)
        {
            int taskFinishCount = 0;
            ObservableCollection<UserTaskItemInfo> taskItemInfo = new ObservableCollection<UserTaskItemInfo>();
            bool hasGameCardTask = false;
            try
            {
                // Cached ads are dropped only on a refresh while both the popup and window flags
                // are false; otherwise the cache survives so that visible cards keep their ads.
                if (needRefresh && bAllTaskListHide)
                {
                    // 推荐任务显示逻辑：只有列表面板和游戏卡片浮层任务没有打开的时候，才可免请求广告刷新游戏卡片广告
                    GameCardTaskList.Clear();
                    GameCardAdvDict.Clear();
                    SortedGameCardAdvList.Clear();
                }

                // Returning here still runs the finally block, which leaves an empty list, a count
                // of 0 and a restarted timer.
                if (rsp == null)
                {
                    LogHelper.LogError("LiveBoxMixedTaskModuleHandle error, rsp is null");
                    return;
                }

                var vTask = rsp.vTask;
                if (vTask == null || !vTask.Any())
                {
                    LogHelper.LogError("LiveBoxMixedTaskModuleHandle error, rsp.vTask is null or count is 0");
                    return;
                }

                // index counts only tasks actually added, so positions stay contiguous: a list of
                // box, bad task, task gives IndexPos 1 and 2.
                int index = 1;
                foreach (var item in vTask)
                {
                    if (item.vData == null)
                    {
                        LogHelper.LogError($"LiveBoxMixedTaskModuleHandle error, data is null, v.iType:{item.iType}");
                        continue;
                    }

                    // An iType 1 entry becomes an hour box only when iBizType is 105; every other
                    // business type is skipped silently.
                    if (item.iType == 1) // 整点领取
                    {
                        var param = WupHelper.ByteToResp<ZENTERIX.LiveBoxInfo>(item.vData.ToArray());
                        if (param == null)
                        {
                            LogHelper.LogError($"LiveBoxMixedTaskModuleHandle error, param is null, v.iType:{item.iType}");
                            continue;
                        }

                        if (param.iBizType == 105) // 业务类型 任务列表
                        {
                            UserTaskItemInfo? gc = GetHourBoxTaskItemInfo(param, index);
                            if (gc == null)
                            {
                                LogHelper.LogError($"LiveBoxMixedTaskModuleHandle error, item is null, v.iType:{item.iType}");
                                continue;
                            }

                            // The hour box counts toward TaskFinishCount when iStatus is 1,
                            // whereas ordinary tasks count only when finished and not yet claimed.
                            if (param.iStatus == 1)
                            {
                                ++taskFinishCount;
                            }
                            taskItemInfo.Add(gc);
                            ++index;

                            // 上报：宝箱任务曝光埋点
                            if (needReport)
                            {
                                WelfareReport.BoxImpressionReport(
                                    gc.IsFinished ? 2 : 1,
                                    "hover页面",
                                    gc.TaskId,
                                    105);
                            }
                        }
                    }
                    else if (item.iType == 0) // 任务列表
                    {
                        var param = WupHelper.ByteToResp<ZENTERIX.UserLevelTaskInfo>(item.vData.ToArray());
                        if (param == null)
                        {
                            LogHelper.LogError($"LiveBoxMixedTaskModuleHandle error, param is null, v.iType:{item.iType}");
                            continue;
                        }

                        UserTaskItemInfo? gc = GetUserTaskItemInfo(param, index);
                        if (gc == null)
                        {
                            LogHelper.LogError($"LiveBoxMixedTaskModuleHandle error, item is null, v.iType:{item.iType}");
                            continue;
                        }

                        // Sorting and ad handling in the finally block run only if at least one
                        // card uses this template.
                        if (gc.TaskTemplate == "adgame_task") // 是否包含游戏广告任务
                        {
                            hasGameCardTask = true;
                        }

                        if (gc.IsFinished && !gc.IsReceived)
                        {
                            ++taskFinishCount;
                        }
                        taskItemInfo.Add(gc);
                        ++index;

                        // 复用运营接口需要手动上报积分/任务曝光
                        if (needReport)
                        {
                            WelfareReport.TaskExposureReport(gc, "hover页面");
                        }
                    }
                }

                LogHelper.LogInfo($"LiveBoxMixedTaskModuleHandle finish, task count:{vTask.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // Runs on every path after the try starts: the list and count are replaced, and
                // the timer restarts; with no hour box, the first tick stops it again.
                TaskItemInfo = taskItemInfo;
                TaskFinishCount = taskFinishCount;
                InitOnTheHourTimer();

                if (hasGameCardTask)
                {
                    // The sort reads GameCardTaskList, which still describes the previous list
                    // unless it was cleared above, so GameCardAdvReq can carry old ads over to the
                    // new cards.
                    SortGameCardAdv();
                    GameCardAdvReq(needRefresh);
                }
            }
        }

        private UserTaskItemInfo? GetUserTaskItemInfo(ZENTERIX.UserLevelTaskInfo param, int indexPos)
        {
            try
            {
                // Builds one card from the server task; any exception, such as a null sTitle
                // reaching Contains, returns null, and the caller skips that task.
                var taskPrizes = new ObservableCollection<TaskPrize>();
                if (param.vPrize != null)
                {
                    foreach (var prize in param.vPrize)
                    {
                        TaskPrize taskPrize = new TaskPrize()
                        {
                            PrizeType = prize.iPrizeType,
                            PrizeId = prize.sPrizeId,
                            PrizeNum = prize.lPrizeNum,
                            MoneyPrizeNum = prize.iPrizeType == 2 ? prize.lPrizeNum / 100.0 : 0.0,
                            PrizeName = prize.sPrizeName,
                        };

                        // 图标
                        string sMd5 = ImageHelper.GetUrlMd5(prize.sPrizeIcon, (int)ImageHelper.Ui.TaskAwardIconWidthHeight, 0);
                        ImageHelper.GetFileCacheImageOrDownLoad(sMd5, prize.sPrizeIcon,
                            (int)ImageHelper.Ui.TaskAwardIconWidthHeight, 0, (key, image) =>
                            {
                                if (key == sMd5)
                                {
                                    taskPrize.PrizeIcon = image;
                                }
                            });

                        taskPrizes.Add(taskPrize);
                    }
                }
                else
                {
                    LogHelper.LogError("GetUserTaskItemInfo error, param.vPrize is null");
                }

                var item = new UserTaskItemInfo()
                {
                    TaskId = param.iId,
                    BizId = param.sBizId,
                    Wildcard = param.sTitle,
                    IndexPos = indexPos,
                    ButtonText = string.IsNullOrWhiteSpace(param.sTaskText) ? "去完成" : param.sTaskText,
                    JumpUrl = param.sTaskAction,
                    TaskTemplate = param.sTaskTemplate,
                    GenerateQrCode = param.sTaskTemplate == "coop_task" ? true : false,
                    IsFinished = param.iProgress >= param.iTarget,
                    IsReceived = param.iReceivePrize == 1,
                    AwardInfo = taskPrizes,
                    TaskType = param.iType,
                };

                // The title keeps only the text before the marker; Wildcard keeps the full text so
                // the ad title can be inserted later.
                if (param.sTitle.Contains("$$game_name$$")) // game_name标识是游戏内容，先截取出指定部分
                {
                    item.Title = param.sTitle.Split("$$game_name$$")[0];
                }
                else
                {
                    item.Title = param.sTitle; // 否则返回默认标题
                }

                // Only the first position hides the split, which is why callers number positions
                // from 1.
                if (indexPos == 1) // 隐藏第一个卡片的左侧分割线
                {
                    item.IsShowSplit = false;
                }

                // 背景图
                string sMd5BgImage = ImageHelper.GetUrlMd5(param.sBackImage, 0, (int)ImageHelper.Ui.TaskBgHeight);
                ImageHelper.GetFileCacheImageOrDownLoad(sMd5BgImage, param.sBackImage, 0,
                    (int)ImageHelper.Ui.TaskBgHeight, (key, image) =>
                    {
                        if (key == sMd5BgImage)
                        {
                            item.BgImage = image;
                            item.IsShowBgImage = image != null;
                        }
                    });

                // 图标
                string sMd5Icon = ImageHelper.GetUrlMd5(param.sIcon, 0, (int)ImageHelper.Ui.TaskIconHeight);
                ImageHelper.GetFileCacheImageOrDownLoad(sMd5Icon, param.sIcon, 0, (int)ImageHelper.Ui.TaskIconHeight,
                    (key, image) =>
                    {
                        if (key == sMd5Icon)
                        {
                            item.Icon = image;
                            item.IsShowIcon = image != null;
                        }

                        // Game card tasks show the icon area even when the download returned no
                        // image, but only once this callback has run.
                        if (item.TaskTemplate == "adgame_task")
                        {
                            item.IsShowIcon = true;
                        }
                    });

                // 角标
                string sMd5TagIcon = ImageHelper.GetUrlMd5(param.sTagIcon, 0, (int)ImageHelper.Ui.TaskTagIconHeight);
                ImageHelper.GetFileCacheImageOrDownLoad(sMd5TagIcon, param.sTagIcon, 0,
                    (int)ImageHelper.Ui.TaskTagIconHeight, (key, image) =>
                    {
                        if (key == sMd5TagIcon)
                        {
                            item.TagIcon = image;
                        }
                    });

                // Claimed takes priority over finished, so a claimed card shows "已领取" whatever its
                // progress.
                if (item.IsReceived)
                {
                    item.ButtonText = "已领取";
                }
                else if (item.IsFinished)
                {
                    item.ButtonText = "领取";
                }

                return item;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        private UserTaskItemInfo? GetHourBoxTaskItemInfo(ZENTERIX.LiveBoxInfo param, int indexPos)
        {
            try
            {
                // Builds the hour-box card; prize types are translated with GetPrizeType, and the
                // box uses a fixed title when no template is sent.
                var taskPrizes = new ObservableCollection<TaskPrize>();
                if (param.vAward != null)
                {
                    foreach (var prize in param.vAward)
                    {
                        TaskPrize taskPrize = new TaskPrize()
                        {
                            PrizeType = GetPrizeType(prize.iType),
                            PrizeNum = prize.iCount,
                            PrizeName = prize.sName,
                        };

                        // 图标
                        string sMd5 = ImageHelper.GetUrlMd5(prize.sIcon, (int)ImageHelper.Ui.TaskAwardIconWidthHeight, 0);
                        ImageHelper.GetFileCacheImageOrDownLoad(sMd5, prize.sIcon,
                            (int)ImageHelper.Ui.TaskAwardIconWidthHeight, 0, (key, image) =>
                            {
                                if (key == sMd5)
                                {
                                    taskPrize.PrizeIcon = image;
                                }
                            });

                        taskPrizes.Add(taskPrize);
                    }
                }
                else
                {
                    LogHelper.LogError("GetHourBoxTaskItemInfo error, param.vAward is null");
                }

                var taskTitle = "整点领取宝箱";
                if (param.tTemplate != null)
                {
                    taskTitle = param.tTemplate.sTitle;
                }

                var hourBoxInfo = new BoxCommonInfo()
                {
                    CountDownTime = TimeSpan.FromSeconds(param.iTimeWait),
                    ResourceType = param.iResourceType,
                    MpExtend = param.mpExtend,
                };
                // Only the minute and second parts are shown and hours are dropped: 3725 seconds
                // is 1:02:05 and displays as "02" and "05".
                hourBoxInfo.CountDownMinute = hourBoxInfo.CountDownTime.Minutes.ToString("00");
                hourBoxInfo.CountDownSecond = hourBoxInfo.CountDownTime.Seconds.ToString("00");

                // The card counts as finished only when iStatus is 1, and it then shows the claim
                // label instead of the waiting text.
                bool isFinished = param.iStatus == 1;
                var item = new UserTaskItemInfo()
                {
                    TaskId = param.iId,
                    Title = taskTitle,
                    IsFinished = isFinished,
                    ButtonText = isFinished ? "领取" : "等待中",
                    AwardInfo = taskPrizes,
                    IsHourBoxTask = true,
                    HourBoxInfo = hourBoxInfo,
                };

                return item;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        private int GetPrizeType(int boxAwardType)
        {
            // Translates the box award type into the prize type used by task cards; any value not
            // listed maps to 0.
            int prizeType = 0;
            switch (boxAwardType)
            {
                case 4: // 高额博饼
                    prizeType = 1;
                    break;

                case 8: // 底币
                    prizeType = 3;
                    break;

                case 2001001: // 平台币
                    prizeType = 1;
                    break;

                case 2001002: // 银豆
                    prizeType = 0;
                    break;
            }
            return prizeType;
        }

        private void TaskBoxTimeSpanHandle()
        {
            try
            {
                // Each tick works on the first unfinished hour box; when none is left, the timer
                // stops itself.
                var it = GetHourBoxTaskItem();
                if (it == null)
                {
                    StopOnTheHourTimer();
                    return;
                }

                var timeSpan = it.HourBoxInfo.CountDownTime;
                // At zero or below, the box is marked finished and counted; a box at 00:02 shows
                // 00:01, then 00:00, and is marked on the following tick.
                if (timeSpan.TotalMilliseconds <= 0)
                {
                    // 活动结束
                    StopOnTheHourTimer();

                    it.IsFinished = true;
                    it.ButtonText = "领取";

                    // 重置任务完成数
                    TaskFinishCount++;
                    return;
                }

                // 倒计时
                timeSpan = timeSpan.Subtract(TimeSpan.FromSeconds(1));
                it.HourBoxInfo.CountDownTime = timeSpan; // 需要计算
                var minute = timeSpan.Minutes;
                var second = timeSpan.Seconds;
                it.HourBoxInfo.CountDownMinute = minute.ToString("00");
                it.HourBoxInfo.CountDownSecond = second.ToString("00");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private UserTaskItemInfo? GetHourBoxTaskItem()
        {
            // The first unfinished hour box in list order is returned; finished boxes are skipped
            // so the timer stops once all have finished.
            foreach (var item in TaskItemInfo)
            {
                if (item.IsHourBoxTask && !item.IsFinished)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 领取整点宝箱
        /// </summary>
        public void AwardLiveBox_TaskPopup(int boxId, int iResourceType, Dictionary<string, string> mapExtend)
        {
            try
            {
                // iFromType 9 is sent as in the other requests, and mapExtend is passed through
                // unchanged.
                var tReq = new ZENTERIX.AwardLiveBoxReq()
                {
                    tId = FXService.Instance.UserId(),
                    iBoxId = boxId,
                    iFromType = 9,
                    iResourceType = iResourceType,
                    mpExtend = mapExtend,
                };

                var req = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "awardLiveBox"),
                    OnCallRsp = OnAwardLiveBox_TaskPopup,
                    reqContext = boxId
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnAwardLiveBox_TaskPopup(TafRsp obj)
        {
            var status = 0;
            // A transport failure returns before the finally block below, so there is no refresh,
            // timer stop or report in that case.
            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
            {
                LogHelper.LogError(
                    "OnAwardLiveBox_TaskPopup error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                return;
            }

            int itId;
            // The boxed id is read back through its string form; if parsing fails, itId stays 0.
            int.TryParse(obj.reqContext.ToString(), out itId);

            try
            {
                if (obj.retCode != 0)
                {
                    // retCode 927 shows a toast and 929 posts UserSafeVerify; every nonzero code
                    // then logs and returns through the finally block.
                    if (obj.retCode == 927)
                    {
                        PopupToastInfo.ToastText = "绑定手机后才能继续领取宝箱哦~";
                    }
                    else if (obj.retCode == 929)
                    {
                        MsgService.PostMsg(new UserSafeVerify());
                    }

                    LogHelper.LogError($"OnAwardLiveBox_TaskPopup error, obj.retCode:{obj.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.AwardLiveBoxRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("OnAwardLiveBox_TaskPopup error, rsp is null.");
                    return;
                }

                if (rsp.tAuth == null)
                {
                    LogHelper.LogError("OnAwardLiveBox_TaskPopup error, rsp.tAuth is null.");
                    return;
                }

                // Only iBoxStatus 0 together with tAuth.iId 0 counts as success; every other
                // outcome is reported with status 0.
                if (rsp.iBoxStatus == 0 && rsp.tAuth.iId == 0)
                {
                    status = 1;
                }

                LogHelper.LogInfo(
                    $"awardLiveBox finish, rsp.sMessage:{rsp.sMessage}, rsp.iBoxStatus:{rsp.iBoxStatus}, tAuthId:{rsp.tAuth.iId}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                try
                {
                    // Runs after both success and failure: the countdown stops, tasks and points
                    // reload, and the result is reported with the parsed box id.
                    StopOnTheHourTimer();
                    RefreshTaskCenterAndIntegral();

                    // 上报整点任务领取结果
                    WelfareReport.BoxAwardReport(
                        status,
                        "hover页面",
                        itId,
                        105);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }
        }

        public void ReceiveUserLevelTaskPrize(int iTaskId, UserTaskItemInfo it)
        {
            try
            {
                var tReq = new ZENTERIX.ReceiveUserLevelTaskPrizeReq()
                {
                    tId = FXService.Instance.UserId(true),
                    iTaskId = iTaskId,
                };

                var req = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "commui", "receiveUserLevelTaskPrize"),
                    OnCallRsp = OnReceiveUserLevelTaskPrize,
                    reqContext = it
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnReceiveUserLevelTaskPrize(TafRsp obj)
        {
            bool isSuccess = false;
            // A transport failure returns before the try, so no report is sent for it.
            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
            {
                LogHelper.LogError(
                    "receiveUserLevelTaskPrize error, obj is null or obj.iSuccess is 0 or obj.rspPack is null.");
                return;
            }

            try
            {
                var rsp = WupHelper.PacketToResp<ZENTERIX.ReceiveUserLevelTaskPrizeRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("receiveUserLevelTaskPrize error, rsp is null");
                    return;
                }

                // Success requires both retCode 0 and rsp.iSuccess 1; a failure with a server
                // message shows that message as a toast.
                if (obj.retCode != 0 || rsp.iSuccess != 1)
                {
                    if (!string.IsNullOrWhiteSpace(rsp.sMessage))
                    {
                        PopupToastInfo.ToastText = rsp.sMessage;
                    }

                    LogHelper.LogError(
                        $"receiveUserLevelTaskPrize error, obj.retCode:{obj.retCode}, rsp.sMessage:{rsp.sMessage}, rsp.iSuccess:{rsp.iSuccess}");
                    return;
                }

                // After a successful claim, tasks and points reload from the server instead of
                // being patched locally.
                RefreshTaskCenterAndIntegral();
                isSuccess = true;
                LogHelper.LogInfo($"receiveUserLevelTaskPrize finish, rsp.sMessage:" + rsp.sMessage);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                try
                {
                    // 上报
                    if (obj.reqContext is UserTaskItemInfo it)
                    {
                        int resultType = isSuccess ? 1 : 0;
                        WelfareReport.TaskAwardReport(it, resultType, "hover页面");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }
        }

        public void ToCompleteTask(UserTaskItemInfo it)
        {
            // QR tasks render JumpUrl as a 200-pixel code and keep the popup open.
            if (it.GenerateQrCode) // 跳转开播页面
            {
                ShowQrCode = true;
                QrCodeBmp = Helpers.Helper.GetBitmapCode(it.JumpUrl, 200);
            }
            else if (it.TaskTemplate == "adgame_task")
            {
                // Game card tasks land the cached ad found by the card's key; without an entry
                // only an error is logged.
                if (GameCardAdvDict.ContainsKey(it.sUniqId))
                {
                    OnLanding(GameCardAdvDict[it.sUniqId], EAdvertiseType.TreasureBoxTaskReq, it.TaskId, it.BizId);
                }
                else
                {
                    LogUtils.Error("Advertise", "游戏卡片广告：房间外点击了'去完成任务'，但是找不到UniqId = " + it.sUniqId);
                }
            }
            else // 其它任务
            {
                // Other tasks run the action on the thread pool and hide the popup at once,
                // without waiting for the action.
                Task.Run(() =>
                {
                    OnCallZenterixAction(it.JumpUrl);
                });
                HideTaskPopup?.Invoke(); // 退出浮层
            }

            // This report is sent whichever branch ran, with -1 as the result type.
            WelfareReport.TaskAwardReport(it, -1, "hover页面");
        }

        /// <summary>
        /// Set by the view that owns the popup; when it is null, ToCompleteTask leaves the popup
        /// open.
        /// </summary>
        public Action? HideTaskPopup;

        #endregion
    }
}
