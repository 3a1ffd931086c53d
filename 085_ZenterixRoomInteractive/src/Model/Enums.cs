namespace Zenterix.RoomInteractive
{
    // Values the code does not give: numbered from 0, or as the callers imply (see the README).

    /// <summary>The rank pushes this pane registers for.</summary>
    public enum EUserSignalType
    {
        WEEK_RANK_LIST_NOTICE,
        WEEKUCUR_RANK_INFO_NOTICE,
        VIP_RANK_LIST_NOTICE
    }

    /// <summary>Bit of GetRelationRsp's iRelation that means "followed" (140's ERO_SUBSCRIBE).</summary>
    public enum SubscribeValue
    {
        KSubscribe = 0x1
    }

    /// <summary>ModRelationReq's iOp: follow or unfollow.</summary>
    public enum ModRelationOP
    {
        KModOpAdd = 1,
        KModOpDel = 2
    }

    /// <summary>The ban type of a mute; the barrage menu passes 1 for an ordinary one.</summary>
    public enum EBanType
    {
        CommonBan = 1
    }
}
