/*
 * Top-level IPC message type codes, each set explicitly in one unbroken run from 1000 to 1018. The
 * members carry a kSecPackType prefix, but this enum is separate from both SecPackType enums, and
 * none of their values fall in this range.
 */
namespace VelreNex.NORRORIA {
    /// <summary>
    /// ipc-msg Msg type
    /// </summary>
    public enum PrimaryPackType {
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
        kSecPackTypeExternalConfig = 1015,
        kSecPackTypeExternalAnchor = 1016,
        kSecPackTypeSoftwareReport = 1017,
        /// <summary>
        /// Because every value is explicit, a new code would follow at 1019 without changing
        /// existing numbers.
        /// </summary>
        kSecPackTypeAppletWebViewMsg = 1018,
    };
}
