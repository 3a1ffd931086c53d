/*
 * Prize kinds for user tasks; only one kind, code 1, is defined.
 */
namespace ZENTERIX
{
    public enum UserTaskPrizeType : int
    {
        USERTASKPRIZE_EXPR = 1,
    }
}
