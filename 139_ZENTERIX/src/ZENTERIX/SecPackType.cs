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
        // The companion room's pushes (159's Module generation), on the signals WatchVM.Setup.cs registers each on.
        TANotifyLiveInfoPush = 8000,
        TALiveMeetingSyncNoticeEx = 1025601,
        TALiveMeetingSyncPresenterMikeNotice = 1025604,
        TAVideoConfigNotice = 1000104,
        TAVideoPlayNotice = 1000108,
        ANNOUNCEMENT = 8006,
        TAGiftPropsNotice = 3104,
        SHENQIYULE_PACK = 7709,
        TAAlertMessageResp = 6630,
        TANoticeLevelChangeNotice = 8004,
        TALivingCoverChangeNotice = 8001,
        REC_REQ_LOCAL_TIME = 1060001,
        REC_STATE_CHANGE_NOTIF = 1060003,
        QQ_VIP_17 = 1060005,
        WEBSOCKT_PK_RESULT_NOTICE = 1090009,
        WEBSOCKT_PK_VOTE_NOTICE = 1090000,
        // No registration names these two; numbered from 0.
        NOTICE_LIVE_BEGIN_NEW = 0,
        enumeMakeFriendsPKInfo = 1,
        // 159's JiaoYouRoom names: the level change, the live cover (info) change and the PK result as the uris
        // above; the rest no registration names, numbered on.
        EPresenterLevelNotice = TANoticeLevelChangeNotice,
        ELiveInfoChangedNotice = TALivingCoverChangeNotice,
        EEchoMakefriendPkPush = WEBSOCKT_PK_RESULT_NOTICE,
        EVoiceSeatLinkMicroApplyNotice = 2,
        EJiaoyouRecommendNotice,
        EFansVideoSharedNotify,
        EAttendeeCountNotice,
        ESubscribeInfoNotify,
        EContributionNotice,
        ELiveEndNotice,
    }
}
