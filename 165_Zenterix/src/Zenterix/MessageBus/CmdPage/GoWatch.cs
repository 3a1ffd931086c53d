/*
 * Opens the watch page; both the nav bar and the identity change are on unless cleared.
 */
namespace Zenterix.MessageBus.CmdPage
{
    public class GoWatch
    {
        /// <summary>
        /// 是否展示观看页左侧的导航栏
        /// </summary>
        public bool bShowNav { get; set; } = true;

        /// <summary>
        /// 是否改变当前用户状态（0：旁观，5：观众）
        /// </summary>
        public bool bChangeUserIdentityState { get; set; } = true;
    }
}
