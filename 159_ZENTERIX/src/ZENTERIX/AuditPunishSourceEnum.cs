/*
 * Four punishment sources numbered 1 to 4, so 0 names none.
 */
namespace ZENTERIX
{
	public enum AuditPunishSourceEnum
	{
		APSE_INSPECTION = 1,
		APSE_SYSTEM,
		APSE_REPORTED,
		APSE_DIRECT
	}
}
