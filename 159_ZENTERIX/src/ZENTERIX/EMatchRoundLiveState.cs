/*
 * Round states numbered 0 to 3, in the order not started, in live, replay, finished.
 */
namespace ZENTERIX
{
	public enum EMatchRoundLiveState
	{
		EMRLS_NOTSTARTED,
		EMRLS_INLIVE,
		EMRLS_REPLAY,
		EMRLS_FINISHED
	}
}
