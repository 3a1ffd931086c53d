/*
 * Stores a GetCodeAuthCode string beside a parameterless Action, and callers can read and write
 * both.
 */
using System;

namespace Zenterix.Login.Procedure.SessionCache
{
    interface IGetCodeAuthCodeParameters
    {
        /// <summary>
        /// 获取登录授权码GetCodeAuthCode
        /// </summary>
        string GetCodeAuthCode { get; set; }

        Action ActGetCodeAuthCodeNext { get; set; }
    }
}
