using BelvaTra;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Wup;
using Wup.Jce;
using AnchorLocalTaf;
using ProcessToCPlusTag = ModuleInterface.ProcessToCPlusTag;
using ProcessToCSharpTag = ModuleInterface.ProcessToCSharpTag;
using PipeProtocolTag = ModuleInterface.PipeProtocolTag;
using ActionType = ModuleInterface.ActionType;

namespace Zenterix.AnchorPage.ViewModel
{
    /// <summary>
    /// Runs the presenter module (ZenterixPresenter.exe) and talks to it over one named pipe:
    /// PipeProtocol frames carrying ProcessToCPlus to the module and ProessToCSharp back.
    /// </summary>
    public class ProcessMgr
    {
        private static Lazy<ProcessMgr> lazyInstance = new Lazy<ProcessMgr>(() => new ProcessMgr());
        public static ProcessMgr Instance => lazyInstance.Value;

        public Action<LivingStateInfo> OnCallLivingState { get; set; }
        public Action<LivingStateInfo> OnCallMultiVideoLivingState { get; set; }
        public Action OnCallResetLiveState { get; set; }
        public Action<int> OnChatLivingWay { get; set; }
        public Action<int> OnChatWinAction { get; set; }
        public Action<int> OnRealLivingState { get; set; }
        public Action OnProcessStartupError { get; set; }
        public Action OnPipeError { get; set; }

        public string sPresenterNick { get; set; } = "";

        /// <summary>
        /// The window OKView hosts for the module to draw into.
        /// </summary>
        public long hHostWnd { get; set; }

        /// <summary>
        /// The game and source type of the live the module last reported.
        /// </summary>
        public int iGameId { get; set; }
        public int iSourceType { get; set; }

        private Process m_process = null;
        private NamedPipeServer m_pipe = null;
        private bool m_bDisposed = false;
        private int m_iReqId = 0;

        /// <summary>
        /// Sends its Jce frames to the module; the pipe replaces it once the module runs.
        /// </summary>
        public Action<byte[]> SendAction { get; set; }

        public void Start()
        {
            try
            {
                DoDispose();
                m_bDisposed = false;
                string sPipeName = "AnchorPage_" + Guid.NewGuid().ToString("N");
                m_pipe = new NamedPipeServer(sPipeName);
                m_pipe.ServerMessage += (s, e) => OnRecvData(e.byteBuf);
                m_pipe.Start();
                SendAction = (bytes) => m_pipe?.PushMessage(ref bytes);

                StartArgs args = new StartArgs();
                args.lUid = FXService.Instance.lUid;
                args.hWnd = hHostWnd;
                args.sNick = sPresenterNick;
                args.sReadPipeName = sPipeName;
                args.sWritePipeName = sPipeName;
                args.vExpInfo = new Dictionary<string, string>();
                string sArgs = Convert.ToBase64String(WupHelper.RespToBytes(args));

                m_process = Process.Start(new ProcessStartInfo(AnchorUpdateHelper.Instance.sAnchorPath, sArgs) { UseShellExecute = false });
                m_process.EnableRaisingEvents = true;
                m_process.Exited += (s, e) =>
                {
                    // An exit we did not ask for leaves the page without its module.
                    if (!m_bDisposed)
                    {
                        OnCallResetLiveState?.Invoke();
                        OnPipeError?.Invoke();
                    }
                };
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ProcessMgr.Start:" + ex.Message);
                OnProcessStartupError?.Invoke();
            }
        }

        public void DoDispose()
        {
            try
            {
                m_bDisposed = true;
                SendAction = null;
                if (m_process != null && !m_process.HasExited)
                {
                    m_process.Kill();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ProcessMgr.DoDispose:" + ex.Message);
            }
            m_process = null;
            m_pipe = null;
        }

        /// <summary>
        /// Asks the module's SDK for an action; data is the action's Jce body, or none.
        /// </summary>
        public void DoJYSDKService(ActionType eAction, JceStruct data)
        {
            SDKService req = new SDKService();
            req.iUri = (long)eAction;
            req.iReqId = ++m_iReqId;
            req.vData = data == null ? new List<byte>() : new List<byte>(WupHelper.RespToBytes(data));
            SendToCPlus(ProcessToCPlusTag.SDK_SERVICE_REQ, req);
        }

        /// <summary>
        /// Hands the module the room title and announcement after they change on the page.
        /// </summary>
        public void ToJYSDKLiveRoomParam()
        {
            LiveRoomParam param = new LiveRoomParam();
            param.tittle = JiaoyouVM.Instance.sLiveDesc ?? "";
            param.liveAnnoucement = JiaoyouVM.Instance.sLiveAnnouncement ?? "";
            DoJYSDKService(ActionType.LIVE_ROOM_PARAM, param);
        }

        public void NoticeChatWndHand(int handle)
        {
            windownHandle wnd = new windownHandle();
            wnd.hWnd = handle;
            SendToCPlus(ProcessToCPlusTag.VIWER_WIN_HANDLE, wnd);
        }

        void SendToCPlus(ProcessToCPlusTag tag, JceStruct data)
        {
            try
            {
                ProcessToCPlus msg = new ProcessToCPlus();
                msg.iUri = (int)tag;
                msg.vData = new List<byte>(WupHelper.RespToBytes(data));
                PipeProtocol pipe = new PipeProtocol();
                pipe.iUri = (int)PipeProtocolTag.PipeProtocol_ProcessToCPlus;
                pipe.vData = new List<byte>(WupHelper.RespToBytes(msg));
                SendAction?.Invoke(WupHelper.RespToBytes(pipe));
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ProcessMgr.SendToCPlus:" + ex.Message);
            }
        }

        /// <summary>
        /// A frame from the module: its living state goes to the page.
        /// </summary>
        public void OnRecvData(byte[] data)
        {
            try
            {
                var pipe = WupHelper.ByteToResp<PipeProtocol>(data);
                if (pipe == null || pipe.iUri != (int)PipeProtocolTag.PipeProtocol_ProcessToCSharp)
                {
                    return;
                }
                var msg = WupHelper.ByteToResp<ProessToCSharp>(pipe.vData.ToArray());
                switch ((ProcessToCSharpTag)msg.iUri)
                {
                    case ProcessToCSharpTag.LIVE_STATE:
                        {
                            var state = WupHelper.ByteToResp<LiveState>(msg.vData.ToArray());
                            iSourceType = (int)state.iSourceType;
                            iGameId = (int)state.iGameId;
                            OnRealLivingState?.Invoke(state.state);
                            OnCallLivingState?.Invoke(new LivingStateInfo()
                            {
                                bLiving = state.state == 1,
                                lLiveId = state.liveId,
                                iSourceType = (int)state.iSourceType,
                                iGameId = (int)state.iGameId
                            });
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ProcessMgr.OnRecvData:" + ex.Message);
            }
        }
    }
}
