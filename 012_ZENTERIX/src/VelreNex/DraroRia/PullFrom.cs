/*
 * Explicit source codes 0 to 5, where FromNone = 0 means no source.
 */
namespace VelreNex.DraroRia {
    public enum PullFrom {
        FromNone = 0,
        FromSendGift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
        FromFansGroup = 5
    };
}
