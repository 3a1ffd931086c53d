/*
 * Add, delete and modify codes numbered 0 to 2, so OT_ADD is the default.
 */
namespace ZENTERIX
{
	public enum CWS_OperType
	{
		OT_ADD,
		OT_DEL,
		OT_MODIFY
	}
}
