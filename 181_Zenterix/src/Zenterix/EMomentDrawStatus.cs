/*
 * Draw states: -1 is audit not passed, 0 is running and 1 is ended.
 */
namespace ZENTERIX
{
    public enum EMomentDrawStatus
    {
        E_MOMENTDRAWSTATUS_AUDIT_NOT_PASS = -1,
        E_MOMENTDRAWSTATUS_RUNING = 0,
        E_MOMENTDRAWSTATUS_END = 1,
    }
}
