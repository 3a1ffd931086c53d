namespace SynoTec.MiniProgram.Api
{
    /// <summary>
    /// 旧的Api接口对应的错误码。
    /// </summary>
    internal enum OldApiErrorCode
    {
        /// <summary>
        /// 用户取消登录
        /// </summary>
        UserCanceledLogin = 9001,

        /// <summary>
        /// 用户拒绝授权
        /// </summary>
        UserDeniedAuth = 9002,

        /// <summary>
        /// 调用超时
        /// </summary>
        InvokeTimeout = 9003,

        /// <summary>
        /// 用户已订阅
        /// </summary>
        UserAlreadySubscribed = 9004,

        /// <summary>
        /// 不支持的操作
        /// </summary>
        UnsupportedOperation = 9005,

        /// <summary>
        /// 主播权限
        /// </summary>
        PresenterOnly = 9006,

        /// <summary>
        /// 执行中
        /// </summary>
        InProcessing = 9007,

        /// <summary>
        /// 提示框未创建
        /// </summary>
        ToastNotReadyYet = 9008,

        /// <summary>
        /// 参数错误
        /// </summary>
        InvalidParameters = 9009,

        /// <summary>
        /// 订单验证失败
        /// </summary>
        FailedOrderVerify = 9010,

        /// <summary>
        /// 内部错误
        /// </summary>
        InternalFailure = 9011,

        /// <summary>
        /// 发送礼物失败
        /// </summary>
        FailedSendingGift = 9012,

        /// <summary>
        /// 解析错误
        /// </summary>
        ParsingFailed = 9013,

        /// <summary>
        /// 未授权操作
        /// </summary>
        UnauthorizedOperation = 9015,

        /// <summary>
        /// 限制下发布图层大小
        /// </summary>
        LayouLimitFailed = 9102,

        /// <summary>
        /// 操作被取消
        /// </summary>
        CancelProcessing = 9101,

        /// <summary>
        /// 当前直播类型不支持
        /// </summary>
        LiveTypeUnsupport = 1019,

        /// <summary>
        /// 参数有误
        /// </summary>
        ParamUnsupport = 1020,

        /// <summary>
        /// 未登录
        /// </summary>
        NoLogin = -1
    }
}
