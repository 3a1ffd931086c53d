namespace ZENTERIX
{
    /// <summary>
    /// 商业化业务相关.
    /// </summary>
    public enum SecPackType
    {
        /// <summary>
        /// ADpush RTB推送
        /// </summary>
        kSecPackTypeADPushRTBNotice = 1025500,
        /// <summary>
        /// ADpush AIScene推送
        /// </summary>
        kSecPackTypeADPushAISceneNotice = 1025502,
        /// <summary>
        /// 特惠房间sd展示预备，cache
        /// </summary>
        [System.Obsolete("deprecated")]
        kSecPackTypeADRoomSdShowPrepare = 1025566,
        
        /// <summary>
        /// Successor to the obsolete 1025566 code; keep the numeric value unchanged.
        /// </summary>
        kSecPackTypeADRoomSdShowPrepareRefresh = 1025567,
    }
}
