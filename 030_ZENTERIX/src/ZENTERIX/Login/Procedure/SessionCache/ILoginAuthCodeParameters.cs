/*
 * Stores the LoginAuthCode used for login authentication beside a parameterless Action, both
 * settable.
 */
using System;

namespace Zenterix.Login.Procedure.SessionCache
{
    interface ILoginAuthCodeParameters
    {
        /// <summary>
        /// 登录认证时的LoginAuthCode
        /// </summary>
        string LoginAuthCode { get; set; }

        Action ActLoginAuthCodeNext { get; set; }
    }
}
