namespace Zenterix.MessageBus.CmdLogin
{
    /// <summary>
    /// 登陆模块初始化完毕
    /// </summary>
    public class LoginServerHasInit
    {
        /// <summary>
        /// 登陆模块初始化完毕
        /// </summary>
        public LoginServerHasInit()
        {
        }
    }
}
