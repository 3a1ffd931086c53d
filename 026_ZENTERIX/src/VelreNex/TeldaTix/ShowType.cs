/*
 * Lists the kinds of ad display slot, with None as -1.
 */
namespace VelreNex.TeldaTix
{
    //展示位类型
    public enum ShowType
    {
        None = -1,
        Xfq = 0,
        Banner = 1,
        Title = 2,
        Search = 3,
        Navi = 4,
        Video = 5,
        Reward = 6,
        Offline = 7
    }
}
