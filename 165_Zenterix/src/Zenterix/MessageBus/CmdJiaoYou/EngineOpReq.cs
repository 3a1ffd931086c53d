namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 通知引擎发送RoomSvr 相关业务请求 目前是Barrage ScreenNotice
    /// </summary>
    public class EngineOpReq
    {
        /// <summary>
        /// Defaults to 10000 when unset; no range is checked here.
        /// </summary>
        public int iReqId { get; set; } = 10000;
    }
}
