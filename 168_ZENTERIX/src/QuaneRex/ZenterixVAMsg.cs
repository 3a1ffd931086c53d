/*
 * Defines three sets of explicit integer codes: barrage positions, top-level pipe packet types,
 * and secondary packet types for messages sent from a process to a client.
 */
namespace QuaneRex
{
    public enum kBarragePos
    {
        kPosGreatFull = 1,
        kPosFull = 2,
        kPosHalf = 3,
        kPosTop = 4,
    }

    public enum kPipeProtocol
    {
        kPackTypeProcessToClient = 0,
        kPackTypeProcessToServer = 1,
        kPackTypeTafReq = 2,
        kPackTypeTafRsp = 3,
        kPackTypeTafPush = 4,
    }

    /// <summary>
    /// These are numbered from 1 to 14 with no gaps. Each value is set explicitly, so reordering
    /// the members does not change the numbers.
    /// </summary>
    public enum kProcessToClient
    {
        kSecPackTypeWindowNotice = 1,
        kSecPackTypeStreamInfo = 2,
        kSecPackTypeStopNotice = 3,
        kSecPackTypePauseNotice = 4,
        kSecPackTypeVolumeNotice = 5,
        kSecPackDecodeNotice = 6,
        kSecPackTypeBarrageCtrlNotice = 7,
        kSecPackTypeBarrageClickNotice = 8,
        kSecPackTypeCleanTVBarrageNotice = 9,
        kSecPackTypeUserInfoNotice = 10,
        kSecPackTypeVodSeekNotice = 11,
        kSecPackTypeControlOperationVRNotice = 12,
        kSecPackTypeUpdateLiveVodUrl = 13,
        kSecPackTypeSignalStreamInfo = 14,
    }
}
