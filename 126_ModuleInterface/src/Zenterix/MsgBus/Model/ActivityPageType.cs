/*
 * Activity page kinds numbered from 1; the later members take 2 through 5.
 */
namespace Zenterix.MsgBus.Model
{
    public enum ActivityPageType : int
    {
        kActivityPageHome = 1,
        kActivityPageLive,
        kActivityPageClass,
        kActivityPageMatch,
        kActivityPageAnchor
    }
}
