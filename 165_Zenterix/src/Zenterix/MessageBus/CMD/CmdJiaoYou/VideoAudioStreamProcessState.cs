namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
    /// <summary>
    /// 音视频流通知
    /// </summary>
    public class VideoAudioStreamProcessState
    {
        /// <summary>
        /// 模块类型
        /// </summary>
        public ProcessModuleType iType;
        /// <summary>
        /// 操作
        /// </summary>
        public StreamAction action;
        /// <summary>
        /// 当action==error,该值表示错误码
        /// </summary>
        public int iCode;
    }
}
