namespace Zenterix.MsgBus.UPWork{
    /// <summary>
    /// Lives is 0 and Room is 1 by position, so reordering the tabs changes their values.
    /// </summary>
    public enum TitleTab{
        Lives,      // 我的直播
        Room,       // 直播间维护
        TitleTab_Room = Room,
        // The navigation bar's (145) "view all" subscriptions tab; numbered after the others.
        SUBSCRIBE_SUB_TAB,
    }
}
