/*
 * Audit punish levels numbered 1 to 4; APLE_TS follows APLE_A, APLE_B and APLE_C.
 */
namespace ZENTERIX
{
    public enum AuditPunishLevelEnum
    {
        APLE_A = 1,
        APLE_B = 2,
        APLE_C = 3,
        APLE_TS = 4,
    }
}
