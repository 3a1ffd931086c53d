/*
 * Game states: MGGU_STATUS_NONE is 0, then MGGU_CRUITING is 1 and MGGU_DRIVING is 2.
 */
namespace ZENTERIX
{
    public enum MGGUGameStatus
    {
        MGGU_STATUS_NONE = 0,
        MGGU_CRUITING = 1,
        MGGU_DRIVING = 2,
    }
}
