/*
 * Error codes for link-mic and cloud matching requests, with 0 as success.
 */
namespace ZENTERIX
{
    public enum ELinkMicErrCode
    {
        LMOK = 0,
        LMPresenterNotBegin = 1, //主播未开播
        LMPresenterNotAccept = 2, //主播未开启接受PK
        LMPresenterNotInWhiteListOrLevel = 3,
        LMPresenterAlreadyLinking = 4,
        LkMPresenterXP = 5,
        LMConfigErr = 6,
        LMPresenterNoAuth = 7,
        LMPresenterNoDX11 = 8,
        LMPresenterInReady = 9, //当前正在匹配中
        LMPresenterNotOwner = 10, //取消匹配时，该用户不是请求匹配的人
        LMStatusErr = 11,
        LMLess2 = 12, //匹配直播中参与人数小于2
        LMHistoryErr = 13, //云匹配没有该直播记录

        /// <summary>
        /// Codes from 14 are set explicitly; nothing takes 22 to 41, so LMPresenterPending follows
        /// LMPlayingPK at 42.
        /// </summary>
        LMPresenterNotExist = 14,
        LMPresenterNotInWhiteList = 15,
        LMPresenterNotLevel = 16,
        LMInvitedDeny = 17,
        LMInviteCancle = 18,
        LMMaxLimit = 19,
        LMVersion = 20,
        LMPlayingPK = 21,
        LMPresenterPending = 42,
        /// <summary>
        /// 100 and 101 sit apart from the presenter and status codes; 101 is returned when the
        /// match center gets no CDN data.
        /// </summary>
        LMErr = 100,
        LMPresenterCDNErr = 101, //请求匹配是失败，matchCenter拿不到cdn数据
    }
}
