/*
 * Integer codes for audio-room pack types and shared messages; SharedMessage is backed by uint,
 * and its only code, ApplyMic, is zero.
 */
namespace VelreNex.AudioRoom
{
    /// 在线通知面板类型
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId    = 0,
        kSecPackTypeAppCommonData   = 1,
        kSecPackTypeLogOut          = 2,

        /// 后台返回结果给到客户端固定消息(包括返回全部下载列表信息和下载进度)
        kSecDownloadRsp             = 3,

        ///获取推流地址回调通知小程序
        kSecPresenterVerifyUrl      = 4,
    };

    public enum SharedMessage : uint
    {
        kSharedMessage_ApplyMic             = 0x00000,  //个人申请上麦
    }
}
