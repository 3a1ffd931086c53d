/*
 * Carries one flag telling whether a live broadcast is running.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 开播返回的信息
    /// </summary>
    public class LiveState
    {
        public bool bLiving { get; set; }
    }
}
