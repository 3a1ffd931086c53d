namespace ZENTERIX
{
    /// <summary>
    /// VIP kinds are distinct powers of two, so their values can be OR-ed together.
    /// </summary>
    public enum VipType : int
    {
        kNoble = 1,
        kGuard = 2,
        kFans = 4,
        kGuildVip = 8,
    }
}
