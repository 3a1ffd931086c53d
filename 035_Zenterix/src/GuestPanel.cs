/*
 * Numbers presenter on-air/offline operations and user in, out and move operations, starting at 1.
 */
namespace ZENTERIX
{
    public enum ePresenterOperation
    {
        PRESENTER_OPERATION_ONAIR = 1,
        PRESENTER_OPERATION_OFFLINE = 2
    }

    public enum eUserOperation
    {
        USER_IN = 1,
        USER_OUT = 2,
        USER_MOVE = 3
    }
}
