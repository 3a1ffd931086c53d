using System;

namespace SynoTec.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 用户授权接口。
    /// </summary>
    internal interface IUserAuthorization
    {
        /// <summary>
        /// 查询用户授权信息。
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act);

        /// <summary>
        /// 授权用户。
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        void Authorize(string extUuid, Action<bool> act);

        /// <summary>
        /// 取消授权。
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        void UnAuthorize(string extUuid, Action<bool> act);

        /// <summary>
        /// 获取用户的Jwt令牌。
        /// </summary>
        /// <param name="extMain"></param>
        /// <param name="act"></param>
        void GetJwt(MidExtQuery.ExtMain extMain, Action<string> act);
    }
}
