/*
 * Pairs a three-valued status (success, still installing, failed) with a free-text message; the
 * constructor sets both, and either can be reassigned later.
 */
namespace Zenterix.Advertise.WeChatGame.Model
{
    /// <summary>
    /// GameServer 打开游戏的状态
    /// </summary>
    class GameServerResult
    {
        /// <summary>
        /// Result Type
        /// </summary>
        public enum ResultType { Success = 0, Installing = 1, Failed = 2 }

        public GameServerResult(ResultType result, string message)
        {
            Result = result;
            Message = message;
        }

        public ResultType Result { get; set; }
        public string Message { get; set; }
    }
}
