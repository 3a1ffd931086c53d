/*
 * Display type codes 0 to 3, distinct from the TeldaTix ShowType values.
 */
namespace VelreNex.WelriVo
{
    public enum ShowType
    {
        Unknow = 0,
        TreasuerBox = 1,
        Offline = 2,
        Reward = 3
    }
}
