namespace ZENTERIX
{
    // The TV pane's values the code names no number for, numbered as 090's TV pane (the older TV view) takes
    // the same fields: iPartic2 (1 fans, 2 super fans), the send answers (1 beans, 2 too many, 3 banned,
    // 4 too fast), the super fan flags (1, 2), the subscribe bit and op (1).
    public enum EOnTVMaxIndex
    {
        ETV_MAX_INDEX_FANS = 1,
        ETV_MAX_INDEX_SUPERFANS = 2,
        ETV_MAX_INDEX_LAOBILING = 3,
        ETV_MAX_INDEX_SENTITEM = 4,
    }

    public enum EOnTVSupport
    {
        ETVSupport_ContainAwardInPanel = 1,
        ETVSupport_UnfinishTheEnd = 2,
    }

    public enum TVErrorCode
    {
        ETSCore_NotEnoughGoldBean = 1,
        ETSCore_BarrageTotalNumTooMuch = 2,
        ETSCore_UserBanned = 3,
        ETSCore_SendTooFast = 4,
    }

    public enum ESuperFansFlag
    {
        ESuperFans = 1,
        EncryptionSuperFans = 2,
    }

    public enum EmRelation
    {
        EMR_SUBSCRIBE = 1,
    }

    public enum EmRelationOp
    {
        EMO_SUBSCRIBE_ADD = 1,
    }

    // The pay answer of the super fans badge; 0 is success.
    public enum PayRet
    {
        RET_SUCCESS = 0,
        RET_BOSS_NEED_OPEN_BADGE = 1,
    }
}

namespace Zenterix.RoomExtra
{
    // The TV pushes (NetImpl.RegisterSignal takes them as numbers), under the URIs 090's TV pane takes them by.
    public static class ESignal
    {
        public const long kSecPackOnTVPanelNotice = 6294;
        public const long kSecPackOnTVPanelChangeNotice = 6295;
        public const long kSecPackOnTVPlayNotice = 6300;
        public const long kSecPackOnTVEndNotice = 6297;
        public const long kSecPackOnTVDataNotice = 6296;
        public const long kSecPackFansBadgeScoreChangedNotice = 6232;
    }
}
