extern alias audioroom;
extern alias room;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;
using Zenterix.AppletLiveProxy;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;
// The applet client's numbering (004's AppletMsgType), as 002's copy holds it.
using SynoTecMsgType = room::VelreNex.Applet.AppletMsgType;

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
        /// The structs that the main client posts for SynoTec.exe on the bus, by full type name, with the iMsgType
        /// it reads each under inside an AppletMsg.
        /// </summary>
        private static readonly Dictionary<string, SynoTecMsgType> BusMsgTypes = new Dictionary<string, SynoTecMsgType>
        {
            { "VelreNex.Applet.OpenRenraVelWeb", SynoTecMsgType.OpenRenraVelWeb },
            { "VelreNex.Applet.CloseRenraVelWeb", SynoTecMsgType.CloseRenraVelWeb },
            { "VelreNex.Applet.OpenApplet", SynoTecMsgType.OpenApplet },
            { "VelreNex.Applet.OpenInnerApplet", SynoTecMsgType.OpenInnerApplet },
            { "VelreNex.WelriVo.UpdateSubscribeState", SynoTecMsgType.UpdateSubscribeState },
            { "VelreNex.Applet.NativeLayoutNotice", SynoTecMsgType.NativePostionNotice },
            { "VelreNex.Applet.MediaStateChangeNotice", SynoTecMsgType.OnMediaStateChangeNotice },
            { "VelreNex.Applet.SeiChangeContent", SynoTecMsgType.OnSeiChange },
            { "VelreNex.WelriVo.GetCurLineInfoRsp", SynoTecMsgType.GetCurLineRsp },
            { "VelreNex.WelriVo.CloseRecharge", SynoTecMsgType.CloseRecharge },
            { "ShareGameCenterMsg.H5Msg.GSStateRsp", SynoTecMsgType.EmuAppMsgRsp },
            { "VelreNex.GameStation.GsAdShow", SynoTecMsgType.EmuAppShowAd },
        };

        /// <summary>
        /// All that SynoTec.exe reads inside an AppletMsg: the bus's structs, the web view requests and the token answer.
        /// </summary>
        private static readonly Dictionary<string, SynoTecMsgType> AppletMsgTypes = new Dictionary<string, SynoTecMsgType>(BusMsgTypes)
        {
            { typeof(OpenWebViewReq).ToString(), SynoTecMsgType.OpenWebViewReq },
            { typeof(CloseWebViewReq).ToString(), SynoTecMsgType.CloseWebViewReq },
            { typeof(audioroom::VelreNex.Applet.AppletWebTokenUrlRsp).ToString(), SynoTecMsgType.WebTokenUrlRsp },
        };

        /// <summary>
        /// The full type names of BusMsgTypes: what the plug-in's bus module takes.
        /// </summary>
        public static List<string> AppletMsgNames()
        {
            return BusMsgTypes.Keys.ToList();
        }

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
                RunAppletExe();
            }
        }

        /// <summary>
        /// Starts SynoTec.exe from the program's folder (AppCurrentDirectory, where 128 and 060 find their helpers)
        /// unless one already holds this process's mutex.
        /// </summary>
        private void RunAppletExe()
        {
            try
            {
                int pid = Process.GetCurrentProcess().Id;
                if (Mutex.TryOpenExisting($"____MUTEX_SYNOTEC_EXE_NAMEPIPE_SB_{pid}__", out Mutex mutex))
                {
                    mutex.Dispose();
                    return;
                }
                string exeFile = BelvaTra.FXService.Instance.AppCurrentDirectory + "\\SynoTec.exe";
                if (!File.Exists(exeFile))
                {
                    LogHelper.LogError("RunAppletExe: no " + exeFile);
                    return;
                }
                Process.Start(new ProcessStartInfo
                {
                    FileName = exeFile,
                    UseShellExecute = false,
                    Arguments = $"{pid}_{BelvaTra.FXService.Instance.bDevEnv}_False_{BelvaTra.FXService.Instance.bUseSoftwareRenderMode}"
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("RunAppletExe exception: " + ex.Message);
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

        /// <summary>
        /// A struct that the client reads inside an AppletMsg (AppletMsgTypes) goes out wrapped in one.
        /// </summary>
        public void ToSendClient(JceStruct jce, PrimaryPackType type, bool bLog = true)
        {
            try
            {
                if (type == PrimaryPackType.kSecPackTypeApplet && AppletMsgTypes.TryGetValue(jce.GetType().ToString(), out SynoTecMsgType msgType))
                {
                    jce = new AppletMsg { iMsgType = (int)msgType, vData = WupHelper.RespToBytes(jce).ToList() };
                }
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
        /// A bus message named in BusMsgTypes, handed on unchanged inside an AppletMsg.
        /// </summary>
        public void ToSendClient(string uri, List<byte> data)
        {
            if (BusMsgTypes.TryGetValue(uri, out SynoTecMsgType msgType))
            {
                ToSendClient(new AppletMsg { iMsgType = (int)msgType, vData = data }, PrimaryPackType.kSecPackTypeApplet);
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
                        else if (protocol.sSecPck == typeof(AppletMsg).ToString())
                        {
                            DoAppletMsg(WupHelper.ByteToResp<AppletMsg>(data));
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
        /// The client's requests: a web token address is answered here, a game page's state request goes to
        /// this process's bus (093's GameCenterService); the heartbeat and the rest are dropped.
        /// </summary>
        private void DoAppletMsg(AppletMsg msg)
        {
            switch ((SynoTecMsgType)msg.iMsgType)
            {
                case SynoTecMsgType.WebTokenUrlReq:
                    var req = WupHelper.ByteToResp<audioroom::VelreNex.Applet.AppletWebTokenUrlReq>(msg.vData?.ToArray() ?? new byte[0]);
                    ToSendClient(new audioroom::VelreNex.Applet.AppletWebTokenUrlRsp
                    {
                        sTaskId = req.sTaskId,
                        sRspUrl = LoginService.Instance.GetWebTokenUri(req.sReqUrl),
                        lUid = BelvaTra.FXService.Instance.lUid
                    }, PrimaryPackType.kSecPackTypeApplet);
                    break;
                case SynoTecMsgType.EmuAppMsgReq:
                    MsgService.CrossRecv("ShareGameCenterMsg.H5Msg.GSStateReq", msg.vData ?? new List<byte>());
                    break;
                default:
                    break;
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
