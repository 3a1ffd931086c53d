/*
 * Runs a separate anchor process and talks to it over a named pipe. StartAnchor creates the pipe
 * server once under a random name and packs login tokens, window geometry and settings into a
 * Wup-serialized StartArgs. It passes that, base64-encoded, as the command line of
 * ZenterixAnchor.exe. Outgoing messages are queued on m_vMsgJce and written to the pipe by one
 * background thread while m_bPipeConnected is true, and incoming messages are dispatched by type
 * name in PipeServer_ServerMessage. The pipe connect and disconnect handlers drive
 * AnchorModeVM.iAnchorMode, and CloseAnchor kills the process before queuing the exit message.
 */
using ELCrossMsg;
using DaldeVio.ToolUnity;
using DaldeVio.TitleBar.Setting.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using Wup.Jce;
using VelreNex.WelriVo;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FXPipeWrapper;
using System.Threading;
using LocalAnchorTaf;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using System.Collections.Concurrent;

namespace DaldeVio.Anchor
{
    public class AnchorMgrHelper
    {
        /// <summary>
        /// 单例pattern
        /// </summary>
        internal static AnchorMgrHelper Instance
        {
            get
            {
                // The Lazy wraps an instance that is already built when the static field
                // initializes, so every call returns that same object.
                return lazyInatnce.Value;
            }
        }
        public AnchorMgrHelper()
        {
        }
        private static Lazy<AnchorMgrHelper> lazyInatnce = new Lazy<AnchorMgrHelper>(new AnchorMgrHelper());

        /// <summary>
        /// Reset to false on each launch, then set from IsLivingMessage (only when its
        /// bSetAnchorLiving flag is on) and from IsAllowExitClient.
        /// </summary>
        public bool m_bAnchorLiving
        {
            get;
            set;
        }

        /// <summary>
        /// 启动主播 然后打开主播模式
        /// </summary>
        internal void StartAnchor(IntPtr handle, double width, double height, double scale, double left, double top, bool show)
        {
            try
            {
                Trace.WriteLine($"dev AAAAA **************************** {m_bPipeConnected} process={m_AnchorProcess == null}");
                // A process that is still tracked and connected is reused: only the mode is
                // switched back to InAnchorMode and nothing is relaunched.
                if (m_bPipeConnected && m_AnchorProcess != null)
                {
                    AnchorModeVM.Instance.iAnchorMode = (int)AnchorModeVM.AnchorModeEnum.InAnchorMode;
                    return;
                }
                //发起请求 获取心跳信令的类型 ws or mars
                ReqAnchorSignalType();

                // Cleared before the launch so that CloseAnchor waits, up to 4 s, for this new
                // process to connect; PipeServer_ClientConnected sets it again.
                m_processEvent.Reset();

                // The server is created once and kept across launches, so the GUID name is
                // generated only here and every later launch hands the same name to the child
                // through sPipe.
                if (m_anchorPipeServer == null)
                {
                    m_sPipeName = "HYAnchor_" + Guid.NewGuid().ToString();
                    m_anchorPipeServer = new NamedPipeServer(m_sPipeName, false);
                    m_anchorPipeServer.ClientConnected += PipeServer_ClientConnected;
                    m_anchorPipeServer.ClientDisconnected += PipeServer_ClientDisconnected;
                    m_anchorPipeServer.ServerMessage += PipeServer_ServerMessage;
                    m_anchorPipeServer.Start();
                }

                // GetOTP yields a key/value pair that maps to token type and token; sSignalType is
                // read from the stored setting that OnReqAnchorSignalTypeFinish updates when the
                // config request answers.
                var item = LoginService.Instance.GetOTP();
                var args = new StartArgs
                {
                    iTokenType = item.Key,
                    sToken = item.Value,
                    sPipe = m_sPipeName,
                    lUid = FXService.Instance.UserId().lUid,
                    sUa = FXService.Instance.UserId().sZenteRixUA,
                    sOnceToken = LoginService.Instance.GetOnceLoginToken(),
                    sSignalType = SettingViewModel.Instance.SettingItems.sAnchorSignalType,
                    hHost = (long)handle,
                    Width = width,
                    Height = height,
                    Scale = scale,
                    Left = left,
                    Top = top,
                    Show = show,
                    iSkin = BelvaTra.FXService.Instance.iSkinType,
                    sGameCenterPipeName = AnchorModeVM.Instance.GameCenterPipeName,
                };
                // The whole StartArgs structure is Wup-serialized and base64-encoded so it fits in
                // a single command-line argument.
                byte[] bs = Wup.WupHelper.RespToBytes<StartArgs>(args);
                string encode = Convert.ToBase64String(bs);

                //传入base64 编码的 进程启动参数
                LogUtils.Log("Anchor", $"启动主播壳进程, Left={left}, Top={top}, Show={show}, iSkin={args.iSkin}", 2);
                var startInfo = new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = "ZenterixAnchor.exe",
                    UseShellExecute = false,
                    Arguments = encode,
                };
                try
                {
                    m_AnchorProcess = System.Diagnostics.Process.Start(startInfo);
                    if (m_AnchorProcess != null)
                    {
                        LogUtils.Log("Anchor", "主播壳进程已启动", 2);
                    }
                    // The sender thread is started at most once per helper, and as a background
                    // thread it does not keep the application alive.
                    if (m_thMsgJce == null)
                    {
                        m_thMsgJce = new System.Threading.Thread(OnCallMsgJce);
                        m_thMsgJce.IsBackground = true;
                        m_thMsgJce.Start();
                    }
                    m_bAnchorLiving = false;
                }
                catch (Exception e)
                {
                    LogUtils.Error("Anchor", "主播壳进程启动异常:" + e.ToString(), 2);
                }
            }
            catch { }
        }
        /// <summary>
        /// Overwritten with a GUID-based name before the pipe server is first started.
        /// </summary>
        private string m_sPipeName = "HYAnchor_12345";

        /// <summary>
        /// Outgoing queue filled by StopAnchor, PostShowMessage, PostWndMessage, PostMoveMessage
        /// and OnEventSkin and drained by the single OnCallMsgJce thread; until a client has
        /// connected, items stay queued.
        /// </summary>
        private BlockingCollection<JceStruct> m_vMsgJce = new BlockingCollection<JceStruct>();

        /// <summary>
        /// Manual-reset gate, signalled on pipe connect and reset on each launch; it starts
        /// unsignalled, and CloseAnchor waits on it.
        /// </summary>
        private ManualResetEvent m_processEvent = new ManualResetEvent(false);

        System.Threading.Thread m_thMsgJce = null;
        /// <summary>
        /// While disconnected the loop polls every 100 ms; once connected it blocks with no timeout
        /// (-1) for the next item, wraps the item's namespace-qualified type name and Wup bytes in
        /// a PipeProtocal and pushes it. An exception leaves the loop and ends the thread, and
        /// because m_thMsgJce stays set, StartAnchor does not start another.
        /// </summary>
        private void OnCallMsgJce(object obj)
        {
            try
            {
                while (true)
                {
                    if (m_bPipeConnected)
                    {
                        JceStruct msgSend = null;
                        if (m_vMsgJce.TryTake(out msgSend, -1))
                        {
                            PipeProtocal pro = new PipeProtocal()
                            {
                                sSecPck = msgSend.GetType().ToString(),
                                vData = Wup.WupHelper.RespToBytes(msgSend).ToList(),
                            };
                            byte[] msg = Wup.WupHelper.RespToBytes<PipeProtocal>(pro);
                            m_anchorPipeServer?.PushMessage(ref msg);
                        }
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            catch { }
        }

        private NamedPipeServer m_anchorPipeServer;
        /// <summary>
        /// Each inbound frame is decoded as a PipeProtocal and dispatched on sSecPck, which holds
        /// the sender's Type.ToString() name; unknown names are ignored and any decoding error is
        /// swallowed.
        /// </summary>
        private void PipeServer_ServerMessage(object sender, FXPipeWrapper.IO.DataArgs e)
        {
            try
            {
                PipeProtocal pro = Wup.WupHelper.ByteToResp<PipeProtocal>(e.byteBuf);
                if (pro.sSecPck == typeof(IsLivingMessage).ToString())
                {
                    IsLivingMessage msg = Wup.WupHelper.ByteToResp<IsLivingMessage>(pro.vData.ToArray());
                    // The config flag always follows iLiving, but m_bAnchorLiving changes only
                    // when the child asks for it with bSetAnchorLiving.
                    MainConfigSetting.Instance.bAnchorLiving = msg.iLiving > 0;
                    if (msg.bSetAnchorLiving)
                    {
                        m_bAnchorLiving = msg.iLiving > 0;
                    }
                }
                else if (pro.sSecPck == typeof(IsAllowExitClient).ToString())
                {//响应一个退出客户端的请求
                    IsAllowExitClient msg = Wup.WupHelper.ByteToResp<IsAllowExitClient>(pro.vData.ToArray());
                    m_bAnchorLiving = msg.iLiving > 0;
                }
                else if (pro.sSecPck == typeof(IMToUser).ToString())
                {
                    IMToUser msg = Wup.WupHelper.ByteToResp<IMToUser>(pro.vData.ToArray());
                    // Non-positive user ids are dropped; otherwise the fields are copied into a
                    // ChatToUser and posted on the message bus.
                    if (msg.lUid <= 0)
                    {
                        return;
                    }
                    ChatToUser pkg = new ChatToUser()
                    {
                        lUid = msg.lUid,
                        bSubscribe = msg.bSubscribe,
                        sNick = msg.sNick,
                        sAvatar = msg.sAvatar,
                        bReOpenImWin = msg.bReOpenImWin,
                    };
                    MsgService.PostMsg(pkg);
                }
                else if (pro.sSecPck == typeof(OldJiaoyouModuleStartMessage).ToString())
                {
                    AnchorModeVM.Instance.actOldJiaoyouLiveModuleStart?.Invoke();
                }
                else if (pro.sSecPck == typeof(ChangeSkinMessage).ToString()) 
                {
                    ChangeSkinMessage msg = Wup.WupHelper.ByteToResp<ChangeSkinMessage>(pro.vData.ToArray());
                    // skin is null when the decoded message is null, and then no skin is applied.
                    int? skin = msg?.iSkin;
                    LogHelper.LogInfo($"DaldeVio received ChangeSkinMessage from ZenterixAnchor, iSkin = {skin}.");
                    if (skin != null)
                    {
                        Helpers.UnityHelper.UpdateSkin((int)msg.iSkin);
                    }
                }
            }
            catch { }
        }
        private bool m_bPipeConnected = false;
        /// <summary>
        /// The mode depends on whether the process is still tracked: if CloseAnchor has already
        /// nulled m_AnchorProcess the result is SelectAnchorMode, while a child that drops the pipe
        /// while still tracked gives ExitAnchorMode.
        /// </summary>
        private void PipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                m_bPipeConnected = false;
                if (m_AnchorProcess == null)
                {
                    AnchorModeVM.Instance.iAnchorMode = (int)AnchorModeVM.AnchorModeEnum.SelectAnchorMode;
                }
                else
                {
                    AnchorModeVM.Instance.iAnchorMode = (int)AnchorModeVM.AnchorModeEnum.ExitAnchorMode;
                }

            }
            catch { }
        }

        /// <summary>
        /// Marking the pipe live lets the sender thread start draining the queue, releases a
        /// CloseAnchor waiting on m_processEvent and switches the mode to InAnchorMode.
        /// </summary>
        private void PipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                m_bPipeConnected = true;
                m_processEvent.Set();
                AnchorModeVM.Instance.iAnchorMode = (int)AnchorModeVM.AnchorModeEnum.InAnchorMode;
            }
            catch { }
        }

        Process m_AnchorProcess;

        /// <summary>
        /// 关闭客户端主播模式的时候 调用 
        /// </summary>
        internal void StopAnchor()
        {

            try
            {
                // The exit request is dropped, not queued, when no child is connected.
                if (m_bPipeConnected == false)
                {
                    return;
                }
                AppExitMessage msg = new AppExitMessage();
                m_vMsgJce.Add(msg);
            }
            catch (Exception e) { LogHelper.LogError(e.Message); }
        }
        /// <summary>
        /// Waits on a pool thread up to 4000 ms for m_processEvent so a child still starting can
        /// connect before it is killed; if no client has connected since the last launch, or ever,
        /// the full 4 s pass. The process is then killed and forgotten, and StopAnchor queues
        /// AppExitMessage only if the pipe is still marked connected.
        /// </summary>
        public async Task CloseAnchor()
        {
            try
            {
                await Task.Run(() =>
                {
                    try
                    {
                        m_processEvent.WaitOne(4000);
                    }
                    catch { }
                });
                m_AnchorProcess?.Kill();
                m_AnchorProcess = null;
                StopAnchor();
            }
            catch { }
        }

        /// <summary>
        /// 中强模式 show状态下 显示or隐藏的同步请求
        /// </summary>
        /// <param name="bShow">态下 显示or隐藏</param>
        internal void PostShowMessage(bool bShow)
        {
            // Like StopAnchor, this is dropped while disconnected, whereas PostWndMessage,
            // PostMoveMessage and OnEventSkin queue regardless of the connection.
            if (m_bPipeConnected is false)
            {
                return;
            }
            AppShowMessage msg = new AppShowMessage();
            msg.bShow = bShow;
            m_vMsgJce.Add(msg);

        }

        internal void PostWndMessage(double w, double h, double l, double t)
        {
            WndMessage msg = new WndMessage() { dW = w, dH = h, dL = l, dT = t };
            m_vMsgJce.Add(msg);
        }

        internal void PostMoveMessage()
        {
            MoveMessage msg = new MoveMessage();
            msg.iCode = 0;
            m_vMsgJce.Add(msg);
        }

        /// <summary>
        /// Queries the mobileui getConfig service with the variable AnchorAskSignalModule=1; the
        /// answer is handled in OnReqAnchorSignalTypeFinish.
        /// </summary>
        void ReqAnchorSignalType()
        {
            try
            {
                var msg = new ZENTERIX.GetConfigReq()
                {
                    tId = FXService.Instance.UserId(true),
                    mpVariable = new Dictionary<string, string>()
                { { "AnchorAskSignalModule", "1" } }
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<ZENTERIX.GetConfigReq>(msg, "mobileui", "getConfig"),
                    OnCallRsp = OnReqAnchorSignalTypeFinish,
                };
                NetService.Instance.Req(req);
            }
            catch { }
        }
        private void OnReqAnchorSignalTypeFinish(TafRsp obj)
        {
            try
            {
                // A transport or server failure leaves the saved signal type as it was.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogHelper.LogInfo("req anchor signal config error!");
                    return;
                }
                var sRspPack = obj.rspPack;
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(sRspPack);
                if (rsp.mpConfig == null)
                {
                    return;
                }
                string type = "";
                if (rsp.mpConfig.TryGetValue("Anchor_Signalling_Channe_Type", out type) is false)
                {
                    type = "";
                }
                // Anything other than exactly "mars" becomes "ws": a missing key, "" or "Mars"
                // (the comparison is case-sensitive) all give "ws".
                if (type != "mars")
                {
                    type = "ws";
                }
                var item = SettingViewModel.Instance.SettingItems;
                LogUtils.Error("Anchor", $"OnReqAnchorSignalTypeFinish: new type:{type}, old type:{item.sAnchorSignalType}", 2);
                // The app config is written only when the value actually changes.
                if (item.sAnchorSignalType != type)
                {
                    item.sAnchorSignalType = type;
                    SettingViewModel.Instance.SaveAppConfig();
                }

            }
            catch (Exception e)
            {
                LogUtils.Error("Anchor", $"OnReqAnchorSignalTypeFinish:{e.ToString()}", 2);
            }
        }

        /// <summary>
        /// 收到了皮肤模块的changeskin 事件
        /// </summary>
        /// <param name="iType"></param>
        internal void OnEventSkin(int iType)
        {
            try
            {
                SkinChangedMessage msg = new SkinChangedMessage();
                msg.iSkin = iType;
                m_vMsgJce.Add(msg);
            }
            catch (Exception e) { LogHelper.LogError(e.Message); }
        }
    }
}
