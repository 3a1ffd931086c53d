/*
 * Task kinds, where the presenter daily kind uses 10, apart from user kinds 1 to 3.
 */
namespace ZENTERIX
{
    public enum UserTaskType : int
    {
        USERTASKTYPE_NONE = 0,
        USERTASKTYPE_ONCE = 1,
        USERTASKTYPE_DAILY = 2,
        USERTASKTYPE_NOVICE = 3,
        PRESENTERTASKTYPE_DAILY = 10,
    }
}
