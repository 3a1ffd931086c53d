/*
 * Names two presenter operation codes, 1 and 2; the default value zero matches neither.
 */
namespace ZENTERIX
{
    public enum ePresenterOperation
    {
        PRESENTER_OPERATION_ONAIR = 1,
        PRESENTER_OPERATION_OFFLINE = 2,
    }
}
