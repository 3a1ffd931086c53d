/*
 * Auto-start query: IsAutoStartReq carries a callback that takes an IsAutoStartRsp holding the
 * flag, and IsInvokeByStartCheck is an empty marker.
 */
namespace Zenterix.MessageBus.CmdAutoStart
{
    public class IsAutoStartRsp
    {
        /// <summary>
        /// 是否自启动
        /// </summary>
        public bool bIsAutoStart { get; set; }
    }

    public class IsAutoStartReq
    {
        public System.Action<IsAutoStartRsp> act { get; set; }
    }

    /// <summary>
    /// 是否通过开机启动检测启动的
    /// </summary>
    public class IsInvokeByStartCheck { }
}
