using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.Scripts;

namespace Zenterix.Login.Procedure.SessionCache
{
    /// <summary>
    /// Account data behind one sign-in attempt; VerifyAccount is checked first, Login runs through
    /// the proxy, and ClearRecord runs on failure or sign-out.
    /// </summary>
    interface ILoginAccountParameter
    {
        /// <summary>
        /// 校验是否可以登录
        /// </summary>
        string VerifyAccount();

        /// <summary>
        /// 执行登录
        /// </summary>
        void Login(LoginProxy loginProxy);

        /// <summary>
        /// 登录失败/退出时需要清除的数据
        /// </summary>
        void ClearRecord();
    }
}
