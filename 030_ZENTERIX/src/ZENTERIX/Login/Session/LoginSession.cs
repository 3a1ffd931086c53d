/*
 * Login session that holds a per-session cache and, when given a result handler, registers it on
 * the inherited result holder at construction.
 */
using System.Windows;
using Zenterix.Login.Session.ResultHandler;

namespace Zenterix.Login.Session
{
    public class LoginSession : LoginResultHolder
    {
        /// <summary>
        /// 缓存数据
        /// </summary>
        public SessionCache Cache = new SessionCache();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="resultHandler">登录结果处理器</param>
        public LoginSession(ILoginResultHandler resultHandler = null)
        {
            // A null handler is skipped, so the session starts with no handler added.
            if (resultHandler != null)
            {
                AppendHandler(resultHandler);
            }
        }
    }
}
