using Zenterix.GameService.GameService.Models;

namespace Zenterix.GameService.GameService.Helpers
{
    /// <summary>
    /// 游戏唯一id生成器.
    /// </summary>
    internal static class GameUniqueIdGenerator
    {
        /// <summary>
        /// 获取游戏唯一id.
        /// </summary>
        /// <param name="gameType">游戏类型.</param>
        /// <param name="gameId">游戏id.</param>
        /// <returns>游戏唯一id.</returns>
        public static string GetGameUniqueId(GameTypeEnum gameType, string gameId)
        {
            // The enum is written as its number, so GetGameUniqueId(GameTypeEnum with value 2,
            // "123") matches GetGameUniqueId(2, 123): "ZenterixGame_2_123".
            return $"ZenterixGame_{(int)gameType}_{gameId}";
        }

        /// <summary>
        /// 获取游戏唯一id.
        /// </summary>
        /// <param name="gameType">游戏类型.</param>
        /// <param name="gameId">游戏id.</param>
        /// <returns>游戏唯一id.</returns>
        public static string GetGameUniqueId(int gameType, long gameId)
        {
            // Keep this format identical to the overload above so both produce the same id for one
            // game.
            return $"ZenterixGame_{gameType}_{gameId}";
        }
    }
}
