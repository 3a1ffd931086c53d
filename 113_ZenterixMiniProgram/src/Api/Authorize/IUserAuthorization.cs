using System;
using ZENTERIX;

namespace Zenterix.MiniProgram.Api.Authorize
{
    /// <summary>
    /// Values match the integers the server sends and receives; Unknown (-1) marks a missing or
    /// unreadable status.
    /// </summary>
    internal enum AuthStatus
    {
        Unknown = -1,
        Undetermined = 0,   //特指用户打开过授权窗口，没有作任何选择的情况
        Authorized = 1,
        Unauthorized = 2
    }

    /// <summary>
    /// Exactly one callback is expected per grant attempt.
    /// </summary>
    internal interface IGrantUserAuthHandler
    {
        void OnUserAuthorized();
        void OnUserDeniedAuth();
        void OnUserCanceledLogin();
        void OnUserLoginFailed();
        void OnHandleException(Exception exception);
        void OnUserAuthorizeFailed(string errorMessage);
    }

    /// <summary>
    /// 用户授权接口
    /// 这个授权是下面的场景：用户允许游戏变量增——游戏会收到通知——所以用户允许…………
    /// </summary>
    internal interface IUserAuthorization
    {
        /// <summary>
        /// 查询是否授权-QueryUserExtAuth
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act);

        /// <summary>
        /// 用户授权-UserExtAuthorize
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        void Authorize(string extUuid, Action<bool> act);

        /// <summary>
        /// 取消授权
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        void UnAuthorize(string extUuid, Action<bool> act);

        /// <summary>
        /// 由于移除UI层的调用，所以这个有些打印不好使用
        /// 直接把获取JWT作为一种服务器能力进行业务
        /// 将获取结果封装为JWT结构并传递出去
        /// </summary>
        /// <param name="extMain"></param>
        /// <param name="act"></param>
        void GetJwt(ZENTERIX.ExtMain extMain, Action<string> act);
    }
}
