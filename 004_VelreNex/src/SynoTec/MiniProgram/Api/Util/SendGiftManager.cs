using System;

namespace SynoTec.MiniProgram.Api.Util
{
    /// <summary>
    /// The main client's answer to a gift sent for a mini program (kMsg_OnSendGiftRsp); the
    /// request that waits for it is not in the code, so the answer is logged.
    /// </summary>
    internal class SendGiftManager
    {
        private static readonly Lazy<SendGiftManager> lazyInstance = new Lazy<SendGiftManager>(() => new SendGiftManager());
        public static SendGiftManager Instance => lazyInstance.Value;

        public void OnSendGiftRsp(SendGiftRsp rsp)
        {
            if (rsp == null)
                return;
            if (rsp.bSuccess)
                LogHelper.LogInfo($"SendGiftRsp reqId:{rsp.lReqId} success");
            else
                LogHelper.LogError($"SendGiftRsp reqId:{rsp.lReqId} failed:{rsp.sMessage}");
        }
    }

    /// <summary>
    /// The guard union id the main client answers (kMsg_OnGetGuardUnionIdRsp): the last answer.
    /// </summary>
    internal class UnionIdUtil
    {
        private static readonly Lazy<UnionIdUtil> lazyInstance = new Lazy<UnionIdUtil>(() => new UnionIdUtil());
        public static UnionIdUtil Instance => lazyInstance.Value;

        public VelreNex.Applet.UnionIdInfoRsp LastUnionId { get; private set; }

        public void OnGetGuardUnionId(VelreNex.Applet.UnionIdInfoRsp rsp)
        {
            LastUnionId = rsp;
        }
    }
}
