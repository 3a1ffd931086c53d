/*
 * Two session statuses numbered from 1: LMSAddOrUpdate is 1 and LMSDel is 2.
 */
namespace ZENTERIX
{
	public enum ELinkMicSessionStatus
	{
		LMSAddOrUpdate = 1,
		LMSDel
	}
}
