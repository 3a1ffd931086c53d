/*
 * Manager types numbered 0 to 3, running from EGHMT_NONE up to EGHMT_PRESIDENT.
 */
namespace ZENTERIX
{
	public enum EGHManagerType
	{
		EGHMT_NONE,
		EGHMT_MANAGER,
		EGHMT_VP,
		EGHMT_PRESIDENT
	}
}
