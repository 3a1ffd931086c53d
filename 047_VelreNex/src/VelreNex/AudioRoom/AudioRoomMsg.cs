/*
 * Numbers audio-room packet subtypes from 0 to 4, and shared messages in a uint-backed enum
 * starting at 0.
 */
namespace VelreNex.AudioRoom
{
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId = 0,
        kSecPackTypeAppCommonData = 1,
        kSecPackTypeLogOut = 2,//appsdk和监控进程通知向finder订阅主播数据
        kSecDownloadRsp = 3,//资源下载返回。
        kSecPresenterVerifyUrl = 4,//主播验证相关.
    }

    public enum SharedMessage : uint
    {
        /// 观众申请连麦
        kSharedMessage_ApplyMic = 0u,
    }
}
