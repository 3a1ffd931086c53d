/*
 * Audio room packet subtypes: UpdateUserId is implicitly 0, the rest 1 to 4.
 */
namespace VelreNex.AudioRoom
{
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId,
        kSecPackTypeAppCommonData = 1, // 共享数据
        kSecPackTypeLogOut, // 下线通知
        kSecDownloadRsp, // 下载消息回包
        kSecPresenterVerifyUrl // 主播端向视频通话发送检验地址
    }
}
