/*
 * Forwards info and error messages to LogUtils, tagging every entry with the fixed source name
 * "GameServerProxy".
 */
using BelvaTra.Log;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    internal class LogHelper
    {
        public static void LogInfo(string slog)
        {
            LogUtils.Log(nameof(GameServerProxy), slog);
        }

        public static void LogError(string slog)
        {
            LogUtils.Error(nameof(GameServerProxy), slog);
        }
    }
}
