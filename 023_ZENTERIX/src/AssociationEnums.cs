namespace ZENTERIX
{
    /// <summary>
    /// GuildInfo.iRoleTypeNew: 1 the owner, 2 a co-manager (as the guild list sorts them).
    /// </summary>
    public enum GuildRole
    {
        GUILD_USER_OWNER = 1,
        GUILD_USER_VP = 2,
    }
}

namespace ZENTERIX
{
    /// <summary>
    /// GetChannelDailyIncomeReq.iDayType, as the data home page asks it (1, 3, 4).
    /// </summary>
    public enum EChannelDayType
    {
        Daily = 1,
        CurMonth = 3,
        PreMonth = 4,
    }
}
