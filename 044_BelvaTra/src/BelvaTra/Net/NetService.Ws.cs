using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using BelvaTra.Log;
using BelvaTra.Management;
using BelvaTra.Net.Interface;
using BelvaTra.Net.Model.Ws4Wrapper;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace BelvaTra.Net
{
    /// <summary>
    /// The push connection: Start opens the agent of the mode (the websocket of
    /// BelvaTra.WSAgent.Mars.dll, or the Mars process of BelvaTra.WSAgent.dll) at WsUrl and sets
    /// wsSendAction to it. Over the websocket every request and push is a WebSocketCommand; an
    /// answer carries the lRequestId of its request.
    /// </summary>
    public partial class NetService
    {
        /// <summary>Wait before a dropped websocket is opened again (a guessed value).</summary>
        private const int WsReopenDelayMs = 3000;
        private IWs4Agent _wsAgent;
        private long _lWsReqId;
        private readonly Dictionary<long, Action<JceRsp>> _wsPending = new Dictionary<long, Action<JceRsp>>();

        private void OpenWsAgent()
        {
            if (_wsAgent != null || string.IsNullOrEmpty(WsUrl))
                return;
            try
            {
                IWs4Agent agent = null;
                if (_eWsMode == EWsMode.WS_MARS_TYPE)
                {
                    var mars = LoadAgent("BelvaTra.WSAgent.dll", "BelvaTra.WSAgent.WsMarsProxy") as IMarsAgent;
                    if (mars != null && mars.IsMarsComponentEnable())
                    {
                        var user = FXService.Instance.UserId(false);
                        mars.Init(user.sZenteRixUA, user.sGuid, Utils.GetMachineId(), FXService.Instance.bDevEnv, FXService.Instance.AppLogPath, sPlayerSDKUA);
                        mars.EventPushData += msg => DoAddPush((int)msg.iUri, msg.sMsg, msg.lMsgId);
                        mars.EventGuid += sGuid =>
                        {
                            if (!string.IsNullOrEmpty(sGuid))
                                FXService.Instance.SetGuid(sGuid);
                        };
                        // The Mars process is gone (or never connected): open again, which takes
                        // the websocket once Mars counts as disabled.
                        mars.EventPipeError += (s, e) => ReopenWsAgent(mars);
                        agent = mars;
                    }
                    else
                    {
                        _eWsMode = EWsMode.WS_DEFAULT_TYPE;
                        // Mars would have made the launch itself; the websocket needs it sent.
                        _bLaunch = true;
                    }
                }
                if (agent == null)
                {
                    var ws = LoadAgent("BelvaTra.WSAgent.Mars.dll", "BelvaTra.WSAgent.WsProxy");
                    ws.EventData += (s, e) => OnWsData(e.data);
                    // WsProxy never reconnects by itself; the modules waiting on EventWsOpened and
                    // WSConnectedEvent expect the next open.
                    ws.EventClosed += (s, e) => Task.Delay(WsReopenDelayMs).ContinueWith(t => ReopenWsAgent(ws));
                    agent = ws;
                }
                agent.EventOpened += (s, e) => SetWsConnected(true);
                agent.EventClosed += (s, e) => OnWsClosed();
                agent.EventError += (s, e) => LogUtils.Error(LogTag, "ws error: " + e.ex?.Message);
                _wsAgent = agent;
                wsSendAction = SendOverAgent;
                LogInfo(string.Format("ws agent {0} opens {1}", agent.GetType().Name, WsUrl));
                agent.Open(WsUrl);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "open ws agent error: " + ex.Message);
            }
        }

        private void ReopenWsAgent(IWs4Agent old)
        {
            if (_wsAgent != old)
                return;
            _wsAgent = null;
            OnWsClosed();
            OpenWsAgent();
        }

        private static IWs4Agent LoadAgent(string sDll, string sType)
        {
            string sPath = Path.Combine(Path.GetDirectoryName(typeof(NetService).Assembly.Location), sDll);
            return (IWs4Agent)Activator.CreateInstance(Assembly.LoadFrom(sPath).GetType(sType, true));
        }

        private void SendOverAgent(JceStruct req, Action<JceRsp> actCall)
        {
            var mars = _wsAgent as IMarsAgent;
            if (mars != null)
            {
                // Mars makes the launch and the registrations itself and answers none of them here.
                if (req is WSVerifyZenterixTokenReq verify)
                {
                    mars.SetVertifyToken(verify.tId.lUid, verify.tId.sToken, verify.tId.iTokenType);
                    actCall?.Invoke(null);
                    return;
                }
                var vReg = (req as WSRegisterGroupReq)?.vGroupId ?? (req as WSUnRegisterGroupReq)?.vGroupId;
                foreach (var group in vReg ?? new List<string>())
                    mars.RegGroup(group, req is WSRegisterGroupReq);
                actCall?.Invoke(null);
                return;
            }
            var cmd = new WebSocketCommand
            {
                iCmdType = (int)EWebSocketCommandTypeOf(req),
                vData = new List<byte>(WupHelper.RespToBytes(req)),
                lRequestId = System.Threading.Interlocked.Increment(ref _lWsReqId),
                lTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
            if (actCall != null)
            {
                lock (_wsPending)
                    _wsPending[cmd.lRequestId] = actCall;
            }
            byte[] data = WupHelper.RespToBytes(cmd);
            _wsAgent.Send(data, 0, data.Length);
        }

        private static EWebSocketCommandType EWebSocketCommandTypeOf(JceStruct req)
        {
            if (req is WSLaunchReq)
                return EWebSocketCommandType.EWSCmdC2S_WSLaunchReq;
            if (req is WSRegisterGroupReq)
                return EWebSocketCommandType.EWSCmdC2S_RegisterGroupReq;
            if (req is WSUnRegisterGroupReq)
                return EWebSocketCommandType.EWSCmdC2S_UnRegisterGroupReq;
            if (req is WSVerifyZenterixTokenReq)
                return EWebSocketCommandType.EWSCmdC2S_VerifyZenterixTokenReq;
            throw new ArgumentException("no ws command for " + req.GetType().Name);
        }

        /// <summary>An answer goes to its request's callback, a push to the signal handlers.</summary>
        private void OnWsData(byte[] data)
        {
            try
            {
                var cmd = WupHelper.ByteToResp<WebSocketCommand>(data);
                if (cmd == null)
                    return;
                Action<JceRsp> actCall = null;
                lock (_wsPending)
                {
                    if (cmd.lRequestId != 0 && _wsPending.TryGetValue(cmd.lRequestId, out actCall))
                        _wsPending.Remove(cmd.lRequestId);
                }
                if (actCall != null)
                {
                    actCall(new JceRsp { iSuccess = 0, retCmd = cmd });
                    return;
                }
                if (cmd.iCmdType == (int)EWebSocketCommandType.EWSCmdS2C_MsgPushReq && cmd.vData != null)
                {
                    var push = WupHelper.ByteToResp<WSPushMessage>(cmd.vData.ToArray());
                    if (push != null)
                        DoAddPush((int)push.iUri, push.sMsg, push.lMsgId);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "ws data error: " + ex.Message);
            }
        }

        /// <summary>Requests still waiting get null: their answers went with the connection.</summary>
        private void OnWsClosed()
        {
            SetWsConnected(false);
            List<Action<JceRsp>> vPending;
            lock (_wsPending)
            {
                vPending = new List<Action<JceRsp>>(_wsPending.Values);
                _wsPending.Clear();
            }
            foreach (var act in vPending)
            {
                try
                {
                    act(null);
                }
                catch (Exception ex)
                {
                    LogUtils.Error(LogTag, "ws callback error: " + ex.Message);
                }
            }
        }
    }
}
