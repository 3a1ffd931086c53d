/*
 * Task progress modes, where code 3 is skipped and MAX, 6, sits one above the last mode.
 */
namespace ZENTERIX
{
    public enum UserTaskProgressMode : int
    {
        USERTASKMODE_NONE = 0,
        USERTASKMODE_ONE = 1,
        USERTASKMODE_AND_SET = 2,
        USERTASKMODE_OR_MAP = 4,
        USERTASKMODE_AND_MAP = 5,
        USERTASKMODE_MAX = 6,
    }
}
