/*
 * Same values as ShareGameCenterMsg.GamePostStatus; zero names no status.
 */
namespace Zenterix.GameCenter.Model
{
    public enum GamePostStatus
    {
        Published = 1,
        PreRelease = 2
    }
}
