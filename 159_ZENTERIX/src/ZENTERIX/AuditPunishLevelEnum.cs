/*
 * Levels A, B, C and TS numbered 1 to 4, leaving 0 unnamed.
 */
namespace ZENTERIX
{
	public enum AuditPunishLevelEnum
	{
		APLE_A = 1,
		APLE_B,
		APLE_C,
		APLE_TS
	}
}
