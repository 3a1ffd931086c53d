namespace PriviZa.Report
{
    /// <summary>
    /// Track types of AdvertiseTrackNotice.TrackType (an int field); the values are those of ETrackType.
    /// </summary>
    public static class EAdTrackType
    {
        public const int ENotice_TrackType_Impression = (int)ETrackType.Impression;
        public const int ENotice_TrackType_Click = (int)ETrackType.Click;
        public const int ENotice_TrackType_Close = (int)ETrackType.Close;
    }
}
