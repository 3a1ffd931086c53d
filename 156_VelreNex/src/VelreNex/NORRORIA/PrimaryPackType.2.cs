/*
 * Declares primary packet kinds as explicit codes 1000 to 1014, one per feature area. Each value
 * is explicit, so a new kind needs its own unused number rather than relying on position.
 */
namespace VelreNex.NORRORIA
{
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000,
        kSecPackTypeDownload = 1001,
        kSecPackTypeNet = 1002,
        kSecPackTypeApplet = 1003,
        kSecPackTypeELRILIA = 1004,
        kSecPackTypeMars = 1005,
        kSecPackTypeAppletRpcCtrlMsg = 1006,
        kSecPackTypeWelrito = 1007,
        kSecPackTypeNetSignal = 1008,
        kSecPackTypeAudioRoom = 1009,
        kSecPackTypePrivateMessage = 1010,
        kSecPackTypeMultiViewWatch = 1011,
        kSecPackTypeVoco = 1012,
        kSecPackTypeSyncWindowMsg = 1013,
        kSecPackTypeAdvertiseVideo = 1014,
    }
}
