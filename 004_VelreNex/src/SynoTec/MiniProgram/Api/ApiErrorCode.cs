namespace SynoTec.MiniProgram.Api
{
    /// <summary>
    /// 和前端Api对应的错误码。
    /// </summary>
    internal enum ApiErrorCode
    {
        #region 成功

        #endregion
        #region 互动道具
        /// <summary>
        /// 互动道具相关报错
        /// </summary>
        GetGiftConfigError = 2,
        /// <summary>
        /// 礼物不存在
        /// </summary>
        GiftNotExists,
        #endregion
        #region 订阅
        /// <summary>
        /// 用户已订阅
        /// </summary>
        UserHasSubscribed = 1,
        /// <summary>
        /// 超出限制大小
        /// </summary>
        LayouSzieLimit = 1,
        #endregion
        #region 登录鉴权

        /// <summary>
        /// 操作被取消
        /// </summary>
        CancelOperation = 1001,

        /// <summary>
        /// 计算中
        /// </summary>
        Operating = 1002,

        /// <summary>
        /// 参数错误
        /// </summary>
        InvalidParams = 1004,

        /// <summary>
        /// 操作超时
        /// </summary>
        TimeOut = 1005,

        /// <summary>
        /// 能力未实现 
        /// </summary>
        Unimplemented = 1006,

        /// <summary>
        /// 无权限
        /// </summary>
        APIUnauthorized = 1007,

        /// <summary>
        /// 无登录态，需要登录
        /// </summary>
        UserNotLogin = 1009,

        /// <summary>
        /// 用户取消登录
        /// </summary>
        UserLoginCanceled = 1010,

        /// <summary>
        /// 用户拒绝授权
        /// </summary>
        UserAuthorizeDenied = 1012,

        /// <summary>
        /// 数据解析异常
        /// </summary>
        DataParseFail = 1014,

        /// <summary>
        /// 发送过于频繁，触发限流
        /// </summary>
        FrequentLimt = 1016,

        /// <summary>
        /// 订单验证异常
        /// </summary>
        OrderVerificationFailed = 1018,
        #endregion
        #region 支持情况
        /// <summary>
        /// 不支持该直播间类型
        /// </summary>
        UnsupportLiveType = 1019,

        /// <summary>
        /// 不支持该参数
        /// </summary>
        UnsupportParam = 1020,

        /// <summary>
        /// 不支持该扩展类型
        /// </summary>
        UnsupportExttype = 1021,
        #endregion
    	#region 平台问题
        /// <summary>
        /// 客户端内部错误
        /// </summary>
        InnerError = 1999
    	#endregion

    }
}
