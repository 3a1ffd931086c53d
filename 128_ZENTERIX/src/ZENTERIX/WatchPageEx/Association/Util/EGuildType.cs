namespace Zenterix.WatchPageEx.Association.Util
{
    /// <summary>
    /// The guild-type bits GuildTypeUtil reads from GuildBaseInfo.iGuildTypeBits: Pt as in the
    /// server enum 023 holds, Jewel (missing there) the next bit, as 183's copy takes it.
    /// </summary>
    public enum EGuildType
    {
        EGuildType_UnKnow = 0,
        EGuildType_Normal = 1,
        EGuildType_Pt = 2,
        EGuildType_Jewel = 4
    }
}
