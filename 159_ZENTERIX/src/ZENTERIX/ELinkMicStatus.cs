/*
 * Statuses numbered 1 to 3, in the order ready, starting, end, so zero names no member.
 */
namespace ZENTERIX
{
	public enum ELinkMicStatus
	{
		LMReady = 1,
		LMStarting,
		LMEnd
	}
}
