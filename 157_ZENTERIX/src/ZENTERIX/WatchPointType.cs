/*
 * Numbers watch points 0 to 7 without gaps, with WATCHPOINT_NONE as the zero default.
 */
namespace ZENTERIX
{
    public enum WatchPointType : int
    {
        WATCHPOINT_NONE = 0,
        WATCHPOINT_RANK = 1,
        WATCHPOINT_RECENT = 2,
        WATCHPOINT_SHARE = 3,
        WATCHPOINT_H5 = 4,
        WATCHPOINT_HISTORY = 5,
        WATCHPOINT_MATCHROOMREC = 6,
        WATCHPOINT_HOT_DISCUSS = 7,
    }
}
