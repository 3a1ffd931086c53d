/*
 * States from 0: CRINV_DEFAULT, then ACCEPT, REJECT and FINISH at 1 to 3.
 */
namespace ZENTERIX
{
	public enum CRInvStatus
	{
		CRINV_DEFAULT,
		CRINV_ACCEPT,
		CRINV_REJECT,
		CRINV_FINISH
	}
}
