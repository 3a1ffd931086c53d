/*
 * Three action kinds, WARN, MASK and KILL, numbered 1 to 3.
 */
namespace ZENTERIX
{
	public enum AuditExpectedPunishActionType
	{
		AEPAT_WARN = 1,
		AEPAT_MASK,
		AEPAT_KILL
	}
}
