/*
 * Four sources of an audit punishment, numbered 1 to 4, from inspection to direct.
 */
namespace ZENTERIX
{
    public enum AuditPunishSourceEnum
    {
        APSE_INSPECTION = 1,
        APSE_SYSTEM = 2,
        APSE_REPORTED = 3,
        APSE_DIRECT = 4,
    }
}
