/*
 * Media kinds: AMT_WEB is 1, M3U8 is 2 and FLV is 3.
 */
namespace ZENTERIX
{
	public enum AuditMediaType
	{
		AMT_WEB = 1,
		AMT_M3U8,
		AMT_FLV
	}
}
