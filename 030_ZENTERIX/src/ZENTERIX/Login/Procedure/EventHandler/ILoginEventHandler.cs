using Zenterix.Login.Procedure.EventHandler.EventArgs;
using System;

namespace Zenterix.Login.Procedure.EventHandler
{
    /// <summary>
    /// Callbacks a login step raises for server outcomes; the Call-prefixed members match the
    /// CallBack-named LoginFailedType values.
    /// </summary>
    interface ILoginEventHandler
    {
        /// <summary>
        /// 上行短信
        /// </summary>
        void SmsUp(SmsUpArgs args);

        /// <summary>
        /// 跳转Url
        /// </summary>
        void JumpUrl(JumpUrlArgs args);

        /// <summary>
        /// 风险验证失败
        /// </summary>
        void VerifyFailed(VerifyFailedArgs args);

        /// <summary>
        /// 其他设备更新
        /// </summary>
        void CallKickOff(CallKickOffArgs args);

        /// <summary>
        /// 登录成功
        /// </summary>
        void CallLoginSuccess(CallLoginSuccessArgs args);

        /// <summary>
        /// 登录失败
        /// </summary>
        void CallLoginFailed(DescriptionEventArgs args);

        /// <summary>
        /// 强制升级
        /// </summary>
        void CallForceUpgrade(DescriptionEventArgs args);

        /// <summary>
        /// 发送短信验证码失败
        /// </summary>
        void SendSmsFailed(DescriptionEventArgs args);

        /// <summary>
        /// 发送短信验证码成功
        /// </summary>
        void SendSmsSuccess(DescriptionEventArgs args);

        /// <summary>
        /// 发送短信验证码跳转url
        /// </summary>
        void SendSmsJumpUrl(SendSmsJumpUrl args);

        /// <summary>
        /// 匿名登录完成
        /// </summary>
        void AnonymousLoginFinish(AnonymousLoginFinishArgs args);

        /// <summary>
        /// 注册失败
        /// </summary>
        void RegisterFail(DescriptionEventArgs args);

        /// <summary>
        /// 查询账号已注在的平台
        /// </summary>
        void CheckMobileRegResult(CheckMobileRegResultArgs args);
    }
}
