namespace Zenterix.ChatView
{
    /// <summary>
    /// The chat's log, under its own category (as the watch pages keep theirs).
    /// </summary>
    public static partial class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("ChatView", s, 2);
            }
            catch
            {
            }
        }

        public static void LogError(string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("ChatView", s, iStack);
            }
            catch
            {
            }
        }
    }
}
