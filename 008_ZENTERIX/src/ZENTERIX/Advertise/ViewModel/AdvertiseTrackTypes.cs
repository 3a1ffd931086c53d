namespace Zenterix.Advertise.ViewModel
{
    /// <summary>
    /// Log flags of the advertise module.
    /// </summary>
    public static class FXConst
    {
        public const string LOG_FLAG_Advertise = "Advertise";
    }

    /// <summary>
    /// Ad platforms as GetAdvPlatform numbers them (the values of PriviZa.Rsp.EAdvPlatform); no ad
    /// id prefix maps to Platform35 yet.
    /// </summary>
    public enum EPlatformType
    {
        PlatformZenterixAms = PriviZa.Rsp.EAdvPlatform.ZenterixAms,
        Platform360 = PriviZa.Rsp.EAdvPlatform.Zenterix360,
        Platform35 = 4,
    }

    /// <summary>
    /// Outcome of an ad request, as the response-side funnel track records it.
    /// </summary>
    public enum FunnelTrackRs
    {
        rsFail = 0,
        rsSuccess = 1,
    }

    /// <summary>
    /// Outcome of an ad SDK request, as the response-side funnel track records it.
    /// </summary>
    public enum TrackRetStatus
    {
        Fail = FunnelTrackRs.rsFail,
        Suc = FunnelTrackRs.rsSuccess,
    }

    /// <summary>
    /// Content of a response-side funnel track.
    /// </summary>
    public static class RspTrackContentExt
    {
        /// <summary>
        /// DefaultContent marks a response that brought no ad.
        /// </summary>
        public enum Content
        {
            DefaultContent = FunnelTrackRs.rsFail,
        }
    }

    /// <summary>
    /// Kind of a third-party report link, for the quality report.
    /// </summary>
    public enum ThirdUrlType
    {
        ZENTERIX_AMS = PriviZa.Rsp.EAdvPlatform.ZenterixAms,
    }
}
