/*
 * Implicit values follow from the first: PRESENTER_OPERATION_OFFLINE is 2, USER_OUT is 2 and
 * USER_MOVE is 3.
 */
namespace ZENTERIX
{
    public enum ePresenterOperation : int
    {
        PRESENTER_OPERATION_ONAIR = 1,
        PRESENTER_OPERATION_OFFLINE,
    }
    public enum eUserOperation : int
    {
        USER_IN = 1,
        USER_OUT,
        USER_MOVE,
    }
}
