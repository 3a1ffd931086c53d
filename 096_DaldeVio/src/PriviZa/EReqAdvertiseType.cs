namespace PriviZa
{
    /// <summary>
    /// Ad types of AdvReqBusData.ReqAdvType (an int field).
    /// </summary>
    public static class EReqAdvertiseType
    {
        // Asked for with a SearchReq: the hot words shown in the search bar.
        public const int EAdvertiseTypeSearchBarAd = (int)EAdvertiseType.SearchReq;
    }
}
