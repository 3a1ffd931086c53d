/*
 * Groups game statuses into three questions: whether the game is playable, whether it is being
 * acquired, and whether acquisition may start now.
 */
namespace Zenterix.GameService.GameService.Models
{
    internal static class GameStatusExtensions
    {
        /// <summary>
        /// Launching and Running count as ready along with Installed, so a game already starting or
        /// running still reports ready.
        /// </summary>
        public static bool IsGameReady(this GameStatusEnum state)
        {
            return state == GameStatusEnum.Installed || state == GameStatusEnum.Running || state == GameStatusEnum.Launching;
        }

        public static bool IsGameGetting(this GameStatusEnum state)
        {
            // Downloaded and Paused count as getting even though no transfer is running.
            return state == GameStatusEnum.Downloading || state == GameStatusEnum.Installing || state == GameStatusEnum.Downloaded || state == GameStatusEnum.Paused;
        }

        /// <summary>
        /// Any status not listed returns true, including Downloaded and Paused. Those are both
        /// getting states, so a paused download can be started again.
        /// </summary>
        public static bool IsAbleToGet(this GameStatusEnum state)
        {
            switch (state)
            {
                case GameStatusEnum.Downloading:
                case GameStatusEnum.Installing:
                case GameStatusEnum.Installed:
                case GameStatusEnum.Running:
                case GameStatusEnum.Launching:
                case GameStatusEnum.Uninstalling:
                    {
                        return false;
                    }
                default:
                    {
                        return true;
                    }
            }
        }
    }
}
