/*
 * Codes pull origins; after FromSendGift = 1, values run 2 to 5.
 */
namespace VelreNex.DraroRia
{
    public enum PullFrom
    {
        FromNone = 0,
        FromSendGift = 1,
        FromOrderModule,
        FromApplet,
        FromChangeListen,
        FromFansGroup,
    }
}
