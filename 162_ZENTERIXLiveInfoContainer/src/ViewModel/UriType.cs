namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// The push URIs LiveInfoImpl registers. The code gives no values: the TV and quiz ones are those
    /// their panes (090, 092) read; the others are numbered here, each once, as Dictionary.Add needs.
    /// </summary>
    public enum UriType : long
    {
        LiveNotity = 1,
        SubscribeNotify = 2,
        PresenterLevelUpNotice = 3,
        PresenterAnchorLevelUpNotice = 4,
        OnCallBeginLiveNotice = 5,
        ContributionPresenterNotify = 6,
        EndLiveNotice = 7,
        SingleAnchorStatusChange = 8,
        CheckRoomStatusNotice = 9,
        MultiPKMemberInfoNotice = 10,
        ReplayPointUpdate = 11,

        TVImageUpdateNotify = 6294,
        TVStatusUpdateNotify = 6295,
        TVCommodityAddedNotify = 6296,
        TVCommodityDeleteNotify = 6297,
        TVSwitchNotify = 6300,

        GambleEntryUpdateNotify = 7500,
        GambleStatusUpdateNotify = 7501,
        InstallGambleNotify = 7503,
        GambleDeleteNotify = 7504
    }
}
