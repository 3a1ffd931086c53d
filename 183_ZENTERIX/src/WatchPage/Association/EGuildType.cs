namespace Zenterix.WatchPage.Association
{
    /// <summary>
    /// The guild-type flags a guild's type bits are read with (GuildTypeUtil). The first three
    /// values are those of the server enum 023 holds; Jewel, which that copy lacks, is taken as
    /// the next bit.
    /// </summary>
    public enum EGuildType
    {
        EGuildType_UnKnow = 0,
        EGuildType_Normal = 1,
        EGuildType_Pt = 2,
        EGuildType_Jewel = 4
    }
}
