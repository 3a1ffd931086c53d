namespace PriviZa
{
    public enum EAdvertiseType
    {
        /// <summary>
        /// Members after None count up implicitly from -1, so ChatXfqReq is 0 and ChatTopBannerReq
        /// is 1.
        /// </summary>
        [System.Obsolete("replace by AdvPlatform")]
        None = -1,
        //聊天区-xfq
        ChatXfqReq,
        //聊天区-top banner
        ChatTopBannerReq,
        //搜索结果页-direct
        SearchReq = 3,
        //宝箱视频切片
        TreasureBoxVideoReq = 5,
        //激励视频
        RewardReq,
        /// <summary>
        /// Implicit numbering resumes after RewardReq (6), so OfflineReq is 7 and the following
        /// members run to RewardPreloadReq at 20. Inserting a member above shifts every later
        /// value.
        /// </summary>
        OfflineReq,
        HomePageCardReq,
        LivePageCardReq,
        SmallWindmillReq,
        PreRollReq,
        AppletVideoReq,
        TreasureBoxTaskReq,
        HomePageGameCardReq,
        WXGameH5,
        GameCenterWxGame,
        ShortPlay,
        BigCard,
        NotifyPopup,
        RewardPreloadReq,
        // The banner card arrives as AdvertiseBcAndHcMsg.tBigCardMsg, so it is the big-card slot.
        BannerCardReq = BigCard,
    }
}
