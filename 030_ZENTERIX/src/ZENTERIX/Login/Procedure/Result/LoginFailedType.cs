namespace Zenterix.Login.Procedure.Result
{
    /// <summary>
    /// Numbers are kept stable and partly mirror InnerErrorType, so don't renumber; despite the
    /// name, AnonymousLoginFinish, CallLoginSuccess and CheckMobileRegResult are non-failure
    /// outcomes.
    /// </summary>
    enum LoginFailedType
    {
        Unknown = 0,  //无
        AutoLoginFailed = 1,  //自动登录失败
        JumpUrl = 2, // 跳转URL
        GetCodeAuthCode = 3, // 获取GetCodeAuthCode失败
        LoginAuthCode = 4, // 登录时获取LoginAuthCode失败
        SmsUp = 5, // 短信上行
        SmsCode = 6, // 短信验证
        VerifyFailed = 7, // 风险验证失败，未退出
        CallKickOff = 8, // 被挤下线
        CallLoginFailed = 9, // 登录CallBack验证失败
        CallPicVerify = 10, // CallBack验证图片验证码失败，退出到登录
        CallForceUpgrade = 11, // CallBack验证强制升级失败，退出程序
        SendSmsFailed = 12, // 发送短信验证码失败
        SendSmsJumpUrl = 13, // 发送短信验证码JumpUrl失败
        AnonymousLoginFinish = 14, // 匿名登录完成
        RegisterFail = 15, // 注册失败
        CallLoginSuccess = 16, //登录成功
        CheckMobileRegResult = 17, //查询账号已在哪些平台注册
    }
}
