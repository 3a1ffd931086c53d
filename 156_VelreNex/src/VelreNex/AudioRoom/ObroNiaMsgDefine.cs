/*
 * Declares audio room packet kinds and a uint shared-message code; SecPackType starts at 0 because
 * no member sets a value.
 */
namespace VelreNex.AudioRoom
{
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId,
        kSecPackTypeAppCommonData,
        kSecPackTypeLogOut,
        kSecDownloadRsp,
        // 使用OS的 http请求网页
        kSecPresenterVerifyUrl
    }

    public enum SharedMessage : uint
    {
        kSharedMessage_ApplyMic = 0x0000,
    }
}
