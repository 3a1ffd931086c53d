/*
 * Moment comment states numbered 0 to 6: 0 is ok, 1 is deleted, and 2 to 6 are audit states, from
 * auditing to lock.
 */
namespace ZENTERIX
{
    public enum EMomComStatus
    {
        E_MOMCOMSTATUS_OK = 0,
        E_MOMCOMSTATUS_DELETE = 1,
        E_MOMCOMSTATUS_AUDITING = 2,
        E_MOMCOMSTATUS_AUDITUNPASS = 3,
        E_MOMCOMSTATUS_AUDITPASS = 4,
        E_MOMCOMSTATUS_AUDITBACK = 5,
        E_MOMCOMSTATUS_AUDITLOCK = 6,
    }
}
