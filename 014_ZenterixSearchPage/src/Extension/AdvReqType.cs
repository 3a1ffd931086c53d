namespace Zenterix.SearchPage.Extension
{
    /// <summary>
    /// ReqAdvType of the AdvReqBusData handed to the ad plug-in.
    /// </summary>
    public enum AdvReqType
    {
        INDEX_SEARCH_AD_REQ = (int)PriviZa.EAdvertiseType.SearchReq
    }
}
