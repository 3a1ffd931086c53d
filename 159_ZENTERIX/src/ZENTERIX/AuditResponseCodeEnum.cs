/*
 * Two reply codes: success is 0, the default, and error is 1.
 */
namespace ZENTERIX
{
	public enum AuditResponseCodeEnum
	{
		ARCE_SUCCESS,
		ARCE_ERROR
	}
}
