namespace ZENTERIX
{
    // Protocol names JiaoYouRoom's WatchVM reads that no part holds; the values are not in the code but where noted.

    /// <summary>
    /// The live source of the companion room is 10 (the pushes are dropped for any other).
    /// </summary>
    public enum LiveSourceType
    {
        LIVE_SOURCE_10 = 10,
    }

    /// <summary>
    /// Push uris of the room: the QQ VIP list as 139's QQ_VIP_17; the boss order state and the customer's purchase
    /// as WatchVM.QQVipAndReception's ReceptionActServerPushEvent reads them (012's kSecPackAccompanyRoomDispatchOrderNotice and
    /// kSecPackAccompanyCustomerPurchaseInfoNotice).
    /// </summary>
    public enum EUriType
    {
        EUriType_QQList = 1060005,
        EUriType_JiaoYou_BossOrderState = 1060001,
        EUriType_JiaoYou_CustomerPurchaseInfo = 1060005,
    }

    public enum OrderSourceType
    {
        OrderSourceType_LinkmicRoom = 1,
    }

    /// <summary>
    /// The subscribe relation's operation: add 1, delete 2, as the code's other subscribe requests send it.
    /// </summary>
    public enum MODRELATION_OP
    {
        E_OP_ADD_SUBSCRIBE = 1,
        E_OP_DEL_SUBSCRIBE = 2,
    }

    /// <summary>
    /// The seat actions under JiaoYouRoom's names: those of ELiveMeetingAction, whose request they go in.
    /// </summary>
    public enum EMeetingAction
    {
        EMeetingAction_HeartBeat_inseat = ELiveMeetingAction.LIVEMEETING_HEARTBEAT,
        EM_ACTION_USRMIKEON = ELiveMeetingAction.LIVEMEETING_UNMUTE,
        EM_ACTION_USRMIKEOFF = ELiveMeetingAction.LIVEMEETING_MUTE,
        EM_ACTION_USR_OFF = ELiveMeetingAction.LIVEMEETING_KICK_USER,
        EM_ACTION_LOCK = ELiveMeetingAction.LIVEMEETING_LOCK_SEAT,
        EM_ACTION_UNLOCK = ELiveMeetingAction.LIVEMEETING_UNLOCK_SEAT,
    }

    /// <summary>
    /// A stream's line (its iLineIndex, an int, which the code compares with these as they are).
    /// </summary>
    public static class E_LINE_TYPE
    {
        public const int LINE_TCDN = 3;
        public const int LINE_NEW_CDN = 14;
    }
}
