namespace Zenterix.WatchPage
{
    /// <summary>
    /// The page's log, under its own category.
    /// </summary>
    public static class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("WatchPage", s, 2);
            }
            catch
            {
            }
        }

        public static void LogError(string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("WatchPage", s, iStack);
            }
            catch
            {
            }
        }
    }
}
