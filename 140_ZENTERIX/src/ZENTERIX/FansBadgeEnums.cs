namespace ZENTERIX
{
    // The fans-badge windows' (FansBadgeEx) protocol values, with only the members they name.

    /// <summary>TafRsp.iSuccess and retCode: 0 is a call that succeeded, as the chat's other modules check it.</summary>
    public enum TafCallRet
    {
        eCallSucc = 0
    }

    /// <summary>The pushes the fans badge listens to (6231, 6232 as 085 and 106 take them; 1020001 as 181 takes the guard notice).</summary>
    public enum EWupCmd
    {
        kSecPackFansUsingBadgeInfoNotice = 6231,
        kSecPackFansBadgeScoreChangedNotice = 6232,
        kSectTrialFansBadgeScoreChangedNotice = 6233,
        kSecPackGuardianPresenterInfoNotice = 1020001
    }

    /// <summary>ShowRecharge.iMode: the window the recharge module opens (3 guard, 4 super fans, as ShowRecharge.ShowType numbers them).</summary>
    public enum ERC
    {
        ERC_GUARD = 3,
        ERC_ANNUAL = 4
    }

    /// <summary>BeginLiving.iLiving: 1 while the anchor is live.</summary>
    public enum EmLivingType
    {
        LIVING_OUT = 0,
        LIVING_IN = 1
    }

    /// <summary>BadgeInfo.iBadgeType: 0 the fans badge, 1 the faith badge.</summary>
    public enum EmFanBadgeType
    {
        Badge_Type_SuperFan = 2
    }

    /// <summary>The badge icon's custom flag (BagdeIcon.GetFansIcon): 0 the built-in fans image.</summary>
    public enum EmFansBadgeType
    {
        Badge_Type_Fans = 0
    }

    /// <summary>The fans badge level.</summary>
    public enum EmFansLevelType
    {
        FansLevel_One = 1
    }

    /// <summary>SuperFansInfo.iSFFlag: super fans until lSFExpiredTS, or annual super fans until lSFAnnualTS.</summary>
    public enum EmSuperFanFlag
    {
        SF_EXPIRED_TIME = 1,
        SF_ANNUAL_TIME = 2
    }

    /// <summary>BadgeInfo.iExtinguished: 1 a badge gone dark (BagdeIcon dims it).</summary>
    public enum EmFansBadgeExtinguished
    {
        Badge_IsExtinguished_no = 0,
        Badge_IsExtinguished_yes = 1
    }
}
