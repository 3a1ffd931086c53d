/*
 * Result codes where ECUS_FAILED is -1, followed by ECUS_CONTINUE at 0, ECUS_STOP at 1 and
 * ECUS_KEEP at 2.
 */
namespace ZENTERIX
{
	public enum ECUS_RSTCODE
	{
		ECUS_FAILED = -1,
		ECUS_CONTINUE,
		ECUS_STOP,
		ECUS_KEEP
	}
}
