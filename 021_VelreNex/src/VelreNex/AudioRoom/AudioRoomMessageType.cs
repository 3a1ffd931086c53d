/*
 * Declares the audio-room pipe message kinds and the uint function words used by server pushes.
 */
namespace VelreNex.AudioRoom
{
    //audioroom-->pipe消息类型
    //支持的消息类型
    public enum SecPackType
    {
        /// <summary>
        /// These values are implicit, starting at 0, so inserting or reordering entries renumbers
        /// every later one.
        /// </summary>
        kSecPackTypeUpdateUserId,
        kSecPackTypeAppCommonData,
        kSecPackTypeLogOut,
        kSecDownloadRsp,
        kSecPresenterVerifyUrl,
    }

    //S->C推送消息使用的功能字
    public enum SharedMessage : uint
    {
        kSharedMessage_ApplyMic = 0,       //申请连麦功能字        
    }
}
