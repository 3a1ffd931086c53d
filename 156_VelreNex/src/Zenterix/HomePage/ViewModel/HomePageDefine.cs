namespace Zenterix.HomePage.ViewModel
{
    /// <summary>
    /// The home page's tags: its own three pages (the same numbers as SpecialGameId) and the games
    /// whose first screen has its own background.
    /// </summary>
    public enum TagGameIDEnum
    {
        SubscribeGameID = Model.SpecialGameId.kMySubScribe,
        HotRecGameID = Model.SpecialGameId.kHotRecommend,
        MatchGameID = Model.SpecialGameId.kCompetition,
        LOL_GAMEID = 1,
        WZRY_GAMEID = 2336,
        CJZC_GAMEID = 2793,
    }

    /// <summary>
    /// SubscribeReq.iSubscribeType: 0 follows, 1 unfollows (as the client's subscribe handler reads it).
    /// </summary>
    public enum SubscribeActionType
    {
        SubscribeAdd = 0,
        SubscribeCancel = 1,
    }

    /// <summary>
    /// GetLivingInfoRsp.bIsLiving.
    /// </summary>
    public enum LivingStatus
    {
        NOT_LIVE = 0,
        IS_LIVE = 1,
    }

    public static class REPORT_KEY
    {
        /// <summary>
        /// The return code of getLivingInfo for a secret room.
        /// </summary>
        public const int ESecretRoomRetCode = 905;

        /// <summary>
        /// BeginLiveNotice.iSourceType.
        /// </summary>
        public enum ESourceType
        {
            SourceTypeJiaoYouRoom = 10,
        }

        /// <summary>
        /// The situation handed to the player with the stream (StreamInfo.iSituation).
        /// </summary>
        public enum EPlayLivingPageSituation
        {
            ERefreshSituation = QuaneRex.kSituation.kClickRefreshButton,
            EChangeSituation = QuaneRex.kSituation.kManualSwitchPlayer,
        }
    }
}
