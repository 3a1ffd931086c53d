/*
 * Declares 26 void-returning delegate types that serve as callback signatures, passing results to
 * a handler only as strings and integers; nothing here raises them, so they fix only the shape of
 * each callback.
 */
namespace ZallaNo
{
    public delegate void EventAccountForceUpgrade(string description);

    public delegate void EventAnonymousLoginFinish(string uid);

    public delegate void EventCheckMobileRegResult(int iCode, int iAction);

    public delegate void EventHWToken(int action, int strategy, string sDesc);

    public delegate void EventJUMPURL(int action, int strategy, string sDesc, string url);

    public delegate void EventKickOff(string uid, int type, string tipText);

    /// <summary>
    /// Several delegates share this (string, string) shape but remain separate types: one method
    /// converts to each, yet an instance of one cannot be assigned to a variable of another without
    /// wrapping.
    /// </summary>
    public delegate void EventLoginFailed(string loginType, string description);

    /// <summary>
    /// This is the only delegate here with no parameters.
    /// </summary>
    public delegate void EventLoginInited();
    
    /// <summary>
    /// This is the only signature with a 64-bit unsigned value, so ids up to ulong.MaxValue pass
    /// without truncation.
    /// </summary>
    public delegate void EventLoginSendToServer(ulong ReqId, string Data);

    /// <summary>
    /// It takes eleven positional parameters, nine of them strings, so a handler must match the
    /// exact order, and swapping two string arguments still compiles.
    /// </summary>
    public delegate void EventLoginSuccess(string loginType, int action, string yyid, string passport, string uid, int tokenType, string token, string thirdNickName, string thirdGender, string thirdLogoUrl, string des);

    public delegate void EventMobToken(int action, int strategy, string uid, string sDesc);

    public delegate void EventPicRefresh(string sImageData);

    public delegate void EventPicVerify(int action, int strategy, string uid, string sVerify, string sDescription, string sImageData);

    public delegate void EventRegisterFail(string loginType, string description);

    public delegate void EventSDKJumpToUrl(string loginType, string url);

    public delegate void EventSDKLogMsg(string msg);

    public delegate void EventSlide(int action, int strategy, string sDesc, string sUriData);

    public delegate void EventSmsCode(int action, int strategy, string uid, string sVerify, string sDesc, string phonenumber);

    public delegate void EventSMSUP(int action, int strategy, string sDesc, string url);

    public delegate void EventVerifyFailed(string uid, string sDescription);

    public delegate void EventSendSmsFailedLogin(string loginType, string description);

    public delegate void EventSendSmsFailedRegister(string loginType, string description);

    public delegate void EventSendSmsJumpUrlLogin(string loginType, string url);

    public delegate void EventSendSmsJumpUrlRegister(string loginType, string url);

    public delegate void EventSendSmsSuccessLogin(string loginType, string description);

    public delegate void EventSendSmsSuccessRegister(string loginType, string description);
}
