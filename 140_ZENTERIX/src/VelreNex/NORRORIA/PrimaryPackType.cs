/*
 * Primary packet kinds numbered upward from 1000 in declaration order.
 */
namespace VelreNex.NORRORIA
{
    public enum PrimaryPackType : int
    {
        /// <summary>
        /// Starts at 1000, so Download is 1001 and AppletWebViewMsg is 1018. A member inserted
        /// anywhere but the end shifts every later value by one.
        /// </summary>
        kSecPackTypeHYLocal = 1000,
        kSecPackTypeDownload,
        kSecPackTypeNet,
        kSecPackTypeApplet,
        kSecPackTypeELRILIA,
        kSecPackTypeMars,
        kSecPackTypeAppletRpcCtrlMsg,
        kSecPackTypeWelrito,
        kSecPackTypeNetSignal,
        kSecPackTypeAudioRoom,
        kSecPackTypePrivateMessage,
        kSecPackTypeMultiViewWatch,
        kSecPackTypeVoco,
        kSecPackTypeSyncWindowMsg,
        kSecPackTypeAdvertiseVideo,
        kSecPackTypeExternalConfig,
        kSecPackTypeExternalAnchor,
        kSecPackTypeSoftwareReport,
        kSecPackTypeAppletWebViewMsg
    }
}
