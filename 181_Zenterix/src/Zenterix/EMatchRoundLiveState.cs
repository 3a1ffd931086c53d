/*
 * Match round live states numbered 0 to 3, from not started to finished.
 */
namespace ZENTERIX
{
    public enum EMatchRoundLiveState
    {
        EMRLS_NOTSTARTED = 0,
        EMRLS_INLIVE = 1,
        EMRLS_REPLAY = 2,
        EMRLS_FINISHED = 3,
    }
}
