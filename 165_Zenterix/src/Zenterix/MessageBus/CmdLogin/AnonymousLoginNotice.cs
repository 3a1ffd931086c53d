namespace Zenterix.MessageBus.CmdLogin
{
    /// <summary>
    /// 游客登录/登出通知
    /// </summary>
    public class AnonymousLoginNotice
    {
        /// <summary>
        /// 临时ID
        /// </summary>
        public long lUid { get; set; }
    }
}
