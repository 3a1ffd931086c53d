/*
 * Starts at 1, so a default zero value names no status.
 */
namespace ShareGameCenterMsg
{
    public enum GamePostStatus
    {
        Published = 1,
        PreRelease = 2
    }
}
