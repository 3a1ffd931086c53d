/*
 * Two replay stream kinds for audits: ARST_URL (1) and ARST_ALIRECORD (2).
 */
namespace ZENTERIX
{
    public enum AuditReplayStreamType
    {
        ARST_URL = 1,
        ARST_ALIRECORD = 2,
    }
}
