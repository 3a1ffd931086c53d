/*
 * Replay stream kinds: ARST_URL is 1 and ARST_ALIRECORD is 2.
 */
namespace ZENTERIX
{
	public enum AuditReplayStreamType
	{
		ARST_URL = 1,
		ARST_ALIRECORD
	}
}
