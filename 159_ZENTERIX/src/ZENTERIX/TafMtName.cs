namespace ZENTERIX
{
    // The push ids the order module registers, as 143's JiaoYouOrderImpl.DoDataPush numbers them: the room's dispatch
    // order 1060001, the order invitation 1060002, the order status 1060003.
    public enum TafMtName
    {
        MT_orderui_Zenterix_ACOrderInfo = 1060003,
        MT_orderui_Zenterix_ACOrderInvitationNotice = 1060002,
        MT_orderui_Zenterix_ACRoomOrderNotice = 1060001,
    }
}
