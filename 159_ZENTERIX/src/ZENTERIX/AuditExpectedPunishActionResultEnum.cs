/*
 * Outcome codes SUCCES, FAILED and IGNORED numbered 1 to 3, leaving 0 unnamed.
 */
namespace ZENTERIX
{
	public enum AuditExpectedPunishActionResultEnum
	{
		AEPARE_SUCCES = 1,
		AEPARE_FAILED,
		AEPARE_IGNORED
	}
}
