/*
 * Declares audio-room secondary packet types numbered from 0, and one uint-backed shared message
 * code for mic applications.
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
        kSharedMessage_ApplyMic = 0u,
    }
}
