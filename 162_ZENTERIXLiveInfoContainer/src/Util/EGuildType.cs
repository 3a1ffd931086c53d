namespace ZENTERIX
{
    /// <summary>
    /// The guild-type bits GuildTypeUtil reads; no values in the code: platinum and diamond are the
    /// bits 2 and 4 of 183's copy (Pt, Jewel).
    /// </summary>
    internal enum EGuildType
    {
        GT_Platinum = 2,
        GT_Diamond = 4
    }
}
