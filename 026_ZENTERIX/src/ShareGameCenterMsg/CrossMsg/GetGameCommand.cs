/*
 * Get-game commands; Auto is -1, so Get is 0, Pause 1, Cancel 2.
 */
namespace ShareGameCenterMsg.CrossMsg
{
   public enum GetGameCommand
    {
        Auto=-1,
        Get,
        Pause,
        Cancel
    }
}
