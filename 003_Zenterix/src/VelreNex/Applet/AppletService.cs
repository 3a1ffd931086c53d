using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;
using Zenterix.AppletLiveProxy;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;

namespace VelreNex.Applet
{
    /// <summary>
    /// The main client's end of the applet pipe. SynoTec.exe (AppletClient) connects to
    /// "HYAppletService{pid}" and both sides exchange PrimaryProtocol frames: iUrl the pack type,
    /// sSecPck the type name of the struct encoded in vData.
    /// </summary>
    public class AppletService
    {
        public static AppletService Instance => lazyInstance.Value;

        /// <summary>
        /// Frame times by resolution for the off-screen controls; while empty they draw every 30 ms.
        /// </summary>
        public AppletServerConfig appletConfig { get; set; } = new AppletServerConfig();

        /// <summary>
        /// Made with the first control message, so that no WPF type loads before one arrives.
        /// </summary>
        public RpcControlManger RpcControlManger => _rpcControlManger.Value;

        private Lazy<RpcControlManger> _rpcControlManger = new Lazy<RpcControlManger>();

        private NamedPipeServer _pipeServer;
        private Action<byte[]> _push;
        private bool _clientLost = false;
        private int _lostCount = 0;
        // The mini program proxies of Zenterix.AppletProxy, which this assembly cannot name.
        private Dictionary<string, dynamic> _miniProgramProxys = new Dictionary<string, dynamic>();

        public AppletService() : this(null)
        {
        }

        /// <summary>
        /// push takes the encoded frames; without it they go to the pipe that Start opens.
        /// </summary>
        public AppletService(Action<byte[]> push)
        {
            _push = push;
        }

        public void Start()
        {
            lock (this)
            {
                if (_pipeServer != null || _push != null)
                {
                    return;
                }
                _pipeServer = new NamedPipeServer($"HYAppletService{Process.GetCurrentProcess().Id}");
                _pipeServer.ServerMessage += (s, e) => DoClientMessage(e.byteBuf);
                _pipeServer.ClientConnected += (s, e) => _clientLost = false;
                _pipeServer.ClientDisconnected += (s, e) => OnClientLost();
                _pipeServer.Start();
                _push = (bytes) => _pipeServer.PushMessage(ref bytes);
            }
        }

        /// <summary>
        /// True once the client process went away, until one connects again: pages then report the
        /// crash instead of waiting for a browser.
        /// </summary>
        public bool KeepRunApplet()
        {
            return _clientLost;
        }

        public void BindMiniProgramProxy(string guid, dynamic proxy)
        {
            lock (_miniProgramProxys)
            {
                _miniProgramProxys[guid] = proxy;
            }
        }

        public void RemoveMiniProgramProxy(string guid)
        {
            lock (_miniProgramProxys)
            {
                _miniProgramProxys.Remove(guid);
            }
        }

        public void ToSendClient(JceStruct jce, PrimaryPackType type, bool bLog = true)
        {
            try
            {
                PrimaryProtocol pro = new PrimaryProtocol()
                {
                    iUrl = (int)type,
                    vData = WupHelper.RespToBytes(jce).ToList(),
                    sSecPck = jce.GetType().ToString()
                };
                byte[] byteBuf = WupHelper.RespToBytes(pro);
                if (bLog)
                {
                    LogHelper.LogInfo($"ToSendClient {type} {pro.sSecPck}");
                }
                _push?.Invoke(byteBuf);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ToSendClient exception: " + ex.Message);
            }
        }

        /// <summary>
        /// One frame from the client. Unknown pack types and payloads are dropped.
        /// </summary>
        public void DoClientMessage(byte[] byteBuf)
        {
            try
            {
                PrimaryProtocol protocol = WupHelper.ByteToResp<PrimaryProtocol>(byteBuf);
                byte[] data = protocol.vData?.ToArray() ?? new byte[0];
                switch ((PrimaryPackType)protocol.iUrl)
                {
                    case PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg:
                        if (protocol.sSecPck == typeof(RpcControlMsg).ToString())
                        {
                            RouteRpcCtrlMsg(WupHelper.ByteToResp<RpcControlMsg>(data));
                        }
                        break;
                    case PrimaryPackType.kSecPackTypeAppletWebViewMsg:
                        if (protocol.sSecPck == typeof(RpcControlMsg).ToString())
                        {
                            CefViewHelp.Instance.RouteWebViewMsg(WupHelper.ByteToResp<RpcControlMsg>(data));
                        }
                        break;
                    case PrimaryPackType.kSecPackTypeApplet:
                        if (protocol.sSecPck == typeof(OpenWebViewRsp).ToString())
                        {
                            CefViewHelp.Instance.OnOpenWebViewRsp(WupHelper.ByteToResp<OpenWebViewRsp>(data));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("DoClientMessage exception: " + ex.Message);
            }
        }

        /// <summary>
        /// A control message goes to the mini program proxy bound to its guid; the others build and
        /// feed the off-screen controls by their internal id.
        /// </summary>
        private void RouteRpcCtrlMsg(RpcControlMsg msg)
        {
            dynamic proxy = null;
            lock (_miniProgramProxys)
            {
                _miniProgramProxys.TryGetValue(msg.sGuid ?? "", out proxy);
            }
            if (proxy != null)
            {
                proxy.ReceiveMessage(msg);
                return;
            }

            byte[] data = msg.vData?.ToArray() ?? new byte[0];
            switch ((RpcControlMessageType)msg.iMsgType)
            {
                case RpcControlMessageType.CreateControl:
                    RpcControlManger.CreateRpcControl(msg.sGuid, msg.lInternalId, WupHelper.ByteToResp<CreateControlArgs>(data));
                    break;
                case RpcControlMessageType.DestoryControl:
                    RpcControlManger.DestoryRpcControl(msg.sGuid, msg.lInternalId, WupHelper.ByteToResp<DestoryControlArgs>(data));
                    break;
                case RpcControlMessageType.CreateMMF:
                    RpcControlManger.CreateMMF(msg.sGuid, msg.lInternalId, WupHelper.ByteToResp<CreateMMFArgs>(data));
                    break;
                case RpcControlMessageType.DestoryMMF:
                    RpcControlManger.DestoryMMF(msg.sGuid, msg.lInternalId, WupHelper.ByteToResp<DestoryMMFArgs>(data));
                    break;
                case RpcControlMessageType.SetLayout:
                    RpcControlManger.SetLayout(msg.sGuid, msg.lInternalId, WupHelper.ByteToResp<SetLayoutArgs>(data));
                    break;
                case RpcControlMessageType.CursorChanged:
                    RpcControlManger.CursorChanged(msg.sGuid, msg.lInternalId, WupHelper.ByteToResp<CursorChangedArgs>(data));
                    break;
                default:
                    break;
            }
        }

        private void OnClientLost()
        {
            _clientLost = true;
            _lostCount++;
            LogHelper.LogError("applet client disconnected");
            CefViewHelp.Instance.OnClientLost(_lostCount);
        }

        private static readonly Lazy<AppletService> lazyInstance = new Lazy<AppletService>(() => new AppletService());
    }
}
