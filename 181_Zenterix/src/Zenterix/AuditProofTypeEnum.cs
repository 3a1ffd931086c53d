/*
 * Audit proof kinds numbered 1 to 4, from APTE_PIC to APTE_TEXT.
 */
namespace ZENTERIX
{
    public enum AuditProofTypeEnum
    {
        APTE_PIC = 1,
        APTE_VIDEO = 2,
        APTE_AUDIO = 3,
        APTE_TEXT = 4,
    }
}
