namespace Zenterix.MiniProgram.Api
{
    /// <summary>
    /// 一般API返回的的错误代码，参考微信的错误码：https://developers.weixin.qq.com/miniprogram/dev/framework/liveplayer/live-pusher.html#pusher-start
    /// 开发者需要专门做些特定错误提示的时候，请参考：https://developers.weixin.qq.com/miniprogram/dev/framework/liveplayer/live-pusher.html#pusher-start
    /// OnPusherError这个的特定错误
    /// </summary>
    internal enum ApiErrorCode
    {
        /// <summary>
        /// 用户取消登录
        /// </summary>
        UserCanceledLogin = 9001,

        /// <summary>
        /// 用户拒绝授权API操作 
        /// </summary>
        UserDeniedAuth = 9002,

        /// <summary>
        /// API响应超时，目前10s 
        /// </summary>
        InvokeTimeout = 9003,

        /// <summary>
        /// 用户已经订阅了 
        /// </summary>
        UserAlreadySubscribed = 9004,

        /// <summary>
        /// 还未登录的情况下，进行了预约直播 
        /// </summary>
        UnsupportedOperation = 9005,

        /// <summary>
        /// 在观众端使用了UI相关API 
        /// </summary>
        PresenterOnly = 9006,

        /// <summary>
        /// 正在处理上一个请求  备注：防止重复点击调用接口
        /// </summary>
        InProcessing = 9007,

        /// <summary>
        /// 完成用户操作后，提示的API还未准备好
        /// 一般发生在登录成功后，登录成功的消息从UI线程发送给API，API异步收到后在整个应用程序的环境中查询登录状态和用户信息，接着发送showToast，这时框架的UI组件还未准备好
        /// 备注：现在没有场景了
        /// </summary>
        ToastNotReadyYet = 9008,

        /// <summary>
        /// 参数非法
        /// </summary>
        InvalidParameters = 9009,

        /// <summary>
        /// 下单验证失败
        /// 备注：购买的时候发生
        /// </summary>
        FailedOrderVerify = 9010,

        /// <summary>
        /// 内部失败错误
        /// </summary>
        InternalFailure = 9011,

        /// <summary>
        /// 礼物发送失败
        /// 备注：直播APP的channel.js中
        /// </summary>
        FailedSendingGift = 9012,

        /// <summary>
        /// Parsing failure of a response or parameters.
        /// </summary>
        ParsingFailed = 9013, // 表示解析失败

        /// <summary>
        /// 未授权的操作
        /// </summary>
        UnauthorizedOperation = 9015, // 未授权的操作，需要先调用 requestPubAuthCode 进行授权
    }
}
