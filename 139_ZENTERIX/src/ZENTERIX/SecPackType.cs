namespace ZENTERIX
{
    /// <summary>
    /// Push uris of the room rankings, as the room rank (147) registers them in
    /// RoomRankImpl.GetRegisterList and 085's rank view models register the same pushes.
    /// </summary>
    public enum SecPackType
    {
        ZenterixVipListReq = 6210,
        // The mini programs (056) forward the room's chat messages and the viewer's sent gifts:
        // the same pushes as 165's kSecPackTypeMessageNotice and kSecPackTypeItemConsumSubNotify.
        msgCenter = 1400,
        sendItemSuccess = 6501,
        ZenterixWeekListReq = 6220,
        ZenterixHourListReq = 1030003,
        ZenterixHeartPlugListReq = 6238,
        ZenterixHeartBeadListReq = 6237,
        ZenterixPlayTogetherWeekListReq = 6241,
        ZenterixPlayTogetherAmountListReq = 6242,
        ZenterixPlayTogetherHourListReq = 6243,
        // The world banner's pushes, registered by 038's WorldBannerVM (181 names the same uris).
        kSecPackBannerNotice = 6291,
        kSecPackConsumTopNotify = 6502,
    }
}
