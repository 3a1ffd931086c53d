/*
 * Numbers audio-room pack types 0 to 4, and shared messages as a uint whose only member is 0.
 */
namespace VelreNex.AudioRoom
{
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId = 0,
        kSecPackTypeAppCommonData = 1,
        kSecPackTypeLogOut = 2,
        kSecDownloadRsp = 3,
        kSecPresenterVerifyUrl = 4,
    }
    public enum SharedMessage : uint
    {
        kSharedMessage_ApplyMic = 0,
    }
}
