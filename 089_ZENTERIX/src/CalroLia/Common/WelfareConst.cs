namespace CalroLia.Common
{
    /// <summary>
    /// Values the welfare window sends with its requests and reads in the answers.
    /// </summary>
    public static class WelfareConst
    {
        /// <summary>
        /// iFromType of the room's requests (ELiveBoxPageFromType.ELIVE_BOX_PAGE_FROM_PC_LIVEROOM).
        /// </summary>
        public const int FromLiveRoom = 6;

        public const int BoxBizNormal = 0;
        public const int BoxBizAdVideo = 102;
        public const int BoxBizEveryHourPoint = 105;

        public const int BoxStatusTiming = 0;
        public const int BoxStatusFinished = 1;
        public const int BoxStatusReceived = 2;

        /// <summary>
        /// Ad video boxes: iBusiness of getADTask/awardADTask and the ad slot of the box video.
        /// </summary>
        public const int AdBusiness = 1;

        public const string IntegralDetailsUrl = "https://hd.streamsite.example/h5/welfare_center/points_detail.html";
        public const string IntegralDetailsUrlDev = "https://test-hd.streamsite.example/h5/welfare_center/test/points_detail.html";
        public const string IntegralExchangeUrl = "https://hd.streamsite.example/h5/exchange-point-item/index.html";
        public const string IntegralExchangeUrlDev = "https://test-hd.streamsite.example/h5/exchange-point-item/test/index.html";
    }
}
