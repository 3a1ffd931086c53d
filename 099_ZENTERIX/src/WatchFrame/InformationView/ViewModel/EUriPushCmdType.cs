namespace Zenterix.WatchFrame.InformationView.ViewModel
{
    /// <summary>
    /// The push URIs the pane reads from NetImpl's pushes. The code gives no numbers: numbered from 0.
    /// </summary>
    public enum EUriPushCmdType
    {
        UriWupAttendeeCountNotice,
        UriWupSubscribeInfoNotify,
        UriWupPresenterLevelNotice,
        UriWupPresenterLevelBatchNotice,
        UriWupMarathonContributionRsp
    }
}
