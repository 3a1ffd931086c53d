/*
 * Auditor actions numbered from 1: EAA_ADD is 1 and EAA_REVOKE is 2, so 0 names no member.
 */
namespace ZENTERIX
{
	public enum EAuditorAction
	{
		EAA_ADD = 1,
		EAA_REVOKE
	}
}
