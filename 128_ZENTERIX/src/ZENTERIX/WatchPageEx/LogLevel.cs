namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// The levels the page passes as the int level of LogHelper and LogUtils (LogUtils.LogLevel's
    /// numbers).
    /// </summary>
    public static class LogLevel
    {
        public const int Warn = (int)BelvaTra.Log.LogUtils.LogLevel.WARN;
    }
}
