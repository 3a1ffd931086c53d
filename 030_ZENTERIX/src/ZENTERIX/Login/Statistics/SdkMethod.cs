/*
 * Names the SDK calls that login statistics track and pair up. The members have implicit values
 * counted from 0, so inserting one shifts the numbers of all members after it.
 */
namespace Zenterix.Login.Statistics
{
    internal enum SdkMethod
    {
        SdkInitialize,
        AnonymousLogin,
        AccountLogin,
        AutoLogin,
        PictureCodeLogin,
        SmsCodeLogin,
        HwCodeLogin,
        MobileCodeLogin,
        MobileLogin,
        WeiXinLogin,
        QQLogin,
        WeiBoLogin,
        YYLogin,
        H5Login,
        YYTicketLogin,
        MobileLoginGetCode,
        Register,
        CheckMobileRegister,
        SendSmsJumpUrl,
        SendSms,
        SendUp,
        JumpUrl,
        SmsCode,
        HwToken,
        Verify,
        PicRefresh,
        MobToken,
        LoginFinish,
        PicVerify,
        ForceUpgrade,
        RegisterGetCode
    }
}
