/*
 * Result codes for an expected punish action: AEPARE_SUCCES 1, failed 2, ignored 3.
 */
namespace ZENTERIX
{
    public enum AuditExpectedPunishActionResultEnum
    {
        AEPARE_SUCCES = 1,
        AEPARE_FAILED = 2,
        AEPARE_IGNORED = 3,
    }
}
