/*
 * Audit media kinds numbered 1 to 3: web, M3U8 and FLV.
 */
namespace ZENTERIX
{
    public enum AuditMediaType
    {
        AMT_WEB = 1,
        AMT_M3U8 = 2,
        AMT_FLV = 3,
    }
}
