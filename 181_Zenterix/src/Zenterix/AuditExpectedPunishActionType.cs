/*
 * Three punish action kinds, warn, mask and kill, numbered 1 to 3.
 */
namespace ZENTERIX
{
    public enum AuditExpectedPunishActionType
    {
        AEPAT_WARN = 1,
        AEPAT_MASK = 2,
        AEPAT_KILL = 3,
    }
}
