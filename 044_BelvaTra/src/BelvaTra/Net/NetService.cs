using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Log;
using BelvaTra.Management;
using BelvaTra.Net.Model.Ws4Wrapper;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace BelvaTra.Net
{
    /// <summary>
    /// Sends wup requests over HTTP (the encoded UniPacket as the body, the reply body decoded as
    /// a UniPacket) and hands server pushes, by uri, to the registered signal handlers.
    /// </summary>
    public partial class NetService
    {
        public static readonly NetService Instance = new NetService();

        private const string LogTag = "NetService";
        private static readonly HttpClient _http = new HttpClient();
        private readonly Dictionary<int, List<Tuple<Action<List<byte>>, Func<bool>>>> _signals = new Dictionary<int, List<Tuple<Action<List<byte>>, Func<bool>>>>();
        private int _reqId;
        private bool _bWsConnected;
        private bool _bStarted;
        private bool _bLaunch;
        private EWsMode _eWsMode = EWsMode.WS_DEFAULT_TYPE;
        private long _lChatPid;
        private readonly HashSet<string> _globalGroups = new HashSet<string>();
        private readonly HashSet<string> _p2pGroups = new HashSet<string>();

        /// <summary>Address of the wup HTTP gateway.</summary>
        public string WupUrl { get; set; }

        /// <summary>The push server the connection's owner opens; "" leaves it to the owner.</summary>
        public string WsUrl { get; private set; } = "";

        /// <summary>
        /// Sets the signal servers. Without sHttpUrl the wup gateway follows the environment: the
        /// test one for a dev run or a non-zero iEnv, else the formal one.
        /// </summary>
        public static void UsingSignal(string sTag, string sHttpUrl = null, string sWsUrl = null, int iEnv = 0)
        {
            Instance.WsUrl = sWsUrl ?? "";
            if (!string.IsNullOrEmpty(sHttpUrl))
                Instance.WupUrl = sHttpUrl;
            else
                Instance.WupUrl = iEnv != 0 || FXService.Instance.bDevEnv ? WupHelper.TestWupUrl : WupHelper.WupUrl;
            LogUtils.Log(LogTag, string.Format("signal tag:{0} http:{1} ws:{2} env:{3}", sTag, Instance.WupUrl, sWsUrl, iEnv));
        }

        public static void LogInfo(string msg, int iLevel = 0)
        {
            LogUtils.Log(LogTag, msg);
        }

        public int iNetReqTimeOutSeconds { get; private set; } = 10;

        public event EventHandler EventWsOpened;

        /// <summary>Sees every push: uri, message id, data.</summary>
        public Action<long, long, List<byte>> wsPushAction { get; set; }

        /// <summary>
        /// Sends a request (WSLaunchReq, WSRegisterGroupReq, WSUnRegisterGroupReq) over the push
        /// connection and hands its answer, or null, to the callback; set by the connection's owner.
        /// </summary>
        public Action<JceStruct, Action<JceRsp>> wsSendAction { get; set; }

        /// <summary>UA of the player SDK, for the push connection's owner.</summary>
        public string sPlayerSDKUA { get; private set; } = "";

        public void SetPlayerSDKUA(string sUA)
        {
            sPlayerSDKUA = sUA ?? "";
        }

        public void SetAnchorWSMode(EWsMode eMode, bool bAnchor)
        {
            _eWsMode = eMode;
            LogInfo(string.Format("ws mode:{0} anchor:{1}", eMode, bAnchor));
        }

        /// <summary>
        /// Opens the push connection (if UsingSignal gave a push server and none is open); from now
        /// on each (re)opened one gets the launch (once DoWSLaunch asked for it) and then every
        /// group still registered.
        /// </summary>
        public void Start()
        {
            lock (_signals)
            {
                if (_bStarted)
                {
                    OpenWsAgent();
                    return;
                }
                _bStarted = true;
            }
            EventWsOpened += (s, e) => OnWsOpened();
            LogInfo(string.Format("start, wup:{0} mode:{1} timeout:{2}s", WupUrl, _eWsMode, iNetReqTimeOutSeconds));
            OpenWsAgent();
        }

        /// <summary>Sends the launch now if the push connection is up, else when it opens.</summary>
        public void DoWSLaunch()
        {
            _bLaunch = true;
            if (_bWsConnected)
                SendLaunch();
        }

        private void SendLaunch()
        {
            var user = FXService.Instance.UserId(false);
            var req = new WSLaunchReq
            {
                lUid = user.lUid,
                sGuid = user.sGuid,
                sUA = user.sZenteRixUA,
                sAppSrc = "",
                tDeviceInfo = new WSDeviceInfo { sNetType = getNetType(), sMId = Utils.GetMachineId() }
            };
            SendWsReq(req, OnLaunchRsp);
        }

        /// <summary>The server's guid for this client (WSLaunchRsp) becomes the client's guid.</summary>
        private void OnLaunchRsp(JceRsp rsp)
        {
            try
            {
                if (rsp?.retCmd?.vData == null)
                    return;
                var launch = WupHelper.ByteToResp<WSLaunchRsp>(rsp.retCmd.vData.ToArray());
                if (!string.IsNullOrEmpty(launch?.sGuid))
                    FXService.Instance.SetGuid(launch.sGuid);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "launch rsp error: " + ex.Message);
            }
        }

        private void OnWsOpened()
        {
            if (_bLaunch)
                SendLaunch();
            // As 130's ModInterface does on each socket open; the main client asks for it with
            // SetAutoVerifyToken.
            if (FXService.Instance.bAutoVerifyToken && FXService.Instance.bLogined)
                VerifyToken(FXService.Instance.UserId());
            List<string> vGroup;
            lock (_globalGroups)
            {
                vGroup = new List<string>(_globalGroups);
                vGroup.AddRange(_p2pGroups);
                if (_lChatPid > 0)
                    vGroup.AddRange(ChatGroups(_lChatPid));
            }
            if (vGroup.Count > 0)
                SendWsReq(new WSRegisterGroupReq { vGroupId = vGroup, sToken = FXService.Instance.UserId().sToken }, null);
        }

        /// <summary>A room's live and chat broadcasts; a new room replaces the one registered before.</summary>
        public void RegChatGroup(long lPid, bool bReg = true, Action<JceRsp> actCall = null)
        {
            if (_crossAgent != null)
            {
                _crossAgent.RegChatAndLive(lPid, bReg, actCall);
                return;
            }
            if (lPid <= 0)
            {
                actCall?.Invoke(null);
                return;
            }
            long lOldPid;
            lock (_globalGroups)
            {
                lOldPid = _lChatPid;
                if (bReg)
                    _lChatPid = lPid;
                else if (_lChatPid == lPid)
                    _lChatPid = 0;
            }
            if (bReg && lOldPid > 0 && lOldPid != lPid)
                RegGroups(ChatGroups(lOldPid), false, null);
            RegGroups(ChatGroups(lPid), bReg, actCall);
        }

        public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall = null)
        {
            if (_crossAgent != null)
            {
                _crossAgent.RegGlobalGroup(sGroup, bReg, actCall);
                return;
            }
            if (string.IsNullOrEmpty(sGroup))
            {
                actCall?.Invoke(null);
                return;
            }
            lock (_globalGroups)
            {
                if (bReg)
                    _globalGroups.Add(sGroup);
                else
                    _globalGroups.Remove(sGroup);
            }
            RegGroups(new List<string> { sGroup }, bReg, actCall);
        }

        /// <summary>Groups of one user's messages (IM).</summary>
        public void WsRegP2PGroup(bool bReg, List<string> vGroup)
        {
            if (_crossAgent != null)
            {
                _crossAgent.RegP2PGroup(bReg, vGroup);
                return;
            }
            if (vGroup == null || vGroup.Count == 0)
                return;
            lock (_globalGroups)
            {
                foreach (var group in vGroup)
                {
                    if (bReg)
                        _p2pGroups.Add(group);
                    else
                        _p2pGroups.Remove(group);
                }
            }
            RegGroups(new List<string>(vGroup), bReg, null);
        }

        private static List<string> ChatGroups(long lPid)
        {
            return new List<string> { string.Format("live:{0}", lPid), string.Format("chat:{0}", lPid) };
        }

        private void RegGroups(List<string> vGroup, bool bReg, Action<JceRsp> actCall)
        {
            if (bReg)
                SendWsReq(new WSRegisterGroupReq { vGroupId = vGroup, sToken = FXService.Instance.UserId().sToken }, actCall);
            else
                SendWsReq(new WSUnRegisterGroupReq { vGroupId = vGroup }, actCall);
        }

        /// <summary>
        /// With no push connection the callback gets null at once; registered groups are kept and go
        /// out when it opens.
        /// </summary>
        private void SendWsReq(JceStruct req, Action<JceRsp> actCall)
        {
            var send = wsSendAction;
            if (send == null || !_bWsConnected)
            {
                actCall?.Invoke(null);
                return;
            }
            try
            {
                send(req, actCall);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "ws send " + req.GetType().Name + " error: " + ex.Message);
                actCall?.Invoke(null);
            }
        }

        public void SetNetReqTimeOutSeconds(int seconds)
        {
            if (seconds > 0)
                iNetReqTimeOutSeconds = seconds;
        }

        public int Req(TafReq req)
        {
            if (req == null || req.reqPack == null)
                return 0;
            req.iReqId = Interlocked.Increment(ref _reqId);
            if (_crossAgent != null)
                SendCross(req);
            else
                _ = SendAsync(req);
            return req.iReqId;
        }

        public Task<TafRsp> ReqAsync(TafReq req)
        {
            var tcs = new TaskCompletionSource<TafRsp>();
            var onCallRsp = req.OnCallRsp;
            req.OnCallRsp = rsp =>
            {
                onCallRsp?.Invoke(rsp);
                tcs.TrySetResult(rsp);
            };
            if (Req(req) == 0)
                tcs.TrySetResult(new TafRsp { iSuccess = (int)SendDataState.failt, reqContext = req?.reqContext });
            return tcs.Task;
        }

        private async Task SendAsync(TafReq req)
        {
            var rsp = new TafRsp { reqContext = req.reqContext, eReqMode = req.eReqMode, iReqId = req.iReqId };
            long timeout = req.lTimeoutTime > 0 ? req.lTimeoutTime : iNetReqTimeOutSeconds * 1000L;
            try
            {
                if (string.IsNullOrEmpty(WupUrl))
                    throw new InvalidOperationException("no wup gateway set");
                using (var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout)))
                using (var content = new ByteArrayContent(req.reqPack.Encode()))
                {
                    var httpRsp = await _http.PostAsync(WupUrl, content, cts.Token).ConfigureAwait(false);
                    byte[] body = await httpRsp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (httpRsp.IsSuccessStatusCode && body.Length > 0)
                    {
                        var pack = new UniPacket();
                        pack.Decode(body);
                        rsp.rspPack = pack;
                        rsp.retCode = pack.Get("", -1);
                        rsp.iSuccess = (int)SendDataState.success;
                    }
                    else
                    {
                        LogUtils.Error(LogTag, string.Format("req {0}.{1} http status {2}", req.reqPack.ServantName, req.reqPack.FuncName, (int)httpRsp.StatusCode));
                        rsp.iSuccess = (int)SendDataState.failt;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                rsp.iSuccess = (int)SendDataState.timeout;
            }
            catch (Exception ex)
            {
                rsp.iSuccess = (int)SendDataState.unconnet;
                LogUtils.Error(LogTag, string.Format("req {0}.{1} error: {2}", req.reqPack.ServantName, req.reqPack.FuncName, ex.Message));
            }

            try
            {
                req.OnCallRsp?.Invoke(rsp);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "OnCallRsp error: " + ex);
            }
        }

        /// <summary>
        /// Pushes of iUri go to action while isEnable (if given) returns true.
        /// </summary>
        public void RegisterSignal(int iUri, Action<List<byte>> action, Func<bool> isEnable = null)
        {
            if (action == null)
                return;
            lock (_signals)
            {
                if (!_signals.TryGetValue(iUri, out var list))
                    _signals[iUri] = list = new List<Tuple<Action<List<byte>>, Func<bool>>>();
                list.Add(Tuple.Create(action, isEnable));
            }
        }

        /// <summary>A push that arrived for iUri.</summary>
        public void DoAddPush(int iUri, List<byte> vData, long iMsgId = 0)
        {
            try
            {
                wsPushAction?.Invoke(iUri, iMsgId, vData);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "wsPushAction " + iUri + " error: " + ex);
            }
            Tuple<Action<List<byte>>, Func<bool>>[] handlers;
            lock (_signals)
            {
                if (!_signals.TryGetValue(iUri, out var list))
                    return;
                handlers = list.ToArray();
            }
            foreach (var h in handlers)
            {
                try
                {
                    if (h.Item2 == null || h.Item2())
                        h.Item1(vData);
                }
                catch (Exception ex)
                {
                    LogUtils.Error(LogTag, "push " + iUri + " error: " + ex);
                }
            }
        }

        /// <summary>
        /// Called by the push connection's owner as it opens and closes; an opening also goes out
        /// on this process's bus as WSConnectedEvent, which the modules wait for (the watch proxy
        /// hands it on to its process).
        /// </summary>
        public void SetWsConnected(bool bConnected)
        {
            _bWsConnected = bConnected;
            if (bConnected)
            {
                EventWsOpened?.Invoke(this, EventArgs.Empty);
                MsgBus.MsgService.PostMsg(new WSConnectedEvent(), MsgBus.MsgBusCrossMode.Local);
            }
        }

        public bool IsHasWsConnected()
        {
            return _bWsConnected;
        }

        /// <summary>
        /// WS_MARS_TYPE when the push connection goes through Mars; else "wifi", "ethernet" or
        /// "unknown", from the first interface that is up.
        /// </summary>
        public string getNetType()
        {
            if (_eWsMode == EWsMode.WS_MARS_TYPE)
                return _eWsMode.ToString();
            try
            {
                foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    return nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? "wifi" : "ethernet";
                }
            }
            catch
            {
            }
            return "unknown";
        }

        /// <summary>1: IPv4 only, 2: IPv6 only, 3: both, 0: none.</summary>
        public int GetIPStack()
        {
            int stack = 0;
            try
            {
                foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    foreach (var addr in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                            stack |= 1;
                        else if (addr.Address.AddressFamily == AddressFamily.InterNetworkV6 && !addr.Address.IsIPv6LinkLocal)
                            stack |= 2;
                    }
                }
            }
            catch
            {
            }
            return stack;
        }
    }
}
