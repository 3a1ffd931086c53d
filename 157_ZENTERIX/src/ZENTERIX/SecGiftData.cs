/*
 * Numbers VIP types and virtual travel level types.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Each value is a distinct power of two from 1 to 128, so several fit in one int as bits
    /// without overlap, for example 1 | 4 = 5.
    /// </summary>
    public enum VipType : int
    {
        kNoble = 1,
        kGuard = 2,
        kFans = 4,
        kGuildVip = 8,
        kWeekRank = 16,
        kTrialFans = 32,
        kVipMatchPass = 64,
        kFansMementoCard = 128,
    }
    public enum VirtualTravelLevelType : int
    {
        TLT_GUESSWORDSGAMELEVEL = 1,
        TLT_EMPOWERMENTGAMEGAMELEVEL = 2,
    }
}
