namespace ZENTERIX
{
    // The push ids the order module registers; the code gives no values, so they are numbered from 0 (see README).
    public enum TafMtName
    {
        MT_orderui_Zenterix_ACOrderInfo,
        MT_orderui_Zenterix_ACOrderInvitationNotice,
        MT_orderui_Zenterix_ACRoomOrderNotice,
    }
}
