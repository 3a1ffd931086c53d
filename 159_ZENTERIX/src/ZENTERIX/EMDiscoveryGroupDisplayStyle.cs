/*
 * Five display styles numbered 0 to 4, with EMDG_DS_ONE_LINE_PER_ENTRY as the zero default.
 */
namespace ZENTERIX
{
	public enum EMDiscoveryGroupDisplayStyle
	{
		EMDG_DS_ONE_LINE_PER_ENTRY,
		EMDG_DS_UTIL,
		EMDG_DS_RECOMMENDED_RESOURCE,
		EMDG_DS_RECOMMENDED_VIDEO,
		EMDG_DS_RECOMMENDED_LIVELIST
	}
}
