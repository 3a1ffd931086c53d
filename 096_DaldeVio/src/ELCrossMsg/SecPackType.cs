namespace ELCrossMsg
{
    /// <summary>
    /// Kinds of CrossMsg on the Web2 pipe (SignalServer). The numbers are shared with the page
    /// host; nothing in the tree gives them, so Ready and the Taf kinds follow SelmeNia.SecPackType
    /// (0 to 3) and the rest come after.
    /// </summary>
    public enum SecPackType : int
    {
        kSecPackType_Ready = 0,
        kSecPackType_TafReq = 1,
        kSecPackType_TafRsp = 2,
        kSecPackType_TafPush = 3,
        kSecPackType_JsonReq = 4,
        kSecPackType_JsonRsp = 5,
        kSecPackType_NotifyMsg = 6,
        kSecPackType_WndMsg = 7,
        kSecPackType_GoWebRouter = 8,
        kSecPackType_ShowWebWnd = 9,
    }
}
