/*
 * Connects a websocket/HTTP network service to the application's message bus through a lazily
 * created singleton. The constructor only builds a heartbeat timer and subscribes to bus and room
 * notifications. InitStart runs a background thread that creates the network object, hooks its
 * connect, disconnect and guid events, and assigns the bus proxy's request, group-registration and
 * user-event delegates to this class's private methods. Each websocket connection posts a state
 * notice, starts the 10-second heartbeat, re-verifies the login token and re-registers remembered
 * room groups and the proxy's global groups. Until that thread has run, netImpl is null, so most
 * handlers do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Zenterix.Log;
using Zenterix.NetService;
using Zenterix.Common;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Wup;
using Wup.Jce;

using System.Timers;
using Zenterix.MessageBus.CmdDownload;

using MsgBus;
using MsgBus.Login;

namespace Zenterix.DeployModel
{
    public class DeployImpl
    {
        /// <summary>
        /// Created on first access to Impl; creating it does not start networking, which waits for
        /// InitStart.
        /// </summary>
        private static DeployImpl _impl = null;
        public static DeployImpl Impl{ get { return _impl ?? (_impl = new DeployImpl()); } }

        /// <summary>
        /// Created in the constructor but started only by the first websocket connection; each tick
        /// sends a heartbeat only while in a room and connected.
        /// </summary>
        private System.Timers.Timer heartTimer = null;
        private Zenterix.NetService.NetImpl netImpl = null;
        private Zenterix.MessageBus.NetImpl netProxy = null;
        /// <summary>
        /// Channel ids from the most recent WsUserEvent call; a leave event reports these instead
        /// of its own arguments.
        /// </summary>
        private long lRegPid = 0, lRegTid = 0, lRegSid = 0;

        /// <summary>
        /// Groups from the latest register call through WsRegGroup, replayed on reconnect; null
        /// after an unregister or before any registration.
        /// </summary>
        private List<string> vOldRegGroup = null;
        /// <summary>
        /// Updated from ROOM_CHANGE notifications and used to gate the heartbeat.
        /// </summary>
        private bool bInRoom = false;
        /// <summary>
        /// Uid, token type and token from the last VerifyZenterixToken call, kept so a logout can
        /// unverify with the same values.
        /// </summary>
        private long lOldRegUid = 0;
        private int iOldRegTokenType = 0;
        private string sOldRegToken = "";

        private DeployImpl()
        {
            _initAction();
        }

        private void _initAction()
        {
            try
            {
                // 10000 ms gives one heartbeat attempt every 10 seconds once started.
                heartTimer = new System.Timers.Timer();
                heartTimer.Interval = 10000;
                heartTimer.Elapsed += HeartTimer_Elapsed;

                // Home page register/unregister messages go straight to the network object; if
                // they arrive before InitStart's thread has created it, they are dropped.
                CommImpl.Impl.Register(typeof(HomePageTafRegister), (obj) =>
                    {
                        try
                        {
                            HomePageTafRegister info = obj as HomePageTafRegister;
                            if (info == null) { return; }
                            netImpl?.HomePageRegister(info, info.bRegister);
                        }
                        catch { }
                    });

                // Answers a websocket state query through the request's own callback; if the
                // network object does not exist yet, the caller receives a WsStateArgs with its
                // default values.
                CommImpl.Impl.RegisterFunc(typeof(WsReqState), (obj) =>
                    {
                        try
                        {
                            WsReqState req = obj as WsReqState;
                            if (req == null) { return; }

                            WsStateArgs args = new WsStateArgs();
                            if (netImpl != null)
                            {
                                args.state = netImpl.IsWsConnected();
                                args.IPAddr = netImpl.WsConnectedIP();
                                args.IsTest = netImpl.IsTest;
                            }
                            ((Action<object>)(req.act))?.Invoke(args);
                        }
                        catch (Exception)
                        {
                        }
                    });

                // Tracks whether the user is inside a room so the heartbeat timer knows whether to
                // send.
                MsgBus.CenterInfo.Instance().Register(LocalCenterDefine.ROOM_CHANGE, (o)=> 
                    {
                        try
                        {
                            LocalCenter.NotifyRoomChanged info = o as LocalCenter.NotifyRoomChanged;
                            if (o == null) { return; }
                            bInRoom = info.bEnter;
                        }
                        catch { }
                    });
            }
            catch { }
        }

        public void InitStart()
        {
            try
            {
                // Setup runs off the calling thread, so InitStart returns before netImpl and the
                // bus delegates are assigned.
                Thread th_Run = new Thread( f );
                th_Run.Start();
            }
            catch { }
        }

        /// <summary>
        /// Sends an enter (eOp 1) or leave (eOp 2) event. An enter uses the given channel and pid,
        /// while a leave reuses the stored ones. Example: enter with pid 5 and channel (10,20)
        /// sends 10/20/5 and stores them; a later leave with channel (0,0) still sends 10/20/5 and
        /// then stores 0/0.
        /// </summary>
        private void WsUserEvent(long pid, KeyValuePair<long, long> channel, bool bIn, string sTraceSource = "")
        {
            try
            {
                var packet = WupHelper.MakeupPacket(new ZENTERIX.UserEventReq
                {
                    tId = CenterInfo.Instance().UserId(true),
                    lTid = (bIn) ? (channel.Key) : (lRegTid),
                    lSid = (bIn) ? (channel.Value) : (lRegSid),
                    lPid = (bIn) ? (pid) : (lRegPid),
                    eOp = (bIn) ? (1) : (2),
                    sTraceSource = sTraceSource
                }, "onlineui", "OnUserEvent");

                // Stored after the packet is built, so the request above still sees the previous
                // values.
                lRegTid = channel.Key;
                lRegSid = channel.Value;
                lRegPid = pid;

                // The reply is only unpacked, and its result is discarded; 6 is passed as the
                // timeout argument.
                netImpl.WsRequestData(packet, null, (o) => 
                    {
                        try
                        {
                            if (o != null)
                            {
                                WupHelper.PacketToResp<ZENTERIX.UserEventRsp>(o as UniPacket);
                            }
                        }
                        catch (Exception) { }
                    }, null, null, 6);
            }
            catch { }
        }

        private void WsRegGroup(bool bReg, List<string> vGroup, Action<bool, int, List<string>, List<string>> act)//int iStatus, List<string> vSucGroup, List<string> vFailGroup
        {
            try
            {
                CommImpl.Impl.PostMessage( new TafLog( string.Format("WsRegGroup (bRet={0},vGroup[count/{1}])", bReg, vGroup.Count), false ) );

                netImpl?.WsRegister(bReg, vGroup, act);

                // Keeps the caller's list reference, not a copy, so later changes the caller makes
                // to that list also change what is replayed on reconnect. Any unregister clears
                // it, whichever groups were passed.
                if (bReg) { vOldRegGroup = vGroup; }
                else { vOldRegGroup = null; }
            }
            catch { }
        }
        /// <summary>
        /// Global groups are not remembered here; on reconnect they are replayed from the proxy's
        /// dictGroup instead.
        /// </summary>
        private void WsRegGlobalGroup(bool bReg, List<string> vGroup)
        {
            try
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("WsRegGroup (bRet={0},vGroup[count/{1}])", bReg, vGroup.Count), false));

                netImpl?.WsRegister(bReg, vGroup, null);
           }
            catch { }
        }
        /// <summary>
        /// P2P groups are passed straight through and are not re-registered by the connect handler.
        /// </summary>
        private void WsRegP2PGroup(bool bReg, List<string> vGroup)
        {
            try
            {
                netImpl?.WsP2PGroupRegister(bReg, vGroup);
            }
            catch { }
        }
        
        /// <summary>
        /// Copies the machine guid and device id reported by the network layer into the login
        /// proxy, then logs both; a failure is logged as an error message instead of being dropped.
        /// </summary>
        void NetImpl_EventGuid(string guid, string deviceid)
        {
            try
            {
                if (netProxy != null)
                {
                    netProxy.loginProxy.MachineId = guid;
                    netProxy.loginProxy.sDeviceId = deviceid;
                }

                string xml = string.Format("guid={0}, deviceid={1}", guid, deviceid);
                CommImpl.Impl.PostMessage(new TafLog(xml, false));
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        public bool IsTestEnviroment()
        {
            return ( netImpl != null && netImpl.IsTest );
        }

        public bool WSIsConnected()
        {
            return ( netImpl != null && netImpl.IsWsConnected() ); 
        }

        /// <summary>
        /// Routes a bus request by mode. REQ_AUTO prefers the websocket and falls back to HTTP when
        /// it is not connected; REQ_WS, REQ_TAF and REQ_HTTP force one path. Any other mode sends
        /// nothing and calls no callback.
        /// </summary>
        private void TafReqFunc(TafReq tafArgs)
        {
            try
            {
                TafReq req = tafArgs;
                if (req.eReqMode == TafReq.ReqModeTag.REQ_AUTO)
                {
                    if (netImpl.IsWsConnected())
                    {
                        netImpl?.WsRequestData(req.Pack, req.TempObj, req.act, req.act2, req.act3, req.iTimeoutTime);
                    }
                    else
                    {
                        netImpl?.HttpRequestData(req.Pack, req.TempObj, req.act, req.act2, req.act3, req.iTimeoutTime);
                    }
                }
                else if (req.eReqMode == TafReq.ReqModeTag.REQ_WS)
                {
                    netImpl?.WsRequestData(req.Pack, req.TempObj, req.act, req.act2, req.act3, req.iTimeoutTime);
                }
                else if (req.eReqMode == TafReq.ReqModeTag.REQ_TAF)
                {
                    netImpl?.RequestData(req.Pack, req.TempObj, req.act, req.act2, req.act3, req.iTimeoutTime);                    
                }
                else if (req.eReqMode == TafReq.ReqModeTag.REQ_HTTP)
                {
                    netImpl?.HttpRequestData(req.Pack, req.TempObj, req.act, req.act2, req.act3, req.iTimeoutTime);
                }
            }
            catch { }
        }

        /// <summary>
        /// Forwards an HTTP GET with its callback object and action; nothing is sent before the
        /// network object exists.
        /// </summary>
        private void HttpGetReqFunc(HttpGetReq postReq)
        {
            try
            {
                netImpl?.AsyncGetHttpData(postReq.sUrl, postReq.objCallback, postReq.actCallback);
            }
            catch { }
        }

        /// <summary>
        /// A missing condition map is replaced with an empty one before the request is built. If no
        /// request can be built, including before setup, the callback gets null so the caller is
        /// still answered. Otherwise the request goes through TafReqFunc's mode routing.
        /// </summary>
        private void GetDynamicConfigFunc(ReqDynamicConfig info)
        {
            try
            {
                if (info == null) { return; }
                if (info.condition == null) { info.condition = new Dictionary<string, string>(); }
                
                var req = netImpl?.GetDynamicConfigTafReq(info);
                if (req == null)
                {
                    info.callBack?.Invoke(null);
                }
                else
                {
                    TafReqFunc(req);
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Decodes the Jce-encoded bytes into a MetricSet, repacks it for the metric/report call
        /// and hands it to the network object; empty input or a set without metrics sends nothing.
        /// </summary>
        private void TafQualityReportFunc(List<byte> vData)
        {
            try
            {
                if (vData == null || vData.Count == 0) { return; }

                JceInputStream jis = new JceInputStream(vData.ToArray());

                ZENTERIX.MetricSet metricSet = new ZENTERIX.MetricSet();
                metricSet.ReadFrom(jis);
                if (metricSet == null || metricSet.vMetric == null) { return; }

                string oexp = "";

                if (!string.IsNullOrEmpty(oexp))
                {
                    foreach (var metric in metricSet.vMetric)
                    {
                        if (metric != null && metric.vDimension != null)
                        {
                            ZENTERIX.Dimension dimension = new ZENTERIX.Dimension();
                            dimension.sName = "oexp";
                            dimension.sValue = oexp;

                            metric.vDimension.Add(dimension);
                        }
                    }
                }

                UniPacket tmpPacket = WupHelper.MakeupPacket(metricSet, "metric", "report");
                if (tmpPacket == null) { return; }

                netImpl?.SendQualityReportData(tmpPacket);
            }
            catch { }
        }

        /// <summary>
        /// Runs on a timer thread. It sends a heartbeat for the current room only when in a room
        /// and the websocket is connected, and it ignores the reply's content.
        /// </summary>
        private void HeartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!bInRoom) { return; }

                if (netImpl.IsWsConnected())
                {
                    var userEvet = new ZENTERIX.UserHeartBeatReq
                    {
                        tId = CenterInfo.Instance().UserId(true)
                    };

                    // The room tid is written to both the short and full tid fields.
                    userEvet.lShortTid = userEvet.lTid = CenterInfo.Instance().lRoomTid;
                    userEvet.lSid = CenterInfo.Instance().lRoomSid;
                    userEvet.lPid = CenterInfo.Instance().lRoomPid;

                    var packet = WupHelper.MakeupPacket(userEvet, "onlineui", "OnUserHeartBeat");

                    netImpl?.WsRequestData(packet, null, (pk) =>
                        {
                            try
                            {
                                WupHelper.PacketToResp<ZENTERIX.UserHeartBeatRsp>(pk as UniPacket);

                            }
                            catch { }
                        }, null, null, 6);
                }
            }
            catch { }
        }

        /// <summary>
        /// Only announces the loss on the bus. The heartbeat timer keeps running but sends nothing
        /// while disconnected.
        /// </summary>
        private void NetImpl_EventWsDisconnected(object sender, MsgEvent.NetStateEventArgs e)
        {
            try
            {
                CommImpl.Impl.PostMessage(new WsStateNotice
                {
                    state = false,
                    IPAddr = e.Ip,
                    IsTest = e.IsTest
                });
            }
            catch { }
        }
        /// <summary>
        /// Runs on every websocket (re)connection, so all server-side state is re-established here:
        /// the state notice, the heartbeat, the token and the group registrations.
        /// </summary>
        private void NetImpl_EventWSConnected(object sender, MsgEvent.NetStateEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    CommImpl.Impl.PostMessage(new WsStateNotice {
                        state = true,
                        IPAddr = e.Ip,
                        IsTest = e.IsTest});
                }

                if (heartTimer != null) {
                    // Starting only when not enabled keeps repeated connections from restarting
                    // the timer.
                    if (!heartTimer.Enabled) { heartTimer.Start(); }
                }

                // If a user is already logged in, the token is re-verified and stored so a later
                // logout can unverify the same values.
                if (CenterInfo.Instance().bLogined)
                {
                    OTPInfo info = CenterInfo.Instance().FuncGetOTP?.Invoke();
                    if (info != null)
                    {
                        lOldRegUid = CenterInfo.Instance().UserId(false).lUid;
                        iOldRegTokenType = info.iTokenType;
                        sOldRegToken = info.sToken;
                        netImpl.VerifyZenterixToken(lOldRegUid, info.iTokenType, info.sToken);
                    }
                }

                int iCount = 0;
                if (vOldRegGroup != null) { iCount = vOldRegGroup.Count; }
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Current living room:NetImpl_EventWSConnected (vOldRegGroup[count/{0}])", iCount), false));
                // Replays the remembered room groups with no callback. WsRegGroup then stores the
                // same list again.
                if (vOldRegGroup != null && vOldRegGroup.Count > 0)
                {
                    WsRegGroup(true, vOldRegGroup, null);
                }

                CommImpl.Impl.PostMessage(new TafLog(string.Format("Global Groups room:NetImpl_EventWSConnected (dictGroup[count/{0}])", Zenterix.MessageBus.NetImpl.Impl.dictGroup.Count), false));
                // Each global group is registered separately as a one-element list.
                if (Zenterix.MessageBus.NetImpl.Impl.dictGroup.Count > 0)
                {
                    foreach(var kv in Zenterix.MessageBus.NetImpl.Impl.dictGroup)
                    {
                        WsRegGlobalGroup(true, new List<string> { kv.Value });
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Called on login state changes. A login verifies the current OTP token and a logout
        /// unverifies the stored one, but both happen only while the websocket is connected;
        /// otherwise the connect handler verifies on the next connection.
        /// </summary>
        private void OnCallLoginState(long uid, bool blogin)
        {
            try
            {
                if (blogin)
                {
                    if (netImpl != null && netImpl.IsWsConnected())
                    {
                        OTPInfo info = CenterInfo.Instance().FuncGetOTP?.Invoke();
                        if (info != null)
                        {
                            lOldRegUid = uid;
                            iOldRegTokenType = info.iTokenType;
                            sOldRegToken = info.sToken;
                            netImpl.VerifyZenterixToken(uid, info.iTokenType, info.sToken);
                        }
                    }
                }
                else
                {                    
                    if (netImpl != null && netImpl.IsWsConnected())
                    {
                       netImpl.UnVerifyZenterixToken(lOldRegUid, iOldRegTokenType,sOldRegToken);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Pushes the updated experiment info over the websocket whenever the total experiment info
        /// changes.
        /// </summary>
        private void HandleExperimentInfoChange()
        {
            try
            {
                netImpl?.SendWsExperimentInfo();
            }
            catch { }
        }

        static DeployImpl()
        {
        }
        
        /// <summary>
        /// Background setup started by InitStart. Push actions, event handlers and all bus
        /// delegates are assigned before WSConnect, so a connection that comes up at once already
        /// finds the connect handler and routing in place.
        /// </summary>
        private void f()
        {
            try
            {
                netImpl = new Zenterix.NetService.NetImpl();
                netProxy = Zenterix.MessageBus.NetImpl.Impl;
               
                Zenterix.Log.Impl.CreateInstance();
                // Websocket pushes and home page pushes are handed to the bus proxy for dispatch.
                netImpl.WsDataPushAction = Zenterix.MessageBus.NetImpl.Impl.DoDataPush2;
                netImpl.HomePageWsDataPushAction = Zenterix.MessageBus.NetImpl.Impl.DoHomePageDataPush;
                netImpl.EventWSConnected += NetImpl_EventWSConnected;
                netImpl.EventWsDisconnected += NetImpl_EventWsDisconnected;
                netImpl.EventGuid += NetImpl_EventGuid;

                // Login and logout drive token verification through OnCallLoginState.
                CenterInfo.Instance().ActLoginState += OnCallLoginState;

                Zenterix.MessageBus.NetImpl.Impl.TafReqAction = TafReqFunc;
                Zenterix.MessageBus.NetImpl.Impl.TafQualityReportAction = TafQualityReportFunc;
                Zenterix.MessageBus.NetImpl.Impl.HttpGetReqAction = HttpGetReqFunc;
                Zenterix.MessageBus.NetImpl.Impl.DynamicCfgAction = GetDynamicConfigFunc;

                Zenterix.MessageBus.NetImpl.Impl.IsTestAction = IsTestEnviroment;
                Zenterix.MessageBus.NetImpl.Impl.WSStateAction = WSIsConnected;
                Zenterix.MessageBus.NetImpl.Impl.ActWsRegGroup = WsRegGroup;
                Zenterix.MessageBus.NetImpl.Impl.ActWsRegGlobalGroup = WsRegGlobalGroup;
                Zenterix.MessageBus.NetImpl.Impl.ActWsRegP2PGroup = WsRegP2PGroup;
                Zenterix.MessageBus.NetImpl.Impl.ActWsUserEvent = WsUserEvent;

                ExperimentInfo.Instance().ActTotalExperimentInfoChagnge += HandleExperimentInfoChange;

                // Connects the websocket first, then launches the network object; Common's
                // instance is created last.
                netImpl?.WSConnect();
                netImpl?.DoLaunch();

                Zenterix.Common.Impl.CreateInstance();
            }
            catch
            { }
        }
    }
}
