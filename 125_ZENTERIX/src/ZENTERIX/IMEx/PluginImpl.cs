/*
 * Bridges the host application to an IM service that is loaded at runtime from ZENROLIX.dll.
 * Construction loads that service, gives it logger, reporter, net, bus, util and event
 * implementations, and reports the current login. It then subscribes to the host message bus and
 * to a network push signal. Bus messages are told apart by type name and passed on as Jce bytes.
 * Chat requests need a login, and chats opened by id are resolved through two chained network
 * requests. A repeating timer refreshes the login token while the user is logged in. Exceptions
 * are swallowed throughout, and if the service failed to load, each imService?. call does nothing.
 */
using ZENROLIX.Wrapper.Interface;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using VelreNex.IM;
using Zenterix.IMEx.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using Wup;
using Wup.Jce;
namespace Zenterix.IMEx
{
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Every construction overwrites this field, so it points to the most recently created
        /// plugin.
        /// </summary>
        public static PluginImpl Instance;

        /// <summary>
        /// BusImpl is shared: the constructor builds IMMsgBusImpl and IMUtilImpl around it, and
        /// InitMsgBus registers it with MsgService as this plugin's receiver.
        /// </summary>
        private MsgBusImpl BusImpl { get; set; } = new MsgBusImpl();
        private IIMLogger imLoggerImpl { get; set; } = new IMLoggerImpl();
        private IMReporterImpl imReporterImpl { get; set; } = new IMReporterImpl();
        private IMNetImpl imNetImpl { get; set; } = new IMNetImpl();
        private IMMsgBusImpl imMsgBusImpl { get; set; } = null;
        private IMUtilImpl imUtilImpl { get; set; } = null;
        private IMEventImpl imEventImpl { get; set; } = new IMEventImpl();
        /// <summary>
        /// Stays null if LoadZENROLIX fails. Every use goes through ?., so those calls are then
        /// skipped.
        /// </summary>
        private IIMService imService = null;
        private System.Timers.Timer timerRefreshToken = null;
        public PluginImpl()
        {
            try
            {
                Instance = this;
                
                // 20 × 60 × 1000 = 1,200,000 ms, a 20-minute period. The timer is not started
                // here; it starts only when a login-state notice reports a login.
                this.timerRefreshToken = new System.Timers.Timer((20 * 60) * 1000);
                this.timerRefreshToken.Elapsed += TimerRefreshToken_Elapsed;

                imMsgBusImpl = new IMMsgBusImpl(BusImpl);
                imUtilImpl = new IMUtilImpl(BusImpl);
                // Order matters. LoadZENROLIX creates imService, InitZENROLIX hands it its dependencies
                // and login state, and only then are bus messages and pushes routed to it.
                // InitMsgBus has no try of its own, so if it throws, InitPush is skipped.
                LoadZENROLIX();
                InitZENROLIX();
                InitMsgBus();
                InitPush();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread each period. When logged out it does nothing; otherwise it
        /// passes the current uid, guid, UA, token and token type to the service.
        /// </summary>
        private void TimerRefreshToken_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!BelvaTra.FXService.Instance.bLogined)
                {
                    return;
                }
                ZENTERIX.UserId userid = BelvaTra.FXService.Instance.UserId();
                imService?.RefreshLoginToken(BelvaTra.FXService.Instance.lUid, userid.sGuid, userid.sZenteRixUA, userid.sToken, userid.iTokenType);
            }
            catch
            {

            }
        }

        #region override
        /// <summary>
        /// Builds an EntryLayout only when cfg is empty, and adds it to parent when a parent is
        /// given. A non-empty cfg returns null. A null cfg throws on Count inside the try, which
        /// also returns null.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null,
            Dictionary<string, object> cfg = null)
        {
            FrameworkElement fe = null;
            try
            {
                if (cfg.Count == 0)
                {
                    EntryLayout el = new EntryLayout();
                    fe = el;
                    if (parent != null)
                    {
                        parent.Add(el);
                    }
                }
            }
            catch
            {
            }
            return fe;
        }  //初始化布局

        public override string GetModuleName()
        {
            return "Zenterix.IMEx"; //模块名称
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // Bus data is keyed by full type name. A BeginLiving entry is decoded, copied into
                // an EnterWatch with a fixed business name, and sent to the service as bytes.
                if (cfg.ContainsKey(typeof(VelreNex.WelriVo.BeginLiving).ToString()))
                {
                    var t = Wup.WupHelper.JceToResp<VelreNex.WelriVo.BeginLiving>(cfg[typeof(VelreNex.WelriVo.BeginLiving).ToString()] as JceStruct);
                    var enwc = new VelreNex.SolvoVo.EnterWatch();
                    enwc.bEnter = t.bEnter;
                    enwc.lPid = t.lPid;
                    enwc.BusinessName = "私信";
                    var jo = new Wup.Jce.JceOutputStream();
                    enwc.WriteTo(jo);
                    imService?.FireEnterWatchNotice(jo.toByteArray());
                }
                else if(cfg.ContainsKey("ReportEntryClick"))
                {
                    var lst = new List<Tuple<string, string>>();
                    lst.Add(new Tuple<string, string>("navi_name", "私信"));
                    // tips_type is "2" while the shared IMVM singleton counts unread messages, and
                    // "0" otherwise.
                    if (IMVM.Instance.iNewMsgTotal > 0)
                    {
                        lst.Add(new Tuple<string, string>("tips_type", "2"));
                    }
                    else
                    {
                        lst.Add(new Tuple<string, string>("tips_type", "0"));
                    }
                    WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航", lst, "通用页面", "顶部导航");
                }
            }
            catch
            {

            }
        }
        #endregion

        #region internal
        internal void GoBackToMsgWnd()
        {
            imService?.NoticeGoBackToIMMainWnd();
        }
        #endregion

        #region private
        private void InitZENROLIX()
        {
            try
            {
                imService?.SetLogger(imLoggerImpl);
                imService?.SetReporter(imReporterImpl);
                imService?.SetNet(imNetImpl);
                imService?.SetMsgBus(imMsgBusImpl);
                imService?.SetUtil(imUtilImpl);
                imService?.SetEvent(imEventImpl);

                // The view-model flag is set from the host before the service hears about the
                // login, so both start from the same login state.
                IMVM.Instance.bLogin = FXService.Instance.bLogined;
                imService?.Init(FXService.Instance.AppBasePath, FXService.Instance.AppTempPath, FXService.Instance.bDevEnv);
                imService?.FireLogin(FXService.Instance.bLogined, FXService.Instance.lUid, FXService.Instance.UserId().sGuid, FXService.Instance.UserId().sToken, FXService.Instance.UserId().sZenteRixUA, FXService.Instance.UserId().sCookie, FXService.Instance.UserId().iTokenType);
            }
            catch
            {

            }
        }
        private void InitMsgBus()
        {
            // The receive handler is assigned before registration, so the bus object already
            // routes to OnBusRecvMsg once MsgService holds it.
            BusImpl.InvokeBusRecv = OnBusRecvMsg;
            MsgService.Register(BusImpl);
        }
        /// <summary>
        /// Dispatches on the full type name of the Jce payload. Unknown types are ignored, and
        /// decode failures end in the catch.
        /// </summary>
        private void OnBusRecvMsg(string jceType, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if(jceType == typeof(LoginStateChangeNotcie).ToString())
                {
                    var lscn = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    if(lscn.bLogined)
                    {
                        // The timer starts or stops at once on the calling thread. The view-model
                        // flag and FireLogin run later as a task on DBTaskScheduler.Current, and
                        // that task is never awaited.
                        this.timerRefreshToken?.Start();
                    }
                    else
                    {
                        this.timerRefreshToken?.Stop();
                    }
                    
                    var tk = Task.Factory.StartNew<object>(() =>
                    {
                        IMVM.Instance.bLogin = lscn.bLogined;
                        this.imService?.FireLogin(lscn.bLogined, FXService.Instance.lUid, FXService.Instance.UserId().sGuid, FXService.Instance.UserId().sToken, FXService.Instance.UserId().sZenteRixUA, FXService.Instance.UserId().sCookie, FXService.Instance.UserId().iTokenType);
                        return 0;
                    }, System.Threading.CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
                }
                else if(jceType == typeof(ChatToUser).ToString())
                {
                    // When the user is logged out, the login prompt is shown instead and the chat
                    // request is dropped, not kept for later.
                    if (!FXService.Instance.bLogined)
                    {
                        DoShowLogin(bcross);
                        return;
                    }
                    imService?.FireChatToUserNotice(data.ToArray());
                }
                else if(jceType == typeof(UpdateSubscribeState).ToString())
                {
                    imService?.FireUpdateSubscribe(data.ToArray());
                }
                else if(jceType == typeof(EnterWatch).ToString())
                {
                    imService?.FireEnterWatchNotice(data.ToArray());
                }
                else if(jceType == typeof(AnchorLivingState).ToString())
                {
                    imService?.FireAnchorLivingState(data.ToArray());
                }
                else if(jceType == typeof(VelreNex.WelriVo.ChatToUserById).ToString())
                {
                    if (!FXService.Instance.bLogined)
                    {
                        DoShowLogin(bcross);
                        return;
                    }
                    // A by-id chat carries only a uid. FetchSubscribeState and then GetUserInfo
                    // build the full ChatToUser before it reaches the service.
                    var obj = WupHelper.ByteToResp<ChatToUserById>(data.ToArray());
                    if(obj == null)
                    {
                        return;
                    }
                    this.FetchSubscribeState(obj.lUid);
                }
                else if(jceType == typeof(IMEventMsg).ToString())
                {
                    var obj = WupHelper.ByteToResp<IMEventMsg>(data.ToArray());
                    if(obj == null)
                    {
                        return;
                    }
                    HandleIMEventMsg(obj);
                }
                else if(jceType == typeof(Web2NoticeToIMMsg).ToString())
                {
                    var obj = WupHelper.ByteToResp<Web2NoticeToIMMsg>(data.ToArray());
                    if(obj == null)
                    {
                        return;
                    }
                    HandleWeb2NoticeMsg(obj);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Chooses between prompt codes 119 and 104 by bCross, and queues the prompt on the UI
        /// thread without waiting for it.
        /// </summary>
        private void DoShowLogin(bool bCross)
        {
            Action act = new Action(() =>
            {
                if (bCross)
                    FXService.Instance.ShowLogin(119);
                else
                    FXService.Instance.ShowLogin(104);
            });
            BelvaTra.UI.Helper.InvokeOnUIAsync(act);
        }
        /// <summary>
        /// First of two chained requests: it fetches the relation to lUid. The finally block always
        /// hands on to GetUserInfo, with bHasSubscribed false when the response is null, failed or
        /// cannot be decoded.
        /// </summary>
        private void FetchSubscribeState(long lUid)
        {
            try
            {
                if (lUid <= 0)
                    return;
                if (!FXService.Instance.bLogined)
                    return;
                var req = new ZENTERIX.GetRelationReq();
                req.tId = FXService.Instance.UserId();
                req.lUid = lUid;
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetRelationReq>(req, "huyauserui", "getRelation");
                tafReq.OnCallRsp = (obj) => 
                {
                    bool b = false;
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        if (obj.iSuccess != 0)
                        {
                            return;
                        }

                        if (obj.rspPack == null)
                        {
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetRelationRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            return;
                        }

                        // Bit 0 of iRelation marks a subscription. iRelation 3 gives 3 & 1 = 1, so
                        // true; iRelation 2 gives 0, so false.
                        b = (rsp.tItem.iRelation & 1) == 1;
                        return;
                    }
                    catch
                    {
                        return;
                    }
                    finally
                    {
                        GetUserInfo(lUid, b);
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Second request: fetches lUid's user card. If the card has a base record, it sends the
        /// service a ChatToUser with nick, avatar and the subscription flag. If any step fails, the
        /// chat is dropped without notice.
        /// </summary>
        private void GetUserInfo(long lUid,bool bHasSubscribed)
        {
            try
            {
                if (lUid <= 0)
                    return;
                if (!FXService.Instance.bLogined)
                    return;
                var req = new ZENTERIX.GetUserCardReq();
                req.tId = FXService.Instance.UserId(true); ;
                req.lReqUid = lUid;
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserCardReq>(req, "huyauserui", "getUserCard");
                tafReq.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        if (obj.iSuccess != 0)
                        {
                            return;
                        }

                        if (obj.rspPack == null)
                        {
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetUserCardRsp>(obj.rspPack);
                        if (rsp == null || rsp.tUsrBase == null)
                        {
                            return;
                        }

                        var ctuser = new VelreNex.WelriVo.ChatToUser();
                        ctuser.lUid = lUid;
                        ctuser.bSubscribe = bHasSubscribed;
                        ctuser.sNick = rsp.tUsrBase.sNickName;
                        ctuser.sAvatar = rsp.tUsrBase.sAvatarUrl;
                        ctuser.bReOpenImWin = false;
                        var jo = new Wup.Jce.JceOutputStream();
                        ctuser.WriteTo(jo);
                        imService?.FireChatToUserNotice(jo.toByteArray());
                    }
                    catch
                    {

                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {

            }
        }
        private void InitPush()
        {
            try
            {
                // Registers signal 1022000 with two callbacks: one forwards pushed bytes to
                // OnPullMsg, the other reports the current login state.
                NetService.Instance.RegisterSignal(1022000, (data) =>
                {
                    OnPullMsg(data);
                }, () => 
                {
                    return FXService.Instance.bLogined;
                });
            }
            catch
            {
            }
        }
        private void OnPullMsg(List<byte> msg)
        {
            try
            {
                //拉取新的消息
                imService?.FireMsgPullNotify(msg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs at most once per instance. It takes the first type named IMService in ZENROLIX.dll,
        /// whatever its namespace. If that type does not implement IIMService, `as` yields null and
        /// imService stays null.
        /// </summary>
        private void LoadZENROLIX()
        {
            try
            {
                if(imService != null)
                {
                    return;
                }
                string sFileName = "ZENROLIX.dll";
                // The whole path is lowercased, directory included. A missing or unloadable file
                // throws and leaves imService null.
                string path = $"{FXService.Instance.AppCurrentDirectory}\\{sFileName}".ToLower();
                var imAssembly = System.Reflection.Assembly.LoadFrom(path);
                Type tpi = null;
                // GetTypes throws if any type in the assembly fails to load, and that also leaves
                // imService null.
                foreach (var itm in imAssembly.GetTypes())
                {
                    if(itm.Name == "IMService")
                    {
                        tpi = itm;
                        break;
                    }
                }
                if(tpi != null)
                {
                    imService = Activator.CreateInstance(tpi) as IIMService;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only URLs carrying both telmeto= and event_id= are parsed. A relative URL makes the Uri
        /// constructor throw, which is swallowed.
        /// </summary>
        private void HandleIMEventMsg(IMEventMsg msg)
        {
            try
            {
                var strUrl = msg.sUrl;
                if(string.IsNullOrEmpty(strUrl))
                {
                    return;
                }
                
                if(!strUrl.Contains("telmeto=") || !strUrl.Contains("event_id="))
                {
                    return;
                }
                
                Uri url = new Uri(strUrl);
                
                var collection = System.Web.HttpUtility.ParseQueryString(url.Query);

                // eventID is null when the query has no event_id key, even though the substring
                // matched somewhere else in the URL. ToLower then throws into the catch. The
                // comparison ignores case, so PULL_MSG also triggers a pull.
                var eventID = collection["event_id"];

                if(eventID.ToLower() == "pull_msg")
                {
                    imService?.FireMsgPullNotify(null);
                }
            }
            catch
            {
            }
        }

        private void HandleWeb2NoticeMsg(Web2NoticeToIMMsg msg)
        {
            try
            {
                // Type 1 sends the service back to its main IM window, and type 2 calls
                // NoticKeFuGroupWndClose. All other types are ignored.
                switch(msg.iMsgType)
                {
                    case 1:
                        imService?.NoticeGoBackToIMMainWnd();
                        break;
                    case 2:
                        imService?.NoticKeFuGroupWndClose();
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
