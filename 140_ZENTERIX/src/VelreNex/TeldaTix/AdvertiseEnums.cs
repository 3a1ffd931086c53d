/*
 * Integer-coded enums for ad request kinds and ad display slots; the second ShowType is a separate
 * enum with the same name in another namespace.
 */
namespace VelreNex.TeldaTix
{
    public enum AdReqType : int
    {
        None = -1,
        Room = 0,
        OutRoom = 1,
        Video = 2,
    }

    public enum ShowType : int
    {
        None = -1,
        Xfq = 0,
        Banner = 1,
        Title = 2,
        Search = 3,
        Navi = 4,
        Video = 5,
    }
}

namespace VelreNex.WelriVo
{
    public enum ShowType : int
    {
        /// <summary>
        /// Here the zero default maps to Unknow, unlike the -1 None members above.
        /// </summary>
        Unknow = 0,
        TreasuerBox = 1,
    }
}
