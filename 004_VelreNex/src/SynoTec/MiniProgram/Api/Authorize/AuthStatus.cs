namespace SynoTec.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 授权状态
    /// </summary>
    internal enum AuthStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// 未决定。
        /// </summary>
        Undetermined = 0,

        /// <summary>
        /// 已授权
        /// </summary>
        Authorized = 1,

        /// <summary>
        /// 未授权
        /// </summary>
        Unauthorized = 2,
    }
}
