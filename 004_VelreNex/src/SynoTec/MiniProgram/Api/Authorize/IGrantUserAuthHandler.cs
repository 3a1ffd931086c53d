using System;

namespace SynoTec.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 授权处理者。
    /// </summary>
    internal interface IGrantUserAuthHandler
    {
        /// <summary>
        /// 响应用户授权成功。
        /// </summary>
        void OnUserAuthorized();

        /// <summary>
        /// 响应用户拒绝授权。
        /// </summary>
        void OnUserDeniedAuth();

        /// <summary>
        /// 响应用户取消登录。
        /// </summary>
        void OnUserCanceledLogin();

        /// <summary>
        /// 响应用户登录失败。
        /// </summary>
        void OnUserLoginFailed();

        /// <summary>
        /// 响应异常处理。
        /// </summary>
        /// <param name="exception"></param>
        void OnHandleException(Exception exception);

        /// <summary>
        /// 响应授权失败。
        /// </summary>
        /// <param name="errorMessage"></param>
        void OnUserAuthorizeFailed(string errorMessage);
    }
}
