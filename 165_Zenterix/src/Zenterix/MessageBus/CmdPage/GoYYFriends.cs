namespace Zenterix.MessageBus.CmdPage
{
    /// <summary>
    /// 主播确认开播邀请 成功跳转拉起主播端
    /// </summary>
    public class GoYYFriends
    {
        /// <summary>
        /// Public field rather than property, defaulting to 0 when unset.
        /// </summary>
        public int iCode;
    }
}
